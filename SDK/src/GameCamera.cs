using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Input locks on the game camera: while an owner holds a lock, taps reach only the lock's allowed objects.
/// </summary>
public static class GameCamera
{
    public enum Restrictions : byte
    {
        None = 0,
        Move = 1,
        Zoom = 2
    }

    static readonly Dictionary<object, GameObject[]> locks = new Dictionary<object, GameObject[]>();

    // Nothing renders or pans here, so the restrictions and the focus only name what the camera would do.
    public static void Allow(object owner, Restrictions allowed, Transform focus, GameObject[] allowedObjects)
    {
        locks[owner] = allowedObjects ?? new GameObject[0];
    }

    public static void Disallow(object owner)
    {
        locks.Remove(owner);
    }

    // A tap on a world object reaches its IClickable, unless a lock keeps the object out.
    public static void Tap(GameObject target)
    {
        foreach (var allowed in locks.Values)
            if (System.Array.IndexOf(allowed, target) < 0)
                return;
        var clickable = target.GetComponent<IClickable>();
        if (clickable != null)
            clickable.OnTap();
    }

    public static bool IsLocked
    {
        get { return locks.Count > 0; }
    }
}
