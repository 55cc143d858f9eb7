// Stand-in for the Unity engine: objects, game objects, components, scripts and the transform
// hierarchy. Only what the game's scripts call, plus the host-side members marked "host".
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // A destroyed object counts as null, as in the engine.
        public static implicit operator bool(Object o) { return !(o is null) && !o.destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            bool aAlive = a, bAlive = b;
            if (!aAlive || !bAlive) return aAlive == bAlive;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return other is Object o && this == o; }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // The original is cast to GameObject, so passing a component throws
            // InvalidCastException in this stub. Unity copies the component's game object and
            // returns the matching component of the copy.
            return (T)(Object)Engine.Copy((GameObject)(Object)original, position, rotation);
        }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t) { Engine.destroys.Add(new Engine.Call { target = obj, due = Time.time + t }); }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject g = target as GameObject ?? ((Component)target).gameObject;
            g.kept = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return Engine.Live<T>().FirstOrDefault();
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        internal bool active = true, prefab, kept;
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }

        // host
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            Engine.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }
        internal bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        internal bool inScene { get { return !destroyed && !Root().prefab; } }
        internal GameObject Root() { return transform.parent == null ? this : transform.parent.gameObject.Root(); }

        public void SetActive(bool value)
        {
            active = value;
            if (value) Engine.AwakeAll(this);
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        // host: public arrays start empty, as the engine's serializer leaves them.
        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
                if (f.FieldType.IsArray && f.GetValue(c) == null) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
            Attach(c);
            if (inScene && activeInHierarchy) Engine.Awake(c);
            return c;
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            // The name is copied once here, so renaming the game object later leaves its
            // components with the old name. In Unity a component's name is always its game
            // object's name.
            c.name = name;
            components.Add(c);
        }

        public static GameObject Find(string name) { return Engine.Live().FirstOrDefault(g => g.name == name); }
        public static GameObject FindGameObjectWithTag(string tag) { return Engine.Live().FirstOrDefault(g => g.tag == tag); }
        public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.Live().Where(g => g.tag == tag).ToArray(); }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }

        public T[] GetComponentsInChildren<T>()
        {
            return Engine.Tree(gameObject).Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
        }

        /// <summary>
        /// This stub also returns components on inactive game objects. Unity's default only returns
        /// components on active ones.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default(T);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        internal bool awoken, started;
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add(new Engine.Call { target = this, method = methodName, due = Time.time + time });
        }

        public void StartCoroutine(IEnumerator routine) { Engine.StartRoutine(this, routine, null); }
        public void StartCoroutine(string methodName) { Engine.StartRoutine(this, (IEnumerator)Engine.Send(this, methodName), methodName); }

        public void StopCoroutine(string methodName)
        {
            foreach (Engine.Routine r in Engine.routines.Where(r => r.owner == this && r.name == methodName)) r.stopped = true;
        }

        public void StopAllCoroutines()
        {
            foreach (Engine.Routine r in Engine.routines.Where(r => r.owner == this)) r.stopped = true;
        }
    }

    /// <summary>World position and rotation; children keep their pose relative to the parent.</summary>
    public class Transform : Component
    {
        Vector3 pos;
        Quaternion rot = Quaternion.identity;
        Transform up;
        internal readonly List<Transform> children = new List<Transform>();

        void Set(Vector3 p, Quaternion r)
        {
            Quaternion turn = r * Quaternion.Inverse(rot);
            foreach (Transform c in children) c.Set(p + turn * (c.pos - pos), turn * c.rot);
            pos = p;
            rot = r;
        }

        public Vector3 position { get { return pos; } set { Set(value, rot); } }
        public Quaternion rotation { get { return rot; } set { Set(pos, value); } }
        public Vector3 forward { get { return rot * Vector3.forward; } }

        public Transform parent
        {
            get { return up; }
            set
            {
                if (!(up is null)) up.children.Remove(this);
                up = value;
                if (!(value is null)) value.children.Add(this);
            }
        }

        public void Translate(Vector3 translation) { position = pos + rot * translation; }
        public void Rotate(Vector3 eulers) { rotation = rot * Quaternion.Euler(eulers.x, eulers.y, eulers.z); }
        public void LookAt(Transform target) { LookAt(target.position); }
        public void LookAt(Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - pos); }
    }
}
