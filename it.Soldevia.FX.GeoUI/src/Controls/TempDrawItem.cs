/*
 * Pairs a geometry with the renderer for drawing it and a Guid identifier; the data item, tag and
 * label are public fields that callers fill in directly.
 */
using System;
using it.Soldevia.FX.DAL;
using it.Soldevia.FX.Geo.Geometries;
using it.Soldevia.FX.TORRITRA.GIS.Renderer;

namespace it.Soldevia.FX.GeoUI.Controls
{

	#region class: TempDrawItem
	public class TempDrawItem
	{
		public Guid ID;
		public Geometry Shape;
		public IRenderer Renderer;
		public IDalItem DalItem;
		public object Tag;
		public string Label;
		/// <summary>
		/// Leaves Label, DalItem and Tag null.
		/// </summary>
		public TempDrawItem(Guid id, Geometry shape, IRenderer renderer)
		{
			this.Shape = shape;
			this.Renderer = renderer;
            this.ID = id;
		}
        /// <summary>
        /// Same as the first constructor but also sets Label.
        /// </summary>
        public TempDrawItem(Guid id, Geometry shape, IRenderer renderer, string label)
        {
            this.Shape = shape;
            this.Renderer = renderer;
            this.ID = id;
            this.Label = label;
        }
    }
	#endregion
}
