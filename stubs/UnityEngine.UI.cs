// Plain stand-in for Unity's UI (UnityEngine.UI): only the members that the menu's scripts call. Nothing is drawn.
namespace UnityEngine.UI {
    public class Button : Behaviour {
        public bool interactable = true;
    }

    public class Text : Behaviour {
        public string text = "";
    }

    public class InputField : Behaviour {
        public string text = "";
    }

    public class Image : Behaviour {
        public Sprite sprite;

        public RectTransform rectTransform {
            get { return (RectTransform)transform; }
        }
    }

    public class Outline : Behaviour {
    }
}
