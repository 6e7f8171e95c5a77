// A plain stand-in for the Unity engine's UI (not Unity's code): values that the host prints.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Image : Behaviour
    {
        public Color color = Color.white;
    }
}
