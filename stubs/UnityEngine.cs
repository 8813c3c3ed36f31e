// A plain stand-in for the Unity engine, which can't be had here: only the members that the
// scripts, the example and the tests call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum KeyCode { Space }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        static float Length(Vector3 a) => Mathf.Sqrt(a.x * a.x + a.y * a.y + a.z * a.z);

        public static float Distance(Vector3 a, Vector3 b) => Length(a - b);

        public static float Angle(Vector3 from, Vector3 to)
        {
            float lengths = Length(from) * Length(to), dot = from.x * to.x + from.y * to.y + from.z * to.z;
            return lengths == 0 ? 0 : (float)(Math.Acos(Math.Clamp(dot / lengths, -1, 1)) * 180 / Math.PI);
        }

        public void Normalize()
        {
            float length = Length(this);
            this = length > 1e-5f ? this * (1 / length) : new Vector3(0, 0, 0);
        }

        public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
    }

    public static class Mathf
    {
        public const float PI = (float)Math.PI;
        public const float Infinity = float.PositiveInfinity;
        public static float Pow(float f, float p) => (float)Math.Pow(f, p);
        public static float Sqrt(float f) => (float)Math.Sqrt(f);
        public static float Sin(float f) => (float)Math.Sin(f);
        public static float Abs(float f) => Math.Abs(f);
    }

    public static class Application
    {
        public static event Action quitting;

        // Tells the host that the player is about to quit; the host ends itself.
        public static void Quit() => quitting?.Invoke();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public class Object
    {
        public static implicit operator bool(Object o) => o != null;
    }

    public class GameObject : Object
    {
        public string name;
        public string tag;
        internal List<Component> components = new List<Component>();
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.Find(o => o.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
    }

    public class MonoBehaviour : Component
    {
        internal bool awake, started;

        // Unity calls a script's messages by name, private or not.
        internal void Send(string message) =>
            GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;

        // Unity's default force mode over one fixed step of 0.02 s, with mass 1 and no gravity.
        public void AddForce(Vector3 force) => velocity += force * 0.02f;
    }

    public class SphereCollider : Component { }

    public static class Input
    {
        public static Vector3 mousePosition;
        // What the host presses for the next frame; the frame clears them, so a press is down once.
        public static List<KeyCode> keysDown = new List<KeyCode>();
        public static List<int> mouseButtonsDown = new List<int>();

        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
        public static bool GetMouseButtonDown(int button) => mouseButtonsDown.Contains(button);
    }

    public struct Ray { public Vector3 origin; }

    public struct RaycastHit { public Transform transform; }

    // An orthographic camera at z = -10 looking along +z, one screen unit to one world unit.
    public class Camera
    {
        public static Camera main = new Camera();

        public Ray ScreenPointToRay(Vector3 position) => new Ray { origin = new Vector3(position.x, position.y, -10) };
    }

    public static class Physics
    {
        // The nearest sphere collider (radius 0.5 x localScale.x) that a camera ray along +z passes through.
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
        {
            hit = new RaycastHit();
            foreach (var o in Engine.objects.Where(o => o.GetComponent<SphereCollider>()))
            {
                Vector3 centre = o.transform.position;
                float radius = 0.5f * o.transform.localScale.x;
                float dx = ray.origin.x - centre.x, dy = ray.origin.y - centre.y;
                float distance = centre.z - ray.origin.z - Mathf.Sqrt(radius * radius - dx * dx - dy * dy);
                if (distance >= 0 && distance <= maxDistance)
                {
                    maxDistance = distance;
                    hit.transform = o.transform;
                }
            }
            return hit.transform;
        }
    }

    // The engine's part that the host drives: the loaded scene's objects and one frame at a time.
    public static class Engine
    {
        public static List<GameObject> objects = new List<GameObject>();

        public static void Frame()
        {
            var behaviours = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (var b in behaviours.Where(b => !b.awake)) { b.awake = true; b.Send("Awake"); }
            foreach (var b in behaviours.Where(b => !b.started)) { b.started = true; b.Send("Start"); }
            foreach (var b in behaviours) b.Send("Update");
            foreach (var body in objects.SelectMany(o => o.components).OfType<Rigidbody>())
                body.transform.position += body.velocity * 0.02f;
            Input.keysDown.Clear();
            Input.mouseButtonsDown.Clear();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The build settings: each scene the host registers, as code that creates its objects.
        public static Dictionary<string, Action> scenesInBuild = new Dictionary<string, Action>();

        public static void LoadScene(string sceneName)
        {
            if (!scenesInBuild.TryGetValue(sceneName, out var create))
            {
                Debug.Log("Error: scene '" + sceneName + "' is not in the build settings");
                return;
            }
            Engine.objects.Clear();
            create();
        }
    }
}
