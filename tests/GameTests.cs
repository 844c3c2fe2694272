/*
 * xUnit tests that drive the game frame by frame. The constructor resets the engine, clears the
 * game's static fields and the microphone file, and loads the Game scene fresh. Each test then
 * steps fixed 0.05 s frames with chosen keys held and checks objects found through
 * FindObjectsOfType. Parallel runs are turned off because the engine, Input, Microphone and the
 * game's static fields are shared by every test in the process.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test a job of the game, run on the scene that the start builds.
public class GameTests
{
    public GameTests()
    {
        // Reset clears objects, routines, time and input, but the game's static fields and
        // Microphone.file outlive it, so they are set back before loading.
        Engine.Reset();
        (audioScr.faceNum, audioScr.buttonName, ScreenStateManager.soundNum, ScreenStateManager.walpaperNum, Microphone.file) = (0, null, 0, 0, null);
        SceneManager.scenes[GameScene.Name] = GameScene.Build;
        Engine.Load(GameScene.Name);
    }

    static void Run(float seconds, params KeyCode[] keys)
    {
        // Rounding keeps a float quotient such as 0.15f / 0.05f at 3 frames, whether it comes out
        // just under or just over.
        for (int i = 0; i < Math.Round(seconds / 0.05f); i++) Engine.Frame(0.05f, keys);
    }

    static T Find<T>() where T : Object => Object.FindObjectOfType<T>();
    static GameObject Spawner => Find<ScreenStateManager>().PlatformSpawner;
    /// <summary>
    /// Instantiate appends "(Clone)", so true picks copies of the manager's prefab sets and false
    /// picks ObstacleSets made without cloning, which the tests treat as the generator's rows.
    /// </summary>
    static ObstacleSet[] Sets(bool clones) => Object.FindObjectsOfType<ObstacleSet>().Where(s => s.name.EndsWith("(Clone)") == clones).ToArray();

    static void Reload()
    {
        SceneManager.LoadScene(GameScene.Name);
        // LoadScene only marks the load as pending. The first frame performs it at its end, and
        // the second gives the new objects their Start and first Update.
        Run(0.1f);
    }

    [Fact]
    public void SpaceStartsTheGameAndEscapeQuits()
    {
        var screen = Find<ScreenStateManager>();
        // The first frame runs Start on every script, and only then is the start screen checked.
        Run(0.05f);
        Assert.False(screen.PlatformSpawner.activeSelf);
        Assert.True(screen.startText.activeSelf && screen.titleText.activeSelf);
        // Space is held for two frames, but GetKeyDown is true only on the first, while the
        // previous frame's keys did not contain it.
        Run(0.1f, KeyCode.Space);
        Assert.True(screen.PlatformSpawner.activeSelf);
        Assert.False(screen.startText.activeSelf || screen.titleText.activeSelf);
        Run(0.05f, KeyCode.Escape);
        Assert.True(Application.isQuitting);
    }

    [Fact]
    public void PlayerMovesSidewaysAndFalls()
    {
        var character = Find<Character>();
        Run(1, KeyCode.RightArrow);
        Run(1, KeyCode.A);
        // Twenty frames right and twenty left cancel, bringing x back to 0.
        Assert.Equal(0, character.transform.position.x, 3);
        Run(1, KeyCode.D);
        // One second with D held moves x by speed, 5 in the scene.
        Assert.Equal(character.speed, character.transform.position.x, 3);
        // After three seconds of falling at gravity per second, with gravity 2, y is -6.
        Assert.Equal(-3 * character.gravity, character.transform.position.y, 3);
    }

    [Fact]
    public void RowsOfCubesSpawnAndRise()
    {
        var generator = Spawner.GetComponent<PlatformGenerator>();
        var output = new StringWriter();
        Console.SetOut(output);
        Run(0.15f, KeyCode.Space);
        var row = Sets(false).Single();
        var cubes = row.transform.Cast<Transform>().ToList();
        // Cubes come in mirrored pairs at ±(pointA + i). With pointA 3 and size 2 the expected x
        // values are 3, -3, 4, -4.
        int size = cubes.Count / 2;
        Assert.InRange(size, 1, 12);
        Assert.Equal(size.ToString(), output.ToString().Trim());
        Assert.Equal(Enumerable.Range(0, size).SelectMany(i => new[] { generator.pointA + i, -generator.pointA - i }), cubes.Select(c => c.position.x));
        Assert.All(cubes, c => Assert.True(c.tag == "Platform" && c.GetComponent<BoxCollider2D>() != null && c.GetComponent<BoxCollider>() == null));
        // A new row starts at the spawn point, 15 below the player.
        Assert.All(cubes, c => Assert.Equal(generator.start.position.y, c.position.y));
        var y = cubes[0].position.y;
        Run(1);
        // One second later the row has risen by speed, 3 units.
        Assert.Equal(y + generator.speed, cubes[0].position.y, 3);
        Run(generator.delay);
        Assert.Equal(2, Sets(false).Length);
    }

    [Fact]
    public void ObstacleSetsSpawnUpToTheLimitAndSpeedUp()
    {
        var manager = Spawner.GetComponent<ObstacleSetManager>();
        var delay = manager.delay;
        Find<PlayerHealth>().healthCount = 0; // the player outlives the 20 s
        Run(0.15f, KeyCode.Space);
        var set = Sets(true).Single();
        Assert.Contains(manager.platforms, p => p.name + "(Clone)" == set.name);
        Assert.Equal(manager.platformStart.position.y, set.transform.position.y);
        // The extra 0.1 s margin keeps the second spawn from landing just past the end of the run.
        Run(delay + 0.1f);
        Assert.Equal(2, Sets(true).Length);
        Run(delay);
        Assert.Equal(manager.platformSpawnLimit, manager.totalNumberOfPlatforms);
        Assert.Equal(2, Sets(true).Length);
        Run(16);
        // Sixteen more seconds take the delay down by 0.2, from 2 to 1.8.
        Assert.Equal(delay - 0.2f, manager.delay, 3);
    }

    [Fact]
    public void DestroyerRemovesTheWholeRowAndFreesTheManager()
    {
        var manager = Spawner.GetComponent<ObstacleSetManager>();
        Run(0.15f, KeyCode.Space);
        var set = Sets(true).Single();
        var cubes = set.transform.Cast<Transform>().ToList();
        // Placing the set on the destroyer makes their boxes overlap in the next frame's trigger
        // check.
        set.transform.position = Find<PlatformDestroyer>().transform.position;
        Run(0.05f);
        Assert.DoesNotContain(Object.FindObjectsOfType<Transform>(), t => t == set.transform || cubes.Contains(t));
        Assert.Equal(0, manager.totalNumberOfPlatforms);
    }

    [Fact]
    public void CubesDrainHealthUntilDeathFadesAndReloads()
    {
        var health = Find<PlayerHealth>();
        Run(0.05f);
        var cube = new GameObject { tag = "Platform" };
        cube.AddComponent<BoxCollider2D>();
        cube.transform.position = health.transform.position;
        Run(0.05f);
        // One contact drains half of healthCount. With 100 and 20 that leaves 90, and restoring 5
        // gives 95.
        Assert.Equal(health.maxHealth - health.healthCount / 2, health.currentHealth);
        health.RestoreHealth(5);
        Assert.Equal(health.maxHealth - health.healthCount / 2 + 5, health.currentHealth);
        health.RefillHealth();
        health.DrainHealth(health.maxHealth);
        Run(0.05f);
        // Death and the fade show up only after a frame, once the scripts' Update has run.
        Assert.True(health.isDead && health.Fade.activeSelf);
        Run(1.5f);
        Assert.NotSame(health, Find<PlayerHealth>());
        Assert.Equal(health.maxHealth, Find<PlayerHealth>().currentHealth);
    }

    [Fact]
    public void FadeRaisesAlphaStepByStepThenIsDone()
    {
        var fade = Find<PlayerHealth>().Fade;
        fade.SetActive(true);
        Run(0.05f);
        var lazy = fade.GetComponent<LazyFade>();
        Assert.Equal(0, fade.GetComponent<Image>().color.a);
        Run(0.5f);
        // Eleven frames in all raise alpha to 0.4, and the fade is not yet marked done.
        Assert.Equal(0.4f, fade.GetComponent<Image>().color.a, 3);
        Assert.False(lazy.done);
        Run(0.5f);
        Assert.True(lazy.done);
    }

    [Fact]
    public void KeysChooseTheBackgroundAndTheChoiceSurvivesAReload()
    {
        var controls = Find<ButtonControls>();
        Run(0.05f, KeyCode.Alpha3);
        Assert.Equal(new[] { controls.normalButton1, controls.normalButton2, controls.altButton3, controls.normalButton4 },
            new[] { controls.Button1, controls.Button2, controls.Button3, controls.Button4 }.Select(b => b.GetComponent<Image>().sprite));
        // Alpha3 gives button 3 its alternate sprite and the background texture c.
        Assert.Equal(controls.c, Find<BackgroundScroll>().GetComponent<Renderer>().material.mainTexture);
        Reload();
        controls = Find<ButtonControls>();
        Assert.Equal(controls.altButton3, controls.Button3.GetComponent<Image>().sprite);
        Assert.Equal(controls.c, Find<BackgroundScroll>().GetComponent<Renderer>().material.mainTexture);
    }

    [Fact]
    public void BackgroundScrollsAndChainsAsThePlayerFallsIn()
    {
        var scroll = Find<BackgroundScroll>();
        var chainer = scroll.GetComponent<BackgroundChainer>();
        Run(1);
        // With speed 0.1, one second moves the texture offset by 0.1.
        Assert.Equal(scroll.speed, scroll.GetComponent<Renderer>().material.mainTextureOffset.y, 3);
        Run(2);
        var copy = Object.FindObjectsOfType<BackgroundScroll>().Single(b => b != scroll);
        // The chained copy sits offset below the original, at -10 - 10 = -20.
        Assert.Equal((scroll.transform.position - chainer.offset).y, copy.transform.position.y);
        Assert.Equal(180, copy.transform.eulerAngles.y);
        Assert.Equal(-scroll.speed, copy.speed);
    }

    [Fact]
    public void WallpapersRepeatRiseAndGoAndTheHolderSurvives()
    {
        var holder = Find<dontDestroyWallpaper>();
        Run(0.05f);
        var first = Find<wallMove>();
        Assert.Equal("Walpaper", first.tag);
        Assert.Equal(Find<wallPaperGenerate>().transform.position.y, first.transform.position.y, 3);
        Assert.Same(holder.transform, first.transform.parent);
        Run(3);
        Assert.Equal(2, Object.FindObjectsOfType<wallMove>().Length);
        Run(10);
        Assert.DoesNotContain(first, Object.FindObjectsOfType<wallMove>());
        Reload();
        Assert.Same(holder, Object.FindObjectsOfType<dontDestroyWallpaper>().Single());
    }

    [Fact]
    public void MusicPersistsAndCopiesDestroyThemselves()
    {
        var music = Find<audioScr>();
        Reload();
        Assert.Same(music, Object.FindObjectsOfType<audioScr>().Single());
        Assert.Equal(2, audioScr.faceNum);
    }

    [Fact]
    public void FaceIsIdleFirstAndAnotherAfterAReload()
    {
        Run(0.05f);
        var link = Find<SpriteMeshLink>();
        // The face shown after the first frame is the one at index 3.
        Assert.Same(link.sprites[3], link.sprite);
        Reload();
        link = Find<SpriteMeshLink>();
        Assert.InRange(link.sprites.IndexOf(link.sprite), 4, 10);
    }

    [Theory]
    [InlineData(0.5f, 2f)]
    [InlineData(0f, 6f)]
    public void LoudVoiceMakesThePlayerThinAndSilenceWide(float level, float width)
    {
        Microphone.file = Path.GetTempFileName();
        // 44100 raw float samples make one second of a sine at amplitude level, which the
        // microphone loops. Amplitude 0.5 should give width 2, and silence should give 6, the
        // maxScale x.
        File.WriteAllBytes(Microphone.file, MemoryMarshal.AsBytes(Enumerable.Range(0, 44100).Select(i => level * MathF.Sin(i / 10f)).ToArray().AsSpan()).ToArray());
        Run(3);
        var voice = Find<VoiceControl>();
        Assert.Equal(width, voice.transform.localScale.x, 0.1);
        // The voice's AudioSource stays muted until Space starts the game.
        Assert.True(voice.GetComponent<AudioSource>().mute);
        Run(0.05f, KeyCode.Space);
        Assert.False(voice.GetComponent<AudioSource>().mute);
    }
}
