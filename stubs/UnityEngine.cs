// Stand-in for the Unity engine: the members called here; it renders, plays and opens nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine {
    public class Component {
        public GameObject gameObject;
    }

    public class MonoBehaviour : Component { }

    public class GameObject {
        // The loaded level's objects; loading a level leaves them behind.
        internal static List<GameObject> scene = new List<GameObject>();
        List<Component> components = new List<Component>();

        public string tag;
        public Transform transform = new Transform();
        public bool activeSelf { get; private set; } = true;

        public GameObject()
        {
            scene.Add(this);
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)components.Find(c => c is T);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        /// <summary>
        /// This also matches inactive objects and accepts any tag. Unity skips inactive objects and
        /// throws for an undefined tag.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            return scene.Find(o => o.tag == tag);
        }
    }

    public class Transform {
        public Vector3 position;
    }

    public struct Vector3 {
        public float x;
    }

    public class Canvas : Component { }

    public class Sprite {
        public string name;
    }

    public class AudioSource : Component {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Pause()
        {
            isPlaying = false;
        }
    }

    public static class AudioListener {
        public static bool pause;
    }

    public enum KeyCode { None, Escape }

    public static class Input {
        // Set by the example: the key that goes down in this frame.
        public static KeyCode keyDown;

        public static bool GetKeyDown(KeyCode key)
        {
            return key == keyDown;
        }
    }

    public static class Time {
        public static float timeScale = 1;
    }

    public static class Mathf {
        public static int CeilToInt(float f)
        {
            return (int)Math.Ceiling(f);
        }
    }

    public static class Application {
        public static string loadedLevelName;

        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL " + url);
        }
    }

    // Kept in memory; unset keys read as "" and 0.
    public static class PlayerPrefs {
        static Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static string GetString(string key)
        {
            return (string)prefs.GetValueOrDefault(key, "");
        }

        public static void SetString(string key, string value)
        {
            prefs[key] = value;
        }

        public static int GetInt(string key)
        {
            // A key saved as a string throws a cast error here, where Unity's GetInt returns 0.
            return (int)prefs.GetValueOrDefault(key, 0);
        }

        public static void SetInt(string key, int value)
        {
            prefs[key] = value;
        }
    }
}

namespace UnityEngine.UI {
    public class Toggle {
        public bool isOn;
    }

    public class Button {
        public Image image = new Image();
    }

    public class Image {
        public Sprite sprite;
    }
}

namespace UnityEngine.SceneManagement {
    public enum LoadSceneMode { Single }

    public static class SceneManager {
        // Single mode: the old level's objects are left behind.
        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            // This switches the level and drops objects immediately, while Unity's LoadScene
            // completes only on a later frame.
            Application.loadedLevelName = sceneName;
            GameObject.scene.Clear();
        }
    }
}
