/*
 * Stand-in for the vehicle physics SDK (EVP): the vehicle holds its inputs and rigidbody, the
 * standard input names the vehicle it drives, and the camera holds its mode and target. No
 * physics runs.
 */
using UnityEngine;

namespace EVP
{
    public class VehicleController : MonoBehaviour
    {
        public float throttleInput, brakeInput, handbrakeInput, steerInput;

        public Rigidbody cachedRigidbody { get { return GetComponent<Rigidbody>(); } }
    }

    public class VehicleStandardInput : MonoBehaviour
    {
        public VehicleController target;
    }

    public class VehicleCameraController : MonoBehaviour
    {
        public enum Mode { SmoothFollow, Orbit }

        public Mode mode = Mode.SmoothFollow;
        public Transform target;
    }
}
