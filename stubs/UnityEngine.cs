// Remplaçant du moteur Unity (qui ne tourne pas ici) : les membres appelés par src/Assets, plus Engine, la scène et ses images.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3(float x, float y, float z)
    {
        public float x = x, y = y, z = z;
        public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    /// <summary>
    /// default has all four parts zero, not Unity's identity with w of 1; Instantiate ignores
    /// rotation anyway.
    /// </summary>
    public struct Quaternion { public static Quaternion identity => default; }

    public struct Color
    {
        public float r, g, b, a;
        public static Color green => new() { g = 1, a = 1 };
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
    }

    public static class Random
    {
        public static float Range(float min, float max) => min + System.Random.Shared.NextSingle() * (max - min);
    }

    public static class Time
    {
        public static float deltaTime, timeScale = 1;
    }

    public enum KeyCode { Space }

    // Le clavier : l'hôte met ce qui est tenu pendant l'image
    public static class Input
    {
        public static float horizontal;
        public static bool space;
        /// <summary>
        /// Both ignore their argument, so every axis reads horizontal and every key reads space,
        /// whereas Unity looks each name or key up.
        /// </summary>
        public static float GetAxis(string axisName) => horizontal;
        public static bool GetKeyDown(KeyCode key) => space;
    }

    public static class Application
    {
        public static bool quitRequested; // lu par la boucle de l'hôte
        public static void Quit() => quitRequested = true;
    }

    public class WaitForSeconds(float seconds) { public readonly float seconds = seconds; }

    public class Object
    {
        // Copie les composants du prefab dans un nouvel objet de la scène
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copie = new GameObject { tag = original.tag };
            copie.transform.position = position;
            // Components are copied field by field, so references to the prefab's own components
            // still point there; Unity remaps such references to the copy.
            foreach (var composant in original.components) copie.Attach((Component)composant.MemberwiseClone());
            Engine.objects.Add(copie);
            return copie;
        }

        /// <summary>
        /// Removal is immediate, so the object misses each pass that starts later in the same
        /// frame; Unity delays destruction until after the current Update loop.
        /// </summary>
        public static void Destroy(GameObject obj) => Engine.objects.Remove(obj);
    }

    public class Transform { public Vector3 position; }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf = true;
        public readonly Transform transform = new();
        internal readonly List<Component> components = new();

        public T AddComponent<T>() where T : Component, new() => Attach(new T());

        internal T Attach<T>(T composant) where T : Component
        {
            composant.gameObject = this;
            components.Add(composant);
            return composant;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public bool CompareTag(string tag) => this.tag == tag;
        public void SetActive(bool value) => activeSelf = value;
        /// <summary>
        /// Inactive objects are found too, and an unknown tag gives null; Unity's FindWithTag
        /// returns only active objects and throws for an undefined tag.
        /// </summary>
        public static GameObject FindWithTag(string tag) => Engine.objects.Find(o => o.CompareTag(tag));
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component { public bool enabled = true; }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(routine);
    }

    public class BoxCollider2D : Behaviour { }

    public class Collision2D { public GameObject gameObject; }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new();
        public bool GetBool(string name) => bools.GetValueOrDefault(name);
        public void SetBool(string name, bool value) => bools[name] = value;
    }

    // La part du moteur : la scène chargée, les scènes connues, les coroutines, une image par Frame
    public static class Engine
    {
        public static readonly List<GameObject> objects = new();
        public static readonly Dictionary<string, System.Action> scenes = new();
        internal static string pending;
        static double clock; // temps écoulé, à l'échelle de Time.timeScale
        static readonly List<(IEnumerator routine, double wake)> routines = new();
        static HashSet<(GameObject, GameObject)> contacts = new();

        public static void Frame(float seconds)
        {
            if (pending != null)
            {
                var scene = scenes[pending];
                pending = null;
                objects.Clear();
                routines.Clear();
                contacts.Clear();
                scene();
            }
            Time.deltaTime = seconds * Time.timeScale;
            clock += Time.deltaTime;
            foreach (var script in Scripts().Where(s => !s.started))
            {
                script.started = true;
                Send(script, "Start");
            }
            Collisions();
            foreach (var script in Scripts().Where(s => s.started)) Send(script, "Update");
            foreach (var due in routines.Where(r => clock >= r.wake - 1e-4).ToList())
            {
                routines.Remove(due);
                Resume(due.routine);
            }
        }

        internal static void Resume(IEnumerator routine)
        {
            if (routine.MoveNext()) routines.Add((routine, clock + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }

        static List<MonoBehaviour> Scripts() =>
            objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(s => s.enabled).ToList();

        static void Send(MonoBehaviour script, string message, params object[] args) =>
            script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(script, args);

        // Boîtes de 1 x 1 : chaque côté reçoit OnCollisionEnter2D quand elles commencent à se toucher
        static void Collisions()
        {
            var boxes = objects.Where(o => o.activeSelf && o.GetComponent<BoxCollider2D>() is { enabled: true }).ToList();
            var touching = boxes.SelectMany((a, i) => boxes.Skip(i + 1).Where(b => Overlap(a, b)).Select(b => (a, b))).ToHashSet();
            foreach (var (a, b) in touching.Except(contacts))
            {
                Touch(a, b);
                Touch(b, a);
            }
            contacts = touching;
        }

        static bool Overlap(GameObject a, GameObject b)
        {
            var d = a.transform.position - b.transform.position;
            return System.Math.Abs(d.x) < 1 && System.Math.Abs(d.y) < 1;
        }

        static void Touch(GameObject obj, GameObject other)
        {
            foreach (var script in obj.components.OfType<MonoBehaviour>()) Send(script, "OnCollisionEnter2D", new Collision2D { gameObject = other });
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour { public string text; public Color color; }

    public class Button : Behaviour { }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.pending = sceneName;
    }
}
