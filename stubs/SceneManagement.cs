// Stand-in for the Unity engine's scene loading (UnityEngine.SceneManagement).
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    // What builds each scene, registered by the host as the editor's scene files would be.
    public static Dictionary<string, Action> scenes = new();
    internal static string pending;

    // Takes effect at the end of the frame.
    public static void LoadScene(string sceneName) => pending = sceneName;
}
