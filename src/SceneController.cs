/*
 * A persistent singleton that loads scenes by build index, either relative to the active scene or
 * at fixed indices: main menu 1, level selection 2, weapon selection 3, objective 4 and gameplay
 * 5, which can be changed in the Inspector. Because the object survives scene loads, it also
 * carries the chosen mode, level, vehicle, steering mode, weapon and shield from one scene to the
 * next.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneController : MonoBehaviour
{
    public PurchaseHandler m_purchaseHandler;
    public static SceneController instance = null;
    [HideInInspector]
    public int SceneNumber;


    //Scenes
    int MainMenuSceneNumber = 1;
    int LevelSelectionSceneNumber = 2;
    int WeaponSelectionSceneNumber = 3;
    int ObjectiveSceneNumber = 4;
    [HideInInspector]
    public int GamePlaySceneNumber = 5;


    public int modeNumber;
    public int currentLevel= 1;
  
    public int currentVehicle;
    public int CurrentSteeringMode;


    [HideInInspector]
    public int m_currentWeaponIndex = -10;
    [HideInInspector]
    public int m_currentShieldIndex = -10;

    void Awake()

    {
        MakeSingleton();


    }

    /// <summary>
    /// A duplicate that appears when a scene holding this object loads again destroys its own
    /// GameObject, so the values set on the first instance survive.
    /// </summary>
    public void MakeSingleton()
    {

        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }

        DontDestroyOnLoad(gameObject);
    }


    public int getSceneNumber()
    {
        return SceneManager.GetActiveScene().buildIndex;
    }

    public void ReloadScene()
    {
        SceneNumber = getSceneNumber();

        LoadScene(SceneNumber);
    }
        
    /// <summary>
    /// The step is relative to the active scene's build index, not to the last stored SceneNumber.
    /// For example, from index 2 this loads 3.
    /// </summary>
    public void NextScene()
    {
        SceneNumber = getSceneNumber();

        LoadScene(++SceneNumber);
    }

    public void PreviousScene()
    {
        SceneNumber = getSceneNumber();
        LoadScene(--SceneNumber);
    }

    public void GotoMainMenu()
    {
        GotoScene(MainMenuSceneNumber);
    }

    public void GotoLevelSelectionScene()
    {
        GotoScene(LevelSelectionSceneNumber);
    }

    public void GotoWeaponSelectionScene()
    {
        GotoScene(WeaponSelectionSceneNumber);
    }

    public void GotoObjectiveScene()
    {
        GotoScene(ObjectiveSceneNumber);
    }

    public void GotoGamePlayScene()
    {
        GotoScene(GamePlaySceneNumber);
    }

    public void GotoScene(int _SceneNumber)
    {
        SceneNumber = _SceneNumber;
        LoadScene(SceneNumber);
    }

    void LoadScene(int _SceneNumber)
    {
        SceneManager.LoadScene(_SceneNumber);
    }
    




}
