/*
 * Enables only the weapon and shield chosen in SceneController, both in the scene and in the level
 * UI, then calls the melee manager's Init. The stored indexes are 1-based; 0 becomes -1, which
 * matches no child, so nothing is active and the UI's last weapon child is shown instead.
 */
using UnityEngine;

public class MyWeaponManager : MonoBehaviour {

	public Transform weaponsParent;
	public Transform shieldsParent;
	int currentWeaponIndex;
	int currentShieldIndex;
	vMeleeManager m_vMeleeManager;
	private LevelsUIManager m_levelUIManager;

	void Awake()
	{
		m_vMeleeManager=GetComponent<vMeleeManager>();
	}

	public void LockWeapons ()
	{
		m_levelUIManager=LevelsUIManager.instance;
		currentWeaponIndex=SceneController.instance.m_currentWeaponIndex-1;
		currentShieldIndex=SceneController.instance.m_currentShieldIndex-1;
		for(int i=0;i<weaponsParent.childCount;i++)
		{
			weaponsParent.GetChild(i).gameObject.SetActive(currentWeaponIndex==i);
			// The weapon UI parent needs at least as many children as weaponsParent, plus a final
			// extra child used when no weapon is chosen.
			m_levelUIManager.weaponsUIParent.GetChild(i).gameObject.SetActive(currentWeaponIndex==i);
		}
		m_levelUIManager.weaponsUIParent.GetChild(m_levelUIManager.weaponsUIParent.childCount-1).gameObject.SetActive(currentWeaponIndex<0);
		for(int i=0;i<shieldsParent.childCount;i++)
		{
			shieldsParent.GetChild(i).gameObject.SetActive(currentShieldIndex==i);
			m_levelUIManager.shieldsUIParent.GetChild(i).gameObject.SetActive(currentShieldIndex==i);
		}
		m_vMeleeManager.Init();
	}



}
