// stand-in for the unity engine: ui text
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }
}
