// A stand-in for the Unity engine's UI, which can't be had on these machines: a graphic's colour
// and an image's sprite, with nothing drawn.
namespace UnityEngine.UI
{
    public abstract class Graphic : MonoBehaviour
    {
        public Color color { get; set; } = Color.white;

        // Sets the alpha that color reads back. The scripts fade with duration 0, so it applies at
        // once.
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            Color faded = color;
            faded.a = alpha;
            color = faded;
        }
    }

    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
    }
}
