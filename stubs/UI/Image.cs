/*
 * Stands in for the UI kit's Image: a picture that keeps the sprite it shows.
 */
namespace UnityEngine.UI
{
    public class Image : Graphic
    {
        public Sprite sprite;
    }
}
