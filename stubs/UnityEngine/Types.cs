// Stand-in for the Unity engine's value types, PlayerPrefs, Debug and the built-in components that
// the scripts use (Camera, Canvas, Animator, Rigidbody, AudioSource, Collider): plain, in memory,
// nothing drawn, played or simulated; what the scripts ask of them is remembered for the host.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

        /// <summary>Turns a toward b through the angle between them and moves its length toward b's, by t in 0 to 1.</summary>
        public static Vector3 Slerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0, 1);
            float ma = a.magnitude, mb = b.magnitude;
            if (ma == 0 || mb == 0)
            {
                return a + (b - a) * t;
            }
            Vector3 ua = a * (1 / ma), ub = b * (1 / mb);
            float dot = Math.Clamp(ua.x * ub.x + ua.y * ub.y + ua.z * ub.z, -1, 1);
            Vector3 side = ub - ua * dot;
            if (side.magnitude < 1e-6f)
            {
                return a + (b - a) * t;
            }
            float angle = (float)Math.Acos(dot) * t;
            Vector3 dir = ua * (float)Math.Cos(angle) + side * ((float)Math.Sin(angle) / side.magnitude);
            return dir * (ma + (mb - ma) * t);
        }
    }

    /// <summary>A rotation kept as its Euler angles in degrees, each in 0 to 360.</summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles { get; private set; }

        public static Quaternion Euler(float x, float y, float z)
        {
            return new Quaternion { eulerAngles = new Vector3(Wrap(x), Wrap(y), Wrap(z)) };
        }

        static float Wrap(float a) { return ((a % 360) + 360) % 360; }
    }

    public static class Mathf
    {
        public static float PingPong(float t, float length)
        {
            float r = t % (length * 2);
            return length - Math.Abs(r - length);
        }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key) { return ints.TryGetValue(key, out int v) ? v : 0; }
        public static void SetInt(string key, int value) { ints[key] = value; }
        public static void DeleteAll() { ints.Clear(); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public class Camera : Behaviour
    {
        /// <summary>The first active camera tagged MainCamera.</summary>
        public static Camera main
        {
            get { return GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
        }
    }

    public class Canvas : Behaviour { }

    public class Collider : Component { }

    public class AudioClip : Object { }

    public class Animator : Behaviour
    {
        public readonly List<string> triggers = new List<string>();

        public void SetTrigger(string name) { triggers.Add(name); }
    }

    public enum ForceMode { Impulse }

    public class Rigidbody : Component
    {
        public float mass = 1;
        public Vector3 velocity;

        /// <summary>An impulse changes the velocity by force / mass.</summary>
        public void AddForce(Vector3 force, ForceMode mode)
        {
            velocity = velocity + force * (1 / mass);
        }
    }

    public class AudioSource : Behaviour
    {
        public readonly List<AudioClip> played = new List<AudioClip>();
        public bool isPlaying { get { return false; } }

        public void PlayOneShot(AudioClip clip) { played.Add(clip); }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }
}
