// Stand-in for the Unity engine: values, maths, input, logging and the assets the scripts hold.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public static class Mathf
    {
        // Halves round to the even number, as Unity's do.
        public static float Round(float f)
        {
            return (float)Math.Round(f);
        }

        public static int RoundToInt(float f)
        {
            return (int)Math.Round(f);
        }

        public static float Pow(float f, float p)
        {
            return (float)Math.Pow(f, p);
        }
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        public static void InitState(int seed)
        {
            generator = new System.Random(seed);
        }

        // The maximum is left out.
        public static int Range(int minInclusive, int maxExclusive)
        {
            return maxExclusive > minInclusive ? generator.Next(minInclusive, maxExclusive) : minInclusive;
        }

        // The maximum is taken in.
        public static float Range(float minInclusive, float maxInclusive)
        {
            return minInclusive + (float)(generator.Next() / (double)(int.MaxValue - 1)) * (maxInclusive - minInclusive);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            // Unity writes this to its log. Here it becomes an output line that the start prints.
            Engine.output.Add("log: " + Convert.ToString(message, CultureInfo.InvariantCulture));
        }
    }

    public enum KeyCode
    {
        Escape = 27,
        N = 110,
        Y = 121
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key)
        {
            return down.Contains(key);
        }
    }

    public class Sprite : Object
    {
    }

    public class Texture : Object
    {
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public Audio.AudioMixerGroup outputAudioMixerGroup;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            // isPlaying stays true until Stop is called. In Unity it turns false once a
            // non-looping clip ends.
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    // The box's centre is its object's position.
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size;

        internal bool Overlaps(BoxCollider2D box)
        {
            Vector3 a = transform.position, b = box.transform.position;
            // Unlike Unity, the collider's offset and the object's scale are not applied; size is
            // used directly as world units.
            return Math.Abs(a.x - b.x) * 2 < size.x + box.size.x && Math.Abs(a.y - b.y) * 2 < size.y + box.size.y;
        }
    }
}
