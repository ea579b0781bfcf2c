/*
 * Defines a single private method that prints a fixed message.
 */
using UnityEngine;
using UnityEngine.Events;

public class TriggerCollisionManager : MonoBehaviour
{
	
	private void Nothing()
	{
		print("Nothing for you :D ");
	}

}
