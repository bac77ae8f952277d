// A plain stand-in for the Unity engine: Resources, read from the Resources folder beside the
// program, and PlayerPrefs, kept in a plain text file in the working folder.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace UnityEngine
{
    /// <summary>A .prefab file gives a GameObject (not in the scene), an .xml file a TextAsset, a .png file a Sprite.</summary>
    public static class Resources
    {
        static readonly string root = Path.Combine(AppContext.BaseDirectory, "Resources");
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            if (loaded.TryGetValue(path, out Object asset)) return asset;
            string file = Path.Combine(root, path);
            if (File.Exists(file + ".prefab")) asset = Prefab(XElement.Load(file + ".prefab"));
            else if (File.Exists(file + ".xml")) asset = new TextAsset { text = File.ReadAllText(file + ".xml"), name = Path.GetFileName(path) };
            else if (File.Exists(file + ".png")) asset = new Sprite { name = Path.GetFileName(path) };
            return loaded[path] = asset;
        }

        public static T Load<T>(string path) where T : Object { return Load(path) as T; }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            string dir = Path.Combine(root, path);
            if (!Directory.Exists(dir)) return new T[0];
            return Directory.GetFiles(dir).OrderBy(f => f, StringComparer.Ordinal)
                .Select(f => Load(Path.Combine(path, Path.GetFileNameWithoutExtension(f))) as T).Where(a => a != null).ToArray();
        }

        /// <summary>A GameObject element per object; any other element is a component whose attributes set its fields.</summary>
        static GameObject Prefab(XElement e)
        {
            GameObject go = new GameObject((string)e.Attribute("name"), false);
            go.tag = (string)e.Attribute("tag") ?? go.tag;
            go.active = (string)e.Attribute("active") != "false";
            foreach (XElement child in e.Elements())
            {
                if (child.Name.LocalName == "GameObject")
                {
                    go.transform.AddChild(Prefab(child).transform);
                    continue;
                }
                Type type = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes())
                    .First(t => t.Name == child.Name.LocalName && typeof(Component).IsAssignableFrom(t));
                Component c = (Component)Activator.CreateInstance(type);
                foreach (XAttribute a in child.Attributes())
                {
                    FieldInfo f = type.GetField(a.Name.LocalName);
                    PropertyInfo p = type.GetProperty(a.Name.LocalName);
                    Type t = f != null ? f.FieldType : p.PropertyType;
                    object value = t == typeof(Sprite) ? Load(a.Value) : t.IsEnum ? Enum.Parse(t, a.Value)
                        : Convert.ChangeType(a.Value, t, CultureInfo.InvariantCulture);
                    if (f != null) f.SetValue(c, value);
                    else p.SetValue(c, value);
                }
                go.Attach(c);
            }
            return go;
        }
    }

    /// <summary>Read from PlayerPrefs.txt at first use, written there by Save.</summary>
    public static class PlayerPrefs
    {
        const string File = "PlayerPrefs.txt";
        static Dictionary<string, string> values;

        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, string>();
                    if (System.IO.File.Exists(File))
                    {
                        foreach (string line in System.IO.File.ReadAllLines(File))
                        {
                            int tab = line.IndexOf('\t');
                            values[line.Substring(0, tab)] = line.Substring(tab + 1);
                        }
                    }
                }
                return values;
            }
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static int GetInt(string key) { return HasKey(key) ? int.Parse(Values[key]) : 0; }
        public static void SetInt(string key, int value) { Values[key] = value.ToString(); }
        public static string GetString(string key) { return HasKey(key) ? Values[key] : ""; }
        public static void SetString(string key, string value) { Values[key] = value ?? ""; }
        public static void Save() { System.IO.File.WriteAllLines(File, Values.Select(kv => kv.Key + "\t" + kv.Value)); }
    }
}
