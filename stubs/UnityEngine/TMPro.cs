// A plain stand-in for the Unity engine's text and purchasing types (not the engine).
namespace TMPro
{
    public class TextMeshPro : UnityEngine.Component
    {
        public string text;
        public float fontSize = 36f;
        public UnityEngine.Color color = UnityEngine.Color.white;
    }
}

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable, Subscription }
}
