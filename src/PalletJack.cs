using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using ControlFreak2;
using UnityEngine.EventSystems;

public class PalletJack : MonoBehaviour
{
	public GameObject lifter;
	private bool moveUp;
	private bool moveDown;
	public int StateHand;
	public Transform hand;
	public float minHand, maxHand;
	private float angle;
	public float moveSpeed = 2;

	///<summary>
	///FixedUpdate is called every fixed framerate frame, if the MonoBehaviour is enabled.
	///</summary>
	void FixedUpdate()
	{
		// The cast truncates, so only a full ±1 deflection moves the forks; 0.9 becomes 0.
		StateHand = (int)CF2Input.GetAxis("PalletHand");
		if (moveUp)
		{
			print("Lifter y: " + lifter.transform.position.y);
			// Button presses use fixed local limits of -0.2 and 2.2. The axis uses minHand and
			// maxHand.
			// Time.deltaTime inside FixedUpdate is the fixed step, so speed is moveSpeed units per
			// second along the lifter's own up.
			if (lifter.transform.localPosition.y < 2.2f )
			{
				lifter.transform.Translate(Vector3.up * Time.deltaTime * moveSpeed);
			}
		}
		if (moveDown)
		{
			print("Lifter y: " + lifter.transform.position.y);
			if (lifter.transform.localPosition.y > -0.2f )
			{
				lifter.transform.Translate(Vector3.down * Time.deltaTime * moveSpeed);
			}
		}

		switch (StateHand)
		{
			case 1:
				if (lifter.transform.localPosition.y >= maxHand)
				{
					return;
				}
				lifter.transform.Translate(Vector3.up * Time.deltaTime * moveSpeed);
				break;
			case -1:
				if (lifter.transform.localPosition.y <= minHand)
				{
					return;
				}
				lifter.transform.Translate(Vector3.down * Time.deltaTime * moveSpeed);
				break;
		}
	}
	public void UpPointerDown()
	{
		moveUp = true;
	}

	public void UpPointerUp()
	{
		moveUp = false;
	}

	public void DownPointerDown()
	{
		moveDown = true;
	}

	public void DownPointerUp()
	{
		moveDown = false;
	}
	
}
