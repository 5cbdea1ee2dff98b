/*
 * Marks the camera-angle panel of the level UI, which LevelsUIManager looks up among its children.
 */
using UnityEngine;

public class MultipleCameraAnglesUI : MonoBehaviour {
}
