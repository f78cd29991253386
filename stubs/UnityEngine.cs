// Stand-in for Unity's UnityEngine: the engine is not rebuilt. It holds only the members that the scripts
// call, and what a host needs to drive them (SendMessage for Awake, Start, Update and OnDisable; Time.deltaTime).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public class MonoBehaviour
    {
        // The stand-in's scene loads are done at once, so running the routine to its end is enough.
        public void StartCoroutine(IEnumerator routine)
        {
            while (routine.MoveNext()) { }
        }

        public void SendMessage(string methodName)
        {
            // A method the script lacks is skipped silently, while Unity by default logs an error.
            GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
        }
    }

    public class GameObject
    {
        static readonly List<GameObject> made = new List<GameObject>();

        public string name;
        public string tag;
        public Transform transform = new Transform();

        public GameObject(string name)
        {
            this.name = name;
            made.Add(this);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // An undefined tag gives null here; Unity throws.
            return made.FindLast(gameObject => gameObject.tag == tag);
        }
    }

    public class Transform
    {
        public Vector3 localPosition { get; set; }
        public Vector3 eulerAngles { get; private set; }

        public void Rotate(Vector3 eulers)
        {
            // Sums stay unwrapped; Unity reads back 0 to 360.
            eulerAngles = new Vector3(eulerAngles.x + eulers.x, eulerAngles.y + eulers.y, eulerAngles.z + eulers.z);
        }

        // Unity has this on UnityEngine.Object: `if (origin)` is true when the object is there.
        public static implicit operator bool(Transform transform)
        {
            return transform != null;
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

        public static Vector3 up => new Vector3(0, 1, 0);

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogError(object message) => Console.Error.WriteLine(message);
    }

    public static class Time
    {
        // The frame's length in seconds, set by the host.
        public static float deltaTime;
    }

    public enum ScreenOrientation { Portrait, AutoRotation }

    public static class Screen
    {
        public static ScreenOrientation orientation;
    }

    public static class Application
    {
        public static string version => typeof(Application).Assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>().InformationalVersion;
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);
    }

    public class AsyncOperation
    {
        public bool isDone => true;
    }
}
