// Stand-in for the Unity engine, the host, which is not rebuilt: values, inspector attributes, assets,
// the animator (it keeps the triggers set), the audio source (it writes what it plays to the console),
// PlayerPrefs kept in a file beside the program, and Resources reading text assets beside the program.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 MoveTowards(Vector2 current, Vector2 target, float maxDistanceDelta)
        {
            float dx = target.x - current.x, dy = target.y - current.y;
            float distance = (float)Math.Sqrt(dx * dx + dy * dy);
            if (distance <= maxDistanceDelta || distance == 0)
                return target;
            return new Vector2(current.x + dx / distance * maxDistanceDelta, current.y + dy / distance * maxDistanceDelta);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2})", x, y);
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public class Sprite : Object
    {
    }

    public class Texture2D : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height) { }
    }

    public class RangeAttribute : Attribute
    {
        /// <summary>
        /// The bounds are dropped, unlike Unity's RangeAttribute, which keeps them in its min and
        /// max fields.
        /// </summary>
        public RangeAttribute(float min, float max) { }
    }

    public class HideInInspector : Attribute
    {
    }

    public class CreateAssetMenuAttribute : Attribute
    {
        public string fileName;
    }

    public class RequireComponent : Attribute
    {
        public readonly Type type;

        public RequireComponent(Type type)
        {
            this.type = type;
        }
    }

    public class Animator : Component
    {
        /// <summary>
        /// The triggers set so far, in order; the animation itself is not played.
        /// </summary>
        public readonly List<string> triggers = new List<string>();

        public void SetTrigger(string name)
        {
            triggers.Add(name);
        }
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop;

        public void Play()
        {
            Console.WriteLine("Sound: " + clip.name + (loop ? " (loop)" : ""));
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Every Set writes the file at once, whereas Unity keeps changes in memory until
        /// PlayerPrefs.Save or quit.
        /// </summary>
        static readonly string path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");

        static Dictionary<string, string> Read()
        {
            return File.Exists(path)
                ? File.ReadAllLines(path).Select(line => line.Split('\t')).ToDictionary(pair => pair[0], pair => pair[1])
                : new Dictionary<string, string>();
        }

        static void Write(string key, string value)
        {
            var values = Read();
            values[key] = value;
            File.WriteAllLines(path, values.Select(pair => pair.Key + "\t" + pair.Value));
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Read().TryGetValue(key, out var value) ? int.Parse(value) : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Write(key, value.ToString());
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Read().TryGetValue(key, out var value) ? value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Write(key, value);
        }

        public static void DeleteAll()
        {
            File.Delete(path);
        }
    }

    public static class Resources
    {
        /// <summary>
        /// Reads each asset under Resources/path beside the program: `field: value` lines, m_Name as the
        /// object's name, bools as 0 or 1 and enums by number.
        /// </summary>
        public static T[] LoadAll<T>(string path) where T : Object
        {
            var folder = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            if (!Directory.Exists(folder))
                return new T[0];
            return Directory.GetFiles(folder, "*.asset").OrderBy(file => file, StringComparer.Ordinal).Select(file =>
            {
                var asset = Activator.CreateInstance<T>();
                foreach (var line in File.ReadAllLines(file))
                {
                    int colon = line.IndexOf(':');
                    string key = colon < 0 ? "" : line.Substring(0, colon).Trim(), value = line.Substring(colon + 1).Trim();
                    var field = typeof(T).GetField(key);
                    if (key == "m_Name")
                        asset.name = value;
                    else if (field != null)
                        field.SetValue(asset, field.FieldType == typeof(bool) ? value == "1"
                            : field.FieldType.IsEnum ? Enum.ToObject(field.FieldType, int.Parse(value))
                            : Convert.ChangeType(value, field.FieldType, CultureInfo.InvariantCulture));
                }
                return asset;
            }).ToArray();
        }
    }
}
