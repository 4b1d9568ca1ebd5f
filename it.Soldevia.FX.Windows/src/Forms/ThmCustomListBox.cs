using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using it.Soldevia.FX.Themes;
using it.Soldevia.FX.Themes.Painter;
using it.Soldevia.FX.Utils.Drawing;

namespace it.Soldevia.FX.Windows.Forms
{
    /// <summary>
    /// List of CustomItem: each item gives its own height and draws itself. With
    /// ActivateInternalDrag the user reorders the items by dragging them; OrderListChange is then
    /// raised.
    /// </summary>
    [ToolboxItem(true)]
    public class ThmCustomListBox : ListBox
    {
        #region CustomItem

        /// <summary>
        /// An element of the list: it draws its background (DrawItem) and its content
        /// (DrawItemContent) in the bounds the list gives it.
        /// </summary>
        public abstract class CustomItem
        {
            private string mText;
            private Rectangle mBounds;
            private ThemeElement mBackgroundElement;
            private ThemeElement mSelectedElement;

            protected CustomItem()
            {
                mBackgroundElement = ThemeManager.Current["MainMenu"];
                mSelectedElement = ThemeManager.Current["MainMenuLinkSelected"];
            }

            public virtual string Text
            {
                get { return mText; }
                set { mText = value; }
            }

            /// <summary>
            /// Where the item was last drawn, in list coordinates.
            /// </summary>
            public Rectangle Bounds
            {
                get { return mBounds; }
                set { mBounds = value; }
            }

            /// <summary>
            /// Theme element of the item's background; its colours are those of the item.
            /// </summary>
            public ThemeElement BackgroundElement
            {
                get { return mBackgroundElement; }
                set { mBackgroundElement = value; }
            }

            /// <summary>
            /// Draws the background: the selected element for a selected item, the background
            /// element otherwise.
            /// </summary>
            public virtual void DrawItem(DrawItemEventArgs e)
            {
                bool selected = (e.State & DrawItemState.Selected) != 0;
                ThemeElement element = selected ? mSelectedElement : mBackgroundElement;
                if (element == null)
                {
                    e.DrawBackground();
                    return;
                }
                using (SolidBrush back = new SolidBrush(e.BackColor)) e.Graphics.FillRectangle(back, e.Bounds);
                using (GraphicsCache cache = new GraphicsCache(e.Graphics))
                {
                    Rectangle r = e.Bounds;
                    r.X += 2;
                    r.Width -= 2;
                    element.Bounds = r;
                    element.ImageIndex = 0;
                    ObjectPainter.DrawObject(cache, ThemeElementPainter.Default, element);
                }
            }

            public virtual void DrawItemContent(DrawItemEventArgs e)
            {
                Color fore = mBackgroundElement != null ? mBackgroundElement.Color.ForeColor : e.ForeColor;
                TextRenderer.DrawText(e.Graphics, Text, e.Font, e.Bounds, fore, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }

            public virtual int GetItemHeight()
            {
                return ThemeManager.DefaultControlHeight;
            }

            public override string ToString()
            {
                return Text;
            }
        }

        #endregion

        public delegate void OrderListChangeEventHandler();
        public event OrderListChangeEventHandler OrderListChange;

        private bool mActivateInternalDrag = false;
        private int mSpacing = 0;
        private int mDragIndex = -1;
        private Rectangle mDragBox = Rectangle.Empty;

        public ThmCustomListBox()
        {
            this.DrawMode = DrawMode.OwnerDrawVariable;
            this.Font = ThemeManager.GetDefaultFont();
            this.BorderStyle = BorderStyle.None;
        }

        /// <summary>
        /// Lets the user move the items by dragging them.
        /// </summary>
        [DefaultValue(false)]
        public bool ActivateInternalDrag
        {
            get { return mActivateInternalDrag; }
            set
            {
                mActivateInternalDrag = value;
                AllowDrop = value;
            }
        }

        /// <summary>
        /// Pixels left free under each item.
        /// </summary>
        [DefaultValue(0)]
        public int Spacing
        {
            get { return mSpacing; }
            set
            {
                mSpacing = value;
                RefreshItems();
            }
        }

        public void RefreshSelectedItem()
        {
            if (SelectedIndex < 0) return;
            Invalidate(GetItemRectangle(SelectedIndex));
        }

        public void RemoveSelected()
        {
            int index = SelectedIndex;
            if (index < 0) return;
            Items.RemoveAt(index);
            if (Items.Count > 0) SelectedIndex = Math.Min(index, Items.Count - 1);
        }

        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            CustomItem item = e.Index >= 0 && e.Index < Items.Count ? Items[e.Index] as CustomItem : null;
            if (item != null) e.ItemHeight = item.GetItemHeight() + mSpacing;
            else e.ItemHeight = Font.Height + mSpacing;
            base.OnMeasureItem(e);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (e.Index < 0 || e.Index >= Items.Count) return;
            CustomItem item = Items[e.Index] as CustomItem;
            Rectangle r = e.Bounds;
            using (SolidBrush back = new SolidBrush(BackColor)) e.Graphics.FillRectangle(back, r);
            r.Height -= mSpacing;
            DrawItemEventArgs args = new DrawItemEventArgs(e.Graphics, e.Font, r, e.Index, e.State, e.ForeColor, e.BackColor);
            if (item == null)
            {
                args.DrawBackground();
                TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), e.Font, r, e.ForeColor, TextFormatFlags.VerticalCenter);
                return;
            }
            item.Bounds = r;
            item.DrawItem(args);
            item.DrawItemContent(args);
        }

        #region Drag interno

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            mDragIndex = -1;
            if (!mActivateInternalDrag || e.Button != MouseButtons.Left) return;
            mDragIndex = IndexFromPoint(e.Location);
            Size dragSize = SystemInformation.DragSize;
            mDragBox = new Rectangle(e.X - dragSize.Width / 2, e.Y - dragSize.Height / 2, dragSize.Width, dragSize.Height);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (mDragIndex < 0 || (e.Button & MouseButtons.Left) == 0 || mDragBox.Contains(e.Location)) return;
            int index = mDragIndex;
            mDragIndex = -1;
            DoDragDrop(Items[index], DragDropEffects.Move);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            mDragIndex = -1;
        }

        protected override void OnDragOver(DragEventArgs e)
        {
            base.OnDragOver(e);
            e.Effect = mActivateInternalDrag && GetDraggedItem(e) != null ? DragDropEffects.Move : DragDropEffects.None;
        }

        protected override void OnDragDrop(DragEventArgs e)
        {
            base.OnDragDrop(e);
            object item = GetDraggedItem(e);
            if (!mActivateInternalDrag || item == null) return;

            int target = IndexFromPoint(PointToClient(new Point(e.X, e.Y)));
            if (target < 0 || target >= Items.Count) target = Items.Count - 1;
            int source = Items.IndexOf(item);
            if (source == target) return;

            BeginUpdate();
            Items.RemoveAt(source);
            Items.Insert(target, item);
            SelectedIndex = target;
            EndUpdate();

            if (OrderListChange != null) OrderListChange();
        }

        private object GetDraggedItem(DragEventArgs e)
        {
            foreach (string format in e.Data.GetFormats())
            {
                object item = e.Data.GetData(format);
                if (item != null && Items.Contains(item)) return item;
            }
            return null;
        }

        #endregion
    }
}
