// Stand-in for the Unity engine, which cannot run here. It is not Unity: it holds only the members
// that src/ calls, and Engine, a small player loop that runs the scripts as Unity does (a build
// list of scenes, frames that call Awake, Start, Update, the Invokes that are due, the coroutines
// whose real-time wait is over, and OnGUI once for the Layout event and once for Repaint, and scene
// loads at the end of a frame). Nothing is drawn or heard: GUI.DrawTexture only records the colour
// it would draw with, and AudioSource plays nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject found in Engine.objects)
            {
                if (found.activeSelf && found.GetComponent<T>() != null)
                {
                    return found.GetComponent<T>();
                }
            }
            return null;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf = true;
        public Transform transform;
        public List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        /// <summary>
        /// Only sets the flag. Unity sends OnEnable or OnDisable here and runs Awake at once on a
        /// first activation; here Awake waits for the next Engine.Frame.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T GetComponent<T>() where T : class
        {
            foreach (Component component in components)
            {
                if (component is T)
                {
                    return component as T;
                }
            }
            return null;
        }

        /// <summary>
        /// Unity calls Awake inside AddComponent on an active object. Here a new script gets Awake
        /// and Start only at the next Engine.Frame.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.name = name;
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        /// <summary>
        /// A script without the method is skipped silently, whereas Unity's SendMessage by default
        /// logs an error when no component receives the message.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (Component component in components.ToArray())
            {
                if (component is MonoBehaviour)
                {
                    Engine.Send((MonoBehaviour)component, methodName, value);
                }
            }
        }

        public static GameObject FindWithTag(string tag)
        {
            return Engine.objects.Find(found => found.activeSelf && found.tag == tag);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() where T : class
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public bool awoken;
        public bool started;

        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add(new Engine.Call { target = this, method = methodName, time = Engine.time + time });
        }

        /// <summary>
        /// Only WaitForSecondsRealtime is handled: Resume casts every yielded value to it. So yield
        /// return null, or any other instruction, throws here, where Unity would wait a frame or as
        /// asked.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Resume(this, routine);
        }

        public static void print(object message)
        {
            Console.WriteLine(message);
        }
    }

    /// <summary>
    /// The player loop. Frame runs one frame as Unity does; a scene load asked for during it
    /// takes effect at its end, and Frame then returns true.
    /// </summary>
    public static class Engine
    {
        public class Call
        {
            public MonoBehaviour target;
            public string method;
            public float time;
            public IEnumerator routine;
        }

        public static List<GameObject> objects = new List<GameObject>();
        public static List<Call> invokes = new List<Call>();
        // Coroutines waiting on a WaitForSecondsRealtime, due in real time.
        public static List<Call> waits = new List<Call>();
        // Game time: it moves by Time.timeScale, so 0 holds the Invokes too.
        public static float time;
        public static float realtime;
        public static bool quit;

        public static bool Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            time += Time.deltaTime;
            realtime += seconds;
            GUI.drawn.Clear();
            foreach (MonoBehaviour script in Scripts())
            {
                if (!script.awoken && script.gameObject.activeSelf)
                {
                    script.awoken = true;
                    Send(script, "Awake");
                }
            }
            foreach (MonoBehaviour script in Scripts())
            {
                if (!script.started && script.enabled && script.gameObject.activeSelf)
                {
                    script.started = true;
                    Send(script, "Start");
                }
            }
            Message("Update");
            List<Call> due = invokes.FindAll(call => call.time <= time);
            due.Sort((a, b) => a.time.CompareTo(b.time));
            foreach (Call call in due)
            {
                invokes.Remove(call);
                Send(call.target, call.method);
            }
            foreach (Call wait in waits.FindAll(call => call.time <= realtime))
            {
                waits.Remove(wait);
                Resume(wait.target, wait.routine);
            }
            Event.current = new Event { type = EventType.Layout };
            Message("OnGUI");
            Event.current = new Event { type = EventType.Repaint };
            Message("OnGUI");
            return SceneManagement.SceneManager.LoadPending();
        }

        static void Message(string methodName)
        {
            foreach (MonoBehaviour script in Scripts())
            {
                if (script.started && script.enabled && script.gameObject.activeSelf)
                {
                    Send(script, methodName);
                }
            }
        }

        /// <summary>
        /// Runs a coroutine to its next yield, a WaitForSecondsRealtime, and keeps it until then.
        /// </summary>
        public static void Resume(MonoBehaviour target, IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                waits.Add(new Call { target = target, routine = routine, time = realtime + ((WaitForSecondsRealtime)routine.Current).seconds });
            }
        }

        static List<MonoBehaviour> Scripts()
        {
            List<MonoBehaviour> scripts = new List<MonoBehaviour>();
            foreach (GameObject found in objects.ToArray())
            {
                foreach (Component component in found.components)
                {
                    if (component is MonoBehaviour)
                    {
                        scripts.Add((MonoBehaviour)component);
                    }
                }
            }
            return scripts;
        }

        /// <summary>
        /// Calls a Unity message by name, private ones included, when the script has it.
        /// </summary>
        public static void Send(MonoBehaviour script, string methodName, params object[] arguments)
        {
            MethodInfo method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
            {
                method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, arguments.Length == 0 ? null : arguments, null);
            }
        }
    }

    public class WaitForSecondsRealtime
    {
        public float seconds;

        public WaitForSecondsRealtime(float time)
        {
            seconds = time;
        }
    }

    /// <summary>
    /// The required type is ignored and AddComponent adds nothing for it, unlike Unity, which adds
    /// the required component as well.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent)
        {
        }
    }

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

        public static float Distance(Vector3 a, Vector3 b)
        {
            return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime;
    }

    /// <summary>
    /// Kept in memory for the run.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            int value;
            values.TryGetValue(key, out value);
            return value;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static void DeleteKey(string key)
        {
            values.Remove(key);
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    public static class Application
    {
        public static void Quit()
        {
            Engine.quit = true;
        }

        /// <summary>
        /// Opens nothing and only prints the link, unlike Unity, which hands it to the system.
        /// </summary>
        public static void OpenURL(string url)
        {
            Console.WriteLine("open link: " + url);
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;

        public void PlayOneShot(AudioClip clip)
        {
        }
    }

    public class Collider : Component
    {
    }

    public enum WrapMode
    {
        Once = 1
    }

    public enum PlayMode
    {
        StopAll = 4
    }

    public class AnimationClip : Object
    {
    }

    public class AnimationState
    {
        public int layer;
        public WrapMode wrapMode;
        public bool enabled;
    }

    public class Animation : Behaviour
    {
        public Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        /// <summary>
        /// An unknown name creates an empty state and keeps it. Unity's indexer gives null for a
        /// clip the Animation lacks.
        /// </summary>
        public AnimationState this[string name]
        {
            get
            {
                if (!states.ContainsKey(name))
                {
                    states[name] = new AnimationState();
                }
                return states[name];
            }
        }

        /// <summary>
        /// Switches at once: fadeLength and mode are ignored and every other state is turned off.
        /// Unity blends over fadeLength.
        /// </summary>
        public void CrossFade(string animation, float fadeLength, PlayMode mode)
        {
            foreach (AnimationState state in states.Values)
            {
                state.enabled = false;
            }
            this[animation].enabled = true;
        }

        public void Stop(string name)
        {
            this[name].enabled = false;
        }
    }

    public class Texture2D : Object
    {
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
    }

    // Nothing is drawn, so the place is not kept.
    public struct Rect
    {
        public Rect(float x, float y, float width, float height)
        {
        }
    }

    /// <summary>
    /// Fixed values, unlike Unity, where these give the real screen or window size.
    /// </summary>
    public static class Screen
    {
        public static int width = 1280;
        public static int height = 720;
    }

    public static class Mathf
    {
        public static float Clamp01(float value)
        {
            return Math.Clamp(value, 0f, 1f);
        }
    }

    public enum EventType
    {
        Repaint = 7,
        Layout = 8
    }

    public class Event
    {
        public static Event current;
        public EventType type;
    }

    /// <summary>
    /// Draws nothing: drawn keeps the alpha of each texture drawn over the screen this frame.
    /// </summary>
    public static class GUI
    {
        public static Color color = new Color(1, 1, 1, 1);
        public static int depth;
        public static List<float> drawn = new List<float>();

        public static void DrawTexture(Rect position, Texture2D image)
        {
            if (Event.current.type == EventType.Repaint)
            {
                drawn.Add(color.a);
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
        public string name;
        // Stand-in for the scene file: creates the scene's objects.
        public Action create;
    }

    public static class SceneManager
    {
        public static List<Scene> build = new List<Scene>();
        static Scene active;
        static int pending = -1;

        public static void AddToBuild(string name, Action create)
        {
            build.Add(new Scene { buildIndex = build.Count, name = name, create = create });
        }

        public static Scene GetActiveScene()
        {
            return active;
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            if (sceneBuildIndex < 0 || sceneBuildIndex >= build.Count)
            {
                Console.WriteLine("Scene with build index " + sceneBuildIndex + " is not in the build");
                return;
            }
            pending = sceneBuildIndex;
        }

        public static void LoadScene(string sceneName)
        {
            LoadScene(build.FindIndex(scene => scene.name == sceneName));
        }

        /// <summary>
        /// At the end of a frame: the old scene's objects, Invokes and coroutines go, and the
        /// asked-for scene's objects are made. Statics and PlayerPrefs stay.
        /// </summary>
        public static bool LoadPending()
        {
            if (pending < 0)
            {
                return false;
            }
            Engine.objects.Clear();
            Engine.invokes.Clear();
            Engine.waits.Clear();
            active = build[pending];
            pending = -1;
            active.create();
            return true;
        }
    }
}

namespace UnityEngine.Advertisements
{
    // Empty: DadGame's using needs the namespace, and nothing in it is called.
    public class Advertisement
    {
    }
}
