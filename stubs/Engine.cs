// Stand-in for the Unity engine's player loop: holds the scene's objects and runs frames, calling
// the scripts' private Start, Update, LateUpdate and OnDrawGizmos by name, as the engine does.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static Action<Vector3, Vector3, Color> gizmoLines;
        private static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

        // A fresh scene: no objects, and Time back to 0.
        public static void Reset()
        {
            objects.Clear();
            started.Clear();
            Time.time = 0f;
            Time.deltaTime = 0f;
        }

        // One frame: Start once on each behaviour not started yet, then every Update, then every
        // LateUpdate, all on active objects only.
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => started.Add(b)))
            {
                Call(behaviour, "Start");
            }
            CallAll("Update");
            CallAll("LateUpdate");
        }

        // Calls OnDrawGizmos on every behaviour; each line drawn goes to onLine with its colour.
        public static void DrawGizmos(Action<Vector3, Vector3, Color> onLine)
        {
            gizmoLines = onLine;
            CallAll("OnDrawGizmos");
            gizmoLines = null;
        }

        internal static IEnumerable<Component> ActiveComponents() =>
            objects.Where(o => o.activeSelf).SelectMany(o => o.components);

        // The list is taken first, so a script may change the scene while it is called.
        private static List<MonoBehaviour> Behaviours() => ActiveComponents().OfType<MonoBehaviour>().ToList();

        private static void CallAll(string name) => Behaviours().ForEach(behaviour => Call(behaviour, name));

        private static void Call(MonoBehaviour behaviour, string name)
        {
            MethodInfo method = behaviour.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            method?.Invoke(behaviour, null);
        }
    }
}
