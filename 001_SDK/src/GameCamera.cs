using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Input locks on the game camera: while an owner holds a lock, the camera moves only as the lock's
/// restrictions allow, and taps reach only the lock's allowed objects.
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
    public static Restrictions restrictions = Restrictions.Move | Restrictions.Zoom;

    // Nothing renders here, so the focus only names what the camera would look at.
    public static void Allow(object owner, Restrictions allowed, Transform focus, GameObject[] allowedObjects)
    {
        locks[owner] = allowedObjects ?? new GameObject[0];
        restrictions = allowed;
    }

    public static void Disallow(object owner)
    {
        if (locks.Remove(owner) && locks.Count == 0)
            restrictions = Restrictions.Move | Restrictions.Zoom;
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
