// Stand-in for Unity's UnityEngine.UI: the two widgets that the scripts read and write, with their text.
namespace UnityEngine.UI
{
    public class Text
    {
        public string text { get; set; }
    }

    public class InputField
    {
        public string text { get; set; }
    }
}
