// Stand-in for Unity's engine, as far as the plugin uses it.
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;

    // Unity names a copy after its original with "(Clone)" on the end.
    public static T Instantiate<T>(T original) where T : GameObject =>
        (T)new GameObject(original.name + "(Clone)", original.components.Skip(1).Select(component => component.GetType()).ToArray());
}

public class GameObject : Object
{
    internal readonly List<Component> components = new List<Component>();

    public GameObject(string name, params Type[] components)
    {
        this.name = name;
        AddComponent(typeof(Transform));
        foreach (Type type in components)
        {
            AddComponent(type);
        }
    }

    public Transform transform => (Transform)components[0];

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    // As in Unity, Awake runs as the component is added.
    public Component AddComponent(Type type)
    {
        Component component = (Component)Activator.CreateInstance(type);
        component.gameObject = this;
        components.Add(component);
        type.GetMethod("Awake", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)?.Invoke(component, null);
        return component;
    }
}

public class Component : Object
{
    public GameObject gameObject;

    public Transform transform => gameObject.transform;

    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component { }

public class Transform : Component
{
    readonly List<Transform> children = new List<Transform>();

    public Transform parent { get; private set; }

    public void SetParent(Transform parent, bool worldPositionStays)
    {
        this.parent = parent;
        parent?.children.Add(this);
    }

    public Transform FindChild(string path)
    {
        Transform found = this;
        foreach (string name in path.Split('/'))
        {
            found = found?.children.Find(child => child.gameObject.name == name);
        }
        return found;
    }
}

public struct Quaternion { public static Quaternion identity; }

public class Sprite : Object { }

public static class Application
{
    public static string streamingAssetsPath => "StreamingAssets";
}

// A text file, a line for each asset: its name, then a GameObject's component types.
public class AssetBundle : Object
{
    static readonly HashSet<string> loaded = new HashSet<string>();
    string path;

    // Unity refuses a second load of a bundle that is still loaded.
    public static AssetBundle LoadFromFile(string path) => File.Exists(path) && loaded.Add(path) ? new AssetBundle { path = path } : null;

    public T LoadAsset<T>(string name) where T : Object
    {
        string[] asset = File.ReadLines(path).Select(line => line.Split(' ')).FirstOrDefault(words => words[0] == name);
        if (asset == null)
        {
            return null;
        }
        return typeof(T) == typeof(Sprite) ? new Sprite { name = name } as T : new GameObject(name, asset.Skip(1).Select(typeName => Type.GetType(typeName)).ToArray()) as T;
    }

    public void Unload(bool unloadAllLoadedObjects) => loaded.Remove(path);
}
