// Stand-in for the Unity engine, which can't be had here: assets read from src/Resources as
// copied beside the build, and PlayerPrefs kept in a file.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public string text;
    }

    public class Sprite : Object
    {
        public Bounds bounds;
    }

    public static class Resources
    {
        static Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        /// <summary>
        /// .txt gives a TextAsset, .png a Sprite at 100 pixels a unit, .prefab a template object
        /// outside the scene; no file gives null.
        /// </summary>
        public static Object Load(string path)
        {
            Object asset;
            if (loaded.TryGetValue(path, out asset))
                return asset;
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            string name = Path.GetFileName(path);
            if (File.Exists(file + ".txt"))
                asset = new TextAsset { name = name, text = File.ReadAllText(file + ".txt") };
            else if (File.Exists(file + ".png"))
            {
                // The PNG header holds the width and height, big-endian, at bytes 16 and 20.
                byte[] png = File.ReadAllBytes(file + ".png");
                int width = png[16] << 24 | png[17] << 16 | png[18] << 8 | png[19];
                int height = png[20] << 24 | png[21] << 16 | png[22] << 8 | png[23];
                asset = new Sprite { name = name, bounds = new Bounds { size = new Vector3(width / 100f, height / 100f) } };
            }
            else if (File.Exists(file + ".prefab"))
                asset = new GameObject(name, false);
            loaded[path] = asset;
            return asset;
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            Object asset = Load(path);
            return systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
        }
    }

    /// <summary>
    /// Values are written through to the file that Open points at, so they survive a restart.
    /// </summary>
    public static class PlayerPrefs
    {
        static string file;
        static Dictionary<string, int> values = new Dictionary<string, int>();

        public static void Open(string path)
        {
            file = path;
            values = new Dictionary<string, int>();
            if (File.Exists(path))
                foreach (string line in File.ReadAllLines(path))
                {
                    string[] pair = line.Split(' ');
                    values[pair[0]] = int.Parse(pair[1]);
                }
        }

        public static int GetInt(string key)
        {
            return GetInt(key, 0);
        }

        public static int GetInt(string key, int defaultValue)
        {
            int value;
            return values.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, int> pair in values)
                lines.Add(pair.Key + " " + pair.Value);
            File.WriteAllLines(file, lines);
        }
    }
}
