// Stand-in for the Unity engine's player loop (not a Unity type): it holds the scene, has the host
// build a scene by name, and runs the frames. A script gets OnEnable each time its object becomes
// active in a loaded scene, Start once before its first Update, then Update each frame; after the
// Updates come the coroutines, whose waits follow Time.timeScale, and the timed Destroys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Builds the named scene into roots; set by the host.</summary>
        public static Action<string> SceneBuilder;
        /// <summary>The scene's top objects: what is not under one of them is outside the scene.</summary>
        public static readonly List<GameObject> roots = new List<GameObject>();

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double due;
        }

        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<(GameObject obj, double due)> doomed = new List<(GameObject, double)>();
        /// <summary>Scaled seconds since the run began.</summary>
        static double clock;
        static bool loaded, inFrame;
        static string nextScene;

        /// <summary>Runs the game for that many seconds at a fixed step.</summary>
        public static void Run(float seconds, float step = 0.02f)
        {
            for (int i = (int)Math.Round(seconds / step); i > 0; i--) Frame(step);
        }

        static void Frame(float step)
        {
            inFrame = true;
            try
            {
                Time.deltaTime = step * Time.timeScale;
                clock += Time.deltaTime;
                foreach (MonoBehaviour script in Scripts())
                {
                    if (!script.started && script.gameObject.activeInHierarchy)
                    {
                        script.started = true;
                        Send(script, "Start");
                    }
                }
                foreach (MonoBehaviour script in Scripts())
                {
                    if (script.started && script.gameObject.activeInHierarchy) Send(script, "Update");
                }
                foreach (Routine routine in routines.ToList())
                {
                    if (routine.due <= clock && routines.Contains(routine)) Resume(routine);
                }
                foreach (var end in doomed.Where(end => end.due <= clock).ToList())
                {
                    doomed.Remove(end);
                    end.obj.SetActive(false);
                    if (end.obj.transform.parent == null) roots.Remove(end.obj);
                    else end.obj.transform.parent.children.Remove(end.obj.transform);
                }
            }
            finally
            {
                inFrame = false;
            }
            if (nextScene != null) Load(nextScene);
        }

        /// <summary>A scene asked for in a frame replaces this one when the frame ends.</summary>
        internal static void LoadLevel(string name)
        {
            if (inFrame) nextScene = name;
            else Load(name);
        }

        static void Load(string name)
        {
            nextScene = null;
            loaded = false;
            roots.Clear();
            routines.Clear();
            doomed.Clear();
            SceneBuilder(name);
            loaded = true;
            foreach (GameObject root in roots.ToList()) Activated(root, true);
        }

        internal static IEnumerable<GameObject> Objects() { return roots.ToList().SelectMany(Tree); }

        static IEnumerable<GameObject> Tree(GameObject go)
        {
            return new[] { go }.Concat(go.transform.children.ToList().SelectMany(child => Tree(child.gameObject)));
        }

        static List<MonoBehaviour> Scripts() { return Objects().SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList(); }

        /// <summary>Sends OnEnable to what became active, or stops the coroutines of what did not stay so.</summary>
        internal static void Activated(GameObject go, bool nowActive)
        {
            if (!nowActive)
            {
                routines.RemoveAll(routine => !routine.owner.gameObject.activeInHierarchy);
                return;
            }
            if (!loaded) return;
            foreach (MonoBehaviour script in Tree(go).Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList())
            {
                if (script.gameObject.activeInHierarchy) Send(script, "OnEnable");
            }
        }

        internal static void Send(MonoBehaviour script, string message, params object[] args)
        {
            MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                method?.Invoke(script, args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine routine = new Routine { owner = owner, body = body };
            routines.Add(routine);
            Resume(routine);
        }

        static void Resume(Routine routine)
        {
            if (!routine.body.MoveNext()) routines.Remove(routine);
            else routine.due = clock + ((routine.body.Current as WaitForSeconds)?.seconds ?? 0);
        }

        internal static void Destroy(GameObject obj, float t) { doomed.Add((obj, clock + t)); }
    }
}
