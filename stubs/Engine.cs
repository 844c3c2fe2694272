// Stand-in for the Unity engine's core (UnityEngine): objects, components, transforms, cloning, the frame
// loop with coroutines, time, input. Only what the game, the start and the tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine;

public class Object
{
    public virtual string name { get; set; }
    /// <summary>
    /// Here a destroyed object still differs from null, unlike Unity, whose == reports a destroyed
    /// object as equal to null.
    /// </summary>
    internal bool destroyed;

    public static void Destroy(Object obj) => Engine.doomed.Add(obj);
    public static void DestroyImmediate(Component obj) { obj.destroyed = true; obj.gameObject.components.Remove(obj); }
    public static void DontDestroyOnLoad(GameObject target) => target.kept = true;
    public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

    public static T[] FindObjectsOfType<T>() where T : Object =>
        Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();

    // Clones the object with its components' fields and its children; references into
    // the cloned hierarchy point at the copy, materials are copied, the rest is shared.
    public static GameObject Instantiate(GameObject original)
    {
        var map = new Dictionary<object, object>();
        var copy = Copy(original, null, map);
        copy.name = original.name + "(Clone)";
        var clones = map.Values.OfType<Component>().ToList();
        foreach (var c in clones)
            for (var t = c.GetType(); t != typeof(Object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var v = f.GetValue(c);
                    // The clone's Lists and arrays remain the original's, unlike Unity, which
                    // gives a clone its own copies of serialized lists and arrays.
                    if (v != null && map.TryGetValue(v, out var n)) f.SetValue(c, n);
                    else if (v is Material m) f.SetValue(c, m.Copy());
                }
        // Awake runs on every cloned script even when the clone is inactive; Unity waits until the
        // object becomes active.
        foreach (var b in clones.OfType<MonoBehaviour>()) b.Call("Awake");
        return copy;
    }

    static GameObject Copy(GameObject o, Transform parent, Dictionary<object, object> map)
    {
        var g = new GameObject(o.name) { tag = o.tag, activeSelf = o.activeSelf };
        map[o] = g;
        map[o.transform] = g.transform;
        g.transform.SetParent(parent);
        g.transform.localPosition = o.transform.localPosition;
        g.transform.localScale = o.transform.localScale;
        g.transform.eulerAngles = o.transform.eulerAngles;
        foreach (var c in o.components.Where(c => c is not Transform))
        {
            var n = (Component)c.MemberwiseClone();
            if (n is MonoBehaviour b) b.started = false;
            g.components.Add(n);
            map[c] = n;
        }
        foreach (Transform child in o.transform) Copy(child.gameObject, g.transform, map);
        return g;
    }
}

public class GameObject : Object
{
    internal List<Component> components = new();
    internal bool kept;
    public string tag = "Untagged";
    public bool activeSelf { get; internal set; } = true;
    public Transform transform { get; }
    public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

    // A new object joins the running scene.
    public GameObject(string name = "New Game Object")
    {
        this.name = name;
        transform = new Transform { gameObject = this };
        components.Add(transform);
        Engine.objects.Add(this);
    }

    /// <summary>
    /// No OnEnable or OnDisable is sent here, unlike Unity, which calls them when the object's
    /// active state changes.
    /// </summary>
    public void SetActive(bool value) => activeSelf = value;
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
    public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

    // Adds what RequireComponent asks for first; Awake runs at once in the scene.
    public Component AddComponent(Type type)
    {
        foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
            if (GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
        var c = (Component)Activator.CreateInstance(type);
        c.gameObject = this;
        components.Add(c);
        // Awake runs even on an inactive object; Unity holds it back until the object is first
        // activated.
        if (Engine.objects.Contains(this)) (c as MonoBehaviour)?.Call("Awake");
        return c;
    }

    public static GameObject CreatePrimitive(PrimitiveType type)
    {
        var g = new GameObject(type.ToString());
        // Unity's primitive also gets a MeshFilter; this one has only the renderer and collider.
        g.AddComponent<MeshRenderer>();
        g.AddComponent<BoxCollider>();
        return g;
    }
}

public enum PrimitiveType { Cube }

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public override string name { get => gameObject.name; set => gameObject.name = value; }
    public string tag { get => gameObject.tag; set => gameObject.tag = value; }
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Behaviour : Component
{
    public bool enabled = true;
    public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy && !destroyed;
}

public class MonoBehaviour : Behaviour
{
    internal bool started;

    public static void print(object message) => Console.WriteLine(message);

    // Runs the routine to its first yield now; the frame loop resumes it.
    public void StartCoroutine(IEnumerator routine)
    {
        var r = new Engine.Routine { owner = this, steps = routine };
        Engine.routines.Add(r);
        r.Step();
    }

    internal void Call(string message, params object[] args) =>
        GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
            ?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
}

public class Transform : Component, IEnumerable
{
    Transform p;
    readonly List<Transform> children = new();
    public Vector3 localPosition, eulerAngles, localScale = Vector3.one;

    // The parent's position plus localPosition.
    public Vector3 position
    {
        // World position here ignores the parent's rotation and scale, which Unity applies to the
        // local position.
        get => p == null ? localPosition : p.position + localPosition;
        set => localPosition = p == null ? value : value - p.position;
    }

    public Transform parent { get => p; set => SetParent(value); }

    // Keeps the world position.
    public void SetParent(Transform newParent)
    {
        var world = position;
        p?.children.Remove(this);
        p = newParent;
        p?.children.Add(this);
        position = world;
    }

    public void Translate(Vector3 translation) => position += translation;
    public void Rotate(Vector3 eulers) => eulerAngles += eulers;
    public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
}

public class WaitForSeconds
{
    internal readonly float seconds;
    public WaitForSeconds(float seconds) => this.seconds = seconds;
}

// The host's side of the engine: scene loading and one frame step in Unity's order.
public static class Engine
{
    internal static List<GameObject> objects = new();
    internal static List<Routine> routines = new();
    internal static HashSet<Object> doomed = new();
    internal static double now;

    internal class Routine
    {
        public MonoBehaviour owner;
        public IEnumerator steps;
        public double at;

        public void Step()
        {
            if (!steps.MoveNext()) routines.Remove(this);
            else at = now + (steps.Current is WaitForSeconds w ? w.seconds : 0) - 1e-6; // summed frame steps may fall just short
        }
    }

    // Empties the world, as a new run would start.
    public static void Reset()
    {
        objects.Clear();
        routines.Clear();
        doomed.Clear();
        now = 0;
        Application.isQuitting = false;
        SceneManager.pending = null;
        Input.Hold();
        Input.Hold();
    }

    // Keeps a prefab out of the running scene, children too.
    public static GameObject Prefab(GameObject prefab)
    {
        objects.Remove(prefab);
        foreach (Transform child in prefab.transform) Prefab(child.gameObject);
        return prefab;
    }

    // Destroys what DontDestroyOnLoad does not keep, then builds the scene registered under the name.
    public static void Load(string sceneName)
    {
        foreach (var g in objects.Where(g => g.transform.parent == null && !g.kept)) Object.Destroy(g);
        Flush();
        SceneManager.scenes[sceneName]();
        Flush();
    }

    // Start, Update, coroutines, triggers, then destruction and any scene load at the end of the frame.
    public static void Frame(float deltaTime, params KeyCode[] held)
    {
        Time.deltaTime = deltaTime;
        now += deltaTime;
        Input.Hold(held);
        Microphone.Record();
        foreach (var b in Behaviours().Where(b => !b.started))
        {
            b.started = true;
            b.Call("Start");
        }
        foreach (var b in Behaviours().Where(b => b.started))
            if (b.isActiveAndEnabled) b.Call("Update");
        // A routine pauses while its script is disabled and resumes later. Unity keeps coroutines
        // running on a disabled script and stops them for good when the object is deactivated.
        foreach (var r in routines.ToList())
            if (r.owner.isActiveAndEnabled && now >= r.at) r.Step();
        // Trigger messages come after Update and coroutines here; Unity sends them in its physics
        // step before Update.
        Physics.Triggers();
        Flush();
        if (SceneManager.pending is string scene)
        {
            SceneManager.pending = null;
            Load(scene);
        }
    }

    static List<MonoBehaviour> Behaviours() =>
        objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();

    static void Flush()
    {
        while (doomed.Count > 0)
        {
            var o = doomed.First();
            doomed.Remove(o);
            o.destroyed = true;
            if (o is Component c) c.gameObject.components.Remove(c);
            if (o is not GameObject g) continue;
            foreach (Transform child in g.transform) doomed.Add(child.gameObject);
            foreach (var part in g.components) part.destroyed = true;
            g.transform.SetParent(null);
            objects.Remove(g);
        }
        routines.RemoveAll(r => r.owner.destroyed);
    }
}

public static class Time
{
    public static float deltaTime;
    public static float time => (float)Engine.now;
}

public enum KeyCode { Space, Escape, Alpha1, Alpha2, Alpha3, Alpha4, A, D, LeftArrow, RightArrow }

/// <summary>
/// Here GetAxis jumps straight to -1, 0 or 1; Unity eases the Horizontal axis toward its target
/// over several frames.
/// </summary>
public static class Input
{
    static HashSet<KeyCode> held = new(), before = new();

    internal static void Hold(params KeyCode[] keys) => (before, held) = (held, keys.ToHashSet());
    public static bool GetKey(KeyCode key) => held.Contains(key);
    public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !before.Contains(key);

    // "Horizontal": right arrow or D is 1, left arrow or A is -1.
    public static float GetAxis(string axisName) =>
        axisName != "Horizontal" ? 0 :
        (GetKey(KeyCode.RightArrow) || GetKey(KeyCode.D) ? 1 : 0) - (GetKey(KeyCode.LeftArrow) || GetKey(KeyCode.A) ? 1 : 0);
}

public static class Random
{
    static readonly System.Random random = new();
    // Leaves out the maximum.
    public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
}

public static class Application
{
    // Set by Quit; the host ends its run.
    public static bool isQuitting;
    public static void Quit() => isQuitting = true;
}

public class RequireComponent : Attribute
{
    public Type m_Type0;
    public RequireComponent(Type requiredComponent) => m_Type0 = requiredComponent;
}

public class HideInInspector : Attribute { }
