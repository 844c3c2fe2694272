// Stand-in for the Unity engine's rendering and audio (UnityEngine): nothing is drawn
// or heard; textures, sprites and materials carry names and values, and the microphone reads a sound file.
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace UnityEngine;

public class Texture : Object { }

public class Sprite : Object { }

public class Material : Object
{
    public Texture mainTexture;
    public Vector2 mainTextureOffset;

    public void SetTextureOffset(string name, Vector2 value) => mainTextureOffset = value;
    internal Material Copy() => (Material)MemberwiseClone();
}

// Each renderer has its own material.
public class Renderer : Component
{
    public Material material = new Material();
}

public class MeshRenderer : Renderer { }

// The editor's preview; draws nothing, as no renderer is rebuilt.
public static class Gizmos
{
    public static Color color;
    public static void DrawWireCube(Vector3 center, Vector3 size) { }
}

public class AudioClip : Object
{
    internal float[] data;
    internal int frequency;
}

public class AudioSource : Behaviour
{
    public AudioClip clip;
    public bool loop, mute;
    double playedAt = double.NaN;

    public void Play() => playedAt = Engine.now;

    // The clip's samples just before the play position, which moves with game time.
    public void GetOutputData(float[] samples, int channel)
    {
        long end = (long)((Engine.now - playedAt) * clip.frequency);
        for (int k = 0; k < samples.Length; k++)
        {
            long n = end - samples.Length + k;
            samples[k] = double.IsNaN(playedAt) || n < 0 || (!loop && n >= clip.data.Length) ? 0 : clip.data[n % clip.data.Length];
        }
    }
}

// Records from a raw mono 32-bit float file at 44100 Hz, looping over it; silence without one.
public static class Microphone
{
    // The sound file, a setting that the host hands on.
    public static string file;
    static AudioClip clip;
    static float[] sound;
    static bool looping;
    static double began;
    static long recorded;

    public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency)
    {
        clip = new AudioClip { data = new float[lengthSec * frequency], frequency = frequency };
        sound = file == null ? new float[1] : MemoryMarshal.Cast<byte, float>(File.ReadAllBytes(file)).ToArray();
        (looping, began, recorded) = (loop, Engine.now, 0);
        Record();
        return clip;
    }

    public static bool IsRecording(string deviceName) => clip != null;
    public static int GetPosition(string deviceName) => clip == null ? 0 : (int)(recorded % clip.data.Length);

    // Fills the clip with what has been heard up to now, the device's 10 ms buffer ahead.
    internal static void Record()
    {
        if (clip == null) return;
        long until = (long)((Engine.now - began) * clip.frequency) + clip.frequency / 100;
        if (!looping) until = Math.Min(until, clip.data.Length);
        for (; recorded < until; recorded++)
            clip.data[recorded % clip.data.Length] = sound[recorded * 44100 / clip.frequency % sound.Length];
    }
}
