/*
 * Stands in for the UI kit's Graphic: the base of the drawn UI parts, keeping only their tint colour.
 */
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }
}
