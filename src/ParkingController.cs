/*
 * Marks a parking spot trigger. A Player-tagged collider entering it either finishes the last task
 * at once or flashes the blink panel. A Van-tagged vehicle staying inside counts as parked once it
 * is nearly still, within 3 units of the spot's centre and lined up with it either way round.
 * Parking shows the bar and destroys the spot, so it fires once.
 */
using UnityEngine;
using UnityEngine.UI;
using EVP;

public class ParkingController : MonoBehaviour {


    /// <summary>
    /// Half-width in degrees of the accepted heading window around the spot's yaw.
    /// </summary>
    float angleRange = 20;
    float maxDistance = 3;

    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Player")
        {
            if (GameController.instance.m_levelController.m_level.isLastTask)
            {
                // A zero wait before ChangeTask for the last task.
                GameController.instance.m_levelController.levelCompleteWaitTime = 0;
                GameController.instance.m_levelController.ChangeTask();
            }
            else
            {
                LevelsUIManager.instance.EnableBlinkPanel();
            }
        }
        
    }

    public void OnTriggerStay(Collider other)
    {
        if(other.gameObject.tag =="Van")
        {
            // Squared speed below 0.05, about 0.22 units per second.
            if(other.gameObject.GetComponent<VehicleController>().cachedRigidbody.velocity.sqrMagnitude < 0.05f)
            {

                float _distance = Vector3.Distance(transform.position, other.transform.position);
                // The vehicle's yaw plus 90 is compared, along with its reverse heading, so
                // parking nose-in or tail-in both count.
                float _rotation = GetRotation_0_360(other.transform.eulerAngles.y + 90);
                float _otherSideRotation = GetRotation_0_360(_rotation - 180);
                float minRot = GetRotation_0_360(transform.eulerAngles.y - angleRange);
                float maxRot = GetRotation_0_360(transform.eulerAngles.y + angleRange);


                
                if (_distance <= maxDistance)
                {
                    // When the window crosses 0°, the shifted bounds handle it: spot yaw 10 gives
                    // minRot 350 and maxRot 30, and 5 is accepted because 5 < 30 and 5 > -10.
                    if(
                        (_rotation < maxRot && _rotation > minRot) ||
                        (_otherSideRotation < maxRot && _otherSideRotation > minRot) ||
                        (minRot > maxRot && (
                        (_rotation < maxRot + 360 && _rotation > minRot) ||
                        (_otherSideRotation < maxRot + 360 && _otherSideRotation > minRot) ||
                        (_rotation < maxRot && _rotation > minRot - 360) ||
                        (_otherSideRotation < maxRot && _otherSideRotation > minRot - 360))
                        ))
                        {
                            LevelsUIManager.instance.ShowParkingBar(true);
                            LevelsUIManager.instance.ParkingBar.GetComponent<ParkingBarLoaded>().enabled = true;
                            Debug.Log("IIIIII:" + this);
                            // Destroying the spot stops OnTriggerStay from firing again once
                            // parking is accepted.
                            Destroy(gameObject);
                        }
                
                
                }
            }
        }
    }

    float GetRotation_0_360(float eulerAngles)
    {
        // Wraps into 0 to 360: 370 gives 370 - 720 = -350, then +360 = 10; -30 stays -30, then
        // 330; 30 gives -330, then 30.
        float result = eulerAngles - (Mathf.CeilToInt(eulerAngles/360))*360f;
        if (result < 0)
        {
            result += 360;
        }

        return result;
    }
}
