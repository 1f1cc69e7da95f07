/*
 * Stands in for the UI kit's Text: a label that keeps the string it shows.
 */
namespace UnityEngine.UI
{
    public class Text : Graphic
    {
        public string text = string.Empty;
    }
}
