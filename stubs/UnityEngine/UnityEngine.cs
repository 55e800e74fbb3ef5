// Stand-in for the Unity engine, which cannot run here: only the members the game's scripts call.
// The host (example/Scene) builds the objects and calls Awake and Start; each visible change is
// printed as one line, and a set that changes nothing prints nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public override string ToString() => name ?? "null";

        internal static void Show(string line) => Console.WriteLine(line);

        // Sets a member and prints the change; a set that changes nothing prints nothing.
        internal void Set<T>(ref T member, T value, string memberName)
        {
            if (EqualityComparer<T>.Default.Equals(member, value)) return;
            member = value;
            Show($"{name}.{memberName} = {value?.ToString() ?? "null"}");
        }
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();
        bool active;

        public GameObject(string name) { this.name = name; }

        public GameObject gameObject => this;
        public bool activeSelf => active;

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            Show($"{name}.SetActive({value})");
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { name = name, gameObject = this };
            components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        // Runs the routine through at once, printing each wait instead of waiting.
        public void StartCoroutine(IEnumerator routine)
        {
            while (routine.MoveNext())
            {
                if (routine.Current is WaitForSeconds wait)
                {
                    Show($"WaitForSeconds({wait.seconds.ToString(CultureInfo.InvariantCulture)})");
                }
            }
        }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class RuntimeAnimatorController : Object { }
    public class Sprite : Object { }
    public class AudioClip : Object { }

    public class TextAsset : Object
    {
        public string text;
    }

    public class Animator : Component
    {
        RuntimeAnimatorController controller;

        public RuntimeAnimatorController runtimeAnimatorController
        {
            get => controller;
            set => Set(ref controller, value, nameof(runtimeAnimatorController));
        }
    }

    public class AudioSource : Component
    {
        AudioClip audioClip;

        public AudioClip clip
        {
            get => audioClip;
            set => Set(ref audioClip, value, nameof(clip));
        }

        public void Play() => Show($"{name}.Play()");
    }

    public static class Resources
    {
        // Loads a text file under the output's Resources/ folder, by its name without extension.
        public static T Load<T>(string path) where T : Object
        {
            string file = Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Resources"), path + ".*").FirstOrDefault();
            return file == null ? null : new TextAsset { name = path, text = File.ReadAllText(file) } as T;
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r; this.g = g; this.b = b; this.a = a;
        }

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "RGBA({0}, {1}, {2}, {3})", r, g, b, a);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        // The upper bound is excluded.
        public static int Range(int min, int max) => random.Next(min, max);

        // Both ends are included.
        public static float Range(float min, float max) => min + (max - min) * random.Next(int.MaxValue) / (float)(int.MaxValue - 1);
    }

    public enum SystemLanguage { English, Spanish }

    public static class Application
    {
        // Spanish when the LANG variable starts with "es", else English.
        public static SystemLanguage systemLanguage =>
            (Environment.GetEnvironmentVariable("LANG") ?? "").StartsWith("es") ? SystemLanguage.Spanish : SystemLanguage.English;
    }
}

namespace UnityEngine.SceneManagement
{
    // The scripts import this namespace but call nothing in it; a namespace needs a type to be seen.
    internal static class SceneManager { }
}
