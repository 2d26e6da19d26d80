// Stand-in for the Unity engine (UnityEngine), which can't be had or run here: only the members
// that the scripts call, plus the few that the console host needs to build a scene and feed it a
// key. No renderer and no sound device: nothing is drawn or played.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
        }

        public bool activeSelf { get { return active; } }
        public Transform transform { get { return GetComponent<Transform>(); } }

        public void SetActive(bool value) { active = value; }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour { }

    public class Transform : Component
    {
        public Vector3 position;
    }

    public struct Vector3
    {
        public float x, y, z;
    }

    public class Canvas : Behaviour { }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public AudioClip clip;
        public bool loop;

        public void Play() { }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    /// <summary>
    /// An asset is a file of that name, of any type, in the Resources folder beside the program.
    /// </summary>
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object, new()
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
            if (!Directory.Exists(folder) || Directory.GetFiles(folder, path + ".*").Length == 0)
                return null;
            return new T { name = path };
        }
    }

    /// <summary>
    /// Saved between runs in PlayerPrefs.txt in the current folder, one key=value a line, read and
    /// written on each call; a missing file or key reads 0.
    /// </summary>
    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";

        static Dictionary<string, int> read()
        {
            var prefs = new Dictionary<string, int>();
            if (File.Exists(file))
                foreach (string[] pair in File.ReadAllLines(file).Select(l => l.Split('=')).Where(p => p.Length == 2))
                    prefs[pair[0].Trim()] = int.Parse(pair[1]);
            return prefs;
        }

        public static int GetInt(string key)
        {
            int value;
            return read().TryGetValue(key, out value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            var prefs = read();
            prefs[key] = value;
            File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Application
    {
        /// <summary>Set by Quit; the host ends the game after the frame.</summary>
        public static bool quitting;

        public static void OpenURL(string url) { Console.WriteLine("Opening " + url); }
        public static void Quit() { quitting = true; }
    }

    public enum ScreenOrientation { Portrait, LandscapeLeft }

    public static class Screen
    {
        public static ScreenOrientation orientation = ScreenOrientation.Portrait;
    }

    public static class Time
    {
        public static float timeScale = 1;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public class WaitForSeconds
    {
        public float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public enum KeyCode { Escape }

    /// <summary>
    /// The host sets the key pressed and released in the current frame, so both GetKey and
    /// GetKeyUp answer for it.
    /// </summary>
    public static class Input
    {
        public static KeyCode? frameKey;

        public static bool GetKey(KeyCode key) { return frameKey == key; }
        public static bool GetKeyUp(KeyCode key) { return frameKey == key; }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>Records the scene asked for; the host loads it at the end of the frame.</summary>
    public static class SceneManager
    {
        public static string requested;

        public static void LoadScene(string sceneName) { requested = sceneName; }
    }
}

namespace UnityEngine.UI
{
    public class Button : Behaviour { }

    public class Text : Behaviour
    {
        public string text = string.Empty;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }
}

// The scripts name these namespaces but use nothing in them.
namespace UnityEngine.EventSystems { }
namespace UnityEngine.Networking { }
