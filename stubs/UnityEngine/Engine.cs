// Stands in for the Unity engine's frame loop, input, time, saved preferences, scenes and log: only
// what the game's scripts and the example call. The engine itself is not rebuilt.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// The host's side of the engine: it is told of each scene that loads, so that it lays out the
    /// scene's objects, and it taps the screen and runs the frames.
    /// </summary>
    public static class Engine
    {
        /// <summary>Called with the build index of each scene that loads.</summary>
        public static Action<int> sceneLoaded;

        /// <summary>A tap in the next frame on target; it hits nothing where target is null or inactive.</summary>
        public static void Tap(GameObject target)
        {
            Input.tapped = true;
            EventSystem.current.currentSelectedGameObject = target != null && target.activeInHierarchy ? target : null;
        }

        /// <summary>
        /// One frame: a pending scene load takes effect, then Start runs once on each new behaviour
        /// of an active object, then Update on the active ones.
        /// </summary>
        public static void Frame()
        {
            if (SceneManager.pending >= 0)
            {
                GameObject.scene.Clear();
                SceneManager.active = SceneManager.pending;
                SceneManager.pending = -1;
                sceneLoaded(SceneManager.active);
            }
            List<MonoBehaviour> live = GameObject.scene.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour behaviour in live.Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in live.Where(b => b.gameObject.activeInHierarchy))
            {
                Call(behaviour, "Update");
            }
            Input.tapped = false;
            EventSystem.current.currentSelectedGameObject = null;
        }

        static void Call(MonoBehaviour behaviour, string method) =>
            behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, null);
    }

    public static class Time
    {
        public static float deltaTime => 1f / 60;
    }

    public static class Input
    {
        internal static bool tapped;

        public static bool GetMouseButtonDown(int button) => button == 0 && tapped;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
    }

    /// <summary>Saved values, kept as key=value lines in a plain text file.</summary>
    public static class PlayerPrefs
    {
        /// <summary>The file's path; the host may point it elsewhere.</summary>
        public static string path = "playerprefs.txt";

        public static int GetInt(string key) => GetInt(key, 0);

        public static int GetInt(string key, int defaultValue) => Read().TryGetValue(key, out string value) ? int.Parse(value) : defaultValue;

        public static void SetInt(string key, int value)
        {
            Dictionary<string, string> values = Read();
            values[key] = value.ToString();
            File.WriteAllLines(path, values.Select(p => p.Key + "=" + p.Value));
        }

        static Dictionary<string, string> Read() => File.Exists(path)
            ? File.ReadAllLines(path).Select(line => line.Split('=', 2)).ToDictionary(p => p[0], p => p[1])
            : new Dictionary<string, string>();
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    /// <summary>A load takes effect at the next frame, as in the engine.</summary>
    public static class SceneManager
    {
        internal static int active = -1, pending = -1;

        public static void LoadScene(int sceneBuildIndex) => pending = sceneBuildIndex;

        public static Scene GetActiveScene() => new Scene { buildIndex = active };
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        public static EventSystem current { get; } = new EventSystem();

        /// <summary>The object tapped in this frame; null where the tap hit nothing.</summary>
        public GameObject currentSelectedGameObject { get; internal set; }
    }
}
