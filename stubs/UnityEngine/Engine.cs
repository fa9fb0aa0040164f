// Part of the plain stand-in for the Unity engine (see Object.cs): the host's side. The host
// registers the scenes' builders, steps the frames and presses keys; the stand-in sends the
// messages (Awake, OnEnable, Start, Update, OnDisable), resumes the coroutines, destroys what was
// destroyed and loads the scene that was asked for, at the end of each frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Object> doomed = new List<Object>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        static HashSet<KeyCode> keysPressed = new HashSet<KeyCode>();
        static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static string sceneToLoad;
        internal static double time;
        static int frame;
        static bool loading;

        public static void AddScene(string name, Action build)
        {
            scenes[name] = build;
        }

        /// <summary>
        /// Takes the object and its children out of the scene, as a prefab asset.
        /// </summary>
        public static void MakePrefab(GameObject go)
        {
            go.asset = true;
        }

        /// <summary>
        /// The key reads as pressed down in the next frame.
        /// </summary>
        public static void PressKey(KeyCode key)
        {
            keysPressed.Add(key);
        }

        /// <summary>
        /// One frame: Start where due, Update, the coroutines, then the end of the frame.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            frame++;
            Time.deltaTime = deltaTime;
            time += deltaTime;
            keysDown = keysPressed;
            keysPressed = new HashSet<KeyCode>();
            MonoBehaviour[] behaviours = objects.Where(g => g.inScene).SelectMany(g => g.components).OfType<MonoBehaviour>().ToArray();
            foreach (MonoBehaviour b in behaviours)
            {
                if (!b.started && b.isActiveAndEnabled && !b.destroyed)
                {
                    b.started = true;
                    if (Send(b, "Start") is IEnumerator routine)
                    {
                        b.StartCoroutine(routine);
                    }
                }
            }
            foreach (MonoBehaviour b in behaviours)
            {
                if (b.started && b.isActiveAndEnabled && !b.destroyed)
                {
                    Send(b, "Update");
                }
            }
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.frame != frame)
                {
                    co.Step();
                }
            }
            coroutines.RemoveAll(co => co.done);
            EndFrame();
        }

        static void EndFrame()
        {
            while (doomed.Count > 0)
            {
                Object[] batch = doomed.ToArray();
                doomed.Clear();
                foreach (Object o in batch)
                {
                    Kill(o);
                }
            }
            keysDown.Clear();
            if (sceneToLoad != null)
            {
                Load(sceneToLoad);
            }
        }

        /// <summary>
        /// Destroys every object of the scene and runs the builder of the named scene, whose objects
        /// then get their Awake and OnEnable.
        /// </summary>
        public static void Load(string name)
        {
            sceneToLoad = null;
            foreach (GameObject go in objects.Where(g => g.inScene && g.transform.parent == null).ToArray())
            {
                Kill(go);
            }
            coroutines.Clear();
            loading = true;
            try
            {
                scenes[name]();
            }
            finally
            {
                loading = false;
            }
            foreach (GameObject go in objects.Where(g => g.transform.parent == null).ToArray())
            {
                Refresh(go);
            }
        }

        static void Kill(Object o)
        {
            if (o.destroyed)
            {
                return;
            }
            GameObject go = o as GameObject;
            if (go == null)
            {
                o.destroyed = true;
                if (o is Component c)
                {
                    Refresh(c.gameObject);
                }
                return;
            }
            List<GameObject> tree = new List<GameObject>();
            Collect(go, tree);
            foreach (GameObject g in tree)
            {
                g.destroyed = true;
            }
            Refresh(go);
            go.transform.SetParentQuiet(null);
            foreach (GameObject g in tree)
            {
                g.components.ForEach(c => c.destroyed = true);
                objects.Remove(g);
            }
        }

        static void Collect(GameObject go, List<GameObject> tree)
        {
            tree.Add(go);
            foreach (Transform child in go.transform.children)
            {
                Collect(child.gameObject, tree);
            }
        }

        /// <summary>
        /// Brings the scripts of the object and its children up to date with their state: Awake the
        /// first time they are active in the scene, OnEnable and OnDisable as they turn on and off.
        /// Coroutines stop when their object goes inactive.
        /// </summary>
        internal static void Refresh(GameObject go)
        {
            if (loading)
            {
                return;
            }
            foreach (Component c in go.components.ToArray())
            {
                MonoBehaviour b = c as MonoBehaviour;
                if (b == null || (b.destroyed && !b.isOn))
                {
                    continue;
                }
                bool live = go.activeInHierarchy && go.inScene;
                if (live && !b.awoken)
                {
                    b.awoken = true;
                    Send(b, "Awake");
                    live = go.activeInHierarchy && go.inScene;
                }
                bool on = live && b.enabledSelf && b.awoken && !b.destroyed;
                if (on != b.isOn)
                {
                    b.isOn = on;
                    Send(b, on ? "OnEnable" : "OnDisable");
                }
                if (!live)
                {
                    coroutines.ForEach(co => co.done |= co.owner == b);
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                Refresh(child.gameObject);
            }
        }

        /// <summary>
        /// Calls the message if the script has it. An exception is logged and the frame goes on, as
        /// in Unity.
        /// </summary>
        static object Send(MonoBehaviour b, string message)
        {
            for (Type t = b.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m != null)
                {
                    try
                    {
                        return m.Invoke(b, null);
                    }
                    catch (TargetInvocationException e)
                    {
                        Debug.LogError(e.InnerException);
                        return null;
                    }
                }
            }
            return null;
        }

        internal static Coroutine Run(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine co = new Coroutine { owner = owner, routine = routine, frame = frame };
            coroutines.Add(co);
            co.Step();
            return co;
        }
    }

    public sealed class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// Resumes after null the next frame, after WaitForSeconds once the time has passed, after a
    /// nested coroutine once it ends.
    /// </summary>
    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal int frame;
        internal bool done;
        Coroutine waitFor;
        double wakeAt;

        internal void Step()
        {
            if (done || (waitFor != null && !waitFor.done) || Engine.time + 1e-6 < wakeAt)
            {
                return;
            }
            if (!owner || !owner.gameObject.activeInHierarchy)
            {
                done = true;
                return;
            }
            try
            {
                done = !routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogError(e);
                done = true;
            }
            if (!done)
            {
                waitFor = routine.Current as Coroutine;
                wakeAt = routine.Current is WaitForSeconds w ? Engine.time + w.seconds : 0;
            }
        }
    }
}
