// Stand-in for what the unwritten prefabs and the boot scene held and the scripts read: plain text files under
// Resources/ (NAME.prefab.txt for the prefab Resources.Load<GameObject>("NAME") makes, NAME.scene.txt for a scene),
// one object a line:   PATH: STATE STATE ...   (PATH below the prefab's root, . the root; in a scene, from a root's name)
//   the line alone           the object exists from the start
//   hidden                   the object starts inactive
//   container                Transform.Find makes nothing below it: a missing child is null
//   text=T                   its Text's text (no spaces)
//   sprite=PATH  fill=F      its Image's sprite (Resources.Load<Sprite>(PATH)) and fillAmount
//   maxValue=F               its Slider's maxValue
//   component=TYPE           a component of the project's that the prefab held
//   TYPE.FIELD=V[,V...]      that component, with a public field's value (Sprites by PATH, arrays comma-separated)
// Lines starting with # are comments.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class PrefabStates
    {
        // Gives the boot scene's objects (made before) the states of Resources/NAME.scene.txt.
        public static void ApplyScene(string name)
        {
            foreach (var line in Read(name + ".scene.txt"))
            {
                int slash = line.Key.IndexOf('/');
                string root = slash < 0 ? line.Key : line.Key.Substring(0, slash);
                GameObject go = Engine.roots.Find(g => g.m_Name == root);
                if (go == null) throw new InvalidDataException("no scene object " + root);
                Apply(slash < 0 ? go.transform : go.transform.Find(line.Key.Substring(slash + 1)), line.Value);
            }
        }

        internal static void ApplyPrefab(GameObject prefab, string path)
        {
            foreach (var line in Read(path + ".prefab.txt"))
                Apply(line.Key == "." ? prefab.transform : prefab.transform.Find(line.Key), line.Value);
        }

        static List<KeyValuePair<string, List<string>>> Read(string file)
        {
            var lines = new List<KeyValuePair<string, List<string>>>();
            file = Path.Combine(Resources.RootPath, file);
            if (!File.Exists(file)) return lines;
            foreach (string raw in File.ReadAllLines(file))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                int colon = line.IndexOf(':');
                string path = colon < 0 ? line : line.Substring(0, colon).Trim();
                lines.Add(new KeyValuePair<string, List<string>>(path, new List<string>((colon < 0 ? "" : line.Substring(colon + 1)).Split((char[])null, StringSplitOptions.RemoveEmptyEntries))));
            }
            return lines;
        }

        static void Apply(Transform t, List<string> states)
        {
            GameObject go = t.gameObject;
            foreach (string state in states)
            {
                int eq = state.IndexOf('=');
                string key = eq < 0 ? state : state.Substring(0, eq), value = eq < 0 ? null : state.Substring(eq + 1);
                int dot = key.IndexOf('.');
                if (key == "hidden") go.m_Active = false;
                else if (key == "container") go.container = true;
                else if (key == "text") go.GetComponent<Text>().text = value;
                else if (key == "sprite") go.GetComponent<Image>().sprite = Resources.Load<Sprite>(value);
                else if (key == "fill") go.GetComponent<Image>().fillAmount = Number(value);
                else if (key == "maxValue") go.GetComponent<Slider>().maxValue = Number(value);
                else if (key == "component") Component(go, value);
                else if (dot > 0)
                {
                    Component c = Component(go, key.Substring(0, dot));
                    FieldInfo f = c.GetType().GetField(key.Substring(dot + 1));
                    if (f == null) throw new InvalidDataException("no public field " + key);
                    f.SetValue(c, Value(f.FieldType, value));
                }
                else throw new InvalidDataException("unknown state '" + state + "' of " + go.m_Name);
            }
        }

        static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

        // The project's component type of that name, added once.
        static Component Component(GameObject go, string typeName)
        {
            foreach (Component c in go.components) if (c.GetType().Name == typeName) return c;
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type type = a.GetType(typeName);
                if (type != null && typeof(Component).IsAssignableFrom(type)) return Engine.Add(go, type);
            }
            throw new InvalidDataException("no component type " + typeName);
        }

        static object Value(Type type, string s)
        {
            if (type.IsArray)
            {
                string[] parts = s.Length == 0 ? new string[0] : s.Split(',');
                Array array = Array.CreateInstance(type.GetElementType(), parts.Length);
                for (int i = 0; i < parts.Length; i++) array.SetValue(Value(type.GetElementType(), parts[i]), i);
                return array;
            }
            if (type == typeof(Sprite)) return Resources.Load<Sprite>(s);
            return Convert.ChangeType(s, type, CultureInfo.InvariantCulture);
        }
    }
}
