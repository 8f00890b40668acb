// Stand-in for the game's modified camera rigs (UnityStandardAssets.Cameras): AutoCam follows its
// target, turning with it while allowrotation is on; HandHeldCam only keeps its follow speed.
using UnityEngine;

namespace UnityStandardAssets.Cameras
{
    public class AutoCam : MonoBehaviour
    {
        public Transform targetz;
        public bool allowrotation = true;

        void Update()
        {
            if (targetz == null) return;
            transform.position = targetz.position;
            if (allowrotation) transform.rotation = targetz.rotation;
        }
    }

    public class HandHeldCam : MonoBehaviour
    {
        public float m_FollowSpeed;
    }
}
