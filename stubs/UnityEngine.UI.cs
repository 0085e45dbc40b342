// Stand-in for Unity's UI package (UnityEngine.UI): the text, image, button and slider members
// that the game's scripts read and write.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        float _fillAmount = 1;
        public Sprite sprite;

        public float fillAmount
        {
            get { return _fillAmount; }
            set { _fillAmount = value < 0 ? 0 : value > 1 ? 1 : value; }
        }
    }

    public struct ColorBlock
    {
        public Color normalColor;
    }

    public class Button : Behaviour
    {
        public ColorBlock colors;
    }

    public class Slider : Behaviour
    {
        public float value;
    }
}
