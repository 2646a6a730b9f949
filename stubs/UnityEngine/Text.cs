// A stand-in for the engine, not the engine: a label of the on-screen interface.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text { get; set; }
    }
}
