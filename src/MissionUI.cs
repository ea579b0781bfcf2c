/*
 * Exposes the last awoken MissionUI statically, giving access to its mission panel.
 */
using UnityEngine;

public class MissionUI : MonoBehaviour
{
    public static MissionUI instance;
    public GameObject panelMission;

    void Awake()
    {
        instance = this;
    }
}
