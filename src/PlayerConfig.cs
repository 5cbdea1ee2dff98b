/*
 * Places the player when the spawn object is enabled. In mode 1 the player name follows the chosen
 * vehicle index plus one. Mode 0 spawns at the first child, other modes at a random child, and the
 * starting point is applied only when hasPlayerStartingPoint is set. The vehicle is set last, and
 * the camera takes the mode and look-at point of its MyVehicleViewConfig, if it has one.
 */
using UnityEngine;

public class PlayerConfig : MonoBehaviour {

    public PlayerName m_playerName;

    public bool hasPlayerStartingPoint;

    Transform playerTransform;


    PlayerController m_playerController;
    GameController gameControllerInstance;
    LevelsUIManager m_levelUIManager;

    void OnEnable ()
    {
        Debug.Log("this:" + this);
        gameControllerInstance = GameController.instance;

        // Does nothing when no GameController exists yet.
        if (!gameControllerInstance)
        {
            return;
        }

        m_playerController = gameControllerInstance.m_playerController;
        m_levelUIManager = LevelsUIManager.instance;

        if(SceneController.instance.modeNumber == 1)
        {
            m_playerName = (PlayerName)(SceneController.instance.currentVehicle + 1);
        }

        m_playerController.SetPlayer(m_playerName);

        if(SceneController.instance.modeNumber == 0)
        {
            playerTransform = transform.GetChild(0);
        }
        else
        {
            // Integer Random.Range excludes the upper bound, so any child can be picked; at least
            // one child is needed.
            playerTransform = transform.GetChild(Random.Range(0, transform.childCount));
        }

        if (hasPlayerStartingPoint)
        {
            Debug.Log("playerTransform:" + playerTransform.parent);
            m_playerController.SetPlayerStartingPoint(playerTransform);
        }


        

        m_playerController.SetVehicle(m_playerName);

        // The camera follows the new player with the mode its view config asks for.
        MyVehicleViewConfig viewConfig = m_playerController.m_player ? m_playerController.m_player.GetComponent<MyVehicleViewConfig>() : null;
        if (viewConfig)
        {
            gameControllerInstance.cameraController.mode = viewConfig.mode;
            gameControllerInstance.cameraController.target = viewConfig.lookAtPoint;
        }
        
	}
}
