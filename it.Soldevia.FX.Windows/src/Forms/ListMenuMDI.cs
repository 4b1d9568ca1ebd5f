/*
 * Renders a scrollable, drill-down menu on a Windows Forms user control. The items of the current
 * level are laid out either as a single-column list or as a two-column grid, then painted by each
 * item's own Draw method inside a clipped area, with hover and click driven by the mouse. Clicking
 * an item that has sub-items pushes the current level and its caption onto two parallel stacks,
 * swaps in the sub-items with a back item at their head, and raises ListMenuItemClick; clicking
 * the back item pops both stacks. Vertical scrolling is shared by a themed scroll bar and by mouse
 * dragging through one negative offset, _OffsetY. Layout (OnResize, UpdateListMenuItems) must run
 * before painting, since hit-testing and drawing both read each item's ItemRectangle.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;

using it.Soldevia.FX.Themes;
using it.Soldevia.FX.Themes.Controls;

namespace it.Soldevia.FX.Windows.Forms
{
    /// <summary>
    /// ListMenuMDI
    /// </summary>
    [ToolboxItem(true)]
    [DefaultEvent("ListMenuItemClick")]
    public class ListMenuMDI : UserControl
    {
        #region Eventi

        /// <summary>
        /// Delegato dell'evento Click di un elemento del ListMenuMDI
        /// </summary>
        /// <param name="e">ListMenuMDIItem selezionato</param>
        public delegate void ListMenuItemClickHandler(ListMenuItemMDI e);

        /// <summary>
        /// Backing delegate for ListMenuItemClick; it is null while nobody is subscribed.
        /// </summary>
        ListMenuItemClickHandler fu;
        /// <summary>
        /// Evento scatenato quando l'utente seleziona un elemento
        /// </summary>
        public event ListMenuItemClickHandler ListMenuItemClick
        {
            // Synchronized locks on the control instance, so concurrent subscribe and unsubscribe
            // calls cannot lose a handler while the delegate is being recombined.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                fu += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                fu -= value;
            }
        }

        /// <summary>
        /// Invokes every subscribed handler with the clicked item; it does nothing when fu is null.
        /// </summary>
        private void OnListMenuItemClick(ListMenuItemMDI e)
        {
            if (fu != null)
                fu(e);
        }


        #endregion

        /// <summary>
        /// Rectangle the items are laid out in and painted through, used as the paint clip. It
        /// starts 3px from the left edge, or 5px plus the scroll bar's width when the bar is shown,
        /// and keeps 1px from the top and the bottom.
        /// </summary>
        Rectangle _MenuItemArea;
        /// <summary>
        /// Mouse position at button press; the drag distance is measured from this point.
        /// </summary>
        Point _pntStartDrag;
        Point _pntEndDrag;
        /// <summary>
        /// Size at the previous OnSizeChanged, used to work out how much the height grew.
        /// </summary>
        Size _oldSize ;
        /// <summary>
        /// Set on mouse down; a drag only begins once the pointer then moves vertically.
        /// </summary>
        bool _startDragging = false;
        bool _dragging = false;
        /// <summary>
        /// True only while the content is taller than the item area, as decided by
        /// UpdateVisibleScrollBar; while it is false, dragging is ignored.
        /// </summary>
        bool _draggable = false;
        /// <summary>
        /// Stack of the menu levels above the current one; LoadPresiousSubMenuItems restores its
        /// top.
        /// </summary>
        List<ListMenuItemsMDI> _presiousListMenu = new List<ListMenuItemsMDI>();
        /// <summary>
        /// Captions kept parallel to _presiousListMenu; both stacks are pushed and popped together,
        /// so their counts stay equal.
        /// </summary>
        List<string> _presiousTextMenu = new List<string>();
        /// <summary>
        /// Vertical scroll offset in pixels: 0 at the top and negative when scrolled down. The
        /// scroll bar's Value holds its negation.
        /// </summary>
        int _OffsetY = 0;
        /// <summary>
        /// Offset captured when a drag starts or when the scroll bar moves; drag distances are
        /// added to it.
        /// </summary>
        int _OldOffsetY = 0;
        float mFontSizeMenuItem = 8;
        /// <summary>
        /// List-view rows are max(ImageHeight + 4, this) pixels tall.
        /// </summary>
        int mHeightMenuItem = 30;
        eListMenuMode mListMenuMode = eListMenuMode.ListView;
        Color mArrowColor = Color.DarkGray;
        Color mArrowColorSelected = Color.White;
        bool mRendererSeparators = true;
        Color mSeparatorsColorStart = Color.FromArgb(254,254,254);
        Color mSeparatorsColorEnd = Color.FromArgb(192,192,192);
        string mCaptionTextBackItem = "Menu Precedente";
        /// <summary>
        /// Picks a color from InitialCapColor by the upper-cased first character, using its ASCII
        /// code minus 64. For example, 'A' (65) gives entry 1, and 'b' becomes 'B' (66), giving
        /// entry 2.
        /// </summary>
        static public Color GetInitialCapColor(string initialCap)
        {
            // Entry 0 is the fallback whenever the lookup below fails.
            Color c = InitialCapColor[0];

            byte[] ch = Encoding.ASCII.GetBytes(initialCap.ToUpper());

            // A character whose index falls outside the 25 entries (a digit, 'Y', 'Z', or a
            // non-ASCII character encoded as '?') throws here and is swallowed, as does an empty
            // string with no byte, leaving entry 0. A null argument throws at ToUpper, before the
            // try.
            try { c = InitialCapColor[ch[0] - 64]; }
            catch { }

            return c;
        }
        int mImageSize = 32;
        Image mBackImage;
        ContentAlignment mBackImageAlign = ContentAlignment.BottomCenter;

        /// <summary>
        /// Items of the level currently displayed; navigation replaces them with a sub-item
        /// collection or a popped level.
        /// </summary>
        ListMenuItemsMDI items = new ListMenuItemsMDI();
        /// <summary>
        /// Caption of the current level; it stays null at the root until navigation sets it.
        /// </summary>
        string _currentMenuText;
        /// <summary>
        /// While this is true, OnClick returns without acting on hovered items.
        /// </summary>
        bool _isPanning = false;
        bool mShowInitialCap = false;

        /// <summary>
        /// Palette read by GetInitialCapColor, indexed by letter position; it has 25 entries, and
        /// index 0 is the fallback.
        /// </summary>
        public static Color[] InitialCapColor = new Color[]{     Color.FromArgb(95,95,95),
                                                                Color.FromArgb(0,163,0),
                                                                Color.FromArgb(235,60,0),
                                                                Color.FromArgb(227,162,26),
                                                                Color.FromArgb(100,48,1),
                                                                Color.FromArgb(45,137,239),
                                                                Color.FromArgb(255,196,13),
                                                                Color.FromArgb(30,113,69),
                                                                Color.FromArgb(159,0,167),
                                                                Color.FromArgb(96,60,186),
                                                                Color.FromArgb(153,180,51),
                                                                Color.FromArgb(203,145,23),
                                                                Color.FromArgb(173,16,60),
                                                                Color.FromArgb(86,197,255),
                                                                Color.FromArgb(120,86,0),
                                                                Color.FromArgb(215,79,42),
                                                                Color.FromArgb(5,134,154),
                                                                Color.FromArgb(216,100,160),
                                                                Color.FromArgb(193,70,37),
                                                                Color.FromArgb(0,116,121),
                                                                Color.FromArgb(224,182,0),
                                                                Color.FromArgb(100,48,1),
                                                                Color.FromArgb(175,29,0),
                                                                Color.FromArgb(24,152,0),
                                                                Color.FromArgb(0,216,204)
                                                                 };
        /// <summary>
        /// Costruttore
        /// </summary>
        public ListMenuMDI()
        {
            // Creates and adds the scroll bar, which must exist before it is configured below.
            InitializeComponent();

            // The control is user-painted and double-buffered so repeated repaints during a drag
            // do not flicker; ResizeRedraw repaints the whole control on every resize.
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            this.BackColor = Color.Transparent;
            this.Font = ThemeManager.GetDefaultFont();
            // The bar stays hidden until UpdateVisibleScrollBar finds the content taller than the
            // item area.
            thmScrollBar1.Visible = false;
            thmScrollBar1.Scroll += new ScrollEventHandler(thmScrollBar1_Scroll);

            // Baseline for the height change computed in OnSizeChanged.
            _oldSize = this.Size;
        }

        /// <summary>
        /// Keeps the offset in step with the bar: the bar's Value becomes the negated offset, the
        /// items are laid out again, and Refresh paints synchronously instead of waiting for the
        /// next paint message.
        /// </summary>
        void thmScrollBar1_Scroll(object sender, ScrollEventArgs e)
        {
            _OldOffsetY = _OffsetY;
            _OffsetY = thmScrollBar1.Value * -1;
            UpdateListMenuItems();
            Refresh();
        }
        #region Proprietà !!
        /// <summary>
        /// Imposta o ritorna la dimensione del carattere degli elementi del menù
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue(8)]
        [Browsable(true)]
        public float FontSizeMenuItem
        {
            get { return mFontSizeMenuItem; }
            set
            {
                if (value == mFontSizeMenuItem)
                    return;
                mFontSizeMenuItem = value;
                // Pushes the size recursively into every item and sub-item, not just the visible
                // level.
                UpdateListMenuItemsFontSize(items);
            }
        }

        /// <summary>
        /// Imposta o ritorna l'altezza di ogni elemento
        /// </summary>
        [Browsable(true)]
        [DefaultValue(30)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int HeightMenuItem
        {
            get { return mHeightMenuItem; }
            set
            {
                if (value == mHeightMenuItem)
                    return;

                mHeightMenuItem = value;
                // Reapplies the font size through the item tree; the new height itself is read by
                // UpdateVisibleScrollBar and UpdateListMenuItems on the next layout pass.
                UpdateListMenuItemsFontSize(items);
            }
        }

        /// <summary>
        /// Imposta o ritorna la modalità di rendering del menù.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue(eListMenuMode.ListView)]
        public eListMenuMode ListMenuMode
        {
            get { return mListMenuMode; }
            // Switching between list and grid resets scrolling to the top and reruns OnResize,
            // which recomputes the item area, the scroll bar and every item rectangle.
            set { mListMenuMode = value;
            _OffsetY = 0;
            OnResize(EventArgs.Empty);
            Invalidate();
            }
        }
        /// <summary>
        /// Imposta il colore delle frecce del ListMenuMDI
        /// </summary>
        [Description("Colore delle frecce")]
        public Color ArrowColor
        {
            get
            {
                return mArrowColor;
            }
            set
            {
                mArrowColor = value;
                // Only repaints; the arrow colors are read when the arrows are drawn.
                Invalidate();
            }
        }
        /// <summary>
        /// Imposta il colore delle selezioni
        /// </summary>
        [Description("Colore delle frecce selezionate")]
        public Color ArrowColorSelected
        {
            get
            {
                return mArrowColorSelected;
            }
            set
            {
                mArrowColorSelected = value;
                Invalidate();
            }
        }
        /// <summary>
        /// Attiva o disattiva il disegno dei separatori tra un menù e l'altro
        /// </summary>
        [Description("Attiva il disegno dei separatori")]
        [DefaultValue(true)]
        public bool RendererSeparators
        {
            get
            {
                return mRendererSeparators;
            }
            set
            {
                mRendererSeparators = value;
                // Only repaints; the flag is read at draw time.
                Invalidate();
            }
        }

        /// <summary>
        /// Imposta il colore del separatore dei menù
        /// </summary>
        [Description("Primo colore del separatore")]
        public Color SeparatorsColorStart
        {
            get
            {
                return mSeparatorsColorStart;
            }
            set
            {
                mSeparatorsColorStart = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Imposta il colore del separatore dei menù
        /// </summary>
        [Description("Secondo colore del separatore")]
        public Color SeparatorsColorEnd
        {
            get
            {
                return mSeparatorsColorEnd;
            }
            set
            {
                mSeparatorsColorEnd = value;
                Invalidate();
            }
        }
        /// <summary>
        /// Ritorna o imposta il testo che visualizza cche l'elemento per la navigazione
        /// all'indietro
        /// </summary>
        [DefaultValue("Menu Precedente")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string CaptionTextBackItem
        {
            get { return mCaptionTextBackItem; }
            set
            {
                mCaptionTextBackItem = value;
                // The new caption is used only for back items created after this change; a back
                // item already inserted into a sub-item collection keeps its text.
                Invalidate();
            }
        }
        /// <summary>
        /// Imposta o restituisce l'altezza di un'immagine nell' ListMenuMDI
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue(32)]
        public int ImageHeight
        {
            get { return mImageSize; }
            set
            {
                // Sets list row height (ImageHeight + 4) and grid cell height (ImageHeight + 52)
                // at the next layout pass; Invalidate alone repaints without recomputing the item
                // rectangles.
                mImageSize = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Imposta o ritorna la posizione dell'immagine di sfondo
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue(ContentAlignment.BottomCenter)]
        public ContentAlignment BackImageAlign
        {
            get { return mBackImageAlign; }
            set
            {
                mBackImageAlign = value;
                // Applied by DrawBackImage on the next paint.
                Invalidate();
            }
        }

        /// <summary>
        /// Imposta o ritorna l'immagine dello sfondo del menù
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Image BackMenuImage
        {
            get { return mBackImage; }
            set
            {
                mBackImage = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Ritorna la collezione di elementi che compongono il menù
        /// </summary>
        public ListMenuItemsMDI Items
        {
            // Returns the collection currently displayed, which changes as the user moves into and
            // out of submenus.
            get { return items; }
        }
        #endregion

        /// <summary>
        /// Overriding del metodo OnPaint per il rendering del ListMenuMDI
        /// </summary>
        /// <param name="e">Argomenti dell'evento</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Paint errors are written to the debug output and swallowed, so an exception from
            // drawing stops the remaining items but does not escape the paint message.
            try
            {
                base.OnPaint(e);
                
                // The background image is drawn first so the items paint over it.
                DrawBackImage(e.Graphics, this.ClientRectangle);

                // Draw menu items
                
                DrawMenuItemsList(e.Graphics, 0);
            }
            catch (System.Exception Ex)
            {
                Debug.WriteLine(Ex.ToString()); ;
            }
        }

        /// <summary>
        /// Overriding del metodo OnClick
        /// </summary>
        /// <param name="e">Argomenti dell'evento</param>
        protected override void OnClick(EventArgs e)
        {
            // The click is resolved from the hover flags set in OnMouseMove, not from the click
            // position.
            base.OnClick(e);
            
            if (_isPanning)
                return;

            // Check the menu items list to see
            // if there is any item that is hovered
            foreach (ListMenuItemMDI item in items)
                if (item.Hovering)
                {
                    // Check if the hovered item is back menu
                    if (item.IsBackMenuItem)
                        LoadPresiousSubMenuItems();
                    else
                        // Check if the hovered item has next menu
                        // refresh the list and the text
                        if (item.SubItems.Count > 0)
                        {
                            // Navigates first and then notifies, so handlers already see
                            // CurrentMenuText and Items set to the submenu.
                            LoadNextSubMenuItems(item);
                            OnListMenuItemClick(item);
                        }
                        // otherwise, notify that the item was clicked
                        else
                            OnListMenuItemClick(item);
                    // Only the first hovered item is acted on.
                    break;
                }
            
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // When the control is not scrolled there is nothing to compensate, so only the
            // baseline size is updated.
            if (_OffsetY == 0)
            {
                _oldSize = this.Size;
                return;
            }

            // If the control grew taller while scrolled, the offset moves toward 0 by the growth
            // so blank space does not open below the last item. For example, an offset of -50 with
            // 30px of growth becomes -20, while 80px of growth gives +30, which is clamped to 0.
            // Shrinking leaves the offset unchanged.
            int k = this.Size.Height - _oldSize.Height;
            if (k > 0)
            {
                _OffsetY += k;
                if (_OffsetY > 0)
                    _OffsetY = 0;
                Invalidate();
            }
            _oldSize = this.Size;
        }
        /// <summary>
        /// Ritorna il menù corrente
        /// </summary>
        public string CurrentMenuText
        {
            get { return _currentMenuText; }
        }

        /// <summary>
        /// Pushes the current level and caption, makes the item's sub-items current, and lays them
        /// out from the top. It is called only when SubItems.Count &gt; 0, so items[0] exists.
        /// </summary>
        private void LoadNextSubMenuItems(ListMenuItemMDI item)
        {
            _OffsetY = 0;

            // Presious menu
            _presiousListMenu.Add(items);
            _presiousTextMenu.Add(_currentMenuText);

            // Next menu
            _currentMenuText = item.Text;
            // Mirrors the new caption into the parent's SubMenuText, if the parent has that
            // property.
            UpdateParentTextSubMenu(item.Text);
            items = item.SubItems;

            // Check if there isn't the back menu item
            if (!items[0].IsBackMenuItem)
            {
                // The back item is inserted into the sub-item collection itself and stays there,
                // so checking items[0] keeps a later visit from adding a second one.
                ListMenuItemMDI new_item = new ListMenuItemMDI();
                new_item.Text = mCaptionTextBackItem;
                // Matches the font size of the first real item of the level.
                new_item.FontSize = items[0].FontSize;
                new_item.IsBackMenuItem = true;
                items.Insert(new_item, 0);
            }
            // Hover flags belong to the previous layout; clearing them means no item shows as
            // hovered until the mouse moves again.
            ClearHoveringState();

            // Scroll bar visibility must be known before the item area is sized, because a visible
            // bar narrows the area.
            UpdateVisibleScrollBar();
            if (thmScrollBar1.Visible)
                _MenuItemArea = new Rectangle(5+thmScrollBar1.Width, 1, this.Width - 5-thmScrollBar1.Width, this.Height - 2);
            else
                _MenuItemArea = new Rectangle(3, 1, this.Width - 3, this.Height - 2);
            UpdateListMenuItems();
           
            Invalidate();            
        }

        /// <summary>
        /// Looks up a public SubMenuText property on the parent control by reflection and sets it
        /// to the caption, turning null into an empty string. The literal four-character text
        /// backslash-r-backslash-n is replaced by a space. Any exception, including one from a null
        /// Parent, is swallowed.
        /// </summary>
        private void UpdateParentTextSubMenu(string text)
        {
            // User this hack to update SubMenuText property of main class
            try
            {
                Type parentType = Parent.GetType();
                System.Reflection.PropertyInfo myInfo = parentType.GetProperty("SubMenuText");

                // A parent without this property is left untouched.
                if (myInfo != null)
                {
                    // Replace the newline sequence with a space to prevent new line!                     
                    myInfo.SetValue(this.Parent, (text == null) ? "" : text.Replace("\\r\\n", " "), null);
                }
            }
            catch { }

        }

        /// <summary>
        /// Carica l'elemento di menù precedente
        /// </summary>
        /// <returns>True se il caricamento è avvenuto</returns>
        public bool LoadPresiousSubMenuItems()
        {
            // At the root both stacks are empty and nothing changes; the false result tells
            // callers that no level was popped.
            if (_presiousListMenu.Count == 0)
                return false;

            _OffsetY = 0;
            // Restores the most recently pushed level. The text stack is read and popped in the
            // same order, so each level stays paired with its caption.
            items = _presiousListMenu[_presiousListMenu.Count - 1];

            _currentMenuText = _presiousTextMenu[_presiousTextMenu.Count - 1];
            UpdateParentTextSubMenu(_presiousTextMenu[_presiousTextMenu.Count - 1]);
            _presiousTextMenu.RemoveAt(_presiousTextMenu.Count - 1);


            _presiousListMenu.RemoveAt(_presiousListMenu.Count - 1);
            ClearHoveringState();

            UpdateVisibleScrollBar();
            if (thmScrollBar1.Visible)
                _MenuItemArea = new Rectangle(5+thmScrollBar1.Width, 1, this.Width - 5-thmScrollBar1.Width, this.Height - 2);
            else
                _MenuItemArea = new Rectangle(3, 1, this.Width - 3, this.Height - 2); 
            UpdateListMenuItems();
            Invalidate();
            return true;  
           
        }

        private void ClearHoveringState()
        {
            // Invalidates only when at least one flag actually changes; the cursor is reset either
            // way.
            for (int i = 0; i < items.Count; i++)
                if (items[i].Hovering)
                {
                    items[i].Hovering = false;
                    Invalidate();
                }
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Overriding della funzione OnMouseLeave
        /// </summary>
        /// <param name="e">Argomenti dell'evento</param>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // Leaving the control ends any press or drag, so re-entering with the button released
            // cannot resume a drag.
            _startDragging = false;
            _dragging = false;
            ClearHoveringState();
        }
        /// <summary>
        /// Overriding della funzione OnMouseDown
        /// </summary>
        /// <param name="e">Argomenti dell'evento</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            // Records the anchor point; OnMouseMove decides whether the press becomes a drag.
            _startDragging = true;
            _pntStartDrag = e.Location;
            _pntEndDrag = e.Location;
        }
        /// <summary>
        /// Overriding metodo OnMouseUp
        /// </summary>
        /// <param name="e">Argomenti dell'evento</param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            // Clears the drag state; _OffsetY keeps its value, so the content stays where it was
            // dropped.
            _startDragging = false;
            _dragging = false;
            _pntStartDrag = Point.Empty;
            _pntEndDrag = Point.Empty;
        }

        /// <summary>
        /// Overriding dell'evento OnMouseMove
        /// </summary>
        /// <param name="e">Argomenti dell'evento</param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Drag branch: it runs only while the button is held and the pointer has moved
            // vertically away from the press point.
            if (_startDragging)
            {
                if (e.Location.Y != _pntStartDrag.Y)
                {
                    if (_draggable)
                    {
                        if (!_dragging)
                        {
                            // On the first move of a drag, the current offset becomes the base and
                            // any hover highlighting is dropped.
                            _OldOffsetY = _OffsetY;
                            ClearHoveringState();
                        }
                        _dragging = true;
                        _pntEndDrag = e.Location;
                        // Target offset = vertical drag distance + base offset. For example, a
                        // base of -40 with the pointer 25px above the press point gives -65.
                        int offset = _pntEndDrag.Y - _pntStartDrag.Y + _OldOffsetY;
                        ListMenuItemMDI lastItem = items[items.Count-1];
                        // Dragging upward scrolls further only while the last item's bottom still
                        // reaches the bottom of the item area, so the content cannot be pulled
                        // past its end.
                        if (_pntEndDrag.Y - _pntStartDrag.Y < 0)
                        {
                            int height = lastItem.ItemRectangle.Height + lastItem.ItemRectangle.Top;
                            if (height>=_MenuItemArea.Height+_MenuItemArea.Top)
                            {
                                offset = _pntEndDrag.Y - _pntStartDrag.Y + _OldOffsetY;
                                if (offset < 0)
                                    _OffsetY = _pntEndDrag.Y - _pntStartDrag.Y + _OldOffsetY;
                            }
                            Cursor = Cursors.PanNorth;
                        }
                        else
                        {
                            offset = _pntEndDrag.Y - _pntStartDrag.Y + _OldOffsetY;
                            // Dragging downward applies the offset only while it stays negative;
                            // once the target would reach 0 or above, the last applied offset is
                            // kept.
                            if (offset < 0)
                                _OffsetY = _pntEndDrag.Y - _pntStartDrag.Y + _OldOffsetY;
                            Cursor = Cursors.PanSouth;
                        }
                        // Keeps the scroll bar thumb in step with the drag, then lays out and
                        // repaints synchronously; returning here skips hover handling during the
                        // drag.
                        thmScrollBar1.Value = _OffsetY*-1;
                        UpdateListMenuItems();
                        Refresh();
                        return;
                    }
                    else
                        _dragging = false;
                }
           
                // Reached when the press has not moved vertically or the content is not
                // scrollable; the drag state and cursor are reset and hover handling continues.
                _dragging = false;
                Cursor = Cursors.Default;
            }

            
            // Hit-test: the index of the first item whose rectangle contains the pointer, or -1 if
            // there is none.
            int count = -1;

            bool invalidate = false;

            int idxx = 0;
            // Trovo l'elemento
            foreach (ListMenuItemMDI item in items)
            {
                if (item.ItemRectangle.Contains(e.Location))
                {
                    count = idxx;
                    break;
                }
                idxx++;
            }

            // Nessun elemento trovato annullare il "selected"
            if (count == -1)
            {
                // Nothing is under the pointer, so every hover flag is cleared and the default
                // cursor is restored.
                for (int i = 0; i < items.Count; i++)
                {
                    items[i].Hovering = false;

                    Cursor = Cursors.Default;
                    Invalidate();
                }
                return;
            }

            // check if the selected item is in boundary of the 
            // item list
            if (count >= 0 && count < items.Count)
            {
                // Sets hover on the item under the pointer unless it is disabled, clears hover
                // everywhere else, and repaints only if some flag changed. A disabled item under
                // the pointer leaves no item hovered.
                for (int i = 0; i < items.Count; i++)
                {
                    // Check if the current item is visible and is not
                    // the hovering on another item
                    if (i == count)
                    {
                        // Check if the current item isn't disabled
                        if (items[i].Disabled == false)
                        {
                            // Check if it's actually not hovering
                            if (items[i].Hovering == false)
                            {
                                items[i].Hovering = true;
                                Cursor = Cursors.Hand;
                                invalidate = true;
                            }
                        }
                    }
                    else
                    {
                        // Check if it's selected
                        if (items[i].Hovering)
                        {
                            items[i].Hovering = false;
                            invalidate = true;
                        }
                    }
                }

                // Check if it's neccessary to invalidate
                if (invalidate)
                {
                    Invalidate();
                }
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // The area is first set without the scroll bar because UpdateVisibleScrollBar measures
            // against it; it is narrowed afterwards if the bar turns out to be visible.
            _MenuItemArea = new Rectangle(3, 1, this.Width - 3, this.Height - 2);
            UpdateVisibleScrollBar();
            if (thmScrollBar1.Visible)
                _MenuItemArea = new Rectangle(5+thmScrollBar1.Width, 1, this.Width - 5-thmScrollBar1.Width, this.Height - 2);
            else
                _MenuItemArea = new Rectangle(3, 1, this.Width - 3, this.Height - 2);
            // Item rectangles follow the new area width and height.
            UpdateListMenuItems();
        }

        /// <summary>
        /// Depth-first walk that sets FontSize on each item and on every level of SubItems; a null
        /// SubItems ends that branch.
        /// </summary>
        private void UpdateListMenuItemsFontSize(ListMenuItemsMDI _items)
        {
            foreach (ListMenuItemMDI item in _items)
            {
                item.FontSize = mFontSizeMenuItem;

            // Check if the current item has sub items
            if (item.SubItems != null)
                UpdateListMenuItemsFontSize(item.SubItems);
            }
        }

        /// <summary>
        /// Decides whether the content overflows the item area and sets the scroll bar's
        /// visibility, range and value, plus the draggable flag, to match.
        /// </summary>
        private void UpdateVisibleScrollBar()
        {
            int currentY = _OffsetY + 1;
            int maxHeight = 0;
            
            // Any offset from -2 to 0 starts the content at y = 1.
            if (currentY >= -1)
                currentY = 1;

                // Only list mode is measured; in grid mode maxHeight stays 0, so the bar is hidden
                // and dragging is disabled.
                if (mListMenuMode == eListMenuMode.ListView)
                {
                    foreach (ListMenuItemMDI item in items)
                    {

                        // Row height is the larger of the image height plus 4 and HeightMenuItem;
                        // invisible items add nothing.
                        int itemHeight = Math.Max(mImageSize + 4, mHeightMenuItem);
                        if (!item.Visible)
                            continue;
                        // Calculate the item rectangle
                        item.ItemRectangle = new Rectangle(_MenuItemArea.X, currentY, _MenuItemArea.Width, itemHeight);

                        // Sums row heights without the 2px gaps. The rectangles written here all
                        // share one Y value, and UpdateListMenuItems replaces them afterwards.
                        maxHeight += item.ItemRectangle.Height;
                    }
                }
                if (maxHeight > _MenuItemArea.Height)
                {
                    thmScrollBar1.Visible = true;
                    // Scroll range = overflow + 1 + one row height. For example, 10 rows of max(32
                    // + 4, 30) = 36 total 360; with an area 302px high the maximum is 360 - 302 +
                    // 1 + 30 = 89.
                    thmScrollBar1.Maximum = maxHeight - _MenuItemArea.Height + 1 + mHeightMenuItem;
                    thmScrollBar1.Value = _OffsetY*-1;
                    _draggable = true;
                    
                }
                else
                {
                    thmScrollBar1.Visible = false;
                    _draggable = false;
                }  
        }

        /// <summary>
        /// Aggiorna la lista dei menù
        /// </summary>
        public void UpdateListMenuItems()
        {
            // Rows start 1px below the area top, shifted by the scroll offset; offsets from -2 to
            // 0 all give y = 1.
            int currentY = _OffsetY + 1;
            int maxHeight = 0;
            if (currentY >= -1)
                currentY = 1;

            Debug.WriteLine("Y: " + _OffsetY);
            if (mListMenuMode == eListMenuMode.ListView)
            {
                foreach (ListMenuItemMDI item in items)
                {
                    
                    // Each visible row gets the full area width and a 2px gap below it; an item
                    // with Visible false keeps whatever rectangle it had before.
                    int itemHeight = Math.Max(mImageSize + 4, mHeightMenuItem);
                    if (!item.Visible)
                        continue;
                    // Calculate the item rectangle
                    item.ItemRectangle = new Rectangle(_MenuItemArea.X, currentY, _MenuItemArea.Width, itemHeight);
                    
                    // Update the currentY
                    maxHeight += item.ItemRectangle.Height;
                    currentY += item.ItemRectangle.Height+2;
                }
            }
            else
            {
                // Grid mode uses two columns, each half the area width minus 2, with cells
                // ImageHeight + 52 tall and no vertical gap. For example, an area 300px wide with
                // 32px images gives 148x84 cells, and the right column starts 152px from the
                // area's left edge.
                int itemWidth = _MenuItemArea.Width / 2 - 2;
                int itemHeight = mImageSize+52;

                int subCounter = 1;
                foreach(ListMenuItemMDI item in items)
                {
                    if (!item.Visible)
                        continue;
                    // Calculate the item rectangle
                    if ((subCounter % 2) == 0 )
                    {
                        // Even-numbered visible items fill the right column and close the row;
                        // odd-numbered ones start a new row on the left.
                        item.ItemRectangle = new Rectangle(_MenuItemArea.X  + itemWidth + 4, currentY, itemWidth, itemHeight);
                        currentY += item.ItemRectangle.Height;
                    }
                    else
                    {
                        item.ItemRectangle = new Rectangle(_MenuItemArea.X, currentY, itemWidth, itemHeight);
                        maxHeight += item.ItemRectangle.Height;
                    }
                    subCounter++;
                }
            }
        }

        /// <summary>
        /// Imposta o ritorna un valore diverso da zero se nel ListMenuMDI devono essere visualizzate le
        /// iniziali del menu
        /// </summary>
        public bool ShowInitialCap
        {
            get { return mShowInitialCap; }
            set
            {
                // No repaint happens here; the flag is passed to each item's Draw on the next
                // paint.
                mShowInitialCap = value;
            }
        }

        #region Private methods

        private void DrawBackImage(Graphics gfx, Rectangle rc)
        {
            // Without an image, nothing is drawn.
            if (mBackImage == null)
                return;

            int width = mBackImage.Width;
            int height = mBackImage.Height;

            // Calculate the image position
            Rectangle rcImage = new Rectangle(0, 0, width, height);

            // Places the image inside rc with a 2px margin from the edge it is aligned to.
            // Centering uses only rc.Width and rc.Height, which matches a client rectangle whose
            // origin is 0,0. For example, a 332x304 client with a 100x50 image at BottomCenter
            // gives X = 116, Y = 252.
            switch (mBackImageAlign)
            {
                case ContentAlignment.BottomCenter:
                    rcImage.X = (rc.Width / 2) - (width / 2);
                    rcImage.Y = rc.Height - height - 2;
                    break;
                case ContentAlignment.BottomLeft:
                    rcImage.X = rc.Left + 2;
                    rcImage.Y = rc.Height - height - 2;
                    break;
                case ContentAlignment.BottomRight:
                    rcImage.X = rc.Right - width - 2;
                    rcImage.Y = rc.Height - height - 2;
                    break;
                case ContentAlignment.MiddleCenter:
                    rcImage.X = (rc.Width / 2) - (width / 2);
                    rcImage.Y = (rc.Height / 2) - (height / 2);
                    break;
                case ContentAlignment.MiddleLeft:
                    rcImage.X = rc.Left + 2;
                    rcImage.Y = (rc.Height / 2) - (height / 2);
                    break;
                case ContentAlignment.MiddleRight:
                    rcImage.X = rc.Right - width - 2;
                    rcImage.Y = (rc.Height / 2) - (height / 2);
                    break;
                case ContentAlignment.TopCenter:
                    rcImage.X = (rc.Width / 2) - (width / 2);
                    rcImage.Y = rc.Top + 2;
                    break;
                case ContentAlignment.TopLeft:
                    rcImage.X = rc.Left + 2;
                    rcImage.Y = rc.Top + 2;
                    break;
                case ContentAlignment.TopRight:
                    rcImage.X = rc.Right - width - 2;
                    rcImage.Y = rc.Top + 2;
                    break;
            }

            gfx.DrawImage(mBackImage, rcImage);
        }

        private void DrawMenuItemsList(Graphics gfx, float r)
        {
            // Nothing is drawn for a null or empty level.
            if (items == null || items.Count == 0)
                return;

            // Set the clip region
            gfx.Clip = new Region(_MenuItemArea);

            // Set smoothing
            gfx.SmoothingMode = SmoothingMode.HighQuality;
            gfx.CompositingQuality = CompositingQuality.HighQuality;
            // Anti-aliased shapes and ClearType text for the item drawing that follows.
            gfx.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;

            // Draw items
            foreach (ListMenuItemMDI item in items)
            {
                // Each item receives this control as Parent just before it draws itself at its own
                // ItemRectangle. The clip set above keeps rows scrolled outside the area, and the
                // scroll bar strip, unpainted.
                item.Parent = this;
                item.Draw(gfx, mShowInitialCap );
            }

                

            // Release the clip region
            gfx.Clip.Dispose();
        }

        /// <summary>
        /// Draws a right-pointing chevron from the bottom-left corner to the middle of the right
        /// edge and back to the top-left corner, using a 4px pen rounded at caps and joins; the
        /// selected color is used when select is true.
        /// </summary>
        private void DrawNextItemsArrow(Graphics gfx, Rectangle rect, bool select)
        {
            // Select the pen color
            Pen pen;
            if (select)
                pen = new Pen(mArrowColorSelected, 4);
            else
                pen = new Pen(mArrowColor, 4);

            // Set pen options
            pen.StartCap = LineCap.Round;
            pen.EndCap = LineCap.Round;
            pen.LineJoin = LineJoin.Round;

            // Calculate the points
            List<Point> points = new List<Point>();
            points.Add(new Point(rect.Left, rect.Bottom));
            points.Add(new Point(rect.Right, rect.Top + (rect.Height / 2)));
            points.Add(new Point(rect.Left, rect.Top));

            // Draw lines
            gfx.DrawLines(pen, points.ToArray());

            // Dispose
            pen.Dispose();
        }

        /// <summary>
        /// Mirror of DrawNextItemsArrow: a left-pointing chevron running from the right corners to
        /// the middle of the left edge.
        /// </summary>
        private void DrawBackItemsArrow(Graphics gfx, Rectangle rect, bool select)
        {
            // Select the pen color
            Pen pen;
            if (select)
                pen = new Pen(mArrowColorSelected, 4);
            else
                pen = new Pen(mArrowColor, 4);

            // Set pen options
            pen.StartCap = LineCap.Round;
            pen.EndCap = LineCap.Round;
            pen.LineJoin = LineJoin.Round;

            // Calculate the points
            List<Point> points = new List<Point>();
            points.Add(new Point(rect.Right, rect.Bottom));
            points.Add(new Point(rect.Left, rect.Top + (rect.Height / 2)));
            points.Add(new Point(rect.Right, rect.Top));

            // Draw lines
            gfx.DrawLines(pen, points.ToArray());

            // Dispose
            pen.Dispose();
        }

        /// <summary>
        /// Fills the item with two vertical gradients: the upper rectangle rounded only at its top
        /// corners and the lower one only at its bottom corners, so the two together form one shape
        /// rounded at all four corners.
        /// </summary>
        private void FillMenuItem(Graphics gfx, Rectangle rcUp, Rectangle rcDown, Color clrStart, Color clrEnd, Color clrStartStart, Color clrEndEnd, float r)
        {
            // Fill the up area with gradient brush
            using (LinearGradientBrush gb_up = new LinearGradientBrush(rcUp, clrStart, clrEnd, LinearGradientMode.Vertical))
            {
                using (GraphicsPath path = RoundRect(rcUp, r, r, 0, 0))
                {
                    gfx.FillPath(gb_up, path);
                }
            }

            // Fill down area with gradient brush
            using (LinearGradientBrush gb_down = new LinearGradientBrush(rcDown, clrStartStart, clrEndEnd, LinearGradientMode.Vertical))
            {
                using (GraphicsPath path = RoundRect(rcDown, 0, 0, r, r))
                {
                    gfx.FillPath(gb_down, path);
                }
            }
        }

        /// <summary>
        /// Draws a two-line border on a copy of the rectangle, so inflating it does not affect the
        /// caller. Net inflation for the outer line is 0 when raised and -1 when pressed; the inner
        /// line sits 1px further in.
        /// </summary>
        private void DrawItemBorder(Graphics gfx, Rectangle rcItemInner, bool bDown, Color clrInner, Color clrOuter, float r)
        {
            // Draw an outer rectangle
            rcItemInner.Inflate(+1, +1);
            if (bDown)
            {
                rcItemInner.Inflate(-2, -2);
            }
            else
            {
                rcItemInner.Inflate(-1, -1);
            }

            using (Pen penOuter = new Pen(clrOuter))
            using (Pen penInner = new Pen(clrInner))
            {
                using (GraphicsPath path = RoundRect(rcItemInner, r, r, r, r))
                {
                    gfx.DrawPath(penOuter, path);
                }
                rcItemInner.Inflate(-1, -1);
                using (GraphicsPath path = RoundRect(rcItemInner, r, r, r, r))
                {
                    gfx.DrawPath(penInner, path);
                }
            }
        }

        /// <summary>
        /// Builds a clockwise outline starting at the top-left, with r1 as the top-left radius, r2
        /// top-right, r3 bottom-right and r4 bottom-left. Each corner is a Bezier whose control
        /// point is the sharp corner, so a radius of 0 collapses into a square corner.
        /// </summary>
        private GraphicsPath RoundRect(RectangleF r, float r1, float r2, float r3, float r4)
        {
            float l = r.X;
            float t = r.Y;
            float w = r.Width;
            float h = r.Height;

            GraphicsPath gp = new GraphicsPath();
            gp.AddBezier(l, (t + r1), l, t, (l + r1), t, (l + r1), t);
            gp.AddLine((l + r1), t, (l + w - r2), t);
            gp.AddBezier((l + w - r2), t, (l + w), t, (l + w), (t + r2), (l + w), (t + r2));
            gp.AddLine((l + w), (t + r2), (l + w), (t + h - r3));
            gp.AddBezier((l + w), (t + h - r3), (l + w), (t + h), (l + w - r3), (t + h), (l + w - r3), (t + h));
            gp.AddLine((l + w - r3), (t + h), (l + r4), (t + h));
            gp.AddBezier((l + r4), (t + h), l, (t + h), l, (t + h - r4), l, (t + h - r4));
            gp.AddLine(l, (t + h - r4), l, (t + r1));
            return gp;
        }
        #endregion

        #region Component Designer

        /// <summary>
        /// Container for designer components, disposed together with the control.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Libera le risorse in uso
        /// </summary>
        /// <param name="disposing">True se le risorse gestite devono essere eliminate</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only when disposing is true; the base class then
            // disposes child controls such as the scroll bar.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the scroll bar at 1,1, 16px wide, anchored top, bottom and left so it stretches
        /// with the control's height; the item area's left inset of 5 plus the bar width leaves
        /// room for it.
        /// </summary>
        private void InitializeComponent()
        {
            this.thmScrollBar1 = new ThmScrollBar();
            this.SuspendLayout();
            // 
            // thmScrollBar1
            // 
            this.thmScrollBar1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.thmScrollBar1.LargeChange = 10;
            this.thmScrollBar1.Location = new Point(1, 1);
            this.thmScrollBar1.Maximum = 100;
            this.thmScrollBar1.Minimum = 0;
            this.thmScrollBar1.Name = "thmScrollBar1";
            this.thmScrollBar1.ScrollBarType = ScrollBarType.Vertical;
            this.thmScrollBar1.Size = new Size(16, 302);
            this.thmScrollBar1.SmallChange = 1;
            this.thmScrollBar1.TabIndex = 0;
            this.thmScrollBar1.TypeTheme = default(ControlTypeTheme);
            this.thmScrollBar1.UserThemeElementName = null;
            this.thmScrollBar1.Value = 0;
            // 
            // ListMenuMDI
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImageLayout = ImageLayout.None;
            this.Controls.Add(this.thmScrollBar1);
            this.Name = "ListMenuMDI";
            this.Size = new Size(332, 304);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Vertical scroll bar whose Value is the negated _OffsetY.
        /// </summary>
        private ThmScrollBar thmScrollBar1;

    }
}
