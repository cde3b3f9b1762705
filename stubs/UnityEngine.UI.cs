// Stand-in for Unity's UI (UnityEngine.UI), which can't be had here: the three components that the
// game's scripts set. Nothing is drawn; the host prints them.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}
