// Stand-in for the Simple Waypoint System package (SWS): splineMove moves its object along its waypoints at its speed.
using UnityEngine;

namespace SWS
{
    public class splineMove : MonoBehaviour
    {
        public Transform[] waypoints;
        public float speed = 5;
        public bool moving, paused;
        int next;
        float resumeAt;

        public void StartMove()
        {
            transform.position = waypoints[0].position;
            next = 1;
            moving = next < waypoints.Length;
            paused = false;
        }

        public void Pause(float seconds = 0)
        {
            paused = true;
            resumeAt = seconds > 0 ? Time.time + seconds : float.PositiveInfinity;
        }

        public void Resume() { paused = false; }

        void Update()
        {
            if (paused && Time.time >= resumeAt) paused = false;
            if (!moving || paused) return;
            Vector3 goal = waypoints[next].position;
            // Moves in straight lines between waypoints, unlike SWS, whose splineMove follows a
            // curved DOTween path.
            Vector3 p = Vector3.MoveTowards(transform.position, goal, speed * Time.deltaTime);
            transform.position = p;
            if (p == goal && ++next == waypoints.Length) moving = false;
        }
    }
}
