// Stand-in for Unity's UI components (UnityEngine.UI): the text and image members the scripts set.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        string content = string.Empty;

        public string text
        {
            get => content;
            set => Set(ref content, value, nameof(text));
        }
    }

    public class Image : Component
    {
        Sprite image;
        Color tint;

        public Sprite sprite
        {
            get => image;
            set => Set(ref image, value, nameof(sprite));
        }

        public Color color
        {
            get => tint;
            set => Set(ref tint, value, nameof(color));
        }
    }
}
