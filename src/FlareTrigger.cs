/*
 * Reacts only to colliders on the Player layer. While the flare is being thrown, it passes the hit
 * to the attack object of the child vHitBox, skipping the object that owns that attack's melee
 * manager. In every Player-layer case the flare is then deactivated. GetComponentInChildren with
 * true also finds an inactive hit box.
 */
using UnityEngine;

public class FlareTrigger : MonoBehaviour 
{
	public VampireFlare m_vampireFlare;

	private vHitBox m_vHitBox;
	// Use this for initialization
	void Awake()
	{
		m_vHitBox = GetComponentInChildren<vHitBox> (true);
	}

	void OnTriggerEnter (Collider other) 
	{
		if (other.gameObject.layer != LayerMask.NameToLayer ("Player"))
		{
			return;
		}
        if (m_vampireFlare.shouldThrow && m_vHitBox.attackObject != null)
        {
            if (m_vHitBox.attackObject.meleeManager == null ||
                other.gameObject != m_vHitBox.attackObject.meleeManager.gameObject)
            {
                Debug.Log(m_vHitBox + "layer:" + other.gameObject);
                m_vHitBox.attackObject.OnHit(m_vHitBox, other);
            }
        }

        if (m_vampireFlare)
        {
            m_vampireFlare.DeactivateVampireFlare();
        } 
    }
}
