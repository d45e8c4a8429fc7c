// A plain stand-in for the Unity engine: log, input, save folder, JSON, waits, and blank
// placeholders for sound and art.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>The player's log: standard error.</summary>
    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
    }

    public static class Input
    {
        /// <summary>Stand-in only: the host sets the axes that keys would.</summary>
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;
    }

    public static class Application
    {
        static string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".config", "worm-game");

        /// <summary>A folder under the user's home, made on use; tests set their own.</summary>
        public static string persistentDataPath
        {
            get => Directory.CreateDirectory(path).FullName;
            set => path = value;
        }
    }

    /// <summary>Public fields, as Unity's serializer reads them.</summary>
    public static class JsonUtility
    {
        static readonly JsonSerializerOptions plain = new JsonSerializerOptions { IncludeFields = true };
        static readonly JsonSerializerOptions pretty = new JsonSerializerOptions { IncludeFields = true, WriteIndented = true };
        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, plain);
        public static string ToJson(object obj, bool prettyPrint) => JsonSerializer.Serialize(obj, obj.GetType(), prettyPrint ? pretty : plain);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    /// <summary>A blank placeholder: no sound is heard; a played source stays playing.</summary>
    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
    }

    /// <summary>Blank placeholders for the art.</summary>
    public class Sprite : Object { }
    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }
    public class Animator : Component { }
}
