// Stand-in for the game's own classes that the plugin uses.
using UnityEngine;
using UnityEngine.UI;

public class GameData { }

public class PlayerProto { public int ID; }

public class PlayerProtoSet
{
    public PlayerProto[] dataArray = { new PlayerProto { ID = 1 } };

    public PlayerProto Select(int id) => Array.Find(dataArray, proto => proto.ID == id);
}

public static class LDB { public static PlayerProtoSet players = new PlayerProtoSet(); }

public class Player
{
    public GameObject gameObject { get; private set; }
    public Transform transform { get; private set; }
    public Transform cameraTarget { get; private set; }
    public Transform buildTarget { get; private set; }
    public Mecha mecha { get; private set; }
    public PlayerController controller { get; private set; }
    public PlayerAnimator animator { get; private set; }
    public PlayerAudio audio { get; private set; }
    public PlayerEffect effect { get; private set; }
    public PlayerOrder orders { get; private set; }
    public PlayerControlGizmo gizmo { get; private set; }
    public PlayerNavigation navigation { get; private set; }
    public int sandCount { get; private set; }
    public Quaternion uRotation;

    // Replaced by the plugin: a bare player shows the patch did not take.
    public static Player Create(GameData gameData, int protoId) => new Player();
}

public class Mecha { public void Init(Player player) { } }

public class PlayerController : MonoBehaviour
{
    public GameData gameData;
    public Player player;
    public Mecha mecha;
    public void Init() { }
}

public class PlayerAnimator : MonoBehaviour { public Player player; }

public class PlayerAudio : MonoBehaviour { public Player player; }

public class PlayerEffect : MonoBehaviour { public Player player; }

public class PlayerOrder { public PlayerOrder(Player player) { } }

public class PlayerControlGizmo { public PlayerControlGizmo(Player player) { } }

public class PlayerNavigation
{
    public PlayerNavigation(GameData gameData, Player player) { }
    public void Init() { }
}

public class UIMechaWindow : MonoBehaviour
{
    // Laid out as the game's UI holds it.
    void Awake()
    {
        GameObject portrait = new GameObject("mecha-portrait", typeof(Image));
        portrait.transform.SetParent(new GameObject("mecha-group").transform, false);
        portrait.transform.parent.SetParent(transform, false);
    }

    public void _Open() => _OnOpen();

    // The game's own sprite, which the plugin's has to follow.
    protected void _OnOpen()
    {
        transform.FindChild("mecha-group/mecha-portrait").GetComponent<Image>().sprite = new Sprite();
    }
}
