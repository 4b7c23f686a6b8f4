// Stand-in for the Unity engine (UnityEngine, UnityEngine.Events, UnityEngine.UI): a plain object
// tree with components, just the members the album and its host call. Nothing is rendered.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
    }

    public class GameObject : Object
    {
        private readonly List<Component> _components = new List<Component>();

        /// <summary>Every object here is a UI object, so its transform is a RectTransform.</summary>
        public GameObject(string name)
        {
            this.name = name;
            // Every new object gets a RectTransform here, unlike Unity, where a GameObject made
            // with new gets a plain Transform.
            transform = AddComponent<RectTransform>();
        }

        public Transform transform { get; }

        /// <summary>Runs the component's Awake at once, as the engine does.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            _components.Add(component);
            (component as MonoBehaviour)?.Wake();
            return component;
        }

        public T GetComponent<T>()
        {
            return _components.OfType<T>().FirstOrDefault();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        private readonly List<Transform> _children = new List<Transform>();
        private Transform _parent;

        public Transform parent
        {
            get { return _parent; }
            set { _parent?._children.Remove(this); _parent = value; _parent?._children.Add(this); }
        }

        /// <summary>Finds a descendant by a path of names such as "a/b"; a trailing '/' is ignored.</summary>
        public Transform Find(string path)
        {
            var found = this;
            foreach (var name in path.Split('/', StringSplitOptions.RemoveEmptyEntries))
            {
                found = found?._children.Find(child => child.gameObject.name == name);
            }
            return found;
        }
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; }
    }

    public class MonoBehaviour : Component
    {
        private static readonly List<MonoBehaviour> Unstarted = new List<MonoBehaviour>();

        internal void Wake()
        {
            Unstarted.Add(this);
            Awake();
        }

        /// <summary>
        /// Awake and Start are virtual methods that subclasses override here, unlike Unity, which
        /// finds these methods by name on each MonoBehaviour.
        /// </summary>
        protected internal virtual void Awake() { }
        protected internal virtual void Start() { }

        /// <summary>The host plays a frame: Start runs once on each behaviour added since the last one.</summary>
        public static void PlayFrame()
        {
            var due = Unstarted.ToArray();
            Unstarted.Clear();
            foreach (var behaviour in due)
            {
                behaviour.Start();
            }
        }
    }

    public class Sprite : Object { }

    public class Texture2D : Object { }

    public static class Debug
    {
        public static void Log(object message)
        {
            // Messages go to standard output here, unlike Unity, which writes them to its own
            // console and log.
            Console.WriteLine(message);
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        private UnityAction _calls;

        public void AddListener(UnityAction call) { _calls += call; }
        public void Invoke() { _calls?.Invoke(); }
    }

    public class UnityEvent<T0>
    {
        private UnityAction<T0> _calls;

        public void AddListener(UnityAction<T0> call) { _calls += call; }
        public void Invoke(T0 arg0) { _calls?.Invoke(arg0); }
    }
}

namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public Sprite sprite { get; set; }
    }

    public class Text : MonoBehaviour
    {
        public string text { get; set; }
    }

    public struct SpriteState
    {
        public Sprite highlightedSprite;
        public Sprite pressedSprite;
        public Sprite disabledSprite;
    }

    public class Button : MonoBehaviour
    {
        public UnityEvent onClick = new UnityEvent();
        public SpriteState spriteState;
    }

    public class Toggle : MonoBehaviour
    {
        private bool _isOn;
        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();

        /// <summary>A change invokes onValueChanged with the new value.</summary>
        public bool isOn
        {
            get { return _isOn; }
            set
            {
                if (_isOn == value) return;
                _isOn = value;
                onValueChanged.Invoke(value);
            }
        }
    }
}
