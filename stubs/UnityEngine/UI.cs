// A stand-in for the Unity engine's UI, which can't be had on these machines: a graphic's colour,
// the alpha it is drawn with and an image's sprite, with nothing drawn.
namespace UnityEngine
{
    // The alpha a graphic is drawn with. CrossFadeAlpha sets it and leaves the graphic's color as
    // it is.
    public class CanvasRenderer
    {
        float alpha = 1;

        public float GetAlpha() { return alpha; }

        internal void SetAlpha(float value) { alpha = value; }
    }
}

namespace UnityEngine.UI
{
    public abstract class Graphic : MonoBehaviour
    {
        public Color color { get; set; } = Color.white;

        public CanvasRenderer canvasRenderer { get; } = new CanvasRenderer();

        // The scripts fade with duration 0, so the alpha applies at once.
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            canvasRenderer.SetAlpha(alpha);
        }
    }

    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
    }
}
