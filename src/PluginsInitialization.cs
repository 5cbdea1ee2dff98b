/*
 * The start scene's script. Once the ConsoliAds instance exists it marks the plugins initialized
 * and opens the main menu. isRemoveAds stays false, as nothing is bought; isRewarded guards
 * rewarded-video callbacks against granting twice.
 */
using UnityEngine;

public class PluginsInitialization : MonoBehaviour {

	public static bool isPluginInitialized;
	public static bool isRemoveAds;
	public static bool isRewarded;

	void Update()
	{
		if(!ConsoliAds.Instance)
			return;
		isPluginInitialized=true;
		SceneController.instance.GotoMainMenu();
	}
}
