// Stand-in for Unity's UI components (UnityEngine.UI): they hold the values the scripts set, and
// nothing is drawn; the host reads them to print what the screen shows.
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
