/*
 * The on-screen steering wheel. Dragging turns it up to maximumSteeringAngle either way; once
 * released it springs back to the centre at wheelReleasedSpeed degrees per second.
 * GetHorizontalAxis gives the angle over its maximum, from -1 to 1.
 */
using UnityEngine;

public class SteeringWheel : MonoBehaviour {

	public float maximumSteeringAngle=200f;
	public float wheelReleasedSpeed=350f;
	float wheelAngle;
	bool wheelBeingHeld;

	public void OnDrag(float angle)
	{
		wheelBeingHeld=true;
		wheelAngle=Mathf.Clamp(angle,-maximumSteeringAngle,maximumSteeringAngle);
		transform.eulerAngles=new Vector3(0,0,-wheelAngle);
	}

	public void OnPointerUp()
	{
		wheelBeingHeld=false;
	}

	void Update()
	{
		if(!wheelBeingHeld && wheelAngle!=0)
		{
			wheelAngle=Mathf.MoveTowards(wheelAngle,0,wheelReleasedSpeed*Time.deltaTime);
			transform.eulerAngles=new Vector3(0,0,-wheelAngle);
		}
	}

	public float GetHorizontalAxis()
	{
		return wheelAngle/maximumSteeringAngle;
	}
}
