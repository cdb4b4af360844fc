// Stand-in for the Unity engine: objects, components and behaviours, as far as the scripts use them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Engine objects keep their components in a list and pass destroying, enabling, coroutines and
    /// repeated invokes to the engine's queues; a destroyed object compares equal to null.
    /// </summary>
    public class Object
    {
        static int count;
        internal readonly int id = ++count;
        internal bool destroyed;
        public string name;

        public static void Destroy(Object obj)
        {
            Destroy(obj, 0f);
        }

        public static void Destroy(Object obj, float t)
        {
            if ((object)obj != null)
                Engine.destroys.Add((obj, Engine.time + t));
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject obj = target as GameObject ?? ((Component)target).gameObject;
            obj.scene = Engine.keptScene;
        }

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed;
            bool bNull = (object)b == null || b.destroyed;
            if (aNull || bNull)
                return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return id;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal string scene;
        internal bool loading;

        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject(string name)
        {
            this.name = name;
            scene = Engine.loadingScene ?? Engine.activeScene;
            loading = Engine.loadingScene != null;
            Engine.objects.Add(this);
            transform = AddComponent<Transform>();
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T found)
                    return found;
            return default;
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public Component GetComponent(Type type)
        {
            return components.Find(c => type.IsInstanceOfType(c));
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.name = name;
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour behaviour && activeSelf && !loading)
                Engine.Enable(behaviour);
            return c;
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value)
                return;
            activeSelf = value;
            if (loading || destroyed)
                return;
            if (value)
                Engine.Activate(this);
            else
                Engine.StopRoutines(r => ReferenceEquals(r.owner.gameObject, this));
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }
        public Vector3 eulerAngles { get; set; }

        // Scenes here are flat: every object is a root, so local and world positions are one.
        public Vector3 localPosition
        {
            get => position;
            set => position = value;
        }

        /// <summary>
        /// Adds the angles straight onto eulerAngles, unlike Unity's Transform.Rotate, which
        /// composes the rotations and keeps the angles within 0 to 360.
        /// </summary>
        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            eulerAngles = new Vector3(eulerAngles.x + xAngle, eulerAngles.y + yAngle, eulerAngles.z + zAngle);
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain property here: changing it runs no OnEnable or OnDisable, which Unity calls on
        /// every change.
        /// </summary>
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Engine.StartRoutine(this, routine);
        }

        public void StopCoroutine(IEnumerator routine)
        {
            Engine.StopRoutines(r => ReferenceEquals(r.owner, this) && r.routine == routine);
        }

        public void StopAllCoroutines()
        {
            Engine.StopRoutines(r => ReferenceEquals(r.owner, this));
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, next = Engine.time + time, rate = repeatRate });
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double resumeAt;
        internal bool stopped;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
