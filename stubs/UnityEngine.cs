// Stand-in for the Unity engine: not Unity, only the UnityEngine members that the scripts in src/
// call, plus the engine's part that runs them (see Engine.cs).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0f, 0f, 0f);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public static Quaternion identity => new Quaternion { w = 1f };
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color gray => new Color(0.5f, 0.5f, 0.5f, 1f);
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Debug
    {
        /// <summary>
        /// Writes to standard output, where Unity's LogError sends an error entry to the Unity
        /// console and log.
        /// </summary>
        public static void LogError(object message) => Console.WriteLine(message);
    }

    public static class Gizmos
    {
        public static Color color { get; set; }

        // Hands the line to whoever asked Engine.DrawGizmos for the scene view's gizmos.
        public static void DrawLine(Vector3 from, Vector3 to) => Engine.gizmoLines?.Invoke(from, to, color);
    }

    public class GameObject
    {
        public readonly string name;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
            transform = AddComponent<Transform>();
        }

        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        /// <summary>
        /// Unlike Unity, this calls no Awake or OnEnable on the new component.
        /// </summary>
        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; } = Quaternion.identity;
    }

    /// <summary>
    /// Velocities here are only stored: no physics step moves the object or applies gravity, unlike
    /// a Unity Rigidbody.
    /// </summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
    }

    public class MonoBehaviour : Component
    {
        // Like the engine, this skips components on inactive objects.
        public static T FindObjectOfType<T>() where T : Component =>
            Engine.ActiveComponents().OfType<T>().FirstOrDefault();
    }
}
