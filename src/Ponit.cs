using UnityEngine;

public class Ponit : MonoBehaviour
{
    public bool Assigned;
    // Use this for initialization
    void Start()
    {
        // Start overrides any inspector value, so every point begins unassigned.
        Assigned = false;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
