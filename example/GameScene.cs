// The game's scene, built in code as the editor's scene would hold it, with blank placeholder sprites and
// textures; the fields are set as the inspector would set them.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Build makes every object of the scene in code. The host and the tests register it under Name in
/// SceneManager.scenes, and Engine.Load runs it after destroying the old root objects. Each load
/// therefore creates fresh copies of everything here, except objects that a kept holder still
/// carries.
/// </summary>
public static class GameScene
{
    /// <summary>
    /// The same string is given to PlayerHealth.sceneName below, and the tests pass it to
    /// SceneManager.LoadScene when they reload.
    /// </summary>
    public const string Name = "Game";

    public static void Build()
    {
        Console.WriteLine($"scene {Name} loaded");
        var music = new GameObject("Music");
        music.AddComponent<AudioSource>();
        // AddComponent runs a script's Awake at once. Any component that a script fetches in Awake
        // must already be on the object, which is why the AudioSource goes on before audioScr.
        music.AddComponent<audioScr>();

        var player = new GameObject("Player");
        // Fields set after AddComponent are in place for Start, which runs on the first
        // Engine.Frame, but Awake has already run with them at their defaults.
        var character = player.AddComponent<Character>();
        (character.gravity, character.speed) = (2, 5);
        var health = player.AddComponent<PlayerHealth>();
        (health.maxHealth, health.healthCount, health.sceneName) = (100, 20, Name);
        player.AddComponent<BoxCollider2D>();
        player.AddComponent<AudioSource>();
        player.AddComponent<VoiceControl>().maxScale = new Vector3(6, 1, 1);
        // Range(0, 11) makes eleven sprites, face0 to face10, so valid indexes run from 0 to 10.
        player.AddComponent<SpriteMeshLink>().sprites = Enumerable.Range(0, 11).Select(i => new Sprite { name = "face" + i }).ToList();
        player.AddComponent<FaceChanger>();

        // The spawner moves with the falling player: spawn points below it, the destroyer above.
        var spawner = Child("PlatformSpawner", player, 0);
        // An inactive parent makes its children inactive in hierarchy too, so no script under the
        // spawner gets Start or Update until something activates it. The tests expect Space to do
        // that.
        spawner.SetActive(false);
        // Child sets localPosition after parenting, so these are offsets from the player. With the
        // player at y = -3, the start point sits at -18 and the end point at 9.
        var start = Child("PlatformStart", spawner, -15).transform;
        var end = Child("PlatformEnd", spawner, 12).transform;
        var generator = spawner.AddComponent<PlatformGenerator>();
        (generator.pointA, generator.delay, generator.speed, generator.start, generator.end) = (3, 4, 3, start, end);
        var manager = spawner.AddComponent<ObstacleSetManager>();
        (manager.platformStart, manager.platformEnd, manager.previewDisplaySize) = (start, end, new Vector3(20, 1, 1));
        (manager.platformSpawnLimit, manager.delay, manager.delayPassed) = (2, 2, true);
        // Each cube's 2D box is one unit wide. The cubes at ±2 leave open space from -1.5 to 1.5,
        // a gap 3 wide; in WideGap the cubes at ±3 leave 5 units.
        manager.platforms.Add(Set("NarrowGap", -4, -3, -2, 2, 3, 4));
        manager.platforms.Add(Set("WideGap", -6, -5, -4, -3, 3, 4, 5, 6));
        // The destroyer sits at the same height as PlatformEnd, 12 above the player.
        var destroyer = Child("PlatformDestroyer", spawner, 12);
        destroyer.AddComponent<PlatformDestroyer>();
        // A 2D box 100 wide spans x from -50 to 50, so every cube of a row meets it at once.
        destroyer.AddComponent<BoxCollider2D>().size = new Vector2(100, 1);

        var fade = new GameObject("Fade");
        // C# evaluates the left side first, so LazyFade is added and its Awake runs before the
        // Image exists. FadeImage is filled in only afterwards.
        fade.AddComponent<LazyFade>().FadeImage = fade.AddComponent<Image>();
        fade.AddComponent<FadeEffect>();
        // The fade starts hidden; PlayerHealth keeps the object, and the tests expect it active
        // once the player dies.
        fade.SetActive(false);
        health.Fade = fade;

        var screen = new GameObject("ScreenStateManager").AddComponent<ScreenStateManager>();
        (screen.PlatformSpawner, screen.startText, screen.titleText) = (spawner, new GameObject("StartText"), new GameObject("TitleText"));

        var controls = new GameObject("ButtonControls").AddComponent<ButtonControls>();
        for (int n = 1; n <= 4; n++)
        {
            var button = new GameObject("Button" + n);
            button.AddComponent<Image>();
            Set(controls, "Button" + n, button);
            Set(controls, "altButton" + n, new Sprite { name = "altButton" + n });
            Set(controls, "normalButton" + n, new Sprite { name = "normalButton" + n });
            // The string "abcd" indexed by n-1 names the fields a to d. For example, n = 3 sets
            // field c to a texture named texturec, the one that Alpha3 selects in the tests.
            Set(controls, "abcd"[n - 1].ToString(), new Texture { name = "texture" + "abcd"[n - 1] });
        }

        // The background that the player falls into; each entry chains a copy below it.
        var background = new GameObject("Background");
        // The background sits 10 units below the player's start.
        background.transform.position = new Vector3(0, -10, 0);
        background.AddComponent<MeshRenderer>();
        background.AddComponent<BackgroundScroll>().speed = 0.1f;
        var chainer = background.AddComponent<BackgroundChainer>();
        (chainer.background, chainer.spawnPosition, chainer.offset) = (background, background.transform, new Vector3(0, 10, 0));
        // This is a 3D box, so trigger checks pair it only with other 3D colliders, never with the
        // player's 2D box. It spans y from -15 to -5.
        background.AddComponent<BoxCollider>().size = new Vector3(40, 10, 1);

        var holder = new GameObject("WallpaperHolder");
        // The tests expect this holder to be the same object after a reload.
        holder.AddComponent<dontDestroyWallpaper>();
        var wallpaper = new GameObject("Wallpaper");
        // The wallpaper is still in the scene list while its components are added, so wallMove's
        // Awake runs on this template. Prefab takes it out of the scene only afterwards.
        wallpaper.AddComponent<wallMove>().speed = 2;
        wallpaper.AddComponent<BoxCollider2D>().size = new Vector2(20, 5);
        // The generator sits 10 below the holder; the destroyer below sits 15 above it, 25 units
        // further up.
        var wallpaperGenerator = Child("WallpaperGenerator", holder, -10);
        wallpaperGenerator.AddComponent<wallPaperGenerate>().wallpaper = Engine.Prefab(wallpaper);
        // A wallpaper reaches this trigger once it has risen its own height, so the next one joins on.
        wallpaperGenerator.AddComponent<BoxCollider2D>().offset = new Vector2(0, 8);
        var wallpaperDestroyer = Child("WallpaperDestroyer", holder, 15);
        wallpaperDestroyer.AddComponent<wallpaperDestroy>();
        // This collider keeps the default 1 by 1 size.
        wallpaperDestroyer.AddComponent<BoxCollider2D>();
    }

    /// <summary>
    /// The new object starts at the origin, so SetParent leaves its world position there. Setting
    /// localPosition afterwards places it y above the parent.
    /// </summary>
    static GameObject Child(string name, GameObject parent, float y)
    {
        var child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        child.transform.localPosition = new Vector3(0, y, 0);
        return child;
    }

    // A prefab obstacle set: cubes tagged Platform in a row at the given x.
    static GameObject Set(string name, params float[] xs)
    {
        var set = new GameObject(name);
        set.AddComponent<ObstacleSet>().speed = 3;
        foreach (var x in xs)
        {
            var cube = Child("Cube", set, 0);
            // The tests show that a Platform-tagged 2D box overlapping the player drains its
            // health.
            cube.tag = "Platform";
            cube.transform.localPosition = new Vector3(x, 0, 0);
            cube.AddComponent<MeshRenderer>();
            cube.AddComponent<BoxCollider2D>();
        }
        // Prefab takes the set and every cube out of the running scene, so only Instantiate copies
        // of it run and are found.
        return Engine.Prefab(set);
    }

    /// <summary>
    /// GetField only finds public fields. A name with no such field gives null and the call throws
    /// NullReferenceException.
    /// </summary>
    static void Set(object component, string field, object value) => component.GetType().GetField(field).SetValue(component, value);
}
