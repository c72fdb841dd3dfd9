// Stand-in for Unity's UI components (UnityEngine.UI) that the SDK's panels hold.
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
    }

    public class Button : MonoBehaviour
    {
    }

    public class Image : MonoBehaviour
    {
        public Color color;
    }
}
