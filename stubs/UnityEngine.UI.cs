// A plain stand-in for the two UI components of the Unity engine (UnityEngine.UI) that the scripts
// use: an Image keeps its sprite and colour, a Text its string. Nothing is drawn.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1);
    }

    public class Text : Behaviour
    {
        public string text = "";
    }
}
