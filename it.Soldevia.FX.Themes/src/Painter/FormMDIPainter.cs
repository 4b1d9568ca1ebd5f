/*
 * Extends the form painter for the MDI main form by hooking the form's MdiClient, the child
 * control that hosts the MDI children. The client is found among the form's controls at
 * construction or when it is added later, and AttachClient moves the Paint and Resize handlers
 * from any earlier client to the new one. Client_Paint draws the application image over the client
 * area, and changing the image or its alignment repaints an attached client.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using it.Soldevia.FX.Utils.Drawing;

namespace it.Soldevia.FX.Themes.Painter
{
    /// <summary>
    /// Painter of the MDI main form: the MDI client area takes the element's back colour and shows
    /// the application image at the given alignment. The caption search box belongs to a painted frame: with the system frame
    /// it is not shown and ExecuteSearch is not raised.
    /// </summary>
    public class FormMDIPainter : FormPainter
    {
        private Image mApplicationImage;
        private ContentAlignment mApplicationImageAlign = ContentAlignment.BottomLeft;
        private bool mShowSearchBox;
        private MdiClient mClient;

        public event EventHandler ExecuteSearch;

        public FormMDIPainter(Control owner, ThemeSkin theme, string elementName) : base(owner, theme, elementName)
        {
            // Subscribing before the scan also catches a client created after the painter; if
            // several clients appear, the last one attached keeps the handlers.
            owner.ControlAdded += new ControlEventHandler(Owner_ControlAdded);
            foreach (Control c in owner.Controls)
                if (c is MdiClient) AttachClient((MdiClient)c);
        }

        public override void Dispose()
        {
            // A new delegate for the same method and instance compares equal, so this removes the
            // handler added in the constructor.
            Owner.ControlAdded -= new ControlEventHandler(Owner_ControlAdded);
            // Detaches Paint and Resize from the client so it no longer calls into this painter.
            AttachClient(null);
            ExecuteSearch = null;
            base.Dispose();
        }

        public Image ApplicationImage
        {
            get { return mApplicationImage; }
            set
            {
                mApplicationImage = value;
                if (mClient != null) mClient.Invalidate();
            }
        }

        public ContentAlignment ApplicationImageAlign
        {
            get { return mApplicationImageAlign; }
            set
            {
                mApplicationImageAlign = value;
                if (mClient != null) mClient.Invalidate();
            }
        }

        public bool ShowSearchBox
        {
            get { return mShowSearchBox; }
            set { mShowSearchBox = value; }
        }

        private void Owner_ControlAdded(object sender, ControlEventArgs e)
        {
            if (e.Control is MdiClient) AttachClient((MdiClient)e.Control);
        }

        private void AttachClient(MdiClient client)
        {
            if (mClient != null)
            {
                mClient.Paint -= new PaintEventHandler(Client_Paint);
                mClient.Resize -= new EventHandler(Client_Resize);
            }
            mClient = client;
            if (mClient != null)
            {
                // The client takes the element's colour only when the theme gives one; otherwise
                // it keeps its own.
                if (Element != null && !Element.Color.BackColor.IsEmpty) mClient.BackColor = Element.Color.BackColor;
                mClient.Paint += new PaintEventHandler(Client_Paint);
                mClient.Resize += new EventHandler(Client_Resize);
            }
        }

        private void Client_Resize(object sender, EventArgs e)
        {
            // The image's place is worked out from the whole client rectangle, so the whole area
            // is repainted on each resize and no copy is left at its old place.
            mClient.Invalidate();
        }

        private void Client_Paint(object sender, PaintEventArgs e)
        {
            if (mApplicationImage != null)
                ImageText.DrawImage(e.Graphics, mApplicationImage, mClient.ClientRectangle, mApplicationImageAlign, 8);
        }
    }
}
