// Stand-in for the Unity engine (namespace UnityEngine): only the members that src/ and the example
// host call. Nothing is drawn; physics is one step a frame with gravity and a floor at y = 0.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class SerializeField : Attribute { }

    public struct Quaternion { }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        /// <summary>
        /// Sums the absolute differences and compares that with 1e-5, while Unity compares the
        /// squared distance with 1e-10. A gap of 4e-6 on each of x, y and z is equal in Unity
        /// (distance about 6.9e-6) but unequal here (sum 1.2e-5).
        /// </summary>
        public static bool operator ==(Vector3 a, Vector3 b) => Math.Abs(a.x - b.x) + Math.Abs(a.y - b.y) + Math.Abs(a.z - b.z) < 1e-5f;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        /// <summary>
        /// Prints only x and y, through Vector2; Unity's Vector3 prints z as well.
        /// </summary>
        public override string ToString() => ((Vector2)this).ToString();
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static Vector2 MoveTowards(Vector2 current, Vector2 target, float maxDistanceDelta)
        {
            float dx = target.x - current.x, dy = target.y - current.y, distance = (float)Math.Sqrt(dx * dx + dy * dy);
            if (distance <= maxDistanceDelta)
                return target;
            return new Vector2(current.x + dx / distance * maxDistanceDelta, current.y + dy / distance * maxDistanceDelta);
        }
        public override string ToString() => FormattableString.Invariant($"({x:0.##}, {y:0.##})");
    }

    // A colour by name only: nothing is drawn here.
    public struct Color
    {
        public string name;
        public static Color red => new Color { name = "red" };
        public static Color black => new Color { name = "black" };
        public override string ToString() => name;
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
    }

    public enum ForceMode2D { Force }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        // Mass 1: the force acts for one physics step.
        public void AddForce(Vector2 force, ForceMode2D mode) => velocity = new Vector2(velocity.x + force.x * Time.fixedDeltaTime, velocity.y + force.y * Time.fixedDeltaTime);
    }

    public class Collider2D : Component { }

    public class HingeJoint2D : Component
    {
        public bool enabled = true;
    }

    public class GameObject
    {
        // The loaded scene's objects.
        public static List<GameObject> scene = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        internal bool destroyed, started, active = true;
        public string name, tag = "Untagged";
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }
        public bool activeInHierarchy => active && !destroyed;
        public void SetActive(bool value) => active = value;
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public static GameObject Find(string name) => scene.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        // Calls the method on every script of this object that has it, private ones too.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                var method = behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                // A method that no script has is skipped silently; Unity's SendMessage logs an
                // error by default when nothing receives it.
                method?.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    public class MonoBehaviour : Component
    {
        public void StartCoroutine(IEnumerator routine) => PlayerLoop.Resume(new PlayerLoop.Routine { owner = this, body = routine });
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // Unity copies the original with its components; here the copy is a new object with
            // only a Transform, named with "(Clone)" as in Unity.
            var copy = new GameObject(original.name + "(Clone)");
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }
        public static void Destroy(GameObject obj) => PlayerLoop.destroyed.Add(obj);
    }

    public class WaitForSeconds
    {
        public float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float timeScale = 1, deltaTime, fixedDeltaTime = 0.02f;
        public static double time;
        public static int frameCount;
    }

    public static class Application
    {
        // Set by the host: the build list, and what builds a scene's objects when it loads.
        public static string[] levels = new string[0];
        public static Action<string> buildScene;
        public static event Action quitting;
        public static int loadedLevel;
        internal static int? next;
        public static string loadedLevelName => levels[loadedLevel];

        public static void LoadLevel(string name) => LoadLevel(Array.IndexOf(levels, name), name);
        public static void LoadLevel(int index) => LoadLevel(index, index.ToString());
        // The scene changes on the next frame.
        static void LoadLevel(int index, string name)
        {
            if (index < 0 || index >= levels.Length)
                Debug.LogError("Scene " + name + " is not in the build");
            else
                next = index;
        }
        public static void Quit() => quitting?.Invoke();
        // No browser or store here: the address is printed.
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values are kept only in memory for this run, while Unity saves them between runs.
        /// </summary>
        static Dictionary<string, int> ints = new Dictionary<string, int>();
        public static void SetInt(string key, int value) => ints[key] = value;
        public static int GetInt(string key) => ints.TryGetValue(key, out var value) ? value : 0;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    // The engine's frame, which the host runs.
    public static class PlayerLoop
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int frame;
            public double until;
        }
        static List<Routine> routines = new List<Routine>();
        internal static List<GameObject> destroyed = new List<GameObject>();
        // What the ad stand-ins put off until the next frame.
        internal static List<Action> nextFrame = new List<Action>();

        internal static void Resume(Routine routine)
        {
            routines.Remove(routine);
            if (!routine.body.MoveNext())
                return;
            var wait = routine.body.Current as WaitForSeconds;
            routine.frame = Time.frameCount;
            routine.until = Time.time + (wait == null ? 0 : wait.seconds - 1e-6);
            routines.Add(routine);
        }

        public static void RunFrame()
        {
            Time.frameCount++;
            Time.deltaTime = Time.fixedDeltaTime * Time.timeScale;
            Time.time += Time.deltaTime;
            if (Application.next != null)
            {
                destroyed.AddRange(GameObject.scene);
                RemoveDestroyed();
                Application.loadedLevel = Application.next.Value;
                Application.next = null;
                Application.buildScene(Application.loadedLevelName);
            }
            var actions = nextFrame;
            nextFrame = new List<Action>();
            actions.ForEach(action => action());
            foreach (var o in GameObject.scene.Where(o => o.activeInHierarchy && !o.started).ToList())
            {
                o.started = true;
                o.SendMessage("Start");
            }
            if (Time.timeScale > 0)
            {
                Send("FixedUpdate");
                foreach (var body in GameObject.scene.Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b != null))
                {
                    var position = body.transform.position;
                    if (position.y > 0 || body.velocity.y > 0)
                        body.velocity.y -= 9.81f * Time.fixedDeltaTime;
                    position.x += body.velocity.x * Time.fixedDeltaTime;
                    position.y = Math.Max(0, position.y + body.velocity.y * Time.fixedDeltaTime);
                    if (position.y == 0)
                        body.velocity.y = 0;
                    body.transform.position = position;
                }
            }
            Send("Update");
            foreach (var routine in routines.ToList())
                if (routine.owner.gameObject.destroyed)
                    routines.Remove(routine);
                else if (routine.frame < Time.frameCount && routine.until <= Time.time)
                    Resume(routine);
            RemoveDestroyed();
        }

        static void Send(string method) => GameObject.scene.Where(o => o.activeInHierarchy).ToList().ForEach(o => o.SendMessage(method));

        static void RemoveDestroyed()
        {
            foreach (var o in destroyed)
            {
                o.destroyed = true;
                o.SendMessage("OnDestroy");
                GameObject.scene.Remove(o);
            }
            destroyed.Clear();
        }
    }
}
