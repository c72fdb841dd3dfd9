// Stand-in for the rest of Unity's runtime that the scripts call (UnityEngine): input, time,
// PlayerPrefs, the log, the application, resources, scenes and the small value types. Not the engine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public enum KeyCode
    {
        Escape
    }

    public enum RuntimePlatform
    {
        Android,
        LinuxPlayer
    }

    public class HideInInspector : Attribute
    {
    }

    public static class Input
    {
        internal static KeyCode[] pressed = new KeyCode[0];

        public static bool GetKeyDown(KeyCode key)
        {
            return Array.IndexOf(pressed, key) >= 0;
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        internal static Dictionary<string, object> values = new Dictionary<string, object>();

        public static string GetString(string key, string defaultValue = "")
        {
            object value;
            return values.TryGetValue(key, out value) && value is string text ? text : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            object value;
            return values.TryGetValue(key, out value) && value is int number ? number : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        /// <summary>
        /// Does nothing, unlike Unity, which writes the values to disk.
        /// </summary>
        public static void Save()
        {
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine("Warning: " + message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    // platform and identifier are the host's to set: the game is an Android build.
    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.Android;
        public static string identifier = "";

        /// <summary>
        /// Unlike Unity, which closes the player, this only logs and sets the host's quit flag.
        /// </summary>
        public static void Quit()
        {
            Debug.Log("Application.Quit");
            Host.quit = true;
        }

        /// <summary>
        /// Only logs the URL, where Unity opens it.
        /// </summary>
        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL: " + url);
        }
    }

    public static class Mathf
    {
        // A critically damped spring, stepped by Time.deltaTime.
        public static float SmoothDamp(float current, float target, ref float currentVelocity, float smoothTime)
        {
            // Unity caps the speed, keeps smoothTime above a small minimum, approximates the
            // exponential and stops overshoot; this uses Math.Exp with none of these, so a
            // smoothTime of 0 divides by zero.
            float omega = 2f / smoothTime;
            float change = current - target;
            float push = (currentVelocity + omega * change) * Time.deltaTime;
            float decay = (float)Math.Exp(-omega * Time.deltaTime);
            currentVelocity = (currentVelocity - omega * push) * decay;
            return target + (change + push) * decay;
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 one
        {
            get { return new Vector3(1, 1, 1); }
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public class Texture : Object
    {
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        /// <summary>
        /// Only logs the clip's name and plays no sound, unlike Unity.
        /// </summary>
        public void PlayOneShot(AudioClip clip)
        {
            Debug.Log("AudioSource: " + clip.name);
        }
    }

    // Assets under the Resources folder copied beside the build: a prefab in the plain form
    // ("Name: Component …", then "child: Component …" a line) or a text file.
    public static class Resources
    {
        public static Object Load(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            if (File.Exists(file + ".txt"))
            {
                return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file + ".txt") };
            }
            if (!File.Exists(file + ".prefab"))
            {
                return null;
            }
            GameObject root = null;
            foreach (string line in File.ReadAllLines(file + ".prefab"))
            {
                string[] parts = line.Split(':');
                GameObject gameObject = new GameObject(parts[0].Trim(), false);
                foreach (string typeName in parts[1].Split(' ', StringSplitOptions.RemoveEmptyEntries))
                {
                    gameObject.AddComponent(findType(typeName));
                }
                if (root is null)
                {
                    root = gameObject;
                }
                else
                {
                    gameObject.transform.parent = root.transform;
                }
            }
            foreach (Component component in root.components)
            {
                foreach (Transform child in root.transform)
                {
                    FieldInfo field = component.GetType().GetField(child.name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    if (field != null)
                    {
                        field.SetValue(component, field.FieldType == typeof(GameObject) ? child.gameObject : child.gameObject.components.Find(field.FieldType.IsInstanceOfType));
                    }
                }
            }
            return root;
        }

        /// <summary>
        /// Does nothing and returns nothing, where Unity frees unused assets and returns an
        /// AsyncOperation.
        /// </summary>
        public static void UnloadUnusedAssets()
        {
        }

        static Type findType(string typeName)
        {
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type type = assembly.GetType(typeName);
                if (type != null)
                {
                    return type;
                }
            }
            throw new TypeLoadException(typeName);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Runs at once, destroying roots that are not kept and calling the host's scene builder;
        /// Unity finishes a load in the next frame.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            foreach (GameObject root in Host.roots.ToArray())
            {
                if (!root.kept)
                {
                    Object.Destroy(root);
                }
            }
            Host.scenes[sceneName]();
        }
    }
}
