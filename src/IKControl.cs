/*
 * Drives the Animator's head look-at during the IK pass. While ikActive is set and lookObj is
 * assigned, the head turns fully toward the target each frame. Otherwise the look weight and both
 * hand rotation weights are set to zero.
 */
using UnityEngine;

[RequireComponent(typeof(Animator))]

public class IKControl : MonoBehaviour {

	protected Animator animator;
	public bool ikActive = false;
	public Transform lookObj = null;
	public Transform rightHandObj = null;
	public Transform leftHandObj = null;
	
	
	void Start () 
	{
		animator = GetComponent<Animator>();
	}
	
	
	//a callback for setting up animation IK (inverse kinematics)
	void OnAnimatorIK()
	{
		// OnAnimatorIK is only called when the Animator layer has IK Pass enabled; the animator
		// reference comes from Start.
		if(animator) {
			
			//if the IK is active, set the look position directly to the goal. 
			if(ikActive) {
				
				if( lookObj != null) {
					Debug.Log("lookObj:"+lookObj);
					animator.SetLookAtWeight(1f);
					animator.SetLookAtPosition(lookObj.position);
				}
				
				if(rightHandObj != null) {
				}


				if(leftHandObj != null) {
				}
				
			}
			
			//if the IK is not active, set the position and rotation of the hand and head back to the original position
			else {
				animator.SetLookAtWeight(0);
				animator.SetIKRotationWeight(AvatarIKGoal.LeftHand,0); 
				animator.SetIKRotationWeight(AvatarIKGoal.RightHand,0);
			}		
		}
	}    
	
}
