// Stands in for Unity 4's Resources (and TextAsset): prefabs from JSON *.prefab files, text from *.txt,
// blank placeholders for art that is not shipped.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        private string m_text;

        internal TextAsset(string text) { m_text = text; }

        public string text { get { return m_text; } }
        public override string ToString() { return m_text; }
    }

    public static class Resources
    {
        // The Resources folder; lookups below it ignore case.
        public static string Root = Path.Combine(AppContext.BaseDirectory, "Resources");

        private static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
        private static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

        public static Object Load(string path) { return Load(path, null); }

        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

        public static Object Load(string path, Type systemTypeInstance)
        {
            Type type = systemTypeInstance;
            bool wantsObject = type == null || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type);
            string key = path.ToLowerInvariant() + "|" + (type == null ? "" : type.FullName);
            Object found;
            if (cache.TryGetValue(key, out found)) return found;

            string file;
            if (wantsObject && (file = FindFile(path + ".prefab")) != null)
            {
                GameObject prefab = LoadPrefab(file);
                found = type != null && type != typeof(GameObject) ? (Object)prefab.GetComponent(type) : prefab;
            }
            else if ((type == null || type == typeof(TextAsset)) && (file = FindFile(path + ".txt")) != null)
            {
                found = new TextAsset(File.ReadAllText(file)) { name = Path.GetFileNameWithoutExtension(file) };
            }
            else
            {
                // A path with no matching file still gives a blank AudioClip, Material or
                // Texture2D for art types. Unity's Resources.Load returns null for an asset that
                // does not exist.
                found = Placeholder(path, type);
            }
            if (found != null) cache[key] = found;
            return found;
        }

        internal static void ClearCache() { cache.Clear(); }

        // Art that is not shipped: a blank object of the requested type, or for an untyped load, of the folder's kind.
        private static Object Placeholder(string path, Type type)
        {
            if (type == null)
            {
                string folder = path.Split('/')[0].ToLowerInvariant();
                if (folder == "audio") type = typeof(AudioClip);
                else if (folder == "materials") type = typeof(Material);
                else if (folder == "lightmaps") type = typeof(Texture2D);
                else return null;
            }
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type) || type == typeof(TextAsset)) return null;
            if (type == typeof(Texture) || type == typeof(Object)) type = typeof(Texture2D);
            // Blank art: a bare AudioClip or Material, or a 2 x 2 texture.
            Object art = type == typeof(Texture2D) ? new Texture2D(2, 2) : (Object)Activator.CreateInstance(type, true);
            int slash = path.LastIndexOf('/');
            art.name = slash >= 0 ? path.Substring(slash + 1) : path;
            return art;
        }

        private static string FindFile(string relative)
        {
            string dir = Root;
            if (!Directory.Exists(dir)) return null;
            string[] parts = relative.Split('/');
            for (int i = 0; i < parts.Length; i++)
            {
                string match = null;
                foreach (string entry in Directory.EnumerateFileSystemEntries(dir))
                    if (string.Equals(Path.GetFileName(entry), parts[i], StringComparison.OrdinalIgnoreCase)) { match = entry; break; }
                if (match == null) return null;
                if (i == parts.Length - 1) return File.Exists(match) ? match : null;
                if (!Directory.Exists(match)) return null;
                dir = match;
            }
            return null;
        }

        // ---- prefab files (JSON) ----

        private static GameObject LoadPrefab(string file)
        {
            var options = new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip };
            using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file), options))
            {
                var pending = new List<KeyValuePair<object, JsonElement>>();
                // The prefab is rebuilt from its JSON file on the first load of each path and
                // type, where Unity loads its own serialized asset. Component fields are held in
                // pending until the whole tree exists, so a "ref" can point at any object in the
                // prefab, including one defined later in the file.
                GameObject root = Build(doc.RootElement, null, Path.GetFileNameWithoutExtension(file), pending, file);
                foreach (var p in pending) SetMembers(p.Key, p.Value, root, file);
                return root;
            }
        }

        // A template object, kept outside the scene: no Awake, not found, not updated.
        private static GameObject Build(JsonElement e, Transform parent, string defaultName, List<KeyValuePair<object, JsonElement>> pending, string file)
        {
            JsonElement v;
            GameObject go = new GameObject(e.TryGetProperty("name", out v) ? v.GetString() : defaultName, false);
            if (e.TryGetProperty("active", out v)) go.m_activeSelf = v.GetBoolean();
            if (e.TryGetProperty("tag", out v)) go.tag = v.GetString();
            if (e.TryGetProperty("layer", out v)) go.layer = v.GetInt32();
            Transform t = go.transform;
            if (e.TryGetProperty("position", out v)) t.m_localPosition = (Vector3)Convert(v, typeof(Vector3), null, file);
            if (e.TryGetProperty("rotation", out v)) t.m_localRotation = Quaternion.Euler((Vector3)Convert(v, typeof(Vector3), null, file));
            if (e.TryGetProperty("scale", out v)) t.m_localScale = (Vector3)Convert(v, typeof(Vector3), null, file);
            if (parent != null)
            {
                t.m_parent = parent;
                parent.m_children.Add(t);
            }
            if (e.TryGetProperty("components", out v))
                foreach (JsonElement ce in v.EnumerateArray())
                {
                    string typeName = ce.GetProperty("type").GetString();
                    Component c = typeName == "Transform" ? t : go.AddComponent(FindComponentType(typeName, file));
                    JsonElement cv;
                    if (ce.TryGetProperty("enabled", out cv) && c is Behaviour b) b.m_enabled = cv.GetBoolean();
                    if (ce.TryGetProperty("fields", out cv)) pending.Add(new KeyValuePair<object, JsonElement>(c, cv));
                }
            if (e.TryGetProperty("children", out v))
                foreach (JsonElement child in v.EnumerateArray()) Build(child, t, "GameObject", pending, file);
            return go;
        }

        private static Type FindComponentType(string name, string file)
        {
            Type found;
            if (types.TryGetValue(name, out found)) return found;
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] all;
                try { all = a.GetTypes(); } catch (ReflectionTypeLoadException ex) { all = ex.Types; }
                foreach (Type t in all)
                    if (t != null && (t.Name == name || t.FullName == name) && typeof(Component).IsAssignableFrom(t)) { found = t; break; }
                if (found != null) break;
            }
            // A component type name that no loaded assembly defines also stops the load. Unity
            // would instead keep the object with a missing script.
            if (found == null) throw new InvalidDataException(file + ": no component type " + name);
            types[name] = found;
            return found;
        }

        private static void SetMembers(object target, JsonElement fields, GameObject root, string file)
        {
            foreach (JsonProperty p in fields.EnumerateObject())
            {
                bool done = false;
                for (Type t = target.GetType(); t != null && !done; t = t.BaseType)
                {
                    const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
                    FieldInfo f = t.GetField(p.Name, flags);
                    if (f != null)
                    {
                        f.SetValue(target, Convert(p.Value, f.FieldType, root, file));
                        done = true;
                        continue;
                    }
                    PropertyInfo prop = t.GetProperty(p.Name, flags);
                    if (prop != null && prop.CanWrite)
                    {
                        prop.SetValue(target, Convert(p.Value, prop.PropertyType, root, file));
                        done = true;
                    }
                }
                // A prefab entry naming a member that neither the type nor its bases declare stops
                // the load with an exception. Unity's deserializer silently drops serialized data
                // that no field matches.
                if (!done) throw new InvalidDataException(file + ": " + target.GetType().Name + " has no field " + p.Name);
            }
        }

        // A JSON value as a field of the given type: numbers, strings, bools, enum names, arrays (vectors, colours,
        // arrays, lists), {"ref": path, "type": T} inside the prefab, or an object's fields.
        private static object Convert(JsonElement v, Type t, GameObject root, string file)
        {
            switch (v.ValueKind)
            {
                case JsonValueKind.True:
                case JsonValueKind.False:
                    return v.GetBoolean();
                case JsonValueKind.Number:
                    return System.Convert.ChangeType(v.GetDouble(), t, CultureInfo.InvariantCulture);
                case JsonValueKind.String:
                    string s = v.GetString();
                    if (t == typeof(string) || t == typeof(object)) return s;
                    if (t.IsEnum) return Enum.Parse(t, s, true);
                    break;
                case JsonValueKind.Array:
                    float[] n = null;
                    if (t == typeof(Vector2) || t == typeof(Vector3) || t == typeof(Color))
                    {
                        var list = new List<float>();
                        foreach (JsonElement x in v.EnumerateArray()) list.Add(x.GetSingle());
                        n = list.ToArray();
                    }
                    if (t == typeof(Vector2)) return new Vector2(n[0], n[1]);
                    if (t == typeof(Vector3)) return new Vector3(n[0], n[1], n.Length > 2 ? n[2] : 0f);
                    if (t == typeof(Color)) return new Color(n[0], n[1], n[2], n.Length > 3 ? n[3] : 1f);
                    if (t.IsArray)
                    {
                        Type et = t.GetElementType();
                        Array a = Array.CreateInstance(et, v.GetArrayLength());
                        int i = 0;
                        foreach (JsonElement x in v.EnumerateArray()) a.SetValue(Convert(x, et, root, file), i++);
                        return a;
                    }
                    if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
                    {
                        Type et = t.GetGenericArguments()[0];
                        IList l = (IList)Activator.CreateInstance(t);
                        foreach (JsonElement x in v.EnumerateArray()) l.Add(Convert(x, et, root, file));
                        return l;
                    }
                    break;
                case JsonValueKind.Object:
                    JsonElement r;
                    if (v.TryGetProperty("ref", out r))
                    {
                        JsonElement tn;
                        return Resolve(root, r.GetString(), v.TryGetProperty("type", out tn) ? tn.GetString() : null, t, file);
                    }
                    object o = Activator.CreateInstance(t, true);
                    SetMembers(o, v, root, file);
                    return o;
            }
            throw new InvalidDataException(file + ": cannot read " + v.GetRawText() + " as " + t.Name);
        }

        private static object Resolve(GameObject root, string path, string typeName, Type fieldType, string file)
        {
            Transform t = path == "" ? root.transform : root.transform.Find(path);
            if (t == null) throw new InvalidDataException(file + ": no object " + path);
            Type want = typeName == null ? fieldType
                : typeName == "GameObject" ? typeof(GameObject)
                : typeName == "Transform" ? typeof(Transform)
                : FindComponentType(typeName, file);
            if (want == typeof(GameObject)) return t.gameObject;
            Component c = t.gameObject.GetComponent(want);
            if (c == null) throw new InvalidDataException(file + ": " + path + " has no " + want.Name);
            return c;
        }
    }
}
