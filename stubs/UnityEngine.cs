// Stand-in for the Unity engine, which is the host of these scripts and is not rebuilt here.
// It holds only the engine members that the scripts call, plus Engine: a plain frame loop that
// runs Start, Update, Invoke calls and OnGUI as Unity does, and loads the scenes that the host
// program builds. Nothing is drawn, played or simulated.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The frame loop. The host sets build, which builds the named scene's objects and returns
    /// false for a name it doesn't know.
    /// </summary>
    public static class Engine
    {
        public static Func<string, bool> build;
        public static List<GameObject> scene = new List<GameObject>();
        public static string sceneName = "";
        public static bool quit;
        internal static string pending;
        internal static float time;
        internal static List<(MonoBehaviour behaviour, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();

        /// <summary>
        /// Runs one frame of dt seconds, then loads the scene asked for during it and starts it.
        /// </summary>
        public static void Frame(float dt)
        {
            Time.deltaTime = dt * Time.timeScale;
            time += Time.deltaTime;
            Starts();
            Call("Update");
            foreach (var i in invokes.Where(i => i.due <= time && Time.timeScale > 0).ToList())
            {
                invokes.Remove(i);
                if (scene.Contains(i.behaviour.gameObject))
                    Send(i.behaviour, i.method);
            }
            Call("OnGUI");
            Input.buttonDown = -1;
            if (pending != null)
                Load();
        }

        static void Load()
        {
            string name = pending;
            pending = null;
            var old = scene;
            scene = new List<GameObject>();
            if (build == null || !build(name))
            {
                scene = old;
                Debug.Log("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            sceneName = name;
            invokes.Clear();
            Starts();
        }

        static void Starts()
        {
            for (int i = 0; i < scene.Count; i++)
                foreach (var b in Live(scene[i]).Where(b => !b.started))
                {
                    b.started = true;
                    Send(b, "Start");
                }
        }

        static void Call(string method)
        {
            foreach (var go in scene.ToArray())
                foreach (var b in Live(go).Where(b => b.started))
                    if (scene.Contains(go))
                        Send(b, method);
        }

        static IEnumerable<MonoBehaviour> Live(GameObject go)
        {
            return go.activeSelf ? go.components.OfType<MonoBehaviour>().Where(b => b.enabled).ToArray() : new MonoBehaviour[0];
        }

        /// <summary>
        /// Calls a script's method by name, public or not, as Unity calls its messages. An
        /// exception is written out and play goes on. False when the script has no such method.
        /// </summary>
        public static bool Send(Component target, string method, params object[] args)
        {
            var m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null || m.GetParameters().Length != args.Length)
                return false;
            try
            {
                m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
            return true;
        }
    }

    public class Object
    {
        public string name;

        /// <summary>
        /// Copies the object and its components with their field values into the scene. Fields
        /// that point at the original or its components point at the copy's.
        /// </summary>
        public static GameObject Instantiate(GameObject original)
        {
            var copy = (GameObject)original.MemberwiseClone();
            copy.name = original.name + "(Clone)";
            var map = new Dictionary<Object, Object> { [original] = copy };
            copy.components = original.components.Select(c => (Component)(map[c] = (Component)c.MemberwiseClone())).ToList();
            foreach (var c in copy.components)
            {
                for (var t = c.GetType(); t != null; t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(c) is Object o && map.TryGetValue(o, out var to))
                            f.SetValue(c, to);
                if (c is MonoBehaviour b)
                    b.started = false;
            }
            Engine.scene.Add(copy);
            return copy;
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = Instantiate(original);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        public static void Destroy(Object obj)
        {
            if (obj is GameObject go)
                Engine.scene.Remove(go);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf = true;
        public List<Component> components = new List<Component>();

        /// <summary>
        /// A new object stands in the open scene, as one from a scene file does.
        /// </summary>
        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.scene.Add(this);
        }

        public Transform transform => GetComponent<Transform>();

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public void SendMessage(string methodName, object value)
        {
            foreach (var b in components.OfType<MonoBehaviour>().ToArray())
                Engine.Send(b, methodName, value);
        }

        public static GameObject Find(string name)
        {
            return Engine.scene.FirstOrDefault(g => g.activeSelf && g.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.scene.FirstOrDefault(g => g.activeSelf && g.tag == tag);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add((this, methodName, Engine.time + time));
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        public Transform parent;

        public void SetParent(Transform parent)
        {
            this.parent = parent;
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            rotation.eulerAngles = new Vector3(rotation.eulerAngles.x + xAngle, rotation.eulerAngles.y + yAngle, rotation.eulerAngles.z + zAngle);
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

    public struct Quaternion
    {
        public Vector3 eulerAngles;
    }

    public class Collider : Component { }

    public class MeshRenderer : Component
    {
        public bool enabled = true;
    }

    public class Canvas : Behaviour { }

    public class AudioSource : Behaviour
    {
        public void Play() { }

        public void Play(ulong delay) { }
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public class Camera : Behaviour
    {
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        /// <summary>
        /// A ray from the screen point's x and y, at the camera's depth, along +z.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 pos)
        {
            return new Ray(new Vector3(pos.x, pos.y, transform.position.z), new Vector3(0, 0, 1));
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }
    }

    public struct RaycastHit
    {
        public Transform transform;
    }

    public static class Physics
    {
        /// <summary>
        /// Hits the nearest active object with a Collider ahead of the ray's origin and within half
        /// a unit of it in x and y.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            var o = ray.origin;
            var go = Engine.scene
                .Where(g => g.activeSelf && g.GetComponent<Collider>() != null)
                .Where(g => Math.Abs(g.transform.position.x - o.x) <= .5f && Math.Abs(g.transform.position.y - o.y) <= .5f && g.transform.position.z >= o.z)
                .OrderBy(g => g.transform.position.z).FirstOrDefault();
            hit = new RaycastHit { transform = go?.transform };
            return go != null;
        }
    }

    /// <summary>
    /// What the host sets for the current frame: the mouse position and the button pressed in it.
    /// </summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        public static int buttonDown = -1;

        public static bool GetMouseButtonDown(int button)
        {
            return button == buttonDown;
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime;
    }

    /// <summary>
    /// Keeps its ints in memory for the run.
    /// </summary>
    public static class PlayerPrefs
    {
        public static SortedDictionary<string, int> stored = new SortedDictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            return stored.TryGetValue(key, out var v) ? v : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            stored[key] = value;
        }

        public static void DeleteAll()
        {
            stored.Clear();
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL " + url);
        }

        public static void Quit()
        {
            Engine.quit = true;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        /// <summary>
        /// The load takes effect at the end of the frame.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            Engine.pending = sceneName;
        }

        public static void LoadSceneAsync(string sceneName)
        {
            Engine.pending = sceneName;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = Engine.sceneName };
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour { }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}

// The scripts only name these two in using lines; a namespace needs a type to reach them.
namespace UnityEngine.Networking
{
    class Namespace { }
}

namespace TMPro
{
    class Namespace { }
}
