// Stand-in for the engine's object model (UnityEngine): Object, GameObject, Component, Behaviour,
// MonoBehaviour and the messages the engine sends them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed, pendingDestroy;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static bool operator ==(Object a, Object b)
        {
            bool an = a is null || a.destroyed, bn = b is null || b.destroyed;
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o is Object other ? this == other : o == null && destroyed; }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
        public override string ToString() { return name; }

        public static T Instantiate<T>(T original) where T : Object { return Instantiate(original, (Transform)null); }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            GameObject src = original as GameObject ?? (original as Component).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = Cloner.Clone(src, map, parent);
            return original is GameObject ? copy as T : map[original] as T;
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            GameObject src = original as GameObject ?? (original as Component).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = Cloner.Clone(src, map, parent, true, position, rotation);
            return original is GameObject ? copy as T : map[original] as T;
        }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            if (obj is null || obj.destroyed) return;
            obj.pendingDestroy = true;
            Engine.destroyQueue.Add(obj);
        }

        /// <summary>There are no scene loads here, so everything is kept.</summary>
        public static void DontDestroyOnLoad(Object target) { }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeField = true;
        /// <summary>For a prefab's root: whether the file makes it active, which its copies take.</summary>
        internal bool prefabActive = true, isPrefabRoot;
        public string tag = "Untagged";
        public Transform transform { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObjectField = this;
            components.Add(transform);
            Engine.objects.Add(this);
        }

        internal GameObject(string name, bool active) : this(name) { activeField = active; }

        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return activeField; } }
        public bool activeInHierarchy
        {
            get { return activeField && !destroyed && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); }
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObjectField = this;
            components.Add(c);
            if (c is Behaviour b)
            {
                Engine.behaviours.Add(b);
                if (activeInHierarchy) Engine.Wake(b);
            }
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            foreach (var c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            return null;
        }

        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (var c in components) if (c is T t && !c.destroyed) list.Add(t);
            return list.ToArray();
        }

        public T GetComponentInChildren<T>(bool includeInactive = false) { return transform.GetComponentInChildren<T>(includeInactive); }

        public void SetActive(bool value)
        {
            if (activeField == value) return;
            bool was = activeInHierarchy;
            activeField = value;
            if (was != activeInHierarchy) Engine.Activate(this, value);
        }

        /// <summary>Calls the message on each behaviour of this object that is active and enabled.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var c in components.ToArray())
                if (c is Behaviour b && b.isActiveAndEnabled) Engine.Send(b, methodName, value);
        }
    }

    public class Component : Object
    {
        internal GameObject gameObjectField;
        public GameObject gameObject { get { return gameObjectField; } }
        public Transform transform { get { return gameObjectField.transform; } }
        public override string name { get { return gameObjectField.name; } set { gameObjectField.name = value; } }
        public string tag { get { return gameObjectField.tag; } set { gameObjectField.tag = value; } }
        public T GetComponent<T>() { return gameObjectField.GetComponent<T>(); }
        public Component GetComponent(Type type) { return gameObjectField.GetComponent(type); }
        public T[] GetComponents<T>() { return gameObjectField.GetComponents<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive = false) { return transform.GetComponentInChildren<T>(includeInactive); }
    }

    public class Behaviour : Component
    {
        internal bool enabledField = true, awoken, started;

        public bool enabled
        {
            get { return enabledField; }
            set
            {
                if (enabledField == value) return;
                enabledField = value;
                if (gameObjectField != null && gameObjectField.activeInHierarchy && awoken)
                    Engine.Send(this, value ? "OnEnable" : "OnDisable");
            }
        }

        public bool isActiveAndEnabled { get { return enabledField && !destroyed && gameObjectField.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();

        /// <summary>Runs to the first yield now, then goes on once per frame after Update.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var co = new Coroutine { routine = routine, owner = this };
            if (co.Step()) coroutines.Add(co);
            return co;
        }

    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal IEnumerator routine;
        internal MonoBehaviour owner;
        float resumeAt;

        /// <summary>Advances when due; false once finished.</summary>
        internal bool Step()
        {
            if (Time.time < resumeAt) return true;
            bool more;
            try { more = routine.MoveNext(); }
            catch (Exception e) { Debug.LogException(e); return false; }
            if (more && routine.Current is WaitForSeconds w) resumeAt = Time.time + w.seconds;
            return more;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

    [AttributeUsage(AttributeTargets.Method)]
    public class ContextMenuAttribute : Attribute { public ContextMenuAttribute(string itemName) { } }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    /// <summary>Copies a hierarchy as the engine does: serialized fields copied, references inside it pointed at the copies.</summary>
    static class Cloner
    {
        internal static GameObject Clone(GameObject src, Dictionary<Object, Object> map, Transform parent,
            bool worldPlace = false, Vector3 position = default(Vector3), Quaternion rotation = default(Quaternion))
        {
            bool active = src.isPrefabRoot ? src.prefabActive : src.activeSelf;
            GameObject copy = Copy(src, map, false);
            copy.name = src.name + "(Clone)";
            foreach (var pair in map)
                if (pair.Value is Component c && !(c is Transform)) CopyFields(pair.Key, c, map);
            if (parent != null) copy.transform.SetParent(parent, false);
            if (worldPlace)
            {
                copy.transform.position = position;
                copy.transform.rotation = rotation;
            }
            copy.activeField = false;
            copy.SetActive(active);
            return copy;
        }

        static GameObject Copy(GameObject src, Dictionary<Object, Object> map, bool keepActive)
        {
            var go = new GameObject(src.name, keepActive && src.activeSelf) { tag = src.tag };
            map[src] = go;
            map[src.transform] = go.transform;
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localRotation = src.transform.localRotation;
            go.transform.localScale = src.transform.localScale;
            foreach (var c in src.components)
            {
                if (c is Transform || c.destroyed) continue;
                var nc = (Component)Activator.CreateInstance(c.GetType());
                nc.gameObjectField = go;
                if (c is Behaviour b) ((Behaviour)nc).enabledField = b.enabledField;
                go.components.Add(nc);
                if (nc is Behaviour nb) Engine.behaviours.Add(nb);
                map[c] = nc;
            }
            foreach (var child in src.transform.children.ToArray())
            {
                var cc = Copy(child.gameObject, map, true);
                cc.transform.SetParent(go.transform, false);
            }
            return go;
        }

        static void CopyFields(Object from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = to.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!(f.IsPublic || f.IsDefined(typeof(SerializeField))) || f.IsDefined(typeof(NonSerializedAttribute)) || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    f.SetValue(to, Remap(f.GetValue(from), map));
                }
            }
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out var m) ? m : o;
            if (value is Array a)
            {
                var na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) na.SetValue(Remap(a.GetValue(i), map), i);
                return na;
            }
            if (value is IList l && value.GetType().IsGenericType)
            {
                var nl = (IList)Activator.CreateInstance(value.GetType());
                foreach (var item in l) nl.Add(Remap(item, map));
                return nl;
            }
            return value;
        }
    }
}
