/*
 * Shared steps: the game started as the example starts it, its commands, and lookups of objects
 * by name or path ("Level1/Stars/Star1/On").
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
    public const string CloseInfo = "press LevelsUIManager.CloseInfoPanel";
    static StringWriter output = new StringWriter();

    public static string Output { get { return output.ToString(); } }
    public static int Scene { get { return SceneManager.GetActiveScene().buildIndex; } }

    /// <summary>Starts the game at scene 0, which opens the main menu, then runs the commands.</summary>
    public static void Start(params string[] commands)
    {
        output = new StringWriter();
        Console.SetOut(output);
        Game.Start();
        Run(commands);
    }

    public static void Run(params string[] commands)
    {
        foreach (string command in commands) Game.Run(command);
    }

    /// <summary>Starts the game and opens gameplay at a level and mode; the level's dialogue is open.</summary>
    public static void Level(int level, int mode = 0, params string[] commands)
    {
        Start("set SceneController.currentLevel " + level, "set SceneController.modeNumber " + mode, "press SceneController.GotoGamePlayScene", "wait 0.1");
        Run(commands);
    }

    /// <summary>Closes the dialogue and finishes every task, then waits for the complete screen.</summary>
    public static void Finish()
    {
        Run(CloseInfo);
        LevelsController levels = GameController.instance.m_levelController;
        while (!levels.m_level.areAllTasksComplete) levels.ChangeTask();
        Run("wait 3");
    }

    public static GameObject Obj(string path)
    {
        string[] names = path.Split('/');
        return Engine.Objects.OrderBy(g => !g.activeInHierarchy).First(g =>
        {
            Transform t = g.transform;
            for (int i = names.Length - 1; i >= 0; i--, t = t.parent)
                if (t is null || t.name != names[i]) return false;
            return true;
        });
    }

    public static bool Active(string path) { return Obj(path).activeInHierarchy; }
    public static T Get<T>(string path) where T : Component { return Obj(path).GetComponent<T>(); }
    public static int Pref(string key) { return PlayerPrefs.GetInt(key); }

    public static bool[] Stars(string parent)
    {
        return Enumerable.Range(1, 3).Select(i => Obj(parent + "/Stars/Star" + i + "/On").activeSelf).ToArray();
    }
}
