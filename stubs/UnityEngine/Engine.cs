// Stand-in for the Unity player loop: the scene list, messages by name, coroutines, Invoke on a
// game clock that advances a fixed step each frame, and the host's calls (frame, input, scene load).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float Step = 0.02f;
        public static float Time { get; private set; }
        internal static readonly List<GameObject> Scene = new List<GameObject>();
        internal static readonly List<(MonoBehaviour target, string method, float time)> Invokes = new List<(MonoBehaviour, string, float)>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        static bool Alive(Component component)
        {
            return Scene.Contains(component.gameObject) && component.gameObject.components.Contains(component);
        }

        internal static void Wake(Component component)
        {
            if (component is MonoBehaviour && Alive(component))
            {
                Call((MonoBehaviour)component, "Awake");
            }
        }

        /// <summary>Calls a method by name, private and inherited ones included; false when there is none.</summary>
        internal static bool Call(MonoBehaviour target, string name, object value = null)
        {
            var key = (target.GetType(), name);
            if (!methods.TryGetValue(key, out MethodInfo method))
            {
                for (Type type = key.Item1; method == null && type != null; type = type.BaseType)
                {
                    method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
                }
                methods[key] = method;
            }
            if (method == null)
            {
                return false;
            }
            try
            {
                method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException);
            }
            return true;
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (Resume(routine))
            {
                coroutines.Add((owner, routine));
            }
        }

        static bool Resume(IEnumerator routine)
        {
            try
            {
                return routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.Log(e);
                return false;
            }
        }

        static List<MonoBehaviour> Behaviours()
        {
            return Scene.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }

        /// <summary>Host call: one frame: Start, Update, coroutines, due Invokes, then the OnGUI pass.</summary>
        public static void Frame()
        {
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in Behaviours().Where(Alive))
            {
                Call(behaviour, "Update");
            }
            foreach (var coroutine in coroutines.ToList())
            {
                if (!Alive(coroutine.owner) || !Resume(coroutine.routine))
                {
                    coroutines.Remove(coroutine);
                }
            }
            foreach (var invoke in Invokes.Where(i => i.time <= Time).ToList())
            {
                Invokes.Remove(invoke);
                if (Alive(invoke.target))
                {
                    Call(invoke.target, invoke.method);
                }
            }
            GUI.drawing.Clear();
            foreach (MonoBehaviour behaviour in Behaviours().Where(Alive))
            {
                Call(behaviour, "OnGUI");
            }
            GUI.EndPass();
            Time += Step;
        }

        /// <summary>Host call: a click at a screen point, handled by the next OnGUI pass.</summary>
        public static void Click(float x, float y)
        {
            GUI.click = new Vector2(x, y);
        }

        /// <summary>Host call: text typed into the focused text field in the next OnGUI pass.</summary>
        public static void Type(string text)
        {
            GUI.typed = text;
        }

        /// <summary>Host call: what the last OnGUI pass drew.</summary>
        public static IReadOnlyList<GUI.Drawn> Drawn => GUI.drawn;

        /// <summary>Host call: unloads the scene but for the DontDestroyOnLoad objects.</summary>
        public static void LoadScene()
        {
            Scene.RemoveAll(o => !o.keep);
        }
    }
}
