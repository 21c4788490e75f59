// Stand-in for the Unity engine: the scene loading that the scripts ask for.
using System;

namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    public static string sceneAsked;
    public static void LoadScene(string sceneName) { sceneAsked = sceneName; Console.WriteLine($"scene asked: {sceneName}"); }
}
