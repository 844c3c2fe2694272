// The host's part of the engine: registers the game's scene, loads it and runs one 0.05 s frame for each line
// of standard input, the line naming the keys held (KeyCode names); --mic FILE hands the microphone a sound file.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

int mic = Array.IndexOf(args, "--mic");
if (mic >= 0) Microphone.file = args[mic + 1];
SceneManager.scenes[GameScene.Name] = GameScene.Build;
Engine.Load(GameScene.Name);
for (int frame = 1; !Application.isQuitting && Console.ReadLine() is string line; frame++)
{
    Engine.Frame(0.05f, line.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(Enum.Parse<KeyCode>).ToArray());
    if (frame % 20 == 0) Status();
}
if (Application.isQuitting) Console.WriteLine($"quit at {Time.time:F2}s");

// One line a game second.
static void Status()
{
    var health = Object.FindObjectOfType<PlayerHealth>();
    var sets = Object.FindObjectsOfType<ObstacleSet>();
    int clones = sets.Count(s => s.name.EndsWith("(Clone)"));
    var backgrounds = Object.FindObjectsOfType<BackgroundScroll>();
    Console.WriteLine($"{Time.time:F0}s {Object.FindObjectOfType<ScreenStateManager>().screenState} | player {health.transform.position}"
        + $" scale {health.transform.localScale.x:F1} health {health.currentHealth} | rows {sets.Length - clones} sets {clones}"
        + $" | backgrounds {backgrounds.Length} {backgrounds[0].GetComponent<Renderer>().material.mainTexture?.name}"
        + $" | face {health.GetComponent<SpriteMeshLink>().sprite?.name} | wallpapers {Object.FindObjectsOfType<wallMove>().Length}"
        + $" | music {Object.FindObjectsOfType<audioScr>().Length} | fade {health.Fade.GetComponent<Image>().color.a:F1}");
}
