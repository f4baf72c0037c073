// A stand-in for the Unity engine: the members the scripts and the start call, and a plain scene
// run a frame at a time. No physics, drawing or sound.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3
    {
        public Vector3 (float x, float y, float z = 0f) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 forward => new(0f, 0f, 1f);
        public static Vector3 operator + (Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator - (Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator * (Vector3 a, float f) => new(a.x * f, a.y * f, a.z * f);
        public float x, y, z;
    }

    public struct Quaternion { public static Quaternion identity; }
    public struct Bounds { public Vector3 size; }
    public enum KeyCode { None, Space }

    public static class Mathf { public static float Clamp (float v, float min, float max) => Math.Clamp(v, min, max); }
    public static class Time { public static float deltaTime; }
    public static class Debug { public static void Log (object o) => Console.WriteLine(o); }
    public static class Random { public static int Range (int min, int max) => System.Random.Shared.Next(min, max); }

    public static class Input { public static bool GetKeyDown (KeyCode k) => k == down; public static KeyCode down; }
    public static class Application { public static void Quit () => quit = true; public static bool quit; }

    public class Object
    {
        /// <summary>
        /// The rot argument is ignored, and components are shallow MemberwiseClone copies. A copy
        /// of a behaviour that already ran Start stays marked started and never gets Start, unlike
        /// Unity, which runs Start on each new instance.
        /// </summary>
        public static Transform Instantiate (Transform t, Vector3 pos, Quaternion rot)
        {
            var g = new GameObject(t.gameObject.name) { tag = t.gameObject.tag };
            g.parts = t.gameObject.parts.Select(c => (Component)c.MemberwiseClone()).ToList();
            g.parts.ForEach(c => c.gameObject = g);
            g.transform.position = pos;
            return g.transform;
        }

        public static void Destroy (GameObject g) => Engine.dead.Add(g);
    }

    public class GameObject : Object
    {
        public GameObject (string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public T AddComponent<T> () where T : Component, new()
        {
            var c = new T { gameObject = this };
            parts.Add(c);
            return c;
        }

        public T GetComponent<T> () => parts.OfType<T>().FirstOrDefault();
        public Transform transform => GetComponent<Transform>();
        public string name, tag;
        public List<Component> parts = new();
    }

    public class Component : Object
    {
        public T GetComponent<T> () => gameObject.GetComponent<T>();
        public Transform transform => gameObject.transform;
        public GameObject gameObject;
    }

    public class MonoBehaviour : Component { internal bool started; }

    public class Transform : Component
    {
        public void Translate (float x, float y, float z) => position += new Vector3(x, y, z);
        /// <summary>
        /// Only the z part of the axis counts here, kept as one angle reduced by % 360, unlike
        /// Unity's full 3D rotation.
        /// </summary>
        public void Rotate (Vector3 axis, float a) => angle = (angle + axis.z * a) % 360f;
        public Vector3 position;
        public float angle;
    }

    public class Rigidbody2D : Component { public bool isKinematic, simulated = true; }
    public class SpriteRenderer : Component { public Bounds bounds; }
    public class AudioSource : Component { public void Play () => isPlaying = true; public bool isPlaying; }
    public class Collision2D { public GameObject gameObject; }

    // The engine's own part: the scene's objects, its frames and the build settings.
    public static class Engine
    {
        public static void Load (string name)
        {
            scene = name;
            next = null;
            objects = new();
            Console.WriteLine("Scene: " + name);
            scenes[name]();
        }

        public static void Frame ()
        {
            var all = objects.ToList();
            var bs = all.SelectMany(o => o.parts.OfType<MonoBehaviour>()).ToList();
            foreach (var b in bs.Where(b => !b.started))
            {
                b.started = true;
                Send(b, "Start");
            }
            foreach (var b in bs)
                Send(b, "Update");
            var hit = all.Where(o => o.GetComponent<Rigidbody2D>()?.simulated == true && o.GetComponent<SpriteRenderer>() != null).ToList();
            // OnCollisionEnter2D is sent on every frame in which two boxes overlap, not only on
            // first contact as in Unity.
            foreach (var a in hit)
                foreach (var b in hit)
                    if (a != b && Touch(a, b))
                        foreach (var c in a.parts.OfType<MonoBehaviour>().ToList())
                            Send(c, "OnCollisionEnter2D", new Collision2D { gameObject = b });
            objects.RemoveAll(dead.Contains);
            dead.Clear();
            if (next != null)
                Load(next);
        }

        static bool Touch (GameObject a, GameObject b)
        {
            Vector3 d = a.transform.position - b.transform.position;
            Vector3 s = a.GetComponent<SpriteRenderer>().bounds.size + b.GetComponent<SpriteRenderer>().bounds.size;
            return Math.Abs(d.x) * 2 < s.x && Math.Abs(d.y) * 2 < s.y;
        }

        /// <summary>
        /// Only non-public methods are found, so a public Start or Update never runs here, unlike
        /// Unity.
        /// </summary>
        static void Send (Component c, string m, params object[] args) =>
            c.GetType().GetMethod(m, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(c, args);

        public static Dictionary<string, Action> scenes = new();
        public static List<GameObject> objects = new(), dead = new();
        public static string scene, next;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text { get => t; set { if (value != t) Console.WriteLine(t = value); } } string t; }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager { public static void LoadScene (string name) => Engine.next = name; }
}
