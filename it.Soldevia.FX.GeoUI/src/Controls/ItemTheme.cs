/*
 * Represents one map theme as an owner-drawn entry of a themed list box. Assigning the theme
 * renders a 54-pixel preview bitmap once. DrawItem paints the row background, and DrawItemContent
 * lays out the preview, the description, a visibility icon, an error icon when the theme reports
 * one, and the scale range. DrawItemContent also stores the rectangles of the preview and icons,
 * which the PointIn methods test, so their answers reflect the most recent paint.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using it.Soldevia.FX.Windows.Forms;
using it.Soldevia.FX.Utils.Drawing;
using it.Soldevia.FX.TORRITRA.GIS;
using it.Soldevia.FX.Themes;
using it.Soldevia.FX.TORRITRA.GIS.Renderer;
using it.Soldevia.FX.Themes.Painter;
using it.Soldevia.FX.GeoUI.Properties;
using S2K = it.Soldevia.FX.TORRITRA;

namespace it.Soldevia.FX.GeoUI.Controls
{
	internal class ItemTheme : ThmCustomListBox.CustomItem
	{
		private Theme _theme;
		private ThemeElement _sfondo;
		private Bitmap _preview;
		private Rectangle _previewRect;
		private Rectangle _visibilityRect;
		private Rectangle _errorRect;

		public ItemTheme(Theme thm)
		{
			// Assigning through the property rather than the field builds the preview straight
			// away.
			GeoTheme = thm;
			_previewRect = Rectangle.Empty;
			_visibilityRect = Rectangle.Empty;
			_errorRect = Rectangle.Empty;

			LoadTheme();

			//è il background di theme mngr
			_sfondo = ThemeManager.Current["MainMenu"];
		}

		private void LoadTheme()
		{
			if (_theme != null)
				_preview = SetRendererPreview(_theme.RENDERER, _theme);
		}

		public Theme GeoTheme
		{
			get { return _theme; }
			set {
				_theme = value;
				// Every assignment rebuilds the preview. A null theme leaves the previous bitmap
				// in place.
				LoadTheme();
			}
		}

		public bool PointInPreview(Point p)
		{
			return _previewRect.Contains(p);
		}

		public bool PointInVisibility(Point p)
		{
			return _visibilityRect.Contains(p);
		}

		public bool PointInError(Point p)
		{
			return _errorRect.Contains(p);
		}

		private Bitmap SetRendererPreview(S2K.GIS.Renderer.IRenderer renderer, Theme lt)
		{
			Bitmap img = new Bitmap(54, 54);
			Graphics g = Graphics.FromImage(img);

			//bkg bianco x preview.. w:54 h:54 (base 50 + 2 + 2)
			g.Clear(Color.White);

			// Without a renderer the preview stays white. An image renderer copies the theme's
			// Preview image, scaled to fill the bitmap. Any other renderer draws its own sample
			// after SetupRenderer, and drawing errors are swallowed so a bitmap is still returned.
			if (renderer != null)
				if (renderer is it.Soldevia.FX.TORRITRA.GIS.Renderer.ImageRenderer)
				{
					//si è scelto di usare anche un'immagine di anteprima...
					if (lt.Preview != null)
						g.DrawImage(lt.Preview, new Rectangle(new Point(0, 0), img.Size), new Rectangle(new Point(0, 0), lt.Preview.Size), GraphicsUnit.Pixel);
					g.Dispose();
					return img;
				}
				else
				{
					renderer.SetupRenderer();
					try
					{
						renderer.Preview(g, new Rectangle(new Point(0, 0), img.Size));
					}
					catch { }
					finally
					{
						renderer.Dispose();
						g.Dispose();
					}
					return img;
				}
			else
				return img;
		}

		public override string Text
		{
			get
			{
				return _theme.Description;
			}
			set
			{
				_theme.Description = value;
			}
		}

		public override void DrawItem(DrawItemEventArgs e)
		{
			// Only the plain state gets the MainMenu theme element as its background; every other
			// state falls to the base painting.
			if (e.State == DrawItemState.None)
			{
				using (GraphicsCache cache = new GraphicsCache(e.Graphics))
				{
					if (_sfondo != null)
					{
						//in caso di oggetto a distanza minore di 2px da margine interno forza 2px di distanza
						Rectangle bounds = e.Bounds;
						bounds.X += 2;
						bounds.Width -= 2;

						_sfondo.Bounds = bounds;
						ObjectPainter.DrawObject(cache, ThemeElementPainter.Default, _sfondo);
					}
				}
			}
			else
				base.DrawItem(e);
		}

		public override void DrawItemContent(DrawItemEventArgs e)
		{
			//preview
			_previewRect = new Rectangle(4, 4, 54, 54);
			//il thememgr agisce su una client area che non combacia con il bounds di itemTheme
			//e quindi è come se di fatto i presenti elementi fossero disgiunti dalla client area
			_previewRect.Y += e.Bounds.Y;
			_previewRect.X += e.Bounds.X;

			// DrawImage returns where the preview landed. The title starts 3 pixels to its right
			// and stretches to 3 pixels from the item's right edge.
			Rectangle bounds = ImageText.DrawImage(e.Graphics, _preview, _previewRect, ContentAlignment.MiddleLeft);

			StringFormat format = StringFormat.GenericDefault;
			format.Alignment = StringAlignment.Near;
			format.LineAlignment = StringAlignment.Center;

			Image img = GetVisibleImage();

			Font font = new Font(e.Font.FontFamily, e.Font.Size * 1.1f, FontStyle.Bold);

			bounds.X += 3 + bounds.Width;
			bounds.Width = e.Bounds.Width - bounds.X - 3;
			bounds.Height = font.Height + 8;

			ImageText.DrawText(e.Graphics, Text, bounds, font, base.BackgroundElement.Color.ForeColor, format);

			//img di visibilità
			if (img != null)
			{
				_visibilityRect = bounds;
				bounds.Y = bounds.Y + (_previewRect.Height - img.Height) - 2;
				// The icon sits 2 pixels above the preview's bottom. With the preview 4 pixels
				// below the item top and a 16-pixel icon, its top is at 4 + 54 - 16 - 2 = 40.
				_visibilityRect.Y = _previewRect.Y + (_previewRect.Height - img.Height) - 2;
				_visibilityRect.Width = img.Width;
				_visibilityRect.Height = img.Height;

				ImageText.DrawImage(e.Graphics, img, _visibilityRect, ContentAlignment.MiddleLeft);

				bounds.X += 3 + _visibilityRect.Width;
				bounds.Width = e.Bounds.Width - bounds.X - 3;
			}
			else
				bounds.Y += font.Height + 2;

			//img di errore
			if (_theme.ThemeError != null)
			{
				Bitmap img2 = Resources.Exclamation;

				_errorRect = bounds;
				bounds.Y = _previewRect.Y + (_previewRect.Height - img2.Height) - 2;
				_errorRect.Y = _previewRect.Y + (_previewRect.Height - img2.Height) - 2;
				_errorRect.Width = img2.Width;
				_errorRect.Height = img2.Height;

				ImageText.DrawImage(e.Graphics, img2, _errorRect, ContentAlignment.MiddleLeft);

				bounds.X += 3 + _errorRect.Width;
				bounds.Width = e.Bounds.Width - bounds.X - 3;
			}
			else
				_errorRect = Rectangle.Empty;

			//parametri di scala
			font = new Font(e.Font, FontStyle.Regular);

			// The scale text goes after the last icon drawn. The upper bound uses only #
			// placeholders, so a MaxScale of 0 prints as empty, while a MinScale of 0 prints as 0.
			string s = string.Format("SCALA:\n{0} - {1}", _theme.MinScale.ToString("### ### ##0").Trim(), _theme.MaxScale.ToString("### ### ###").Trim());
			ImageText.DrawText(e.Graphics, s, bounds, font, base.BackgroundElement.Color.ForeColor, format);
		}

		private Image GetVisibleImage()
		{
			// Returns the legend image for the shown or hidden state, or null when that image is
			// not set. In that case no visibility icon is drawn and the scale text drops below the
			// title.
			if (_theme.Visible)
			{
				if (MapLegend.ThemeVisibleImage != null)
					return MapLegend.ThemeVisibleImage;
			}
			else
			{
				if (MapLegend.ThemeHideImage != null)
					return MapLegend.ThemeHideImage;
			}
			return null;
		}

		public override int GetItemHeight()
		{
			return 62;//58 + 4px shadow
		}
	}
}
