// A stand-in for the Unity engine: the components and resources that the scripts use. Nothing is
// drawn or heard, and bodies only move by their velocity.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// This body has no mass, gravity or collision: Host.Frame only moves it by its velocity. A
    /// Unity Rigidbody falls under gravity by default.
    /// </summary>
    public class Rigidbody : Component
    {
        internal Vector3 velocity;

        // On a mass of 1 over the frame's time.
        public void AddForce(Vector3 force)
        {
            velocity = velocity + force * Time.deltaTime;
        }
    }

    public class Material : Object
    {
        public Color color;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    /// <summary>
    /// This collider has no shape and raises no trigger messages by itself, unlike Unity's physics.
    /// Triggers come only from explicit SendMessage calls.
    /// </summary>
    public class Collider : Component
    {
    }

    public class GUIText : Behaviour
    {
    }

    public class GUITexture : Behaviour
    {
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        bool playing;
        float playedAt;

        public bool isPlaying
        {
            get { return playing && (loop || Time.time - playedAt < (clip == null ? 0 : clip.length)); }
        }

        public void Play()
        {
            playing = true;
            playedAt = Time.time;
        }

        public void Stop()
        {
            playing = false;
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, int> integers = new Dictionary<string, int>();

        public void SetInteger(string name, int value)
        {
            integers[name] = value;
        }

        public int GetInteger(string name)
        {
            int value;
            integers.TryGetValue(name, out value);
            return value;
        }
    }

    public static class Resources
    {
        // Resources/<path>.wav beside the program, its length read from the WAV header.
        public static Object Load(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".wav");
            if (!File.Exists(file))
            {
                return null;
            }
            byte[] wav = File.ReadAllBytes(file);
            int bytesPerSecond = BitConverter.ToInt32(wav, 28);
            int at = 12;
            while (Encoding.ASCII.GetString(wav, at, 4) != "data")
            {
                at += 8 + BitConverter.ToInt32(wav, at + 4);
            }
            return new AudioClip { name = path, length = (float)BitConverter.ToInt32(wav, at + 4) / bytesPerSecond };
        }
    }
}
