/*
 * Per-vehicle camera settings: a look-at point, a camera mode defaulting to SmoothFollow and a
 * view height ratio.
 */
using UnityEngine;
using EVP;

public class MyVehicleViewConfig : MonoBehaviour
{
    public Transform lookAtPoint;
    public VehicleCameraController.Mode mode = VehicleCameraController.Mode.SmoothFollow;
    public float viewHeightRatio = 0.5f;


}
