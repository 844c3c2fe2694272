// Stand-in for the Unity engine's UI (UnityEngine.UI): an image holds its sprite and colour; nothing is drawn.

namespace UnityEngine.UI;

public class Image : Behaviour
{
    public Sprite sprite;
    public Color color;
}
