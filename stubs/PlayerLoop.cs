// Stand-in for Unity's player loop, Time, coroutines and scene loading
// (UnityEngine.SceneManagement). The host calls PlayerLoop.Frame once a frame and builds each scene
// when SceneManager.sceneLoaded is raised.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public float until;
            public int frame;
        }
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Object> doomed = new List<Object>();
        static readonly List<Routine> routines = new List<Routine>();
        internal static string pending;
        internal static AsyncOperation loading;

        // One frame: a pending scene load, time, Start, Update, rigidbodies, coroutines, Destroy.
        public static void Frame(float deltaTime = 1f / 60)
        {
            if (loading != null)
            {
                if (loading.progress < 0.9f) loading.progress = Math.Min(0.9f, loading.progress + 0.3f);
                else
                {
                    pending = loading.scene;
                    loading.isDone = true;
                    loading = null;
                }
            }
            if (pending != null) Load();
            Time.frameCount++;
            Time.deltaTime = deltaTime * Time.timeScale;
            Time.time += Time.deltaTime;
            // Only Start and Update are called here; Awake, OnEnable, FixedUpdate, LateUpdate and
            // OnDestroy, which Unity calls, never run.
            foreach (MonoBehaviour b in behaviours.ToArray())
            {
                if (!b.started && Live(b))
                {
                    b.started = true;
                    Call(b, "Start");
                }
            }
            foreach (MonoBehaviour b in behaviours.ToArray())
            {
                if (b.started && Live(b)) Call(b, "Update");
            }
            foreach (GameObject g in Active().ToArray())
            {
                Rigidbody r = g.GetComponent<Rigidbody>();
                // Velocity is only added to position: no gravity, drag, collisions or fixed step,
                // unlike Unity's physics.
                if (r != null) g.transform.position += r.velocity * Time.deltaTime;
            }
            foreach (Routine r in routines.ToArray())
            {
                // A coroutine stops only when its owner is destroyed, so it keeps running on an
                // inactive object, where Unity stops it.
                if (r.owner.destroyed) routines.Remove(r);
                else if (r.frame < Time.frameCount && Time.time >= r.until && !Step(r)) routines.Remove(r);
            }
            foreach (Object o in doomed.ToArray()) Remove(o);
            doomed.Clear();
            Sweep();
        }

        static bool Live(Behaviour b) => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;

        internal static IEnumerable<GameObject> Active() => objects.Where(g => !g.destroyed && g.activeInHierarchy);

        static void Load()
        {
            foreach (GameObject g in objects.ToArray())
            {
                Transform t = g.transform;
                while (t.parent != null) t = t.parent;
                if (!t.gameObject.kept) Remove(g);
            }
            Sweep();
            SceneManager.active = pending;
            pending = null;
            SceneManager.Loaded();
        }

        static void Remove(Object o)
        {
            if (o is GameObject g)
            {
                foreach (Transform c in g.transform.children.ToArray()) Remove(c.gameObject);
                g.transform.parent?.children.Remove(g.transform);
                foreach (Component c in g.components) c.destroyed = true;
            }
            else if (o is Component c) c.gameObject.components.Remove(c);
            o.destroyed = true;
        }

        static void Sweep()
        {
            objects.RemoveAll(g => g.destroyed);
            behaviours.RemoveAll(b => b.destroyed);
        }

        // Calls a component's method by name, public or not; an exception is printed and play goes on.
        internal static void Call(Component c, string method, params object[] args)
        {
            MethodInfo m = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
            try
            {
                // A missing method is skipped silently; Unity's SendMessage by default logs an
                // error when no component receives it.
                m?.Invoke(c, args);
            }
            catch (TargetInvocationException e)
            {
                Report(c.GetType().Name + "." + method, e.InnerException);
            }
        }

        static void Report(string where, Exception e) => Console.WriteLine("exception in " + where + ": " + e.GetType().Name + ": " + e.Message);

        internal static Coroutine Run(MonoBehaviour owner, IEnumerator steps)
        {
            Routine r = new Routine { owner = owner, steps = steps };
            if (Step(r)) routines.Add(r);
            return new Coroutine();
        }

        // Runs a coroutine to its next yield; false once it has ended.
        static bool Step(Routine r)
        {
            try
            {
                if (!r.steps.MoveNext()) return false;
            }
            catch (Exception e)
            {
                Report(r.owner.GetType().Name + " coroutine", e);
                return false;
            }
            r.frame = Time.frameCount;
            // A yielded Coroutine is not waited on and resumes next frame, where Unity waits until
            // it has ended.
            r.until = r.steps.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
            return true;
        }

        internal static GameObject Clone(GameObject o, Transform parent)
        {
            GameObject c = new GameObject(parent == null ? o.name + "(Clone)" : o.name) { tag = o.tag };
            c.SetActive(o.activeSelf);
            c.transform.SetParent(parent, false);
            c.transform.localPosition = o.transform.localPosition;
            c.transform.localRotation = o.transform.localRotation;
            c.transform.localScale = o.transform.localScale;
            foreach (Component k in o.components.Where(k => !(k is Transform)))
            {
                // A shallow copy, so fields still point at the original's objects; Unity points
                // references within the copied hierarchy at the copies.
                Component n = k.Copy();
                n.gameObject = c;
                c.components.Add(n);
                if (n is MonoBehaviour m)
                {
                    m.started = false;
                    behaviours.Add(m);
                }
            }
            foreach (Transform ch in o.transform.children.ToArray()) Clone(ch.gameObject, c.transform);
            return c;
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public class Coroutine { }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class AsyncOperation
    {
        internal string scene;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public enum LoadSceneMode { Single }

    public static class SceneManager
    {
        internal static string active = "";
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
        public static Scene GetActiveScene() => new Scene { name = active };
        // Both load at a later frame: LoadScene at the next, LoadSceneAsync once progress is 0.9.
        public static void LoadScene(string name) => PlayerLoop.pending = name;
        public static AsyncOperation LoadSceneAsync(string name) => PlayerLoop.loading = new AsyncOperation { scene = name };
        internal static void Loaded() => sceneLoaded?.Invoke(GetActiveScene(), LoadSceneMode.Single);
    }
}
