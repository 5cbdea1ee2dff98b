/*
 * Stand-in for Unity's UI package (UnityEngine.UI): the Text, Image and Slider widgets hold their
 * values; nothing is drawn.
 */
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public float fillAmount = 1;
    }

    public class Slider : Behaviour
    {
        public float value;
    }
}
