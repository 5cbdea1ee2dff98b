/*
 * Switches a vehicle's brake-light material, headlight object and two blinking indicator lights.
 * Blinking runs as one coroutine per light, stepping intensity by 0.1 each frame between
 * minIntensity and just over 2. A shared _indicatorType records the active mode, and each
 * coroutine loops only while it matches its own type. Every switch first stops the older
 * coroutines and zeroes both lights, so a light never has two blinks stepping it. Indicator calls
 * do nothing while the object is inactive.
 */
using UnityEngine;
using System.Collections;

public class LightsController : MonoBehaviour {
    
    /// <summary>
    /// Brake / Reverse lights
    /// </summary>
    [Header("Brake Lights")]
    public Renderer BrakeLightsRenderer;
    public Material BrakeLightsOnMaterial;
    public Material BrakeLightsOffMaterial;

    /// <summary>
    /// Indicator / Blinking lights
    /// </summary>
    [Space(10)]
    [Header("Indicator Lights")]
    public Light IndicatorLeftLight;
    public Light IndicatorRightLight;
    

    /// <summary>
    /// Headlight
    /// </summary>
    [Space(10)]
    [Header("Head Lights")]
    public GameObject HeadLight;

    /// <summary>
    /// Left at 0; the resting intensity every blink starts from and returns to.
    /// </summary>
    float minIntensity;
    float deltaIntensity = 0.1f;
    float maxIntensity = 2;
    /// <summary>
    /// Shared by every blink coroutine, so with both indicators on the two lights rise and fall
    /// together.
    /// </summary>
    bool shouldIncrease = true;

    IndicatorType _indicatorType = IndicatorType.none;

    void Start()
    {
        SwitchBrakeLights(false);
    }

    /// <summary>
    /// Turn on/off brake lights(Back/Reverse)
    /// </summary>
    /// <param name="shouldTurnOn"></param>
    public void SwitchBrakeLights(bool shouldTurnOn)
    {
        if (shouldTurnOn)
            BrakeLightsRenderer.material = BrakeLightsOnMaterial;
        else
            BrakeLightsRenderer.material = BrakeLightsOffMaterial;
    }

    public void SwitchLeftIndicator(bool shouldTurnOn)
    {
        // Coroutines cannot start on an inactive GameObject, hence the early return.
        if (!isGameObjectActive)
            return;
        // Older blinks are stopped and both lights zeroed first, so a light from the previous mode
        // does not stay lit.
        ResetIndicators();

        StartCoroutine(IndicatorBlink(IndicatorLeftLight, shouldTurnOn,IndicatorType.Left));

    }

    public void SwitchRightIndicator(bool shouldTurnOn)
    {
        if (!isGameObjectActive)
            return;
        ResetIndicators();

        StartCoroutine(IndicatorBlink(IndicatorRightLight, shouldTurnOn, IndicatorType.Right));
        
    }

    public void SwitchBothIndicators(bool shouldTurnOn)
    {
        if (!isGameObjectActive)
            return;
        ResetIndicators();

        StartCoroutine(IndicatorBlink(IndicatorLeftLight, shouldTurnOn, IndicatorType.Both));
        StartCoroutine(IndicatorBlink(IndicatorRightLight, shouldTurnOn, IndicatorType.Both));
    }

    IEnumerator IndicatorBlink(Light indicator, bool shouldTurnOn, IndicatorType type)
    {
        SoundManager.instance.PlayIndicatorSound(shouldTurnOn);
        // Turning off sets none, which ends every running blink, and this call's own loop never
        // starts.
        _indicatorType = shouldTurnOn ? type :  IndicatorType.none;
        while(shouldTurnOn && (type == _indicatorType))
        {

            // Direction flips at or below minIntensity and above maxIntensity, so a light starting
            // at 0 climbs for about 20 frames and then falls.
            if (indicator.intensity <= minIntensity)
                shouldIncrease = true;
            else if (indicator.intensity > maxIntensity)
                shouldIncrease = false;


            if (shouldIncrease)
                indicator.intensity += deltaIntensity;
            else
                indicator.intensity -= deltaIntensity;

            // One step per frame, so blink speed follows the frame rate.
            yield return 0;
        }
        indicator.intensity = minIntensity;
    }

    void ResetIndicators()
    {
        StopAllCoroutines();
        IndicatorLeftLight.intensity = minIntensity;
        IndicatorRightLight.intensity = minIntensity;
    }

    /// <summary>
    /// Find Out active in hierarchy
    /// </summary>
    bool isGameObjectActive
    {
        get { return gameObject.activeInHierarchy; }
    }

    /// <summary>
    /// bUtton call
    /// </summary>
    /// <param name="shouldTurnOn"></param>
    public void SwitchHeadLights(bool shouldTurnOn)
    {
        // Vehicles without a headlight object ignore the call.
        if (!HeadLight)
            return;
        HeadLight.SetActive(shouldTurnOn);
    }

    public enum IndicatorType { Left , Right, Both, none};

}
