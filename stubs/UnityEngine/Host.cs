// Stand-in for the Unity engine's host: the scene's objects and the frame loop that Unity runs.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<Object> destroying = new List<Object>();
        static readonly List<(IEnumerator routine, float until)> coroutines = new List<(IEnumerator, float)>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static float time;

        // One frame of the given seconds: Start once for new behaviours, then Update, then the coroutines.
        public static void RunFrame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            time += Time.deltaTime;
            List<MonoBehaviour> behaviours = scene.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour behaviour in behaviours.Where(started.Add).ToList())
            {
                Send(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                Send(behaviour, "Update");
            }
            var due = coroutines.Where(c => c.until <= time).ToList();
            coroutines.RemoveAll(due.Contains);
            foreach (var coroutine in due)
            {
                Resume(coroutine.routine);
            }
            scene.RemoveAll(destroying.Contains);
            destroying.Clear();
            Input.pressed.Clear();
        }

        // The key reads as pressed during the next frame only.
        public static void PressKey(KeyCode key)
        {
            Input.pressed.Add(key);
        }

        public static void ClearScene()
        {
            scene.Clear();
            destroying.Clear();
            coroutines.Clear();
            started.Clear();
            Input.pressed.Clear();
            Time.timeScale = 1;
            SceneManager.active = default;
        }

        internal static void Resume(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                coroutines.Add((routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
            }
        }

        // Unity's messages reach a script's methods by name, private ones too.
        internal static void Send(Component component, string message, object value = null)
        {
            MethodInfo method = component is MonoBehaviour ? component.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) : null;
            method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }
}
