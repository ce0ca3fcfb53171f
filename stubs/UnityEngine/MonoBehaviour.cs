// Stand-in for Unity's MonoBehaviour, Time, Input and the frame loop that Unity runs. Engine is the
// stand-in's own surface: the host builds a scene between NewScene and Begin, then runs Frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal readonly List<Pending> invokes = new List<Pending>();
        internal readonly List<Pending> coroutines = new List<Pending>();

        public void Invoke(string methodName, float time) =>
            invokes.Add(new Pending { method = methodName, due = Time.time + time, frame = Engine.frameCount });

        public void CancelInvoke(string methodName) => invokes.RemoveAll(p => p.method == methodName);

        /// <summary>Runs the routine up to its first yield at once, as Unity does.</summary>
        public void StartCoroutine(IEnumerator routine) => Engine.Step(this, new Pending { routine = routine });

        public void StopAllCoroutines() => coroutines.Clear();

        public static void print(object message) => Debug.Log(message);
    }

    /// <summary>An Invoke or a coroutine waiting for its frame and time.</summary>
    internal class Pending
    {
        public string method;
        public IEnumerator routine;
        public float due;
        public int frame;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
        internal static float time;
    }

    public enum KeyCode { C, G }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Engine.down.Contains(key);
    }

    public static class Engine
    {
        const float Epsilon = 0.0001f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        static bool building;
        internal static int frameCount;

        /// <summary>The scene that LoadLevel or LoadSceneAsync asked for; the host loads it after the frame.</summary>
        public static string PendingScene;

        public static IReadOnlyList<GameObject> Objects => objects;

        /// <summary>Drops the old scene's objects; objects made until Begin are not woken yet.</summary>
        public static void NewScene()
        {
            objects.Clear();
            PendingScene = null;
            building = true;
        }

        /// <summary>Wakes every active object of the built scene, in tree order.</summary>
        public static void Begin()
        {
            building = false;
            foreach (GameObject root in objects.Where(o => o.transform.parent == null).ToList())
                Awaken(root);
        }

        /// <summary>The key is down for the next frame.</summary>
        public static void Press(KeyCode key) => pressed.Add(key);

        internal static void Awaken(GameObject obj)
        {
            if (building || !obj.activeInHierarchy) return;
            foreach (MonoBehaviour behaviour in obj.components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToList())
            {
                behaviour.awoken = true;
                Call(behaviour, "Awake");
            }
            foreach (Transform child in obj.transform)
                Awaken(child.gameObject);
        }

        /// <summary>One frame of that many real seconds: Start, Update, due Invokes, then due coroutines.</summary>
        public static void Frame(float seconds)
        {
            frameCount++;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            down.UnionWith(pressed);
            pressed.Clear();
            List<MonoBehaviour> all = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            List<MonoBehaviour> live = all.Where(b => b.enabled && b.gameObject.activeInHierarchy).ToList();
            foreach (MonoBehaviour behaviour in live.Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in live.Where(b => b.enabled && b.gameObject.activeInHierarchy))
                Call(behaviour, "Update");
            foreach (MonoBehaviour behaviour in all)
                foreach (Pending invoke in behaviour.invokes.Where(Due).ToList())
                    if (behaviour.invokes.Remove(invoke)) Call(behaviour, invoke.method);
            foreach (MonoBehaviour behaviour in all)
            {
                if (!behaviour.gameObject.activeInHierarchy) behaviour.coroutines.Clear();
                foreach (Pending routine in behaviour.coroutines.Where(Due).ToList())
                    if (behaviour.coroutines.Remove(routine)) Step(behaviour, routine);
            }
            down.Clear();
        }

        static bool Due(Pending pending) => pending.frame < frameCount && pending.due <= Time.time + Epsilon;

        internal static void Step(MonoBehaviour owner, Pending routine)
        {
            if (!routine.routine.MoveNext()) return;
            routine.due = Time.time + ((routine.routine.Current as WaitForSeconds)?.seconds ?? 0);
            routine.frame = frameCount;
            owner.coroutines.Add(routine);
        }

        static void Call(MonoBehaviour behaviour, string method)
        {
            try
            {
                behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, null);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }
}
