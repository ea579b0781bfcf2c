/*
 * At start, activates only Levels[saved Level − 1], so level 1 shows Levels[0].
 */
using UnityEngine;

public class LevelManager : MonoBehaviour
{
    public GameObject[] Levels;

    void Start()
    {
        for (int i = 0; i < Levels.Length; i++)
        {
            Levels[i].SetActive(i == Preferences.Instance.Level - 1);
        }
    }
}
