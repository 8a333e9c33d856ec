// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// Transform, MonoBehaviour): plain members that the scripts call, run by EngineHost.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;

        // As in the engine, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed, bNull = ReferenceEquals(b, null) || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o is Object x ? this == x : o == null && destroyed; }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static void Destroy(Object obj)
        {
            if (obj == null)
                return;
            var go = obj as GameObject;
            if (go != null)
            {
                foreach (var child in go.transform.children.ToArray())
                    Destroy(child.gameObject);
                foreach (var c in go.components.ToArray())
                    Destroy(c);
                go.transform.parent = null;
                EngineHost.objects.Remove(go);
            }
            else if (obj is Component c)
            {
                if (c is MonoBehaviour b && b.awoken)
                    EngineHost.Send(b, "OnDestroy");
                c.gameObject.components.Remove(c);
            }
            obj.destroyed = true;
        }

        // Copies a game object with its components and children; references inside the copied
        // hierarchy point at the copies.
        public static T Instantiate<T>(T original) where T : Object
        {
            var map = new Dictionary<Object, Object>();
            var root = original as GameObject ?? ((Component)(Object)original).gameObject;
            // The copy keeps the original's parent and name here; Unity's Instantiate without a
            // parent puts it at the scene root and adds "(Clone)" to the name.
            var copy = Copy(root, map, root.transform.parent);
            foreach (var c in map.Values.OfType<Component>())
                for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(c) is Object o && map.TryGetValue(o, out var mapped))
                            f.SetValue(c, mapped);
            EngineHost.Activated(copy);
            return (T)map[original];
        }

        static GameObject Copy(GameObject go, Dictionary<Object, Object> map, Transform parent)
        {
            var copy = new GameObject(go.name) { active = go.active };
            copy.transform.position = go.transform.position;
            copy.transform.parent = parent;
            map[go] = copy;
            map[go.transform] = copy.transform;
            foreach (var c in go.components.Where(x => x != go.transform))
            {
                var cc = c.Clone();
                cc.gameObject = copy;
                copy.components.Add(cc);
                map[c] = cc;
            }
            foreach (var child in go.transform.children.ToArray())
                Copy(child.gameObject, map, copy.transform);
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        public Transform transform { get; private set; }

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            EngineHost.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            active = value;
            // Deactivating sends nothing here; Unity calls OnDisable on the object's enabled
            // scripts.
            if (value)
                EngineHost.Activated(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (c is MonoBehaviour b && activeInHierarchy)
                EngineHost.Added(b);
            return c;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var found = new List<T>();
            Collect(gameObject, includeInactive, found);
            return found.ToArray();
        }

        static void Collect<T>(GameObject go, bool includeInactive, List<T> found)
        {
            if (!includeInactive && !go.activeInHierarchy)
                return;
            found.AddRange(go.components.OfType<T>());
            foreach (var child in go.transform.children)
                Collect(child.gameObject, includeInactive, found);
        }

        internal virtual Component Clone()
        {
            var c = (Component)MemberwiseClone();
            c.destroyed = false;
            return c;
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        internal readonly List<Transform> children = new List<Transform>();
        Transform _parent;

        public Transform parent
        {
            get { return _parent; }
            set
            {
                if (_parent != null)
                    _parent.children.Remove(this);
                _parent = value;
                if (value != null)
                    value.children.Add(this);
            }
        }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void StartCoroutine(IEnumerator routine)
        {
            EngineHost.StartCoroutine(this, routine);
        }

        internal override Component Clone()
        {
            var b = (MonoBehaviour)base.Clone();
            b.awoken = b.started = false;
            return b;
        }
    }
}
