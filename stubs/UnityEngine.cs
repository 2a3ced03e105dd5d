// Stand-in for the Unity engine: what src/ and example/ call, without physics or rendering.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using N = System.Numerics;

namespace UnityEngine
{
    public class SerializeField : Attribute { }
    public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    public enum KeyCode { Space = 32 }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 forward => new(0, 0, 1);
        public static Vector3 up => new(0, 1, 0);
        public static implicit operator N.Vector3(Vector3 v) => new(v.x, v.y, v.z);
        public static implicit operator Vector3(N.Vector3 v) => new(v.X, v.Y, v.Z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => (N.Vector3)a + (N.Vector3)b;
        public static Vector3 operator *(Vector3 a, float k) => (N.Vector3)a * k;
        public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
    }

    public struct Quaternion
    {
        internal N.Quaternion q;
        internal const float Rad = MathF.PI / 180;

        // Unity's order, z then x then y, is roll, pitch, then yaw.
        public static Quaternion Euler(float x, float y, float z) => new() { q = N.Quaternion.CreateFromYawPitchRoll(y * Rad, x * Rad, z * Rad) };
        public static Quaternion Euler(Vector3 e) => Euler(e.x, e.y, e.z);
        public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => new() { q = N.Quaternion.Slerp(a.q, b.q, t) };
        public static bool operator ==(Quaternion a, Quaternion b) => MathF.Abs(N.Quaternion.Dot(a.q, b.q)) > 0.999999f;
        public static bool operator !=(Quaternion a, Quaternion b) => !(a == b);

        public Vector3 eulerAngles
        {
            get
            {
                var (x, y, z, w) = (q.X, q.Y, q.Z, q.W);
                return new(Degrees(MathF.Asin(Math.Clamp(2 * (w * x - y * z), -1, 1))),
                    Degrees(MathF.Atan2(2 * (w * y + x * z), 1 - 2 * (x * x + y * y))),
                    Degrees(MathF.Atan2(2 * (w * z + x * y), 1 - 2 * (x * x + z * z))));
            }
        }

        internal static float Degrees(float radians) => (radians / Rad + 360) % 360;
    }

    public class Transform
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.Euler(0, 0, 0);
        public Vector3 forward => N.Vector3.Transform(Vector3.forward, rotation.q);
        public Vector3 up => N.Vector3.Transform(Vector3.up, rotation.q);
        public void Translate(Vector3 v) => position = (N.Vector3)position + N.Vector3.Transform(v, rotation.q);

        public Vector3 eulerAngles => rotation.eulerAngles;

        public void LookAt(Transform target)
        {
            var d = N.Vector3.Normalize((N.Vector3)target.position - position);
            rotation = Quaternion.Euler(-Quaternion.Degrees(MathF.Asin(d.Y)), Quaternion.Degrees(MathF.Atan2(d.X, d.Z)), 0);
        }
    }

    public class GameObject
    {
        public string name, tag = "Untagged";
        public Transform transform = new();
        public bool activeSelf = true;
        public List<Component> components = new();
        public GameObject(string name) { this.name = name; SceneManagement.SceneManager.objects.Add(this); }
        /// <summary>
        /// Here SetActive only sets the flag; Unity also calls OnEnable or OnDisable on the
        /// object's components.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T AddComponent<T>() where T : Component, new() { components.Add(new T { gameObject = this }); return GetComponent<T>(); }
        public static GameObject FindGameObjectWithTag(string tag) => SceneManagement.SceneManager.objects.Find(o => o.tag == tag);
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        public List<IEnumerator> coroutines = new();

        // Runs to its first yield at once, as in Unity; the host steps it after.
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
                coroutines.Add(routine);
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 centerOfMass, force, torque;
        public bool isKinematic;
        /// <summary>
        /// AddForce and AddTorque only add into force and torque, which nothing here applies or
        /// clears, while Unity's physics moves the body by them.
        /// </summary>
        public void AddForce(Vector3 f) => force += f;
        public void AddTorque(Vector3 t) => torque += t;
    }

    public class WaitForSeconds { public float seconds; public WaitForSeconds(float s) { seconds = s; } }
    public class Collision { public GameObject gameObject; }
    public static class Time { public static float deltaTime, timeScale = 1; }
    public static class Application { public static string loadedLevelName; }
    public static class Debug { public static void Log(object message) => Console.WriteLine(message); }
    public static class Input { public static KeyCode down; public static bool GetKeyDown(KeyCode key) => key == down; }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static List<GameObject> objects = new();
        public static bool pending;

        /// <summary>
        /// Here loading only records the name and sets pending for the host to build the scene,
        /// while Unity loads the scene itself by the next frame.
        /// </summary>
        public static void LoadScene(string name) { Application.loadedLevelName = name; pending = true; }
    }
}

namespace UnityEngine.UI
{
    public class Text { public string text; }
}
