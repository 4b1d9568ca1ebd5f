/*
 * Draws a bitmap icon at the first point of a map element, turned by Angle and optionally scaled
 * with the map scale. It is shown at a set opacity, or as a lightened gray image when disabled.
 * SetupRenderer builds the working copy (tempIcon, with the transparent colour removed) and the
 * ImageAttributes that Draw uses. It must therefore run after the icon or its settings change and
 * before Draw, which does nothing while tempIcon is null. Preview paints the icon centred in a
 * rectangle and then rebuilds the working copy. Clone, GetInverted and serialization all carry the
 * same settings.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;

using it.Soldevia.FX.Geo;

namespace it.Soldevia.FX.TORRITRA.GIS.Renderer
{
	# region icon Renderer
	/// <summary>
	/// Only the settings and the source bitmap go through serialization; tempIcon and
	/// iconAttributes are rebuilt by SetupRenderer after loading.
	/// </summary>
	[Serializable]
    public sealed class IconRenderer : IRenderer, ISerializable, ICloneable, IDisposable
	{
		#region definizione variabili
		private Bitmap icon;
        /// <summary>
        /// Destination size in pixels. Icon copies it from the bitmap, but Width and Height can be
        /// set separately, and then Draw and Preview stretch the whole bitmap to this size.
        /// </summary>
        private int width;
        private int height;

        private float angle;
		private bool scalable;
		private float scaleref;
		private Color mask;
		/// <summary>
		/// Opacity in percent, 100 meaning fully opaque; the colour matrix uses it as the alpha
		/// factor alpha/100.
		/// </summary>
		private int alpha;
		private bool disabled;
        private int offset;

		//Worktable
		private Matrix matrixOffset;
        private Bitmap tempIcon;
		private System.Drawing.Imaging.ImageAttributes iconAttributes;

		//Property
        public string Name = "Icona";
		#endregion
		
		#region ICON RENDERER
		//compilo alcuni campi sensibili
		public IconRenderer()
		{
			//work vars
			this.icon = null;
            this.width = 0;
            this.height = 0;

            this.tempIcon = null;
			this.iconAttributes = null;

			//Icona
			this.angle = 0.0f;
			this.scalable = false;
			this.scaleref = 1.0f;
			this.mask = Color.Transparent;
			this.alpha = 100;
			this.disabled = false;
		    this.offset = 0;

			this.matrixOffset = new Matrix();
		}

		/// <summary>
		/// Runs the default constructor first so the work objects exist, then reads each value
		/// under the key GetObjectData wrote. Any failure, such as a missing key, is rethrown as
		/// one Exception carrying the cause.
		/// </summary>
		public IconRenderer (SerializationInfo info, StreamingContext context) : this()
		{
			try
			{
				//Icona
                this.icon = (Bitmap) info.GetValue("icon", typeof(Bitmap));
                this.angle = info.GetSingle("angle");
                this.scalable = info.GetBoolean("scalable");
                this.scaleref = info.GetSingle("scaleref");
				this.mask = (Color) info.GetValue("mask", typeof(Color));
                this.alpha = info.GetInt32("alpha");
                this.disabled = info.GetBoolean("disabled");
                this.offset = info.GetInt32("offset");
                this.width = info.GetInt32("width");
                this.height = info.GetInt32("height");
            }
			catch (Exception ex)
			{
				throw new Exception("Saved info not valid for this type of class!", ex);
			}
		}
		#endregion

		#region Proprietà
        //=======================================================================
		//GESTIONE DELLE PROPRIETA'
		//=======================================================================

		#region Icon
		//Icon
		public Bitmap Icon
		{
			get{return this.icon;}
			set
			{
                // A side above 128 pixels is rejected before anything changes. The stored width
                // and height then follow the new bitmap, but the working copy is not rebuilt here.
                if (value.Size.Width > 128 || value.Size.Height > 128) 
                    throw new Exception("Icon size must be lower or equal to 128x128");

                this.icon = value;
                this.width = this.icon.Width;
                this.height = this.icon.Height;
            }
		}

		public float Angle
		{
			get{return this.angle;}
			set{this.angle = value;}
		}

		public bool Scalable
		{
            get { return this.scalable; }
            set{this.scalable = value;}
		}

		public float ScaleReference
		{
			get{return scaleref;}
			set{this.scaleref = value;}
		}

		public Color TransparentColor
		{
			get{return mask;}
            set{this.mask = value;}
		}

        public int Alpha
        {
            get { return alpha; }
            // Only values from 1 to 99 are stored; 0, 100 and anything outside leave alpha
            // unchanged. Once lowered, it can't be set back to 100 through this property.
            set { if (value < 100 && value > 0) alpha = value; }
        }

        public bool Disabled
        {
            get { return disabled; }
            set{this.disabled = value;}
        }

        public int Offset
        {
            get{return offset;}
            set{this.offset = value;}
        }

        public int Width
        {
            get { return this.width; }
            set { this.width = value; }
        }

        public int Height
        {
            get { return this.height; }
            set { this.height = value; }
        }

		#endregion
		#endregion

		#region Funzioni
		private System.Drawing.Imaging.ColorMatrix GetAlphaColorMatrix()
		{
			// Create a new ColorMatrix object, based on standard "opacity" code.
			float[][] matrixItems;

			// Colours pass through and only alpha is scaled; for example, alpha 40 gives 0.4
			// opacity.
			if (!this.disabled)
			{
				matrixItems = new float[5][] {
					new float[] {1, 0, 0, 0, 0}, 
					new float[] {0, 1, 0, 0, 0}, 
					new float[] {0, 0, 1, 0, 0}, 
					new float[] {0, 0, 0, (this.alpha/100.0f), 0}, 
					new float[] {0, 0, 0, 0, 1}};
			}
			else
			{
				// Writes the same weighted sum of red, green and blue into all three channels,
				// which gives gray. The last row adds 0.38 to each channel, lightening that gray,
				// and alpha is scaled as in the normal case.
				matrixItems = new float[5][] {
					new float[] {0.2125f, 0.2125f, 0.2125f, 0, 0}, 
					new float[] {0.2577f, 0.2577f, 0.2577f, 0, 0}, 
					new float[] {0.0361f, 0.0361f, 0.0361f, 0, 0}, 
					new float[] {0, 0, 0, (this.alpha/100.0f), 0}, 
					new float[] {0.38f, 0.38f, 0.38f, 0, 1}};
			}

			return new System.Drawing.Imaging.ColorMatrix (matrixItems);
										
		}

		#endregion

		#region IRenderer
		public void Draw(System.Drawing.Graphics g, it.Soldevia.FX.Geo.Geometries.RendererElement item)
		{
			if (item.Points.Count == 0) return;

            if (this.tempIcon == null) return;

            // Top-left, top-right and bottom-left corners of a box centred on the origin define
            // the target parallelogram. For a 32x16 icon they are (-16,-8), (16,-8) and (-16,8).
            Point[] points = new Point[3];
            points[0] = new Point(-(this.width / 2), -(this.height / 2));
            points[1] = new Point(this.width / 2, -(this.height / 2));
            points[2] = new Point(-(this.width / 2), this.height / 2);

            // Matrix calls prepend by default, so points are scaled first, then rotated by Angle
            // degrees, then moved to the element's first point shifted by Offset on both axes.
            Matrix matrixIcon = new Matrix();
            matrixIcon.Translate(item.Points[0].X + this.offset, item.Points[0].Y + this.offset);
            matrixIcon.Rotate(this.angle);

            if(scalable)
            {
                // With ScaleReference 1000 and a current scale of 2000, the factor is 0.5 and the
                // icon is drawn at half size.
                float scaleFactor = this.scaleref / (float)item.CurrentScale;
                matrixIcon.Scale(scaleFactor, scaleFactor);
            }

            matrixIcon.TransformPoints(points);

			try
			{
                // Any exception from DrawImage is swallowed, so the call returns normally.
                g.DrawImage(this.tempIcon, points, new Rectangle(0, 0, icon.Width, icon.Height), GraphicsUnit.Pixel, this.iconAttributes);
			}
			catch {}
		}

        public void Preview(System.Drawing.Graphics g, Rectangle clipRectangle)
		{
			this.SetupRenderer();

            if (this.tempIcon == null) return;

            // The rotation is applied before the move to the rectangle centre, so the icon turns
            // about that centre.
            g.SetClip(clipRectangle, CombineMode.Replace);
            g.RotateTransform(this.angle);
            g.TranslateTransform((clipRectangle.Right + clipRectangle.Left) / 2,
               (clipRectangle.Bottom + clipRectangle.Top) / 2, MatrixOrder.Append);

            tempIcon = (Bitmap)icon.Clone();
            try
            {
                if (mask != Color.Transparent) tempIcon.MakeTransparent(mask);
            }
            catch { }

            iconAttributes = new System.Drawing.Imaging.ImageAttributes();
            iconAttributes.SetColorMatrix(this.GetAlphaColorMatrix());

            Point[] points = new Point[1];
            points[0] = new Point(-(this.width / 2), -(this.height / 2));

            Matrix matrixIcon = new Matrix();
            matrixIcon.Translate(this.offset, this.offset);

            matrixIcon.TransformPoints(points);

            // Offset shifts the top-left corner of the centred box; the preview applies no
            // scaling.
            Rectangle dstRect = new Rectangle(points[0], new Size(this.width, this.height));

            g.DrawImage(this.tempIcon, dstRect, 0, 0, icon.Width, icon.Height, GraphicsUnit.Pixel, iconAttributes);

            // The transform is reset and the preview copy released. SetupRenderer then builds a
            // fresh tempIcon so later Draw calls have a bitmap to use.
            g.ResetTransform();
            this.tempIcon.Dispose();
            this.SetupRenderer();
		}

		public void SetupRenderer()
		{
			if (this.icon == null) return;
            
			//Setup delle icone
			tempIcon = (Bitmap)icon.Clone();
			try
			{
				if (mask != Color.Transparent) tempIcon.MakeTransparent(mask);
			}
			catch {}

			iconAttributes = new System.Drawing.Imaging.ImageAttributes();
			iconAttributes.SetColorMatrix(this.GetAlphaColorMatrix());

            this.matrixOffset.Translate(this.offset, this.offset);
		}

        public RendererType Type { get { return RendererType.IconRenderer; } }
		public IRenderer GetInverted()
		{
            // The copy takes its bitmap from Utilities.InvertBitmap and every other setting from
            // this one. Its working copy is not built, so it needs SetupRenderer before drawing.
            return new IconRenderer()
            {
                icon = Utilities.InvertBitmap(this.icon),
                angle = this.angle,
                mask = this.mask,
                scalable = this.scalable,
                scaleref = this.scaleref,
                disabled = this.disabled,
                alpha = this.alpha,
                width = this.width,
                height = this.height,
                offset = this.offset,
            };
		}
		#endregion

		#region SERIALIZING
		/// <summary>
		/// Implemento ISerializable
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
            info.AddValue("icon", this.icon);
            info.AddValue("angle", this.angle);
            info.AddValue("scalable", this.scalable);
            info.AddValue("scaleref", this.scaleref);
			info.AddValue("mask", this.mask);
			info.AddValue("alpha", this.alpha);
            info.AddValue("disabled", this.disabled);
            info.AddValue("offset", this.offset);
            info.AddValue("width", this.width);
            info.AddValue("height", this.height);
        }
		#endregion

		#region ICloneable Members
		public object Clone()
		{
			IconRenderer renderer = new IconRenderer();

			// The copy gets its own bitmap through Bitmap.Clone and, like GetInverted, needs
			// SetupRenderer before drawing.
			if (this.icon != null) renderer.icon = (Bitmap)this.icon.Clone();
			else renderer.icon = null;

			renderer.angle = this.angle;
			renderer.mask = this.mask;
			renderer.scalable = this.scalable;
			renderer.scaleref = this.scaleref;
			renderer.disabled = this.disabled;
			renderer.alpha = this.alpha;
            renderer.width = this.width;
            renderer.height = this.height;
            renderer.offset = this.offset;

			return renderer;
		}
		#endregion

		#region IDisposable Members
		/// <summary>
		/// Releases only the working copy and attributes and resets the offset matrix; the source
		/// bitmap in Icon is not disposed here.
		/// </summary>
		public void Dispose()
		{
            if (this.tempIcon != null) this.tempIcon.Dispose();
            if (this.iconAttributes != null) this.iconAttributes.Dispose();

            this.matrixOffset.Reset();
		}
		#endregion

	}
	# endregion


}
