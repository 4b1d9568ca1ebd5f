/*
 * Paints cell contents for the list. BaseRenderer draws the text on one line with the column's
 * alignment. HighlightTextRenderer first fills the area behind each match of a search text, then
 * lets the base draw the text over it. ImageRenderer draws the cell's aspect value as a picture
 * scaled to fit.
 */
#region @using

using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

#endregion

namespace it.Soldevia.FX.Windows.Forms.ListView
{
    /// <summary>
    /// Draws the content of a cell; the list has already painted its background, check box and image.
    /// </summary>
    public abstract class BaseRenderer
    {
        public virtual void Render( Graphics g, Rectangle r, OLVColumn column, object rowObject, string text, Font font, Color foreColor )
        {
            TextRenderer.DrawText( g, text, font, r, foreColor, GetTextFlags( column ) );
        }

        protected static TextFormatFlags GetTextFlags( OLVColumn column )
        {
            // NoPrefix keeps an & in the text as a visible character instead of an underline
            // marker; EndEllipsis ends text that is too long with "...".
            TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix | TextFormatFlags.NoPadding;
            if( column.TextAlign == HorizontalAlignment.Center ) flags |= TextFormatFlags.HorizontalCenter;
            if( column.TextAlign == HorizontalAlignment.Right ) flags |= TextFormatFlags.Right;
            return flags;
        }
    }

    /// <summary>
    /// Draws the text with every occurrence of TextToHighlight (case-insensitive) on a coloured background.
    /// </summary>
    public class HighlightTextRenderer : BaseRenderer
    {
        private string textToHighlight;
        /// <summary>
        /// Partly transparent (alpha 150 of 255), so the row's background shows through the fill.
        /// </summary>
        private Color highlightColor = Color.FromArgb( 150, 255, 222, 90 );

        public HighlightTextRenderer()
        {
        }

        public HighlightTextRenderer( string textToHighlight )
        {
            this.textToHighlight = textToHighlight;
        }

        public string TextToHighlight
        {
            get { return textToHighlight; }
            set { textToHighlight = value; }
        }

        public override void Render( Graphics g, Rectangle r, OLVColumn column, object rowObject, string text, Font font, Color foreColor )
        {
            if( !String.IsNullOrEmpty( textToHighlight ) && !String.IsNullOrEmpty( text ) )
            {
                TextFormatFlags flags = GetTextFlags( column );
                Size proposed = new Size( int.MaxValue, r.Height );
                // The text's drawn width, capped at the cell width, places its left edge: for a
                // 100-wide cell and 60-wide text, right alignment starts at r.Right - 60 and
                // centring at r.X + 20.
                int textWidth = Math.Min( TextRenderer.MeasureText( g, text, font, proposed, flags ).Width, r.Width );
                int x = r.X;
                if( column.TextAlign == HorizontalAlignment.Center ) x += ( r.Width - textWidth ) / 2;
                if( column.TextAlign == HorizontalAlignment.Right ) x = r.Right - textWidth;

                using( SolidBrush brush = new SolidBrush( highlightColor ) )
                {
                    int start = text.IndexOf( textToHighlight, StringComparison.CurrentCultureIgnoreCase );
                    while( start >= 0 )
                    {
                        // A match spans from the width of the text before it to the width of the
                        // text through its end, both measured with the same flags as the drawing.
                        int left = start == 0 ? 0 : TextRenderer.MeasureText( g, text.Substring( 0, start ), font, proposed, flags ).Width;
                        int right = TextRenderer.MeasureText( g, text.Substring( 0, start + textToHighlight.Length ), font, proposed, flags ).Width;
                        // Each box is clipped to the cell and inset one pixel at top and bottom.
                        Rectangle match = Rectangle.Intersect( new Rectangle( x + left, r.Y + 1, right - left, r.Height - 2 ), r );
                        g.FillRectangle( brush, match );
                        // The search resumes after the match, so occurrences never overlap: in
                        // "aaa", "aa" is highlighted once.
                        start = text.IndexOf( textToHighlight, start + textToHighlight.Length, StringComparison.CurrentCultureIgnoreCase );
                    }
                }
            }
            base.Render( g, r, column, rowObject, text, font, foreColor );
        }
    }

    /// <summary>
    /// Draws the aspect itself as an image: an Image or the bytes of an image file.
    /// Internal: the GIS layer has a public ImageRenderer of its own.
    /// </summary>
    internal class ImageRenderer : BaseRenderer
    {
        public override void Render( Graphics g, Rectangle r, OLVColumn column, object rowObject, string text, Font font, Color foreColor )
        {
            // The text argument is ignored; the aspect is read again from the model.
            object aspect = column.GetValue( rowObject );
            byte[] bytes = aspect as byte[];
            // Bytes are decoded into an image owned here and disposed after drawing, while an
            // Image aspect is drawn and left to its owner. An empty array, like any other value,
            // draws nothing.
            if( bytes != null && bytes.Length > 0 )
            {
                using( Image image = Image.FromStream( new MemoryStream( bytes ) ) )
                    DrawImage( g, r, image );
                return;
            }
            Image picture = aspect as Image;
            if( picture != null ) DrawImage( g, r, picture );
        }

        private static void DrawImage( Graphics g, Rectangle r, Image image )
        {
            // Shrinks to fit but never enlarges: a 200x100 image in a 50x40 cell gets scale 0.25,
            // is drawn at 50x25 and centred 7 down.
            float scale = Math.Min( 1f, Math.Min( (float) r.Width / image.Width, (float) r.Height / image.Height ) );
            int width = (int) ( image.Width * scale );
            int height = (int) ( image.Height * scale );
            g.DrawImage( image, r.X + ( r.Width - width ) / 2, r.Y + ( r.Height - height ) / 2, width, height );
        }
    }
}
