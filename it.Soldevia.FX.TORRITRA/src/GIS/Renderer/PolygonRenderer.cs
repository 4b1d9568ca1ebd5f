using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Runtime.Serialization;
using it.Soldevia.FX.Geo.Geometries;
using System.Drawing.Imaging;

namespace it.Soldevia.FX.TORRITRA.GIS.Renderer
{
    [Serializable]
    public sealed class PolygonRenderer : IRenderer, ISerializable, ICloneable, IDisposable
    {

        /// <summary>
        /// Name is not written by GetObjectData, so a deserialized instance always has this
        /// default.
        /// </summary>
        public string Name = "Poligono";

        private Color borderColor;
        private DashStyle borderStyle;
        private int borderWidth;

        private Pen _pen;

        //Fill
        private PolygonFillStyle fillStyle;
        private bool antialias;
        //Offset
        private int offset;

        /// <summary>
        /// Translate in SetupRenderer adds to this matrix on every call. Dispose resets it to
        /// identity, so each SetupRenderer call needs a matching Dispose or the offset grows.
        /// </summary>
        private Matrix matrixOffset;
        // Filling options
        private Color fillColor;

        private HatchStyle hatchStyle;
        private Color hatchBackColor;

        /// <summary>
        /// The pen and these brushes are built only by SetupRenderer. Draw reads them, so
        /// SetupRenderer must run before Draw.
        /// </summary>
        private SolidBrush _solidbrush;
        private HatchBrush _hatchbrush;

        private Bitmap texture;
        private WrapMode textureMode;
        private TextureBrush _texturebrush;
        /// <summary>
        /// Default constructor
        /// </summary>
        public PolygonRenderer()
        {

            this.borderColor = Color.Black;
            this.borderStyle = DashStyle.Solid;
            this.borderWidth = 1;
            //Fill and Offset option
            this.fillStyle = PolygonFillStyle.Solid;
            this.fillColor = Color.Transparent;
            this.texture = null;
            this.hatchStyle = HatchStyle.Percent50;
            this.hatchBackColor = Color.Transparent;
            this.antialias = false;
            this.offset = 0;
            this.matrixOffset = new Matrix();
           // This assignment comes after the earlier false one, so a new instance starts with
           // antialias on.
           this.antialias = true;
        }
        /// <summary>
        /// Parameterized constructor
        /// </summary>
        /// <param name="info">information used for deserialization</param>
        /// <param name="context">streaming context determining the source</param>
        public PolygonRenderer(SerializationInfo info, StreamingContext context)
            : this()
        {
            // this() runs first, so the matrix and all defaults exist before the saved values
            // overwrite them. The key names must match those written in GetObjectData. The offset
            // is stored here, but the matrix only picks it up in SetupRenderer.
            try
            {
                this.borderColor = (Color)info.GetValue("bordercolor", typeof(Color));
                this.borderStyle = (DashStyle)info.GetValue("borderstyle", typeof(DashStyle));
                this.borderWidth = info.GetInt32("borderwidth");
                //Fill and Offset
                this.fillStyle = (PolygonFillStyle)info.GetValue("fillstyle", typeof(PolygonFillStyle));
                this.antialias = info.GetBoolean("antialias");
                this.fillColor = (Color)info.GetValue("fillcolor", typeof(Color));
                this.hatchStyle = (HatchStyle)info.GetValue("hatchstyle", typeof(HatchStyle));
                this.hatchBackColor = (Color)info.GetValue("hatchbackcolor", typeof(Color));
                this.texture = (Bitmap)info.GetValue("texture", typeof(Bitmap));
                this.textureMode = (WrapMode)info.GetValue("texturemode", typeof(WrapMode));
                this.offset = info.GetInt32("offset");
            }
            catch (Exception ex)
            {
                // Any missing or mistyped key surfaces as this single exception, with the cause
                // kept as the inner exception.
                throw new Exception("Saved info not valid for this type of class!", ex);
            }
        }

        #region Border properties
        /// <summary>
        /// Gets or sets border color
        /// </summary>
        public Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; }
        }
        /// <summary>
        /// Gets or sets border dash style
        /// </summary>
        public DashStyle BorderStyle
        {
            get { return borderStyle; }
            set { borderStyle = value; }
        }
        /// <summary>
        /// Gets or sets border width
        /// </summary>
        public int BorderWidth
        {
            get { return borderWidth; }
            set { borderWidth = value; }
        }
        /// <summary>
        /// Gets or sets polygon filling style
        /// </summary>
        public PolygonFillStyle FillStyle
        {
            get { return fillStyle; }
            set { fillStyle = value; }
        }

        /// <summary>
        /// Gets or sets antialiasing
        /// </summary>
        public bool Antialias
        {
            get { return antialias; }
            set { antialias = value; }
        }

        /// <summary>
        /// Gets or sets fill color
        /// </summary>
        public Color FillColor
        {
            get { return fillColor; }
            set { fillColor = value; }
        }

        /// <summary>
        /// Gets or sets hatch filling style
        /// </summary>
        public HatchStyle HatchStyle
        {
            get { return hatchStyle; }
            set { hatchStyle = value; }
        }

        /// <summary>
        /// Gets or sets hatch background color
        /// </summary>
        public Color HatchBackColor
        {
            get { return hatchBackColor; }
            set { hatchBackColor = value; }
        }

        /// <summary>
        /// Gets or sets texture filling bitmap
        /// </summary>
        public Bitmap Texture
        {
            get { return texture; }
            set { texture = value; }
        }

        /// <summary>
        /// Gets or sets texture area wrapping mode
        /// </summary>
        public WrapMode TextureMode
        {
            get { return textureMode; }
            set { textureMode = value; }
        }

        /// <summary>
        /// Gets or sets polygon border offset
        /// </summary>
        public int Offset
        {
            get { return offset; }
            set { offset = value; }
        }


        #endregion

        /// <summary>
        /// Draws a polygon
        /// </summary>
        /// <param name="g">graphics where to draw</param>
        /// <param name="item">polygon</param>
        public void Draw(Graphics g, RendererElement item)
        {
            //set antialias
            g.SmoothingMode = antialias ? SmoothingMode.AntiAlias : SmoothingMode.None;

            // With Alternate fill, a part lying inside another part is left unfilled, so inner
            // rings act as holes.
            GraphicsPath gp = new GraphicsPath(FillMode.Alternate);
            int lowIndex = 0;
            int indIndex = 0;
            //Draw the various parts of a composite polygon
            while (indIndex < item.PartIndexes.Count)
            {
                try
                {
                    // PartIndexes holds the exclusive end index of each part. For example, [5, 9]
                    // gives points 0-4 and 5-8. A part whose range is invalid, or which GDI+
                    // rejects, is skipped and drawing continues with the next part.
                    gp.AddPolygon(item.Points.GetRange(lowIndex, item.PartIndexes[indIndex] - lowIndex).ToArray());

                }
                catch
                { }
                lowIndex = item.PartIndexes[indIndex];
                indIndex++;
            }
            //Apply offset
            gp.Transform(matrixOffset);

            //Polygon filling!!!
            switch (fillStyle)
            {

                case PolygonFillStyle.Solid:
                    SolidBrush solidBrush = new SolidBrush(fillColor);
                    // The fill uses the brush built in SetupRenderer.
                    g.FillPath(_solidbrush, gp);
                    solidBrush.Dispose();
                    break;
                case PolygonFillStyle.Hatch:
                    HatchBrush hatchBrush = new HatchBrush(HatchStyle, fillColor, hatchBackColor);
                    g.FillPath(_hatchbrush, gp);
                    hatchBrush.Dispose();
                    break;
                case PolygonFillStyle.Texture:
                    if (texture != null)
                    {
                        TextureBrush texturebrush = new TextureBrush(texture, textureMode);
                        // The fill uses the brush built in SetupRenderer. When texture is null the
                        // polygon gets no fill, only the border.
                        g.FillPath(_texturebrush, gp);
                        texturebrush.Dispose();
                    }
                    break;
                default:
                    break;
            }
            //Draw Border
            if (borderWidth > 0) g.DrawPath(_pen, gp);

            gp.Dispose();
        }

        /// <summary>
        /// Shows a preview of the renderer style
        /// </summary>
        /// <param name="g">object that actually does the drawing</param>
        /// <param name="clipRectangle">available area where to draw</param>
        public void Preview(Graphics g, Rectangle clipRectangle)
        {
            // This is a rectangle inset 5 pixels from the clip area. The fifth point repeats the
            // first to close it, and it forms one part ending at index 5.
            Point[] points = new Point[5];
            points[0].X = clipRectangle.Left + 5;
            points[0].Y = clipRectangle.Top + 5;
            points[1].X = clipRectangle.Right - 5;
            points[1].Y = clipRectangle.Top + 5;
            points[2].X = clipRectangle.Right - 5;
            points[2].Y = clipRectangle.Bottom - 5;
            points[3].X = clipRectangle.Left + 5;
            points[3].Y = clipRectangle.Bottom - 5;
            points[4].X = clipRectangle.Left + 5;
            points[4].Y = clipRectangle.Top + 5;
            RendererElement geometryElement = new RendererElement();
            geometryElement.Points.AddRange(points);
            geometryElement.PartIndexes.Add(5);
            SetupRenderer();
            Draw(g, geometryElement);
            // Dispose releases the pen and brushes and resets the offset matrix, so each preview
            // starts from a fresh SetupRenderer.
            Dispose();
        }

        public void SetupRenderer()
        {
            //Polygon Border Properties
            _pen = new Pen(borderColor, borderWidth);
            _pen.DashStyle = borderStyle;
            _pen.LineJoin = LineJoin.Round;
            //Polygon Filling Properties
            _solidbrush = new SolidBrush(fillColor);
            _hatchbrush = new HatchBrush(hatchStyle, fillColor, hatchBackColor);
            // The texture brush is created only when a texture is set. Otherwise it keeps whatever
            // value it already held.
            if (texture != null) _texturebrush = new TextureBrush(texture, textureMode);
            //Polygon Offset Properties
            matrixOffset.Translate(offset, offset);
        }
        /// <summary>
        /// Returns the type of renderer
        /// </summary>
        public RendererType Type
        {
            get { return RendererType.PolygonRenderer; }
        }

        /// <summary>
        /// Creates a new PolygonRenderer with every color inverted
        /// </summary>
        /// <returns>returns a copy of the current polygonrenderer with every color inverted</returns>
        public IRenderer GetInverted()
        {
            // Only the style values are copied. The new instance needs its own SetupRenderer
            // before drawing.
            PolygonRenderer rend = new PolygonRenderer();

            rend.antialias = this.antialias;
            rend.borderColor = Utilities.InvertColor(this.borderColor);
            rend.borderStyle = this.borderStyle;
            rend.borderWidth = this.borderWidth;
            rend.fillColor = Utilities.InvertColor(this.fillColor);
            rend.fillStyle = this.fillStyle;
            rend.hatchBackColor = Utilities.InvertColor(this.hatchBackColor);
            rend.hatchStyle = this.hatchStyle;
            // The bitmap is inverted into a new image, so the source texture is not modified.
            if (this.texture != null) rend.texture = Utilities.InvertBitmap(this.texture);
            rend.textureMode = this.textureMode;
            rend.offset = this.offset;

            return rend;
        }

        /// <summary>
        /// Populates a SerializationInfo with the data needed to serialize the target object.
        /// </summary>
        /// <param name="info">The SerializationInfo to populate with data.</param>
        /// <param name="context">The destination for this serialization.</param>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("antialias", this.antialias);
            info.AddValue("bordercolor", this.borderColor);
            info.AddValue("borderstyle", this.borderStyle);
            info.AddValue("borderwidth", this.borderWidth);
            info.AddValue("fillcolor", this.fillColor);
            info.AddValue("fillstyle", this.fillStyle);
            info.AddValue("hatchbackcolor", this.hatchBackColor);
            info.AddValue("hatchstyle", this.hatchStyle);
            info.AddValue("texture", this.texture);
            info.AddValue("texturemode", this.textureMode);
            info.AddValue("offset", this.offset);
        }

        /// <summary>
        /// Clones the object and and returns a reference to a cloned object.
        /// </summary>
        public object Clone()
        {
            PolygonRenderer rend = new PolygonRenderer();

            rend.antialias = this.antialias;
            rend.borderColor = this.borderColor;
            rend.borderStyle = this.borderStyle;
            rend.borderWidth = this.borderWidth;
            rend.fillColor = this.fillColor;
            rend.fillStyle = this.fillStyle;
            rend.hatchBackColor = this.hatchBackColor;
            rend.hatchStyle = this.hatchStyle;
            // The bitmap is cloned so that disposing either renderer's texture does not affect the
            // other. The pen and brushes are not copied.
            if (this.texture != null) rend.texture = (Bitmap)this.texture.Clone();
            rend.textureMode = this.textureMode;
            rend.offset = this.offset;

            return rend;
        }

        /// <summary>
        /// Releases resources
        /// </summary>
        public void Dispose()
        {
            // _pen and the brushes are null until SetupRenderer has run.
            if (_pen != null) _pen.Dispose();
            if (_solidbrush != null) _solidbrush.Dispose();
            if (_hatchbrush != null) _hatchbrush.Dispose();
            if (_texturebrush != null)
                _texturebrush.Dispose();
            matrixOffset.Reset();
        }
    }
}
