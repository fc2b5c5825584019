// Stand-in for Unity's UI.
namespace UnityEngine.UI;

public class Image : MonoBehaviour { public Sprite sprite; }
