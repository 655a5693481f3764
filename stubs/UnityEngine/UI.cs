// Stand-in for the Unity engine, not the engine: the UI and video components the scripts use.
// Nothing is drawn and the video plays nothing.
namespace UnityEngine.UI
{
    public class Image : Component
    {
        public float fillAmount = 1;
    }

    public class Text : Component
    {
        public string text = "";
        public Color color = Color.black;
    }
}

namespace UnityEngine.Video
{
    public class VideoPlayer : Component
    {
    }
}
