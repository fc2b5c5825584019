// Stand-in for BepInEx: the plugin base class and attribute.
namespace BepInEx;

public class BaseUnityPlugin : UnityEngine.MonoBehaviour { }

public class BepInPlugin(string GUID, string Name, string Version) : Attribute
{
    public string GUID = GUID, Name = Name, Version = Version;
}
