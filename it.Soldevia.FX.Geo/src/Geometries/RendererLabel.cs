/*
 * Holds a label's text and its angle, both fixed at construction and exposed read-only.
 */
namespace it.Soldevia.FX.Geo.Geometries
{
    /// <summary>
    /// Etichetta di un RendererElement
    /// </summary>
    public class RendererLabel
    {
        string text;
        float angle;

        /// <summary>
        /// Without an angle the label gets 0.
        /// </summary>
        public RendererLabel(string text)
            : this(text, 0)
        {
        }

        public RendererLabel(string text, float angle)
        {
            this.text = text;
            this.angle = angle;
        }

        public string Text
        {
            get { return text; }
        }

        public float Angle
        {
            get { return angle; }
        }
    }
}
