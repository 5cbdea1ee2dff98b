/*
 * Feeds on-screen and tilt controls into the vehicle through the target of the attached
 * VehicleStandardInput. Update steers only while that input component is disabled and has a
 * target, reading the steering wheel UI or the accelerometer according to SceneController's
 * steering mode. Throttle, gear and brake come from button calls. isForward holds the gear and
 * flips the throttle sign in reverse.
 */
using UnityEngine;
using EVP;


public class MyVehicleController : MonoBehaviour
{
    [HideInInspector]
    public VehicleStandardInput vehicleStandardInput;
    [HideInInspector]
    SceneController m_SceneController;
    SteeringWheel steeringWheelScript;
    /// <summary>
    /// Set by the first instance only.
    /// </summary>
    public static MyVehicleController instance = null;

    #region _UIGameObjects
    public GameObject SteeringWheelUI;
    public GameObject SteeringButtonsUI;
    public GameObject ForwardGearUI;
    public GameObject ReverseGearUI;
    public GameObject RaceUI;
    public GameObject BrakeUI;

    public GameObject GearUI;
    #endregion

    [HideInInspector]
    public bool isForward;

    /// <summary>
    /// Casts SceneController's integer mode; m_SceneController is assigned in Start, which runs
    /// before the first Update reads this.
    /// </summary>
    SteeringMode steeringMode
    {
        get { return (SteeringMode)m_SceneController.CurrentSteeringMode; }
    }
    void Awake()
    {
        Debug.Log("MyVehicleManagerInstance:" + instance);
        if (instance == null)
        {
            instance = this;
        }

        vehicleStandardInput = GetComponent<VehicleStandardInput>();


        
        
        
    }

    void Start()
    {
        m_SceneController = SceneController.instance;

        ForwardGearUI.SetActive(true);
        ReverseGearUI.SetActive(false);
        isForward = true;

        steeringWheelScript = SteeringWheelUI.GetComponentInChildren<SteeringWheel>();

        HighlightSelectedSteeringOption(SteeringButtonsUI.transform.parent);

    }

    void Update()
    {

        // While VehicleStandardInput is enabled it drives the vehicle itself, so UI steering is
        // skipped.
        if (vehicleStandardInput.target == null || vehicleStandardInput.enabled)
            return;

        UpdateSteer();
    }

    public void ThrottleInput(int val)
    {
        // With the race UI hidden the throttle is held at zero.
        if (!RaceUI.activeInHierarchy)
        {
            vehicleStandardInput.target.throttleInput = 0;
            return;
        }

        // Reverse negates the value, so 1 becomes -1; pressing throttle also releases both brakes.
        val = isForward ? val : -val;
        vehicleStandardInput.target.throttleInput = val;
        vehicleStandardInput.target.handbrakeInput = 0;
        vehicleStandardInput.target.brakeInput = 0;
    }

    public void ToggleGear()
    {
        // With the gear UI hidden the toggle always lands on forward.
        if (!GearUI.activeInHierarchy) isForward = false;
        isForward = !isForward;
        ForwardGearUI.SetActive(isForward);
        ReverseGearUI.SetActive(!isForward);
    }

    public void BrakeInput(bool isPressed)
    {
        // Applies full handbrake; ThrottleInput is what releases it.
        vehicleStandardInput.target.handbrakeInput = 1f;
    }

    void HighlightSelectedSteeringOption(Transform m_parent)
    {
        int steeringOptionValue = m_SceneController.CurrentSteeringMode;
        Debug.Log("steeringOptionValue:" + steeringOptionValue);
        for (int i = 0; i < m_parent.childCount; i++)
        {
            // Only the child whose index equals the steering mode stays active.
            m_parent.GetChild(i).gameObject.SetActive(i == steeringOptionValue);
        }
    }

    void UpdateSteer()
    {
        Debug.Log("Steering");
        // Other modes leave steerInput unchanged here.
        if (steeringMode == SteeringMode.Button)
        {
            if (!SteeringWheelUI.activeInHierarchy)
            {
                vehicleStandardInput.target.steerInput = 0;
            }
            else
            {
                vehicleStandardInput.target.steerInput = steeringWheelScript.GetHorizontalAxis();
            }

        }
        else if (steeringMode == SteeringMode.Tilt)
        {
            // Raw sideways accelerometer reading, with no smoothing.
            vehicleStandardInput.target.steerInput = Input.acceleration.x;
        }
    }

    public void ButtonSteerInput(int val)
    {
        vehicleStandardInput.target.steerInput = val;
    }





  
}
