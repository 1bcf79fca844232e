// A plain stand-in for the Unity engine, not Unity itself: no renderer, no audio. Animators and
// audio sources only record what they were told, for the host to show.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Component
    {
        public float orthographicSize = 5f;
        public float aspect = 16f / 9f;

        /// <summary>The camera on the object tagged MainCamera.</summary>
        public static Camera main => Engine.objects.Find(go => go.tag == "MainCamera")?.GetComponent<Camera>();

        /// <summary>(0, 0) is the view's lower left corner and (1, 1) its upper right.</summary>
        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            Vector3 centre = transform.position;
            return new Vector3(centre.x + (position.x * 2 - 1) * orthographicSize * aspect, centre.y + (position.y * 2 - 1) * orthographicSize, position.z);
        }
    }

    public class Rigidbody2D : Component
    {
        public bool isKinematic;
        public Vector2 velocity;

        /// <summary>One 0.02 s physics step of the force on a mass of 1.</summary>
        public void AddForce(Vector2 force) => velocity = velocity + force * 0.02f;
    }

    /// <summary>A circle of the radius around the object's position.</summary>
    public class Collider2D : Component
    {
        public float radius = 0.5f;
    }

    public class Animator : Component
    {
        public string lastTrigger;
        public int triggerCount;

        public void SetTrigger(string name)
        {
            lastTrigger = name;
            triggerCount++;
        }
    }

    public class AudioSource : Component
    {
        /// <summary>The clips played, oldest first, until the host clears it.</summary>
        public static readonly List<string> played = new List<string>();
        public string clip;

        public void Play() => played.Add(clip);
    }

    public class Sprite : Object
    {
    }

    public static class Application
    {
        public static void Quit() => Engine.quit = true;
    }

    /// <summary>Kept in a plain file, PLAYERPREFS_FILE or playerprefs.txt, so values survive a restart.</summary>
    public static class PlayerPrefs
    {
        static string Path => System.Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt";

        static Dictionary<string, string> Read()
        {
            var values = new Dictionary<string, string>();
            if (System.IO.File.Exists(Path))
            {
                foreach (string line in System.IO.File.ReadAllLines(Path))
                {
                    string[] pair = line.Split('\t', 2);
                    values[pair[0]] = pair[1];
                }
            }
            return values;
        }

        static void Set(string key, string value)
        {
            var values = Read();
            values[key] = value;
            System.IO.File.WriteAllLines(Path, System.Linq.Enumerable.Select(values, p => p.Key + "\t" + p.Value));
        }

        /// <summary>A missing key reads 0.</summary>
        public static int GetInt(string key) => Read().TryGetValue(key, out string value) && int.TryParse(value, out int i) ? i : 0;
        public static void SetInt(string key, int value) => Set(key, value.ToString());
        /// <summary>A missing key reads "".</summary>
        public static string GetString(string key) => Read().TryGetValue(key, out string value) ? value : "";
        public static void SetString(string key, string value) => Set(key, value);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>At the end of the frame, the scene's objects but those kept go, and the scene registered under that name is built.</summary>
        public static void LoadScene(string sceneName) => Engine.pendingScene = sceneName;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public Sprite sprite;
    }
}

namespace UnityEngine.InputSystem
{
    /// <summary>The value of an input action, as PlayerInput's messages pass it.</summary>
    public class InputValue
    {
        readonly object value;
        public InputValue(object value) { this.value = value; }
        public T Get<T>() => (T)value;
    }
}
