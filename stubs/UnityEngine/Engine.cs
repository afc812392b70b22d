// A stand-in for the Unity engine: time, input, level loading and the log, and Host, the surface
// through which the host program plays the engine's part.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public static class Input
    {
        internal static readonly Dictionary<string, float> held = new Dictionary<string, float>();

        public static float GetAxis(string name)
        {
            float value;
            held.TryGetValue(name, out value);
            return value;
        }

        public static bool GetButton(string name)
        {
            return GetAxis(name) != 0;
        }
    }

    public static class Application
    {
        internal static int levelToLoad = -1;
        internal static bool quitting;

        // Takes effect at the end of the current frame.
        public static void LoadLevel(int index)
        {
            levelToLoad = index;
        }

        public static void Quit()
        {
            quitting = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }

        public static void DrawRay(Vector3 start, Vector3 direction, Color color)
        {
        }
    }

    /// <summary>
    /// The stand-in's own surface, not Unity's: the host gives the scenes by build index, starts
    /// anew, runs frames, holds input and reads the quit flag.
    /// </summary>
    public static class Host
    {
        static Action[] scenes;

        public static bool quit { get { return Application.quitting; } }

        public static void Start(Action[] sceneBuilders)
        {
            scenes = sceneBuilders;
            GameObject.live.Clear();
            Time.time = 0;
            Time.deltaTime = 0;
            Input.held.Clear();
            Application.quitting = false;
            Application.levelToLoad = -1;
            Load(0);
        }

        /// <summary>
        /// Holds an axis at value, or a button down for any value but 0.
        /// </summary>
        public static void Hold(string name, float value)
        {
            Input.held[name] = value;
        }

        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds;
            Time.time += seconds;
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (!behaviour.started && behaviour.gameObject.activeInHierarchy)
                {
                    behaviour.started = true;
                    behaviour.Call("Start", null);
                }
            }
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                behaviour.Call("Update", null);
            }
            foreach (GameObject body in GameObject.live)
            {
                if (body.rigidbody != null && body.activeInHierarchy)
                {
                    body.transform.position = body.transform.position + body.rigidbody.velocity * seconds;
                }
            }
            if (Application.levelToLoad >= 0)
            {
                int level = Application.levelToLoad;
                Application.levelToLoad = -1;
                Load(level);
            }
        }

        static void Load(int level)
        {
            GameObject.live.RemoveAll(g => !g.kept);
            scenes[level]();
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                behaviour.Call("OnLevelWasLoaded", level);
            }
        }

        // The active behaviours, each checked when its turn comes.
        static IEnumerable<MonoBehaviour> Behaviours()
        {
            foreach (GameObject g in GameObject.live.ToArray())
            {
                foreach (Component component in g.components.ToArray())
                {
                    if (component is MonoBehaviour && g.activeInHierarchy)
                    {
                        yield return (MonoBehaviour)component;
                    }
                }
            }
        }
    }
}
