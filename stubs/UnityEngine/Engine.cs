// Stand-in for the Unity engine: the player loop that the start drives. Frames run on simulated
// time; scene loads, destroys and 2D trigger messages happen as the scripts expect of Unity.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        const double frameTime = 0.02;
        const double epsilon = 1e-6;
        internal const string keptScene = "DontDestroyOnLoad";

        // What the start hands in: the scenes by build index, and how to build one by name.
        public static string[] buildOrder = new string[0];
        public static Action<string> buildScene;

        // What the start reads: live objects, lines to print (scene loads, addresses, logs, errors), quit.
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static readonly List<string> output = new List<string>();
        public static bool quit;
        static int frame;
        internal static double time => frame * frameTime;

        internal static string loadingScene;
        internal static string activeScene = "";
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<(Object obj, double at)> destroys = new List<(Object, double)>();
        internal static readonly List<(string name, LoadSceneMode mode)> loads = new List<(string, LoadSceneMode)>();
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();

        internal class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public double next;
            public float rate;
        }

        public static void Reset()
        {
            // Unity does not change the culture. Here the whole process uses the invariant
            // culture, so numbers in text always use a dot.
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            foreach (GameObject obj in objects.ToArray())
                DestroyNow(obj);
            routines.Clear();
            invokes.Clear();
            destroys.Clear();
            loads.Clear();
            pressed.Clear();
            touching.Clear();
            output.Clear();
            frame = 0;
            quit = false;
            activeScene = "";
            Screen.SetResolution(1920, 1080, true);
        }

        public static void Press(KeyCode key)
        {
            pressed.Add(key);
        }

        public static void Wait(float seconds)
        {
            for (int i = (int)Math.Round(seconds / frameTime); i > 0 && !quit; i--)
                Frame();
        }

        public static void Frame()
        {
            frame++;
            Input.down.UnionWith(pressed);
            pressed.Clear();
            MonoBehaviour[] behaviours = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
            foreach (MonoBehaviour b in behaviours)
                if (Running(b) && !b.started)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            foreach (MonoBehaviour b in behaviours)
                if (Running(b) && b.started)
                    Call(b, "Update");
            invokes.RemoveAll(i => i.owner.destroyed);
            foreach (Invocation i in invokes.ToArray())
                if (time >= i.next - epsilon)
                {
                    i.next += i.rate;
                    if (Running(i.owner))
                        Call(i.owner, i.method);
                }
            foreach (Coroutine r in routines.ToArray())
                if (!r.stopped && time >= r.resumeAt - epsilon)
                    Step(r);
            routines.RemoveAll(r => r.stopped);
            // Unity's 2D physics sends trigger messages in its fixed-step phase, before Update.
            // Here overlaps are checked once per frame, after Update, invokes and coroutines.
            Triggers();
            Input.down.Clear();
            foreach ((string name, LoadSceneMode mode) load in loads.ToArray())
                Load(load.name, load.mode);
            loads.Clear();
            foreach ((Object obj, double at) d in destroys.ToArray())
                if (time >= d.at - epsilon)
                {
                    destroys.Remove(d);
                    DestroyNow(d.obj);
                }
        }

        static bool Running(MonoBehaviour b)
        {
            return !b.destroyed && b.enabled && b.gameObject.activeSelf && !b.gameObject.loading;
        }

        static void Call(MonoBehaviour b, string name, params object[] args)
        {
            if (!methods.TryGetValue((b.GetType(), name), out MethodInfo method))
                methods[(b.GetType(), name)] = method = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null)
                return;
            try
            {
                method.Invoke(b, args);
            }
            catch (TargetInvocationException e)
            {
                Error(b, e.InnerException);
            }
        }

        static void Error(MonoBehaviour b, Exception e)
        {
            output.Add("error in " + b.GetType().Name + ": " + e.GetType().Name + ": " + e.Message);
        }

        internal static Coroutine StartRoutine(MonoBehaviour owner, System.Collections.IEnumerator routine)
        {
            if (!owner.gameObject.activeSelf)
            {
                output.Add("error: Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine r = new Coroutine { owner = owner, routine = routine };
            routines.Add(r);
            Step(r);
            return r;
        }

        // Runs a coroutine up to its next yield: WaitForSeconds resumes at the first frame after that time, anything else next frame.
        static void Step(Coroutine r)
        {
            try
            {
                if (r.routine.MoveNext())
                    r.resumeAt = time + (r.routine.Current is WaitForSeconds wait ? wait.seconds : frameTime / 2);
                else
                    r.stopped = true;
            }
            catch (Exception e)
            {
                r.stopped = true;
                Error(r.owner, e);
            }
        }

        internal static void StopRoutines(Predicate<Coroutine> match)
        {
            foreach (Coroutine r in routines)
                if (match(r))
                    r.stopped = true;
        }

        internal static void Activate(GameObject obj)
        {
            foreach (MonoBehaviour b in obj.components.OfType<MonoBehaviour>().ToArray())
                if (obj.activeSelf && !obj.destroyed)
                    Enable(b);
        }

        internal static void Enable(MonoBehaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            if (b.enabled && b.gameObject.activeSelf)
                Call(b, "OnEnable");
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed)
                return;
            // No OnDisable or OnDestroy is called on the destroyed behaviours, whereas Unity calls
            // both.
            obj.destroyed = true;
            if (obj is GameObject go)
            {
                foreach (Component c in go.components)
                    c.destroyed = true;
                objects.Remove(go);
                StopRoutines(r => ReferenceEquals(r.owner.gameObject, go));
            }
            else if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
                StopRoutines(r => ReferenceEquals(r.owner, component));
            }
        }

        static void Load(string name, LoadSceneMode mode)
        {
            if (Array.IndexOf(buildOrder, name) < 0)
            {
                output.Add("error: Scene '" + name + "' couldn't be loaded");
                return;
            }
            if (mode == LoadSceneMode.Single)
            {
                foreach (GameObject obj in objects.ToArray())
                    if (obj.scene != keptScene)
                        DestroyNow(obj);
                touching.Clear();
                activeScene = name;
            }
            output.Add("scene: " + name);
            loadingScene = name;
            buildScene(name);
            loadingScene = null;
            foreach (GameObject obj in objects.Where(o => o.loading).ToArray())
            {
                obj.loading = false;
                if (obj.activeSelf)
                    Activate(obj);
            }
        }

        // Compares the 2D boxes after a frame and tells the trigger's behaviours where an overlap starts or ends.
        static void Triggers()
        {
            List<BoxCollider2D> boxes = objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<BoxCollider2D>())
                .Where(c => c.enabled).OrderBy(c => c.id).ToList();
            HashSet<(BoxCollider2D, BoxCollider2D)> now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                    if ((boxes[i].isTrigger || boxes[j].isTrigger) && boxes[i].Overlaps(boxes[j]))
                        now.Add((boxes[i], boxes[j]));
            foreach ((BoxCollider2D a, BoxCollider2D b) pair in now.Except(touching))
                Send(pair.a, pair.b, "OnTriggerEnter2D");
            foreach ((BoxCollider2D a, BoxCollider2D b) pair in touching.Except(now))
                Send(pair.a, pair.b, "OnTriggerExit2D");
            touching = now;
        }

        static void Send(Collider2D a, Collider2D b, string message)
        {
            // No Rigidbody2D is needed here, while Unity sends trigger messages only if one of the
            // two colliders has a Rigidbody2D.
            if (a.isTrigger)
                Message(a.gameObject, message, b);
            if (b.isTrigger)
                Message(b.gameObject, message, a);
        }

        static void Message(GameObject obj, string message, Collider2D other)
        {
            if (obj.destroyed || !obj.activeSelf)
                return;
            foreach (MonoBehaviour b in obj.components.OfType<MonoBehaviour>().ToArray())
                if (b.enabled)
                    Call(b, message, other);
        }
    }
}
