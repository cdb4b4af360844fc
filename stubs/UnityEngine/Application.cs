// Stand-in for the Unity engine: the application, the screen, the cursor and what is kept on disk.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Application
    {
        static string dataPath;

        // A folder in the user's data directory unless the start or a test points it elsewhere; made when first used.
        public static string persistentDataPath
        {
            get
            {
                if (dataPath == null)
                    dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Flufftopia");
                Directory.CreateDirectory(dataPath);
                return dataPath;
            }
            // Unity's persistentDataPath is read-only. This one has a setter, so the start can
            // move the save folder.
            set => dataPath = value;
        }

        public static void Quit()
        {
            Engine.quit = true;
            Engine.output.Add("quit");
        }

        // There is no browser here: the address is reported to the start.
        public static void OpenURL(string url)
        {
            Engine.output.Add("open: " + url);
        }
    }

    public static class Screen
    {
        public static int width { get; private set; }
        public static int height { get; private set; }
        public static bool fullScreen { get; set; }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }

    public enum CursorLockMode
    {
        None,
        Locked
    }

    public static class Cursor
    {
        public static CursorLockMode lockState { get; set; }
        public static bool visible { get; set; } = true;
    }

    public static class PlayerPrefs
    {
        class Store
        {
            public Dictionary<string, int> ints = new Dictionary<string, int>();
            public Dictionary<string, string> strings = new Dictionary<string, string>();
        }

        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        static Store Read()
        {
            return File.Exists(FilePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath), options) : new Store();
        }

        static void Write(Store store)
        {
            File.WriteAllText(FilePath, JsonSerializer.Serialize(store, options));
        }

        public static int GetInt(string key)
        {
            return Read().ints.TryGetValue(key, out int value) ? value : 0;
        }

        public static string GetString(string key)
        {
            return Read().strings.TryGetValue(key, out string value) ? value : "";
        }

        public static void SetInt(string key, int value)
        {
            // Each set rewrites the whole file at once. Unity keeps values in memory until
            // PlayerPrefs.Save or a normal quit.
            Store store = Read();
            store.ints[key] = value;
            Write(store);
        }

        public static void SetString(string key, string value)
        {
            Store store = Read();
            store.strings[key] = value;
            Write(store);
        }
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static string ToJson(object obj)
        {
            // Public properties are serialized here as well, which Unity's JsonUtility leaves out;
            // Unity writes serializable fields only.
            return JsonSerializer.Serialize(obj, obj.GetType(), options);
        }

        // Malformed text throws ArgumentException, as Unity's does.
        public static T FromJson<T>(string json)
        {
            try
            {
                return JsonSerializer.Deserialize<T>(json, options);
            }
            catch (JsonException e)
            {
                throw new ArgumentException(e.Message, e);
            }
        }
    }
}
