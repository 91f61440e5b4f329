// Stand-in for the Unity engine's player loop and services: only what the game's scripts and its
// host call. No renderer: nothing is drawn.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The player loop, driven by the host: it loads scenes through sceneBuilder and runs a frame a call.
    /// </summary>
    public static class Engine
    {
        public static Action<int> sceneBuilder;
        public static bool quit;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Object> doomed = new List<Object>();
        internal static List<(MonoBehaviour target, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static float clock;
        internal static int pendingLevel = -1;
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        /// <summary>
        /// Starts the game afresh, as on a new install: scene 0 loads.
        /// </summary>
        public static void Start(Action<int> builder)
        {
            doomed.AddRange(objects);
            invokes.Clear();
            PlayerPrefs.values.Clear();
            Time.timeScale = 1;
            quit = false;
            sceneBuilder = builder;
            Application.LoadLevel(0);
            EndFrame();
        }

        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            clock += Time.deltaTime;
            Each("Start");
            Each("FixedUpdate");
            var now = new HashSet<(Collider, Collider)>();
            foreach (var body in Object.FindObjectsOfType<Rigidbody>())
            {
                var own = body.GetComponent<Collider>();
                foreach (var other in Physics.Colliders())
                {
                    if (other.isTrigger && !ReferenceEquals(other, own) && Physics.Overlap(own, other) && now.Add((own, other)) && !touching.Contains((own, other)))
                    {
                        foreach (var script in Object.FindObjectsOfType<MonoBehaviour>())
                        {
                            if (ReferenceEquals(script.gameObject, body.gameObject))
                            {
                                Call(script, "OnTriggerEnter", other);
                            }
                        }
                    }
                }
            }
            touching = now;
            Each("Update");
            foreach (var call in invokes.ToArray())
            {
                if (call.due <= clock && invokes.Remove(call) && !call.target.destroyed)
                {
                    Call(call.target, call.method);
                }
            }
            Input.touches = new Touch[0];
            Input.pressedKeys.Clear();
            EndFrame();
        }

        /// <summary>
        /// Destroys what was asked to go, then loads the asked scene, keeping DontDestroyOnLoad objects.
        /// </summary>
        static void EndFrame()
        {
            while (doomed.Count > 0 || pendingLevel >= 0)
            {
                var going = doomed.ToArray();
                doomed.Clear();
                Array.ForEach(going, Remove);
                if (pendingLevel >= 0)
                {
                    Application.loadedLevel = pendingLevel;
                    pendingLevel = -1;
                    objects.FindAll(go => !go.kept).ForEach(Remove);
                    sceneBuilder(Application.loadedLevel);
                    Each("Start");
                }
            }
        }

        static void Remove(Object obj)
        {
            obj.destroyed = true;
            if (obj is GameObject go)
            {
                objects.Remove(go);
                go.components.ForEach(component => component.destroyed = true);
            }
            else if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
            }
        }

        /// <summary>
        /// Calls the method on each script of the active objects, after its Awake and Start.
        /// </summary>
        static void Each(string method)
        {
            foreach (var script in Object.FindObjectsOfType<MonoBehaviour>())
            {
                if (!script.awoken)
                {
                    script.awoken = true;
                    Call(script, "Awake");
                }
                if (!script.started)
                {
                    script.started = true;
                    Call(script, "Start");
                }
                if (method != "Start")
                {
                    Call(script, method);
                }
            }
        }

        static void Call(MonoBehaviour script, string method, params object[] args)
        {
            var m = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            m?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }

    public static class Application
    {
        public static int loadedLevel;

        /// <summary>
        /// Takes effect at the end of the frame that asked for it.
        /// </summary>
        public static void LoadLevel(int index)
        {
            Engine.pendingLevel = index;
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("opens page: " + url);
        }

        public static void Quit()
        {
            Console.WriteLine("the game quits");
            Engine.quit = true;
        }

        /// <summary>
        /// There is no renderer: writes a blank placeholder file under the name.
        /// </summary>
        public static void CaptureScreenshot(string filename, int superSize)
        {
            System.IO.File.WriteAllBytes(filename, new byte[0]);
            Console.WriteLine("screenshot written: " + filename);
        }
    }

    public static class Time
    {
        public static float deltaTime, timeScale = 1;
    }

    /// <summary>
    /// The keys pressed and touches made for the next frame only; the host sets them.
    /// </summary>
    public static class Input
    {
        public static Touch[] touches = new Touch[0];
        public static List<KeyCode> pressedKeys = new List<KeyCode>();

        public static bool GetKeyDown(KeyCode key)
        {
            return pressedKeys.Contains(key);
        }
    }

    public static class PlayerPrefs
    {
        internal static Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            return values.GetValueOrDefault(key);
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }
    }

    /// <summary>
    /// The developer's log goes to standard error, apart from what a player sees.
    /// </summary>
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }

        public static void DrawRay(Vector3 start, Vector3 dir, Color color)
        {
        }
    }
}
