// The engine stand-in's own host side, not a Unity API: the scenes of the build settings, the frame loop,
// the keys the player releases and the editor's gizmo pass. The example and the tests play the game through it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Every object of the open scene, and those kept by DontDestroyOnLoad.</summary>
        public static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<(MonoBehaviour target, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
        static Action[] scenes;
        static KeyCode? released;
        internal static KeyCode? keyUp;
        internal static int? sceneToLoad;
        internal static int activeScene;

        /// <summary>Starts the game on these scene builders, one a build index, and opens scene 0.</summary>
        public static void Play(params Action[] sceneBuilders)
        {
            scenes = sceneBuilders;
            Time.time = 0f;
            Time.timeScale = 1f;
            Load(0);
        }

        static void Load(int index)
        {
            objects.RemoveAll(o => !Kept(o));
            invokes.RemoveAll(i => !objects.Contains(i.target.gameObject));
            activeScene = index;
            scenes[index]();
        }

        static bool Kept(GameObject o) => o.kept || (o.transform.parent != null && Kept(o.transform.parent.gameObject));

        static List<MonoBehaviour> Running() => objects.Where(o => o.activeInHierarchy)
            .SelectMany(o => o.GetComponents<MonoBehaviour>()).Where(b => b.enabled).ToList();

        /// <summary>One frame of the given length, in Unity's order.</summary>
        public static void Frame(float deltaTime = 0.02f)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            keyUp = released;
            released = null;
            List<MonoBehaviour> fresh = Running().Where(b => !b.started).ToList();
            foreach (MonoBehaviour b in fresh) Send(b, "Awake");
            foreach (MonoBehaviour b in fresh)
            {
                b.started = true;
                Send(b, "Start");
            }
            foreach (string message in new[] { "Update", "LateUpdate" })
                foreach (MonoBehaviour b in Running())
                    if (b.started) Send(b, message);
            while (invokes.Where(i => i.due <= Time.time).OrderBy(i => i.due).FirstOrDefault() is { target: not null } due)
            {
                invokes.Remove(due);
                Send(due.target, due.method);
            }
            if (sceneToLoad is int index)
            {
                sceneToLoad = null;
                Load(index);
            }
        }

        /// <summary>Frames of the given length for about this many seconds.</summary>
        public static void Run(float seconds, float deltaTime = 0.02f)
        {
            for (int i = (int)Math.Round(seconds / deltaTime); i > 0; i--) Frame(deltaTime);
        }

        /// <summary>The player lets go of a key: Input.GetKeyUp sees it in the next frame only.</summary>
        public static void ReleaseKey(KeyCode key) => released = key;

        /// <summary>What the editor's scene view does: OnDrawGizmos on every running behaviour.</summary>
        public static void DrawGizmos()
        {
            Gizmos.drawn.Clear();
            foreach (MonoBehaviour b in Running()) Send(b, "OnDrawGizmos");
        }

        internal static void Invoke(MonoBehaviour target, string method, float delay) => invokes.Add((target, method, Time.time + delay));

        /// <summary>Calls a message by name, private ones too, where the component has it.</summary>
        internal static void Send(Component target, string message, object value = null)
        {
            MethodInfo method = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }
}
