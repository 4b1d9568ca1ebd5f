using System.Collections.Generic;
using System.Drawing;

namespace it.Soldevia.FX.Geo.Geometries
{
    /// <summary>
    /// Geometria già convertita in pixel, pronta per il renderer.
    /// PartIndexes contiene gli indici di fine (cumulativi) di ogni parte in Points.
    /// </summary>
    public class RendererElement
    {
        List<Point> points = new List<Point>();
        List<int> partIndexes = new List<int>();

        public List<Point> Points
        {
            get { return points; }
        }

        public List<int> PartIndexes
        {
            get { return partIndexes; }
        }

        public double CurrentScale { get; set; }

        public object ClassValue { get; set; }

        public object Value { get; set; }

        public RendererLabel Label { get; set; }
    }
}
