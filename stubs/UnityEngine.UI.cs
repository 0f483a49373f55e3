// Stand-in for Unity's UI (namespace UnityEngine.UI): a Text and a Button hold their state; nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
        public Color color = Color.black;
    }

    public class Button : Component
    {
        public bool interactable = true;
    }
}
