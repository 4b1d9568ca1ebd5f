using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using it.Soldevia.FX.Themes;

namespace it.Soldevia.FX.Windows.Forms
{
    /// <summary>
    /// Photo viewer: the selected image large, its description under it, and a strip of
    /// thumbnails to pick the image from. Images are known by the id given to AddImage;
    /// RemoveImage moves the later ids down by one, as List.RemoveAt does with indexes.
    /// </summary>
    [ToolboxItem(true)]
    [DefaultEvent("SelectionChanged")]
    public class ThmPhotoGallery : UserControl
    {
        public const int NO_SELECTION_ID = -1;

        public enum StripLocation
        {
            Top,
            Bottom,
            Left,
            Right
        }

        public event EventHandler SelectionChanged;

        private const int ThumbSize = 80;

        private List<FilmstripImage> mImages = new List<FilmstripImage>();
        private int mSelectedImageID = NO_SELECTION_ID;
        private StripLocation mStripLocation = StripLocation.Bottom;
        private PictureBox pctMain;
        private Label lblDescription;
        private FlowLayoutPanel pnlStrip;
        private Color mSelectedColor;

        public ThmPhotoGallery()
        {
            pctMain = new PictureBox();
            pctMain.Dock = DockStyle.Fill;
            pctMain.SizeMode = PictureBoxSizeMode.Zoom;

            lblDescription = new Label();
            lblDescription.Dock = DockStyle.Bottom;
            lblDescription.Height = 24;
            lblDescription.TextAlign = ContentAlignment.MiddleCenter;
            lblDescription.Font = ThemeManager.GetDefaultFont();

            pnlStrip = new FlowLayoutPanel();
            pnlStrip.AutoScroll = true;
            pnlStrip.WrapContents = false;

            ThemeElement link = ThemeManager.Current["MainMenuLinkSelected"];
            mSelectedColor = link != null && !link.Color.GetBackColor().IsEmpty ? link.Color.GetBackColor() : SystemColors.Highlight;

            Controls.Add(pctMain);
            Controls.Add(lblDescription);
            Controls.Add(pnlStrip);
            UpdateStripLocation();
        }

        #region Proprietà

        [DefaultValue(StripLocation.Bottom)]
        [Category("Appearance")]
        public StripLocation ThumbsStripLocation
        {
            get { return mStripLocation; }
            set
            {
                mStripLocation = value;
                UpdateStripLocation();
            }
        }

        /// <summary>
        /// Background of the image area.
        /// </summary>
        [Category("Appearance")]
        public Color ControlBackground
        {
            get { return pctMain.BackColor; }
            set
            {
                pctMain.BackColor = value;
                lblDescription.BackColor = value;
                pnlStrip.BackColor = value;
            }
        }

        /// <summary>
        /// Id of the image shown; NO_SELECTION_ID when none.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int SelectedImageID
        {
            get { return mSelectedImageID; }
            set
            {
                FilmstripImage image = Find(value);
                int id = image == null ? NO_SELECTION_ID : value;
                if (id == mSelectedImageID) return;
                mSelectedImageID = id;
                pctMain.Image = image == null ? null : image.Image;
                lblDescription.Text = image == null ? string.Empty : image.Description;
                foreach (Control thumb in pnlStrip.Controls)
                {
                    thumb.BackColor = ((FilmstripImage)thumb.Tag).Id == id ? mSelectedColor : Color.Transparent;
                    if (((FilmstripImage)thumb.Tag).Id == id) pnlStrip.ScrollControlIntoView(thumb);
                }
                if (SelectionChanged != null) SelectionChanged(this, EventArgs.Empty);
            }
        }

        #endregion

        public void AddImage(int id, Image image, string description)
        {
            FilmstripImage item = new FilmstripImage(id, image, description);
            mImages.Add(item);

            PictureBox thumb = new PictureBox();
            thumb.Size = new Size(ThumbSize, ThumbSize);
            thumb.Padding = new Padding(3);
            thumb.SizeMode = PictureBoxSizeMode.Zoom;
            thumb.Image = image;
            thumb.Tag = item;
            thumb.Cursor = Cursors.Hand;
            thumb.Click += new EventHandler(thumb_Click);
            pnlStrip.Controls.Add(thumb);
        }

        /// <summary>
        /// Removes the image with this id; the images after it take the id before theirs.
        /// </summary>
        public void RemoveImage(int id)
        {
            FilmstripImage item = Find(id);
            if (item == null) return;
            if (id == mSelectedImageID) SelectedImageID = NO_SELECTION_ID;
            mImages.Remove(item);
            foreach (Control thumb in pnlStrip.Controls)
            {
                if (thumb.Tag == item)
                {
                    pnlStrip.Controls.Remove(thumb);
                    thumb.Dispose();
                    break;
                }
            }
            foreach (FilmstripImage other in mImages)
                if (other.Id > id) other.Id = other.Id - 1;
            if (mSelectedImageID > id) mSelectedImageID--;
        }

        public void ClearAllImages()
        {
            SelectedImageID = NO_SELECTION_ID;
            mImages.Clear();
            while (pnlStrip.Controls.Count > 0)
            {
                Control thumb = pnlStrip.Controls[0];
                pnlStrip.Controls.Remove(thumb);
                thumb.Dispose();
            }
        }

        private FilmstripImage Find(int id)
        {
            if (id == NO_SELECTION_ID) return null;
            foreach (FilmstripImage item in mImages)
                if (item.Id == id) return item;
            return null;
        }

        void thumb_Click(object sender, EventArgs e)
        {
            SelectedImageID = ((FilmstripImage)((Control)sender).Tag).Id;
        }

        private void UpdateStripLocation()
        {
            switch (mStripLocation)
            {
                case StripLocation.Top: pnlStrip.Dock = DockStyle.Top; break;
                case StripLocation.Left: pnlStrip.Dock = DockStyle.Left; break;
                case StripLocation.Right: pnlStrip.Dock = DockStyle.Right; break;
                default: pnlStrip.Dock = DockStyle.Bottom; break;
            }
            bool horizontal = pnlStrip.Dock == DockStyle.Top || pnlStrip.Dock == DockStyle.Bottom;
            pnlStrip.FlowDirection = horizontal ? FlowDirection.LeftToRight : FlowDirection.TopDown;
            if (horizontal) pnlStrip.Height = ThumbSize + SystemInformation.HorizontalScrollBarHeight + 8;
            else pnlStrip.Width = ThumbSize + SystemInformation.VerticalScrollBarWidth + 8;
        }
    }
}
