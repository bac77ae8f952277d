// A plain stand-in for the Unity engine: Object, GameObject, Component, Behaviour, MonoBehaviour
// and Transform, with only the members that the game's scripts, example/ and tests/ call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        string _name;
        internal bool destroyed;

        public virtual string name { get { return _name; } set { _name = value; } }

        /// <summary>As in Unity, a destroyed object counts as false.</summary>
        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

        public static T Instantiate<T>(T original) where T : Object { return (T)(Object)Engine.Clone((GameObject)(Object)original); }

        public static void Destroy(Object obj) { Engine.Destroy(obj as GameObject ?? ((Component)obj).gameObject); }

        public static void DontDestroyOnLoad(Object target) { (target as GameObject ?? ((Component)target).gameObject).kept = true; }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, kept, inScene;
        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject { get { return this; } }

        public GameObject(string name) : this(name, true)
        {
            Engine.roots.Add(this);
        }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            this.inScene = inScene;
            transform = new Transform();
            Attach(transform);
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            if (inScene) Engine.Added(c);
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        public void SetActive(bool value) { active = value; }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            Attach(c);
            return c;
        }

        /// <summary>Calls the named method on every script of this object, as Unity does.</summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().ToList()) Engine.Send(m, methodName, value);
        }

        /// <summary>Walks the path from an active root through active children.</summary>
        public static GameObject Find(string name)
        {
            string[] parts = name.Split('/');
            Transform t = Engine.roots.Where(r => r.activeSelf && r.name == parts[0]).Select(r => r.transform).FirstOrDefault();
            for (int i = 1; i < parts.Length && t != null; i++)
            {
                t = t.children.FirstOrDefault(c => c.gameObject.activeSelf && c.name == parts[i]);
            }
            return t == null ? null : t.gameObject;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.roots.SelectMany(r => r.transform.GetComponentsInChildren<Transform>())
                .Select(t => t.gameObject).Where(g => g.tag == tag).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        /// <summary>Active objects only, this one included, depth first.</summary>
        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = new List<T>();
            Collect(transform, found);
            return found.ToArray();
        }

        static void Collect<T>(Transform t, List<T> found)
        {
            if (!t.gameObject.activeInHierarchy) return;
            found.AddRange(t.gameObject.components.OfType<T>());
            foreach (Transform child in t.children) Collect(child, found);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine) { Engine.StartRoutine(this, routine); }

        public void StopCoroutine(IEnumerator routine) { Engine.StopRoutine(routine); }
    }

    /// <summary>Positions are translations only: world = parent's world + local.</summary>
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform _parent;
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        /// <summary>Degrees about the z axis, turned by RotateAround.</summary>
        public float angle;

        public Transform parent { get { return _parent; } }
        public int childCount { get { return children.Count; } }
        public Vector3 forward { get { return new Vector3(0, 0, 1); } }

        public Vector3 position
        {
            get { return _parent == null ? localPosition : _parent.position + localPosition; }
            set { localPosition = _parent == null ? value : value - _parent.position; }
        }

        /// <summary>Keeps the world position, as Unity's default does.</summary>
        public void SetParent(Transform parent) { SetParent(parent, true); }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            Vector3 world = position;
            if (_parent != null) _parent.children.Remove(this);
            else Engine.roots.Remove(gameObject);
            _parent = parent;
            if (parent != null) parent.children.Add(this);
            else Engine.roots.Add(gameObject);
            if (worldPositionStays) position = world;
        }

        internal void AddChild(Transform child)
        {
            child._parent = this;
            children.Add(child);
        }

        /// <summary>Finds inactive children too.</summary>
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                t = t.children.FirstOrDefault(c => c.name == part);
                if (t == null) return null;
            }
            return t;
        }

        public Transform GetChild(int index) { return children[index]; }
        public int GetSiblingIndex() { return _parent == null ? Engine.roots.IndexOf(gameObject) : _parent.children.IndexOf(this); }
        public void Translate(Vector3 translation) { position += translation; }

        /// <summary>Turns the position about the point, in the plane of the z axis.</summary>
        public void RotateAround(Vector3 point, Vector3 axis, float degrees)
        {
            float turn = axis.z < 0 ? -degrees : degrees;
            double rad = turn * Math.PI / 180;
            Vector3 d = position - point;
            position = point + new Vector3((float)(d.x * Math.Cos(rad) - d.y * Math.Sin(rad)), (float)(d.x * Math.Sin(rad) + d.y * Math.Cos(rad)), d.z);
            angle = (angle + turn) % 360;
        }
    }
}
