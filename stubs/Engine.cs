// Stand-in for Unity's player loop: the loaded objects, the frames (Awake, Start, Update, coroutines),
// Destroy and scene loads at the end of a frame. The host (play/) registers the scenes and drives the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly HashSet<GameObject> destroyed = new HashSet<GameObject>();
        internal static readonly HashSet<string> pressed = new HashSet<string>();
        internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        internal static int activeScene;
        static int? sceneToLoad;
        static int frame;
        static readonly List<(MonoBehaviour owner, IEnumerator routine, float until, int frame)> coroutines =
            new List<(MonoBehaviour, IEnumerator, float, int)>();
        static readonly HashSet<string> errors = new HashSet<string>();

        public static void Print(string line) => Console.WriteLine(line);

        /// <summary>Forgets every object, scene and plug-in state; PlayerPrefs stay.</summary>
        public static void Reset()
        {
            objects.Clear(); destroyed.Clear(); pressed.Clear(); scenes.Clear(); coroutines.Clear(); errors.Clear();
            sceneToLoad = null;
            Time.time = 0;
            Time.timeScale = 1;
            Application.platform = RuntimePlatform.Android;
            Social.Active = null;
            GoogleMobileAds.Api.RewardBasedVideoAd.instance = null;
            Purchasing.UnityPurchasing.paid = false;
        }

        public static void AddScene(string name, Action build) => scenes.Add((name, build));

        public static string SceneName(int index) => scenes[index].name;

        /// <summary>Active objects of the loaded scene and the kept ones, in creation order.</summary>
        public static IEnumerable<GameObject> Active() => objects.Where(o => o.activeInHierarchy);

        public static IEnumerable<Component> Components(GameObject o) => o.components;

        /// <summary>An object kept outside the scene, as a prefab asset is, to be cloned by Instantiate.</summary>
        public static GameObject Prefab(string name)
        {
            var prefab = new GameObject(name);
            objects.Remove(prefab);
            return prefab;
        }

        /// <summary>Destroys what is not kept, builds the scene and wakes its active objects.</summary>
        public static void LoadScene(int index)
        {
            foreach (var o in objects.Where(o => !o.kept).ToList()) objects.Remove(o);
            activeScene = index;
            int first = objects.Count;
            scenes[index].build();
            Print("scene loaded: " + scenes[index].name);
            foreach (var o in objects.Skip(first).ToList()) Awake(o);
        }

        internal static void Load(int index, string name = null)
        {
            if (index < 0 || index >= scenes.Count) Print("Scene '" + (name ?? index.ToString()) + "' couldn't be loaded");
            else sceneToLoad = index;
        }

        internal static void Awake(GameObject o)
        {
            if (!o.activeInHierarchy) return;
            foreach (var b in o.components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToList())
            {
                b.awoken = true;
                Call(b, "Awake");
            }
        }

        /// <summary>One frame: Start where due, the input, Update, coroutines, then Destroy; a scene loaded at its
        /// end runs its first frame before any input, as a player sees it drawn first.</summary>
        public static void Frame(Action input = null)
        {
            Time.deltaTime = Time.timeScale / 60f;
            Time.time += Time.deltaTime;
            foreach (var b in Behaviours().Where(b => !b.started).ToList())
            {
                if (!Live(b)) continue;
                Awake(b.gameObject);
                b.started = true;
                Call(b, "Start");
            }
            if (input != null) Catch(input, "input");
            foreach (var b in Behaviours().Where(b => b.started).ToList())
                if (Live(b)) Call(b, "Update");
            // A coroutine ends with its object; a due one runs to its next yield.
            foreach (var c in coroutines.ToList())
                if (!objects.Contains(c.owner.gameObject)) coroutines.Remove(c);
                else if (c.frame < frame && Time.time >= c.until)
                {
                    coroutines.Remove(c);
                    Step(c.owner, c.routine);
                }
            foreach (var o in destroyed) objects.Remove(o);
            destroyed.Clear();
            pressed.Clear();
            frame++;
            if (sceneToLoad is int index)
            {
                sceneToLoad = null;
                LoadScene(index);
                Frame();
            }
        }

        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds * 60); i++) Frame();
        }

        public static void Press(string name)
        {
            pressed.Add(name);
            Frame();
        }

        internal static void StartCoroutine(MonoBehaviour owner, string methodName) =>
            Step(owner, (IEnumerator)Call(owner, methodName));

        static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            bool more = false;
            Catch(() => more = routine != null && routine.MoveNext(), owner.GetType().Name);
            if (more)
                coroutines.Add((owner, routine, routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0, frame));
        }

        static IEnumerable<MonoBehaviour> Behaviours() => objects.SelectMany(o => o.components).OfType<MonoBehaviour>();

        static bool Live(MonoBehaviour b) => b.enabled && objects.Contains(b.gameObject) && b.gameObject.activeInHierarchy;

        /// <summary>Calls a script's method by name, private ones too; an exception is printed as Unity's console would.</summary>
        public static object Call(object target, string methodName, params object[] args)
        {
            var method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            object result = null;
            if (method != null) Catch(() => result = method.Invoke(target, args), target.GetType().Name + "." + methodName);
            return result;
        }

        static void Catch(Action action, string where)
        {
            try { action(); }
            catch (Exception e)
            {
                if (e is TargetInvocationException) e = e.InnerException;
                string line = e.GetType().Name + ": " + e.Message + " (" + where + ")";
                if (errors.Add(line)) Print(line);
            }
        }
    }
}
