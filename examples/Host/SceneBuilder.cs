// The host's stand-in for Unity's scene files: builds in code the objects a scene holds and sets
// the public fields that a scene would set, before the objects wake up.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class SceneBuilder
{
    public static readonly Assembly Game = typeof(Master).Assembly;

    /// <summary>
    /// An inactive root: everything built below it wakes up together when it is activated.
    /// </summary>
    public static GameObject Root(string name)
    {
        var go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

    public static GameObject Child(Transform parent, string name)
    {
        Transform found = parent.FindChild(name);
        if (found != null)
        {
            return found.gameObject;
        }
        var go = new GameObject(name);
        go.transform.parent = parent;
        go.transform.localPosition = Vector3.zero;
        return go;
    }

    /// <summary>
    /// Adds a component of the given type on a child named name and fills its fields.
    /// </summary>
    public static Component Add(Transform parent, string name, Type type)
    {
        GameObject go = Child(parent, name);
        Component c = go.GetComponent(type) ?? go.AddComponent(type);
        Wire(c, 0);
        return c;
    }

    public static T Add<T>(Transform parent, string name) where T : Component
    {
        return (T)Add(parent, name, typeof(T));
    }

    /// <summary>
    /// Sets every unset public reference field the scene would set: a GameObject, Transform or
    /// component field gets a child of that name holding it. Game components below are filled too.
    /// </summary>
    public static void Wire(Component c, int depth)
    {
        foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (f.IsDefined(typeof(HideInInspector), true) || (f.GetValue(c) as UnityEngine.Object) != null)
            {
                continue;
            }
            Type t = f.FieldType;
            if (t == typeof(GameObject))
            {
                f.SetValue(c, Child(c.transform, f.Name));
            }
            else if (t == typeof(Transform))
            {
                f.SetValue(c, Child(c.transform, f.Name).transform);
            }
            else if (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && depth < 3)
            {
                GameObject go = Child(c.transform, f.Name);
                Component value = go.GetComponent(t) ?? go.AddComponent(t);
                f.SetValue(c, value);
                if (t.Assembly == Game)
                {
                    Wire(value, depth + 1);
                }
            }
        }
    }

    /// <summary>
    /// A MenuMaster with one inactive view per name: the view class is MenuView + name.
    /// </summary>
    public static MenuMaster Views(Transform parent, string firstView, params string[] names)
    {
        var master = Child(parent, "MenuMaster").AddComponent<MenuMaster>();
        master.FirstView = firstView;
        foreach (string name in names)
        {
            string typeName = name == "UICyvavanAds" ? "MenuViewCyvavanAds" : "MenuView" + name;
            Type type = Game.GetTypes().First(t => t.Name == typeName);
            var view = (MenuView)Add(master.transform, name, type);
            view.gameObject.SetActive(false);
        }
        return master;
    }

    /// <summary>
    /// The labels on screen: every active label with text, by its path below the scene root.
    /// </summary>
    public static string Screen()
    {
        var lines = UnityEngine.Object.FindObjectsOfType(typeof(UILabel)).Cast<UILabel>()
            .Where(l => !string.IsNullOrEmpty(l.text))
            .Select(l => Path(l.transform) + ": " + l.text.Replace("\n", " / "));
        return string.Join(Environment.NewLine, lines);
    }

    public static string Path(Transform t)
    {
        return t.parent == null ? t.name : Path(t.parent) + "/" + t.name;
    }
}
