// Stand-in for the Unity engine (UnityEngine, UnityEngine.SceneManagement, UnityEngine.UI), which no registry serves:
// only the members that the scripts, the example and the tests call, and Engine.Play, which does Unity's part of
// running the scripts (Start once, then Update every frame; a scene loaded during a frame replaces the current one
// when the frame ends).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public class RequireComponent : Attribute
    {
        public Type requiredComponent;

        public RequireComponent(Type requiredComponent)
        {
            this.requiredComponent = requiredComponent;
        }
    }

    public class GameObject
    {
        internal readonly List<Component> components = new List<Component>();

        public string name;

        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            SceneManager.objects.Add(this);
        }

        public static GameObject Find(string name)
        {
            return SceneManager.objects.Find(gameObject => gameObject.name == name);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            foreach (RequireComponent required in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (!components.Exists(required.requiredComponent.IsInstanceOfType))
                    AddComponent(required.requiredComponent);
            }
            var component = (Component)Activator.CreateInstance(componentType);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    public class Transform : Component
    {
        public Vector3 eulerAngles { get; set; }

        /// <summary>
        /// Angles are added unwrapped here, so z can pass 360, whereas Unity's Rotate works in
        /// local space and its eulerAngles read back within 0 to 360.
        /// </summary>
        public void Rotate(Vector3 eulers)
        {
            eulerAngles += eulers;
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

        public static Vector3 forward => new Vector3(0, 0, 1);

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1f)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white => new Color(1, 1, 1);

        public static Color Lerp(Color a, Color b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
        }

        public static bool operator ==(Color lhs, Color rhs)
        {
            return lhs.r == rhs.r && lhs.g == rhs.g && lhs.b == rhs.b && lhs.a == rhs.a;
        }

        public static bool operator !=(Color lhs, Color rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object other)
        {
            return other is Color color && this == color;
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(r, g, b, a);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
        }
    }

    public class Material
    {
        public Color color { get; set; } = Color.white;
    }

    public class MeshRenderer : Component
    {
        public Material material { get; set; } = new Material();
    }

    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }

        /// <summary>
        /// isPlaying stays true once set here, whereas Unity's AudioSource also needs a clip and
        /// turns false when the clip ends.
        /// </summary>
        public void Play()
        {
            isPlaying = true;
        }
    }

    public class Animator : Component
    {
        private readonly Dictionary<string, int> integers = new Dictionary<string, int>();

        /// <summary>
        /// Any name is stored here, whereas Unity's Animator ignores a parameter its controller
        /// does not define.
        /// </summary>
        public void SetInteger(string name, int value)
        {
            integers[name] = value;
        }

        public int GetInteger(string name)
        {
            return integers.GetValueOrDefault(name);
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public static class Engine
    {
        internal static bool inFrame;

        public static void Play(float seconds, int framesPerSecond)
        {
            Time.deltaTime = 1f / framesPerSecond;
            for (var frame = 0; frame < Math.Round(seconds * framesPerSecond); frame++)
            {
                inFrame = true;
                var behaviours = SceneManager.objects.SelectMany(gameObject => gameObject.components.OfType<MonoBehaviour>()).ToArray();
                foreach (var behaviour in behaviours.Where(behaviour => !behaviour.started))
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
                foreach (var behaviour in behaviours)
                    Call(behaviour, "Update");
                inFrame = false;
                SceneManager.Load();
            }
        }

        private static void Call(MonoBehaviour behaviour, string message)
        {
            behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(behaviour, null);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        internal static List<GameObject> objects = new List<GameObject>();

        private static Scene active;

        private static string loading;

        /// <summary>
        /// Before any load the name is null here, whereas Unity always has an active scene.
        /// </summary>
        public static Scene GetActiveScene()
        {
            return active;
        }

        /// <summary>
        /// Outside a frame this replaces the scene at once and never checks that the scene exists,
        /// whereas Unity loads the scene in the next frame and reports a scene it cannot find.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            loading = sceneName;
            if (!Engine.inFrame)
                Load();
        }

        internal static void Load()
        {
            if (loading == null)
                return;
            objects = new List<GameObject>();
            active = new Scene { name = loading };
            loading = null;
        }
    }
}

namespace UnityEngine.UI
{
}
