// Engine stand-in (not the engine): the host's part of the engine in a few plain calls. The scene
// (examples/PenguinScene.cs) makes GameObjects and components, then Load names the scene, Step runs
// frames, and Clear empties everything for the next test.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>
        /// Unity's deltaTime follows the real frame time, but here every frame is a fixed 0.02 s,
        /// scaled by timeScale.
        /// </summary>
        public const float FrameTime = 0.02f;

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public string name;
            public float resumeAt;
            public int frame;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<(Object obj, float at)> destroys = new List<(Object, float)>();

        /// <summary>Empties the scene and names the next one; saved PlayerPrefs stay.</summary>
        public static void Load(string sceneName, int buildIndex)
        {
            foreach (var g in objects.ToList()) g.DestroyNow();
            routines.Clear();
            destroys.Clear();
            Application.loadedLevelName = sceneName;
            Application.loadedLevel = buildIndex;
            Time.timeSinceLevelLoad = 0;
            Time.timeScale = 1;
        }

        /// <summary>Empties everything: objects, time, input, PlayerPrefs and what was recorded.</summary>
        public static void Clear()
        {
            Load("", 0);
            Time.time = 0;
            Time.frameCount = 0;
            Input.Clear();
            PlayerPrefs.values.Clear();
            Debug.logs.Clear();
            Analytics.Analytics.events.Clear();
            Handheld.vibrations = 0;
            Application.quitCount = 0;
        }

        /// <summary>Runs frames: Start where due, Update, coroutines, then the due Destroys.</summary>
        public static void Step(int frames = 1)
        {
            for (int f = 0; f < frames; f++)
            {
                Time.deltaTime = FrameTime * Time.timeScale;
                Time.time += Time.deltaTime;
                Time.timeSinceLevelLoad += Time.deltaTime;
                Time.frameCount++;

                foreach (var b in Live().Where(b => !b.started).ToList()) Begin(b);
                // Only Start and Update are called here, while Unity also calls Awake, OnEnable,
                // FixedUpdate and LateUpdate, so no script gets those.
                foreach (var b in Live().ToList())
                    if (b.started && !b.destroyed && b.enabled && b.gameObject.activeInHierarchy) Call(b, "Update", null);

                foreach (var r in routines.ToList())
                    if (routines.Contains(r) && r.frame < Time.frameCount && Time.time >= r.resumeAt) Resume(r);

                foreach (var d in destroys.Where(d => d.at <= Time.time).ToList())
                {
                    destroys.Remove(d);
                    if (!d.obj.destroyed) d.obj.DestroyNow();
                }
                Input.down.Clear();
                Input.up.Clear();
            }
        }

        static IEnumerable<MonoBehaviour> Live() =>
            objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.enabled);

        static void Begin(MonoBehaviour b)
        {
            b.started = true;
            if (Call(b, "Start", null) is IEnumerator body) Run(new Routine { owner = b, body = body });
        }

        internal static void Run(Routine r)
        {
            routines.Add(r);
            Resume(r);
        }

        static void Resume(Routine r)
        {
            r.frame = Time.frameCount;
            if (!r.body.MoveNext()) { routines.Remove(r); return; }
            r.resumeAt = r.body.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
        }

        static MethodInfo Find(Type t, string method) =>
            t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
             .FirstOrDefault(m => m.Name == method && m.GetParameters().Length <= 1);

        /// <summary>Calls a script's method by name, public or private, converting the value.</summary>
        internal static object Call(MonoBehaviour b, string method, object value)
        {
            var m = Find(b.GetType(), method);
            return m == null ? null : Invoke(b, m, value);
        }

        static object Invoke(MonoBehaviour b, MethodInfo m, object value)
        {
            var args = m.GetParameters().Select(p => value is IConvertible && p.ParameterType != typeof(object) && !p.ParameterType.IsInstanceOfType(value)
                ? Convert.ChangeType(value, p.ParameterType) : value).ToArray();
            try { return m.Invoke(b, args); }
            catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }

        /// <summary>SendMessage on one object; a method returning IEnumerator starts as a coroutine.</summary>
        internal static bool Deliver(GameObject go, string method, object value)
        {
            bool received = false;
            foreach (var b in go.components.OfType<MonoBehaviour>().ToList())
            {
                var m = Find(b.GetType(), method);
                if (m == null) continue;
                received = true;
                if (Invoke(b, m, value) is IEnumerator body) Run(new Routine { owner = b, body = body });
            }
            return received;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
