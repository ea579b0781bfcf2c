// Stand-in for the Final IK package (RootMotion.FinalIK): the full body biped IK's weights, as state.
using UnityEngine;

namespace RootMotion.FinalIK
{
    public class FullBodyBipedIK : MonoBehaviour
    {
        public IKSolverFullBodyBiped solver = new IKSolverFullBodyBiped();
    }

    public class IKSolverFullBodyBiped
    {
        public float IKPositionWeight;
        public IKEffector rightHandEffector = new IKEffector();
    }

    public class IKEffector
    {
        public float positionWeight;
    }
}
