// Stand-in for Unity, the host engine, which is not on this machine: the UnityEngine API that the
// scripts call, and in Engine Unity's own part (objects, frames, scene loads). Nothing is drawn;
// what a player would see is printed, one line per change, except while a scene is being built.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameLength = 1 / 60f;
        public static bool QuitCalled;
        internal static readonly List<GameObject> Objects = new List<GameObject>();
        internal static readonly HashSet<GameObject> Kept = new HashSet<GameObject>();
        internal static readonly HashSet<KeyCode> Keys = new HashSet<KeyCode>();
        internal static string NextScene;
        private static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        private static bool _building;

        public static void Print(string line)
        {
            if (!_building)
            {
                Console.WriteLine(line);
            }
        }
        /// <summary>
        /// Sets the field and prints the line when the value changes.
        /// </summary>
        internal static void Change<T>(ref T field, T value, string line)
        {
            if (!Equals(field, value))
            {
                field = value;
                Print(line);
            }
        }
        public static void Register(string scene, Action build)
        {
            Scenes[scene] = build;
        }
        /// <summary>
        /// The old scene's objects go, but for those kept with DontDestroyOnLoad.
        /// </summary>
        public static void Load(string scene)
        {
            Objects.RemoveAll(o => !Kept.Contains(o));
            _building = true;
            Scenes[scene]();
            _building = false;
            Print("Scene " + scene + " loaded");
        }
        public static void Press(KeyCode key)
        {
            Keys.Add(key);
        }
        /// <summary>
        /// Each behaviour on an active object gets Start before its first Update. Keys are down for
        /// this frame only, and a scene load takes effect at its end, with the new scene's first
        /// frame, as nothing can be clicked before it.
        /// </summary>
        public static void Frame()
        {
            // Every frame here lasts exactly 1/60 second of game time, so at timeScale 0.5
            // deltaTime is 1/120; Unity measures each frame's real length instead.
            Time.deltaTime = FrameLength * Time.timeScale;
            foreach (var behaviour in Objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList())
            {
                // Only the object's activeness is checked, so a behaviour whose enabled is false
                // still gets Start and Update, unlike Unity, which skips disabled behaviours.
                if (!behaviour.gameObject.activeInHierarchy)
                {
                    continue;
                }
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
                Call(behaviour, "Update");
            }
            Keys.Clear();
            if (NextScene != null)
            {
                var scene = NextScene;
                NextScene = null;
                Load(scene);
                Frame();
            }
        }
        public static void Wait(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / FrameLength); i++)
            {
                Frame();
            }
        }
        private static void Call(MonoBehaviour behaviour, string method)
        {
            behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, null);
        }
    }

    public class Object
    {
        public static void DontDestroyOnLoad(Object target)
        {
            // A component passed here fails the cast, while Unity also accepts a component and
            // keeps its whole object.
            Engine.Kept.Add((GameObject)target);
        }
        public static T FindObjectOfType<T>() where T : Object
        {
            return Engine.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().FirstOrDefault();
        }
    }

    public class GameObject : Object
    {
        public string name;
        /// <summary>
        /// Unity's transform.parent: a hidden parent hides its children.
        /// </summary>
        public GameObject parent;
        internal readonly List<Component> components = new List<Component>();
        private bool _active = true;

        public GameObject(string name, GameObject parent = null)
        {
            this.name = name;
            this.parent = parent;
            Engine.Objects.Add(this);
        }
        public GameObject gameObject => this;
        public bool activeInHierarchy => _active && (parent == null || parent.activeInHierarchy);
        public void SetActive(bool value)
        {
            Engine.Change(ref _active, value, name + (value ? " shown" : " hidden"));
        }
        public Component AddComponent(Type type)
        {
            // Awake and OnEnable are never called on the new component in this stub, unlike Unity,
            // which calls them when a component is added to an active object.
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }
        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }
        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }
        /// <summary>
        /// Finds only objects active in the hierarchy.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Engine.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
    }

    public class Behaviour : Component
    {
        private bool _enabled = true;
        public bool enabled
        {
            get => _enabled;
            set => Engine.Change(ref _enabled, value, gameObject.name + (value ? " shown" : " hidden"));
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height) { }
    }

    public class HideInInspectorAttribute : Attribute { }

    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, int> Values = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            return Values.GetValueOrDefault(key);
        }
        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            Engine.Print("Saved " + key + " = " + value);
        }
        public static void DeleteAll()
        {
            Values.Clear();
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>
        /// The frame's length times timeScale.
        /// </summary>
        public static float deltaTime { get; internal set; }
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public static class Application
    {
        public static void OpenURL(string url)
        {
            Engine.Print("Opened " + url);
        }
        public static void Quit()
        {
            Engine.QuitCalled = true;
            Engine.Print("Quit");
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Engine.Print(message.ToString());
        }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return Engine.Keys.Contains(key);
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        private float _fillAmount = 1;
        /// <summary>
        /// Kept within 0..1.
        /// </summary>
        public float fillAmount
        {
            get => _fillAmount;
            set => _fillAmount = Math.Clamp(value, 0, 1);
        }
    }

    public class Text : Behaviour
    {
        private string _text;
        public string text
        {
            get => _text;
            set => Engine.Change(ref _text, value, gameObject.name + ": " + value);
        }
    }

    public class Toggle : Behaviour
    {
        private bool _isOn;
        public bool isOn
        {
            get => _isOn;
            // No onValueChanged listeners are invoked here, unlike Unity's Toggle, which calls
            // them when isOn changes.
            set => Engine.Change(ref _isOn, value, gameObject.name + (value ? " checked" : " cleared"));
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Takes effect at the end of the frame.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            Engine.NextScene = sceneName;
        }
    }
}
