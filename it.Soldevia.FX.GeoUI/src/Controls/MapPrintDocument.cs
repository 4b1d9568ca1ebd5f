using System;
using System.Drawing;
using System.Drawing.Printing;

namespace it.Soldevia.FX.GeoUI.Controls
{
    /// <summary>
    /// Documento di stampa della vista: una pagina con l'immagine corrente della mappa, adattata ai
    /// margini senza deformarla e centrata, con la cornice.
    /// </summary>
    public class MapPrintDocument : PrintDocument
    {
        private GeoView _geoview;

        public MapPrintDocument(GeoView geoview)
        {
            _geoview = geoview;
            this.DocumentName = geoview.Map != null && !string.IsNullOrEmpty(geoview.Map.Description) ? geoview.Map.Description : "Mappa";
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            // L'immagine dell'ultimo disegno della vista comprende gli oggetti temporanei.
            Bitmap img = _geoview.CurrentBufferAfterDraw != null ? _geoview.CurrentBufferAfterDraw : _geoview.ActiveDevice.Buffer;
            Rectangle r = e.MarginBounds;
            double k = Math.Min((double)r.Width / img.Width, (double)r.Height / img.Height);
            int w = (int)(img.Width * k);
            int h = (int)(img.Height * k);
            Rectangle dest = new Rectangle(r.X + (r.Width - w) / 2, r.Y + (r.Height - h) / 2, w, h);
            e.Graphics.DrawImage(img, dest);
            e.Graphics.DrawRectangle(Pens.Black, dest);
            e.HasMorePages = false;
        }
    }
}
