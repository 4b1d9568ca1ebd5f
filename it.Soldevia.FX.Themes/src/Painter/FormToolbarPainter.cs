/*
 * Adds an application image to the form painter, drawn in the client background after the base
 * fill, and invalidates the form when the image or its alignment changes once its handle exists.
 */
using System.Drawing;
using System.Windows.Forms;
using it.Soldevia.FX.Utils.Drawing;

namespace it.Soldevia.FX.Themes.Painter
{
    /// <summary>Painter of the toolbar forms: the application image is drawn on the client background at the given alignment.</summary>
    public class FormToolbarPainter : FormPainter
    {
        private Image mApplicationImage;
        private ContentAlignment mApplicationImageAlign = ContentAlignment.BottomLeft;

        public FormToolbarPainter(Control owner, ThemeSkin theme, string elementName) : base(owner, theme, elementName)
        {
        }

        public Image ApplicationImage
        {
            get { return mApplicationImage; }
            set
            {
                mApplicationImage = value;
                if (Owner.IsHandleCreated) Owner.Invalidate();
            }
        }

        public ContentAlignment ApplicationImageAlign
        {
            get { return mApplicationImageAlign; }
            set
            {
                mApplicationImageAlign = value;
                if (Owner.IsHandleCreated) Owner.Invalidate();
            }
        }

        public override bool RequirePaintBackground
        {
            // An image alone is enough to need background painting, even without a gradient, since
            // the image is drawn only in DrawBackground.
            get { return mApplicationImage != null || base.RequirePaintBackground; }
        }

        public override void DrawBackground(PaintEventArgs e)
        {
            // The base fill and background image go first, so the application image ends up on top
            // of them.
            base.DrawBackground(e);
            if (mApplicationImage != null)
                ImageText.DrawImage(e.Graphics, mApplicationImage, Owner.ClientRectangle, mApplicationImageAlign, 8);
        }
    }
}
