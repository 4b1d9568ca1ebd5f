/*
 * Draws a vessel on the map by handing each element to one of two inner renderers: a
 * semi-transparent polygon when the element carries an outline, otherwise a boat icon. Setup is
 * forwarded to both inner renderers, while preview, inversion and the reported type come from the
 * icon renderer alone. Serializing or cloning a BoatRenderer throws NotSupportedException.
 */
using System;
using it.Soldevia.FX.TORRITRA.GIS.Renderer;
using System.Drawing;
using it.Soldevia.FX.Geo.Geometries;

namespace Nettuno2KBLL
{
    public class BoatRenderer : IRenderer
    {
        /// <summary>
        /// Icon used for elements without an outline; its bitmap also sets IconHeight.
        /// </summary>
        IconRenderer iconRend = new IconRenderer();
        /// <summary>
        /// Outline renderer used when the element has a hull shape of two or more points.
        /// </summary>
        PolygonRenderer mRendVessel = new PolygonRenderer();
        public BoatRenderer()
            : base()
        {
            iconRend.Icon = Properties.Resources.Barca_64;
            // Alpha 150 of 255 makes the dark red border partly transparent; the fill's alpha of
            // 100 lets the map show through more.
            mRendVessel.BorderColor = Color.FromArgb(150, Color.DarkRed);
            mRendVessel.BorderWidth = 4;
            mRendVessel.FillColor = Color.FromArgb(100, Color.SandyBrown);
        }

        #region IRenderer Members
        public int IconHeight
        {
            get { return iconRend.Icon.Height; }
        }

        public float Angle
        {
            get { return iconRend.Angle; }
            set { iconRend.Angle = value; }
        }
        public void Draw(Graphics g, RendererElement item)
        {
            // Null or single-point elements fall to the icon; for example a four-vertex hull goes
            // to the polygon and one GPS fix goes to the icon.
            if(item.Points != null && item.Points.Count > 1)
                mRendVessel.Draw(g, item);
            else
                iconRend.Draw(g, item);
        }
        public void Preview(Graphics g, Rectangle clipRectangle)
        {
            iconRend.Preview(g, clipRectangle);
        }

        public void SetupRenderer()
        {
            iconRend.SetupRenderer();
            mRendVessel.SetupRenderer();
        }
        #endregion


        #region IRenderer Members

        /// <summary>
        /// Returns the icon's inverted renderer, so the inverted result never draws the polygon.
        /// </summary>
        public IRenderer GetInverted()
        {
            return iconRend.GetInverted();
        }

        public RendererType Type
        {
            // Reports IconRenderer even when Draw is producing polygons.
            get { return RendererType.IconRenderer; }
        }

        #endregion

        #region ISerializable Members

        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            throw new NotSupportedException();
        }

        #endregion

        #region ICloneable Members

        public object Clone()
        {
            throw new NotSupportedException();
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {

        }

        #endregion
    }
}
