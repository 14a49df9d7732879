// Stand-in for Unity's UI (UnityEngine.UI): the Text and Image that the game's scripts write.
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;

        // Sprites here have no pixel size, so there is no size to take.
        public void SetNativeSize()
        {
        }
    }
}
