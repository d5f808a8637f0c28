// Stand-in for the Unity engine, not the engine: the host's side, which holds the scene and
// calls the scripts' callbacks once a frame, as the engine does.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public static List<GameObject> scene = new List<GameObject>();
        // The GUI labels drawn in the last frame.
        public static List<string> labels = new List<string>();
        internal static Dictionary<string, Object> resources = new Dictionary<string, Object>();
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> released = new HashSet<KeyCode>();
        private static HashSet<MonoBehaviour> awake = new HashSet<MonoBehaviour>();
        private static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        private static Stopwatch clock = Stopwatch.StartNew();

        // Empties the scene, as loading a new one does.
        public static void Reset()
        {
            scene.Clear();
            resources.Clear();
            held.Clear();
            released.Clear();
            awake.Clear();
            started.Clear();
        }

        // Registers a prefab under a resource path; a prefab is not part of the scene.
        public static void Register(string path, GameObject prefab)
        {
            resources[path] = prefab;
            foreach (Transform t in prefab.GetComponentsInChildren<Transform>(true))
                scene.Remove(t.gameObject);
        }

        // One frame with these keys held: Awake, then Start, then Update and OnGUI.
        public static void Frame(params KeyCode[] keys)
        {
            released = new HashSet<KeyCode>(held.Except(keys));
            held = new HashSet<KeyCode>(keys);
            Time.deltaTime = (float)clock.Elapsed.TotalSeconds;
            clock.Restart();
            labels.Clear();
            foreach (MonoBehaviour script in scripts<MonoBehaviour>().Where(s => awake.Add(s)))
                call(script, "Awake");
            foreach (MonoBehaviour script in scripts<MonoBehaviour>().Where(s => s.enabled && started.Add(s)))
                call(script, "Start");
            foreach (string callback in new[] { "Update", "OnGUI" })
                foreach (MonoBehaviour script in scripts<MonoBehaviour>().Where(s => s.enabled))
                    call(script, callback);
        }

        // The scripts' OnRenderImage passes on the frame; returns what they wrote.
        public static RenderTexture Render(RenderTexture source)
        {
            RenderTexture destination = new RenderTexture(source.pixels.Length, 1);
            foreach (MonoBehaviour script in scripts<MonoBehaviour>().Where(s => s.enabled))
                call(script, "OnRenderImage", source, destination);
            return destination;
        }

        // The components of this type on active objects.
        internal static List<T> scripts<T>()
        {
            return scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToList();
        }

        private static void call(MonoBehaviour script, string callback, params object[] args)
        {
            MethodInfo method = script.GetType().GetMethod(callback, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null || script.destroyed)
                return;
            try
            {
                method.Invoke(script, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }
    }
}
