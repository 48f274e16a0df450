// Stand-in for the Unity engine's scene loading: the host registers a builder for each scene index.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();

        public static int activeSceneIndex { get; private set; } = -1;

        public static void Register(int sceneBuildIndex, Action build)
        {
            builders[sceneBuildIndex] = build;
        }

        // Every object not kept by DontDestroyOnLoad goes, then the scene is built.
        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.objects.RemoveAll(o => !o.keptOnLoad);
            activeSceneIndex = sceneBuildIndex;
            builders[sceneBuildIndex]();
        }
    }
}
