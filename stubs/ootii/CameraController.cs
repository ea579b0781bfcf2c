// Stand-in for the ootii Camera Controller package (com.ootii.Cameras): follows its anchor at the active motor's distance.
using System.Collections.Generic;
using UnityEngine;

namespace com.ootii.Cameras
{
    public class CameraMotor
    {
        public float Distance = 5;
    }

    public class CameraController : MonoBehaviour
    {
        public Transform Anchor;
        public List<CameraMotor> Motors = new List<CameraMotor>();
        int index;

        public CameraMotor ActiveMotor => Motors[index];

        public void ActivateMotor(int index) { this.index = index; }

        void LateUpdate()
        {
            if (!Anchor) return;
            float d = ActiveMotor.Distance;
            transform.position = Anchor.position - Anchor.forward * d + Vector3.up * (d / 3);
            transform.LookAt(Anchor.position);
        }
    }
}
