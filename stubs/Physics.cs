// Stand-in for the Unity engine's physics (UnityEngine): box colliders in 2D and 3D, the character
// controller, and trigger messages. A pair of colliders gets its message once when the boxes start to overlap.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class Collider : Component
{
    public Vector3 center, size = Vector3.one;
}

public class BoxCollider : Collider { }

public class CharacterController : Collider
{
    /// <summary>
    /// This moves straight through colliders, where Unity's controller stops or slides against
    /// them.
    /// </summary>
    public void Move(Vector3 motion) => transform.position += motion;
}

public class Collider2D : Component
{
    public Vector2 offset, size = Vector2.one;
}

public class BoxCollider2D : Collider2D { }

public class Collision
{
    public GameObject gameObject;
}

static class Physics
{
    static HashSet<(Component, Component)> touching = new();

    // Sends OnTriggerEnter2D and OnTriggerEnter to the scripts of both objects of each pair that starts to overlap.
    internal static void Triggers()
    {
        // Any overlap sends a message here, with no isTrigger flag or Rigidbody needed as in
        // Unity.
        var now = new HashSet<(Component, Component)>();
        var live = Object.FindObjectsOfType<Component>().Where(c => !Engine.doomed.Contains(c)).ToList();
        Enter(live.OfType<Collider2D>().ToList(), c => (c.transform.position + c.offset, Half(new Vector3(c.size.x, c.size.y, float.PositiveInfinity), c.transform.localScale)), "OnTriggerEnter2D", now);
        Enter(live.OfType<Collider>().ToList(), c => (c.transform.position + c.center, Half(c.size, c.transform.localScale)), "OnTriggerEnter", now);
        touching = now;
    }

    static Vector3 Half(Vector3 size, Vector3 scale) =>
        new Vector3(Math.Abs(size.x * scale.x), Math.Abs(size.y * scale.y), Math.Abs(size.z * scale.z)) * 0.5f;

    static void Enter<T>(List<T> colliders, Func<T, (Vector3 center, Vector3 half)> box, string message, HashSet<(Component, Component)> now) where T : Component
    {
        var boxes = colliders.Select(box).ToList();
        for (int i = 0; i < colliders.Count; i++)
            for (int j = i + 1; j < colliders.Count; j++)
            {
                var (a, b) = (boxes[i], boxes[j]);
                if (colliders[i].gameObject == colliders[j].gameObject || Math.Abs(a.center.x - b.center.x) >= a.half.x + b.half.x
                    || Math.Abs(a.center.y - b.center.y) >= a.half.y + b.half.y || Math.Abs(a.center.z - b.center.z) >= a.half.z + b.half.z) continue;
                var pair = (colliders[i], colliders[j]);
                now.Add(pair);
                if (touching.Contains(pair)) continue;
                Send(colliders[i], message, colliders[j]);
                Send(colliders[j], message, colliders[i]);
            }
    }

    static void Send(Component to, string message, Component other)
    {
        foreach (var script in to.gameObject.components.OfType<MonoBehaviour>().Where(s => s.enabled).ToList()) script.Call(message, other);
    }
}
