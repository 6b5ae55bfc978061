// Stand-in for the parts of the EVP vehicle package that src/EVP does not hold: the camera that
// follows a vehicle, the input switch for tilt steering, and the tire effect types.
using UnityEngine;

namespace EVP
{
    public class VehicleCameraController : MonoBehaviour
    {
        [System.Serializable]
        public class SmoothFollowSettings
        {
            public float distance = 10;
            public float height = 5;
            public bool followVelocity = true;
        }

        public Transform target;
        public SmoothFollowSettings smoothFollowSettings = new SmoothFollowSettings();

        /// <summary>Stays behind the target at the set height: along its velocity when followVelocity and moving, else along its forward.</summary>
        void LateUpdate()
        {
            if (target == null) return;
            Vector3 dir = target.forward;
            Rigidbody body = null;
            for (Transform t = target; t != null && body == null; t = t.parent) body = t.GetComponent<Rigidbody>();
            if (smoothFollowSettings.followVelocity && body != null && body.velocity.magnitude > 0.1f)
                dir = body.velocity * (1 / body.velocity.magnitude);
            transform.position = target.position - dir * smoothFollowSettings.distance + new Vector3(0, smoothFollowSettings.height, 0);
        }
    }

    public class VehicleStandardInput : MonoBehaviour
    {
        public static bool istilt;
        public void SetTilt() { istilt = true; }
    }

    public class TireMarksRenderer : MonoBehaviour { }
    public class TireParticleEmitter : MonoBehaviour { }
}
