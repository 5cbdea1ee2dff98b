/*
 * Stand-in for Unity's scene manager (UnityEngine.SceneManagement): scenes are builders that the
 * host registers by build index. A load asked for during a frame happens at its end. The engine's
 * next frame, which runs the new scene's Start, follows each load at once, so no input reaches a
 * new scene before its Start.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        /// <summary>The build settings: one builder per build index.</summary>
        public static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        static int active = -1;
        static int? pending;

        public static Scene GetActiveScene() { return new Scene { buildIndex = active }; }

        public static void LoadScene(int sceneBuildIndex)
        {
            pending = sceneBuildIndex;
            if (!Engine.inFrame) LoadPending();
        }

        internal static void LoadPending()
        {
            if (pending is int index)
            {
                pending = null;
                active = index;
                Debug.Log("Scene " + index + " loaded");
                Engine.Load(scenes[index]);
                Engine.Frame();
            }
        }
    }
}
