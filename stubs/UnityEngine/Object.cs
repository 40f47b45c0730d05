// Stand-in for Unity's object model (Object, GameObject, Component, Transform, MonoBehaviour,
// Resources): scene objects live in Engine's scene list and are woken, run and destroyed by it.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// Unlike Unity, which clones any Object with its whole child hierarchy, this stub accepts
        /// only a GameObject and copies only its own components, shallowly. Child objects and the
        /// Transform's parent are not copied.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            GameObject source = (GameObject)original;
            GameObject copy = new GameObject(source.name + "(Clone)");
            copy.transform.position = source.transform.position;
            copy.transform.localScale = source.transform.localScale;
            foreach (Component component in source.components.Where(c => !(c is Transform)))
            {
                Component clone = component.Copy();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            foreach (Component component in copy.components.ToList())
            {
                Engine.Wake(component);
            }
            return copy;
        }

        /// <summary>
        /// Unity puts off destruction until the end of the frame, but this stub removes the
        /// component or object at once.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
                return;
            }
            GameObject gameObject = (GameObject)obj;
            foreach (Transform child in gameObject.transform.children.ToList())
            {
                Destroy(child.gameObject);
            }
            Engine.Scene.Remove(gameObject);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            (target as GameObject ?? ((Component)target).gameObject).keep = true;
        }

        public static T[] FindObjectsOfType<T>()
        {
            return Engine.Scene.ToList().SelectMany(o => o.components.OfType<T>()).ToArray();
        }
    }

    public class ScriptableObject : Object
    {
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keep;
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject(string name) : this(name, true)
        {
        }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            if (inScene)
            {
                Engine.Scene.Add(this);
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            foreach (var field in typeof(T).GetFields().Where(f => f.FieldType == typeof(GUIStyle)))
            {
                if (field.GetValue(component) == null)
                {
                    field.SetValue(component, new GUIStyle());
                }
            }
            components.Add(component);
            Engine.Wake(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T GetComponentInParent<T>()
        {
            return transform.GetComponentInParent<T>();
        }

        /// <summary>Calls the named method, public or not, on every MonoBehaviour of this object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                received |= Engine.Call(behaviour, methodName, value);
            }
            if (!received)
            {
                Debug.Log("SendMessage " + methodName + " has no receiver!");
            }
        }

        /// <summary>
        /// Unity's Find returns only active objects and accepts a path with slashes, but this stub
        /// matches the exact name of any object in the scene.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Engine.Scene.FirstOrDefault(o => o.name == name);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public override string name
        {
            get => gameObject.name;
            set => gameObject.name = value;
        }

        internal Component Copy()
        {
            return (Component)MemberwiseClone();
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null)
                {
                    return found;
                }
            }
            return default;
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentsInChildren<T>().FirstOrDefault();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return gameObject.components.OfType<T>()
                .Concat(transform.children.SelectMany(c => c.GetComponentsInChildren<T>())).ToArray();
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.StartCoroutine(this, routine);
        }

        public void Invoke(string methodName, float time)
        {
            Engine.Invokes.Add((this, methodName, Engine.Time + time));
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public static class Resources
    {
        static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

        /// <summary>Host call: a prefab object under that name, outside the scene; it never wakes.</summary>
        public static GameObject CreatePrefab(string name)
        {
            return prefabs[name] = new GameObject(name, false);
        }

        public static Object Load(string path)
        {
            return prefabs.GetValueOrDefault(path);
        }
    }
}
