/*
 * A transparent, self-painted panel that arranges square BubbleMenuItem bubbles in a row along one
 * edge, enlarges hovered and selected bubbles, and raises events when a click selects or clears a
 * bubble. The bubbles live in mItems. CalculateItemsBounds places them all at ItemSmallSize, while
 * AlignItems sizes each one by its Selected and Hover flags. Mouse move and leave update the Hover
 * flags, then either hand HoverItemSize to a Transition aimed at ItemMaxSize or realign at once;
 * the HoverItemSize setter realigns and repaints. Mouse up toggles the bubble under the pointer,
 * clears the others and updates _selectedItem.
 */
namespace it.Soldevia.FX.Windows.Forms
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System;
    using it.Soldevia.FX.Utils.Drawing;
    using it.Soldevia.FX.Windows.Transitions;
    using System.Drawing.Drawing2D;

    /// <summary>
    /// Layout depends on Width, Height, Margin and Padding when a layout method runs, so resizing
    /// the panel moves nothing until the next AddMenuItem, MaxSizeItems, hover change or click.
    /// </summary>
    public class ThmBubbleMenu : Panel 
    {
        #region Eventi

        public delegate void SelectedBubbleItemEventHandler();
        /// <summary>
        /// Raised by OnMouseUp after _selectedItem is set, so handlers can read SelectedItem for
        /// the bubble just chosen.
        /// </summary>
        public event SelectedBubbleItemEventHandler SelectedBubbleItem;

        public delegate void DeselectedBubbleItemEventHandler();
        /// <summary>
        /// Raised when a click toggles a bubble off or lands on no bubble, after _selectedItem has
        /// been set to null.
        /// </summary>
        public event DeselectedBubbleItemEventHandler DeselectedBubbleItem;
        #endregion
        /// <summary>
        /// Bubble reported by SelectedItem. It is null when nothing is selected and is kept in step
        /// only by OnMouseUp and the SelectedItem setter.
        /// </summary>
        private BubbleMenuItem _selectedItem;

        #region Variabili

        /// <summary>
        /// Voci dell'oggetto
        /// </summary>
        private List<BubbleMenuItem> mItems = new List<BubbleMenuItem>();
        #endregion

        public ThmBubbleMenu()
        {
            this.SetStyle(ControlStyles.StandardClick, false);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.UserMouse | ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.Opaque, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.BackColor = Color.Transparent;
            // Hovered bubbles start with no enlargement; only the hover transition raises
            // mHoverItemSize above the small size.
            mHoverItemSize = mSmallSize;
        }

        #region metodi pubblici

        /// <summary>
        /// Aggiunge una nuova voce di MenuRadiale
        /// </summary>
        public void AddMenuItem(BubbleMenuItem item)
        {
            if (mItems == null) mItems = new List<BubbleMenuItem>();
            int x = this.Margin.Left;
            int y = this.Margin.Top;

            if (mItems.Count > 0)
            {
                // Provisional spot just right of the last bubble. With Margin.Left 3, Padding.Left
                // 0 and small size 48, the second bubble gets x = 3 + 48 = 51.
                // CalculateItemsBounds then overwrites it.
                x = mItems[mItems.Count - 1].Bounds.X + mSmallSize + this.Padding.Left;
            }
            item.Bounds = new Rectangle(x, y, mSmallSize, mSmallSize);
            mItems.Add(item);
            // Recomputes every bubble at the small size, so any hover or selection enlargement is
            // dropped from the bounds until the next AlignItems.
            CalculateItemsBounds();
        }

        #region proprietà
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int HoverItemSize
        {
            get { return mHoverItemSize; }
            set
            {
                // Skipping equal values avoids a relayout and repaint on every animation step that
                // does not change the size.
                if (value == mHoverItemSize) return;

                mHoverItemSize = value;
                if (mItems == null) return;
                // Only bubbles that are hovered and not selected take the new size; selected ones
                // stay at ItemMaxSize.
                AlignItems();
                InvalidateEx();
            }
        }

        [DefaultValue(56)]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int ItemMaxSize
        {
            get { return mMaxSize; }
            set
            {
                // No relayout here; the new size takes effect on the next AlignItems or
                // CalculateItemsBounds.
                mMaxSize = value;
            }
        }

        [DefaultValue(48)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        public int ItemSmallSize
        {
            get { return mSmallSize; }
            // Resetting the hover size makes the next hover animation start from the new small
            // size.
            set { mSmallSize = value; mHoverItemSize = mSmallSize; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue(4)]
        [Browsable(true)]
        public int ItemSpacing
        {
            get { return mItemSpacing; }
            set
            {
                // Used only with right alignment. Left and other alignments separate bubbles by
                // Padding.Left instead.
                mItemSpacing = value;
            }
        }

        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue(ContentAlignment.BottomLeft)]
        public ContentAlignment ItemAlignment
        {
            get { return mItemAlignment; }

            set
            {
                if (mItemAlignment == value) return;
                // No relayout here; the alignment applies on the next layout pass.
                mItemAlignment = value;
            }
        }


        #endregion
        /// <summary>
        /// Restituisce la lunghezza del menu dopo aver evidenziato l'ultimo elemento alC100%
        /// </summary>
        public int MaxSizeItems()
        {
            // Relays out at the small size. The result is the last bubble's X plus ItemMaxSize.
            // Example: three bubbles, Margin.Left 3, Padding 0, small 48: last X = 99, so the
            // result is 99 + 56 = 155.
            CalculateItemsBounds();
            int l = 0;
            if (mItems.Count == 0) return 0;
            else
            {
                l = mItems[mItems.Count - 1].Bounds.Width + mItems[mItems.Count - 1].Bounds.X;
                l += mMaxSize - mItems[mItems.Count - 1].Bounds.Width;
                return l;
            }

        }
        #endregion

        #region metodi "privati"
        /// <summary>
        /// Esegue il calcolo della disposizione delle voci
        /// </summary>
        private void CalculateItemsBounds()
        {
            if (mItems == null) return;

            int x = this.Margin.Left;
            // The default baseline is the bottom edge inside the margin; bubbles hang upward from
            // it.
            int y = this.Height - this.Margin.Bottom;
            if (mItemAlignment.IsTop()) y = this.Margin.Top;
            // For right alignment the first bubble starts ItemMaxSize short of the right margin,
            // leaving it room to grow in place.
            if (mItemAlignment.IsRight()) x = this.Width - this.Margin.Right - mMaxSize;
            int itemsize = mSmallSize;
            int iy, ix;
            foreach (BubbleMenuItem item in mItems)
            {
                iy = y - itemsize;
                ix = x;

                if (mItemAlignment.IsTop())
                    iy = y;
                else if (mItemAlignment.IsMiddle())
                    iy = ((this.Height - this.Margin.Bottom) - this.Margin.Top - itemsize) / 2 + this.Margin.Top;


                item.Bounds = new Rectangle(ix, iy, itemsize, itemsize);
                if (mItemAlignment.IsRight())
                    x -= itemsize + mItemSpacing;
                else
                    x += itemsize + this.Padding.Left;
            }
        }

        /// <summary>
        /// Esegue il calcolo della disposizione delle voci tenendo conto
        /// delle voci evidenziate e selezionate
        /// </summary>
        private void AlignItems()
        {
            if (mItems == null) return;

            int x = this.Margin.Left;
            int y = this.Height - this.Margin.Bottom;
            if (mItemAlignment.IsTop()) y = this.Margin.Top;
            if (mItemAlignment.IsRight()) x = this.Width - this.Margin.Right - mMaxSize;

            int itemsize;
            int iy, ix;
            foreach (BubbleMenuItem item in mItems)
            {
                itemsize = mSmallSize;
                if (item.Selected)
                {
                    // Selection takes precedence over hover, so a selected bubble under the
                    // pointer stays at ItemMaxSize.
                    itemsize = mMaxSize;
                }
                else
                {
                    if (item.Hover) itemsize = mHoverItemSize;
                }
                iy = y - itemsize;
                ix = x;
                // Right alignment: every later item ends ItemSpacing left of the one before it.
                if (mItemAlignment.IsRight() && item != mItems[0]) ix = x - itemsize;

                if (mItemAlignment.IsTop())
                    iy = y;
                else if (mItemAlignment.IsMiddle())
                    iy = ((this.Height - this.Margin.Bottom) - this.Margin.Top - itemsize) / 2 + this.Margin.Top;


                // The first right-aligned bubble keeps its left edge fixed and grows into the room
                // reserved at the start. Example: Width 300, Margin.Right 3, max 56: x = 241, a 48
                // bubble spans 241–289, the next x = 237 and its ix = 189.
                item.Bounds = new Rectangle(ix, iy, itemsize, itemsize);
                if (mItemAlignment.IsRight())
                    x = ix - mItemSpacing;
                else
                    x += itemsize + this.Padding.Left;
            }
        }
        #endregion

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x20;  
                return cp;
            }
        }

        /// <summary>
        /// Invalidate only queues a repaint, unlike the Refresh in OnMouseMove, which paints at
        /// once.
        /// </summary>
        protected void InvalidateEx()
        {
            this.Invalidate();
        }
        #region Overrides

        int mSmallSize = 48;
        int mMaxSize = 56;
        int mItemSpacing = 4;
        ContentAlignment mItemAlignment = ContentAlignment.BottomLeft;
        int mHoverItemSize;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Image BackgroundImage
        {
            get
            {
                return base.BackgroundImage;
            }
            set
            {
                base.BackgroundImage = value;
            }
        }


        protected override void OnPaint(PaintEventArgs e)
        {
            //Background
            base.OnPaintBackground(e);


            if (mItems != null)
            {
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBilinear;
                e.Graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
                e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
                using (GraphicsCache cache = new GraphicsCache(e.Graphics))
                {
                    // Bubbles are drawn in list order, so where enlarged bounds overlap, later
                    // bubbles are painted over earlier ones.
                    foreach (BubbleMenuItem item in mItems)
                    {
                       item.Draw(cache);
                    }
                }
            }

        }

        /// <summary>
        /// Left empty so the framework's own background pass does nothing; OnPaint paints the
        /// background itself.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
        }


        protected override void OnMouseLeave(EventArgs e)
        {
            // Acts only if some bubble was hovered, so leaving an idle menu costs no relayout.
            bool upd = false;
            if (mItems != null)
            {
                foreach (BubbleMenuItem item in mItems)
                {
                    if (item.Hover) upd = true;
                    item.Hover = false;

                }

            }
            if (upd)
            {
                // Below the maximum, the size is reset to small and handed to a Transition toward
                // ItemMaxSize. Otherwise the size snaps to small and the layout is rebuilt
                // directly.
                if (mHoverItemSize < mMaxSize)
                {
                    mHoverItemSize = mSmallSize;
                    Transition t = new Transition(new TransitionType_Linear(6, 30));
                    t.add(this, "HoverItemSize", mMaxSize);
                    t.run();

                }
                else
                {
                    mHoverItemSize = mSmallSize;
                    AlignItems();
                    InvalidateEx();
                }
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            bool upd = false;
            if (mItems != null)
            {

                // Reset on every move, so the check below is true whenever ItemSmallSize is less
                // than ItemMaxSize, for example 48 < 56, and each hover change starts a new
                // transition from the small size.
                mHoverItemSize = mSmallSize;

                //Imposto quali oggetti sono hover a true
                foreach (BubbleMenuItem item in mItems)
                {
                    // Hit testing uses the bounds from the last layout, so an enlarged bubble
                    // catches the pointer over its larger area.
                    if (item.Bounds.Contains(e.Location))
                    {
                        // upd is set only when a Hover flag actually flips, so moving within one
                        // bubble does nothing further.
                        if (!item.Hover) upd = true;
                        item.Hover = true;

                    }
                    else
                    {
                        if (item.Hover) upd = true;
                        item.Hover = false;
                    }
                }
                foreach (BubbleMenuItem item in mItems)
                {
                    if (item.Selected)
                    {
                        // While any bubble is selected, the menu repaints immediately with the new
                        // Hover flags but skips realignment and animation.
                        this.Refresh();
                        return;
                    }
                }

            }

            if (upd)
            {
                if (mHoverItemSize < mMaxSize)
                {

                    Transition t = new Transition(new TransitionType_Linear(6, 30));
                    t.add(this, "HoverItemSize", mMaxSize);
                    t.run();
                }
                else
                {
                    AlignItems();
                    InvalidateEx();
                }
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            bool upd = false;
            // itemSelected counts the bubbles passed, so a click on the third bubble leaves
            // actualItem = 2.
            int itemSelected = 0;
            int actualItem = -1;
            if (mItems != null)
            {
                BubbleMenuItem item;
                //Imposto quali oggetti sono selezionati a true
                foreach (BubbleMenuItem tm in mItems)
                {
                    item = (BubbleMenuItem)tm;
                    // Only the first bubble containing the point is toggled, because the loop
                    // breaks on it.
                    if ((item.Bounds.Contains(e.Location)))
                    {
                        upd = true;
                        item.Selected = !item.Selected;
                        actualItem = itemSelected;
                        break;
                    }
                    itemSelected++;
                }
                if (actualItem != -1)
                {
                    //Deseleziono gli altri
                    itemSelected = 0;
                    // Clears every other bubble, so at most one bubble is Selected after a hit.
                    foreach (BubbleMenuItem tm in mItems)
                    {
                        item = (BubbleMenuItem)tm;
                        if (itemSelected != actualItem)
                        {
                            if (item.Selected)
                                item.Selected = false;
                        }
                        itemSelected++;
                    }
                    if (mItems[actualItem].Selected)
                    {
                        _selectedItem = mItems[actualItem];
                        if (SelectedBubbleItem != null)
                            SelectedBubbleItem();
                    }
                    else
                    {
                        _selectedItem = null;
                        if (DeselectedBubbleItem != null)
                            DeselectedBubbleItem();
                    }
                }
                else
                {
                    // A release over empty space sets _selectedItem to null and raises
                    // DeselectedBubbleItem even if nothing was selected before. upd stays false,
                    // so no relayout follows.
                    _selectedItem = null;
                    if (DeselectedBubbleItem != null)
                        DeselectedBubbleItem();
                }
            }
            if (upd)
            {
                // Realigns so a newly selected bubble grows to ItemMaxSize and a deselected one
                // shrinks back.
                AlignItems();
                InvalidateEx();
            }
        }
        #endregion

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BubbleMenuItem SelectedItem
        {
            get { return _selectedItem; }
            // Marks only the bubble equal to value as Selected; null clears all of them. Neither
            // event is raised, and the layout is rebuilt to match.
            set 
            {
                foreach (BubbleMenuItem itm in mItems)
                {
                    if (itm==value) itm.Selected = true;
                    else itm.Selected = false;
                }
                _selectedItem = value;
                AlignItems();
                InvalidateEx();
            }
        }

        /// <summary>
        /// The base method is not called, so the MouseEnter event is not raised to subscribers.
        /// </summary>
        protected override void  OnMouseEnter(EventArgs e)
        {
            //Este per evitare il cambiamente del bakground
        }
    }
}
