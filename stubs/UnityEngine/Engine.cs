// Stand-in for the Unity engine's player loop, time, input, application and scene management.
// The program that plays Unity's part hands in the build list and the version, loads the first
// scene and runs the frames; the scripts see only Unity's own API.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 0.02f;
        /// <summary>The build list: each scene's name and the code that lays out its objects.</summary>
        public static (string name, Action layout)[] Scenes = new (string, Action)[0];
        public static string Version = "";
        public static bool QuitRequested;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static bool loading;
        internal static int activeScene, pendingScene = -1;
        static double fixedTime;

        public static IReadOnlyList<GameObject> Objects => objects;

        /// <summary>Replaces the scene: lays out all of its objects, then calls Awake on the active behaviours in order.</summary>
        public static void LoadScene(int index)
        {
            pendingScene = -1;
            activeScene = index;
            objects = new List<GameObject>();
            loading = true;
            Scenes[index].layout();
            loading = false;
            foreach (var o in objects.ToArray()) Wake(o, false);
        }

        internal static void Wake(GameObject o, bool withChildren)
        {
            if (!o.activeInHierarchy) return;
            foreach (var b in o.components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToArray())
            {
                b.awoken = true;
                b.Send("Awake");
            }
            if (withChildren) foreach (var child in o.transform.children.ToArray()) Wake(child.gameObject, true);
        }

        /// <summary>One frame: Start where due, FixedUpdate in steps of scaled time, Update, LateUpdate, then a pending scene load.</summary>
        public static void Frame()
        {
            var behaviours = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
            foreach (var b in behaviours.Where(b => !b.started && b.gameObject.activeInHierarchy))
            {
                b.started = true;
                b.Send("Start");
            }
            fixedTime += FrameTime * Time.timeScale;
            while (Time.timeScale > 0 && fixedTime >= FrameTime - 1e-6)
            {
                fixedTime -= FrameTime;
                Time.deltaTime = FrameTime;
                Call(behaviours, "FixedUpdate");
                foreach (var o in objects.Where(o => o.activeInHierarchy).ToArray())
                {
                    var body = o.GetComponent<Rigidbody>();
                    if (body != null) o.transform.position += body.velocity * FrameTime;
                }
            }
            Time.deltaTime = FrameTime * Time.timeScale;
            Call(behaviours, "Update");
            Call(behaviours, "LateUpdate");
            Input.pressed.Clear();
            if (pendingScene >= 0) LoadScene(pendingScene);
        }

        static void Call(MonoBehaviour[] behaviours, string message)
        {
            foreach (var b in behaviours.Where(b => b.started && b.gameObject.activeInHierarchy)) b.Send(message);
        }

        /// <summary>Runs the frames of the given seconds, 50 a second.</summary>
        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--) Frame();
        }

        /// <summary>Holds a key for the given seconds of frames (at least one); it reads as pressed in the first.</summary>
        public static void Hold(KeyCode key, float seconds)
        {
            Input.held.Add(key);
            Input.pressed.Add(key);
            Run(Math.Max(seconds, FrameTime));
            Input.held.Remove(key);
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public enum KeyCode { W, Escape }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>();
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
        public static int touchCount => 0;
    }

    public enum RuntimePlatform { LinuxPlayer, IPhonePlayer }

    public static class Application
    {
        public static string persistentDataPath => AppContext.BaseDirectory.TrimEnd('/');
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
        public static string version => Engine.Version;
        public static void OpenURL(string url) => Console.WriteLine("Opening " + url);
        public static void Quit() => Engine.QuitRequested = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        /// <summary>The load takes effect at the end of the current frame.</summary>
        public static void LoadScene(int sceneBuildIndex) => Engine.pendingScene = sceneBuildIndex;
        public static void LoadScene(string sceneName) => LoadScene(Array.FindIndex(Engine.Scenes, s => s.name == sceneName));
        public static void LoadSceneAsync(int sceneBuildIndex) => LoadScene(sceneBuildIndex);
        public static Scene GetActiveScene() => new Scene { name = Engine.Scenes[Engine.activeScene].name, buildIndex = Engine.activeScene };
    }
}
