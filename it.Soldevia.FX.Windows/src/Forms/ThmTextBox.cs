/*
 * Wraps a borderless TextBox and a small themed button inside a themed control, and runs every
 * edit through a replaceable validator that checks the typed text, rewrites it and exposes a
 * converted value. Keystrokes reach the inner box first; its handlers track validity, apply letter
 * case and raise the control's own events. On Validating, the text is normalised and then pushed
 * into any data bindings. When the binding's source is a Type, the validator kind, length and
 * required flag are taken from the bound property's DBFieldAttribute. A NativeWindow hooked to the
 * inner box paints a grey label while the box is empty.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Drawing;
using System.ComponentModel;
using it.Soldevia.FX.Themes;
using it.Soldevia.FX.Themes.Controls; 
using System.Drawing.Drawing2D ;
using it.Soldevia.FX.Utils.Drawing; 
using it.Soldevia.FX.Windows.Forms.Calendar;
using System.Reflection;
using it.Soldevia.FX.Attributes.DBAttribute;

namespace it.Soldevia.FX.Windows.Forms
{
    /// <summary>
    /// Themed text entry control. The outer control never takes tab focus itself and forwards focus
    /// to the inner TextBox, so most behaviour lives in that box's event handlers. The current
    /// validator, picked by ValidatorType, drives the error state read by CalcImageIndex.
    /// </summary>
    [ToolboxItem(true)]
    public class ThmTextBox : BaseControlTheme
    {

        #region "Delegates"

        /// <summary>
        /// Raised with no arguments from PreviewKeyDown when the pressed key combination equals
        /// FunctionKey.
        /// </summary>
        public delegate void FunctionKeyEventHandler();
        public event FunctionKeyEventHandler FunctionKeyPress;

        /// <summary>
        /// Raised from the inner box's KeyPress when the character is a carriage return (code 13).
        /// </summary>
        public delegate void EnterPressEventHandler();
        public event EnterPressEventHandler EnterPress;

        /// <summary>
        /// Subscribers set handled to true to stop the built-in calendar popup that a Date
        /// validator would otherwise open on a button click.
        /// </summary>
        public delegate void ButtonClickEventHandler(object sender, ref bool handeld); 
        public event ButtonClickEventHandler ButtonClick;

        #endregion
        
        #region "Members"

        /// <summary>
        /// When true, a validation error cancels Validating, so focus cannot leave the box until
        /// the text is valid.
        /// </summary>
        private bool _blockerror = true;
        /// <summary>
        /// Compared with KeyData, which includes modifiers, so Shift+F2 does not match a plain F2.
        /// </summary>
        private Keys _functionkey = Keys.F2;
        /// <summary>
        /// Number of decimals for the Double format; -1 means none was given, and the "{0:N2}"
        /// format is used instead.
        /// </summary>
        private int decimalRound = -1;
        private bool mShowButton = false;
        /// <summary>
        /// The Text binding found in DataBindings; its Parse event converts typed numbers before
        /// they reach the source.
        /// </summary>
        private System.Windows.Forms.Binding textBinding = null;
        private TextBox _textbox;
        /// <summary>
        /// Rebuilt by the ValidatorType setter. The constructor always sets one, and the Text
        /// setter depends on it being non-null.
        /// </summary>
        private iTextBoxValidator _validator;
        private eValidatorType _validatorType;
        private eTextCase _textcase;
        private ThmButtonStandard mButton;
        private eButtonStandard mButtonKind = eButtonStandard.Select;
        private string mTextBoxLabel;
        /// <summary>
        /// Stored apart from the inner box so that a value set before CreateTextBox is still
        /// applied when the box is created.
        /// </summary>
        private int mMaxLength = 32767 ;
        private bool mUseFormatString = true;
        private int mMinLength = 0;

        // this instance is used to draw a label in the context of this text box
        private CustomPaintTextBox _CustomPaintTextBox;
        /// <summary>
        /// Back colour the inner box had before it became read-only, restored when read-only is
        /// turned off.
        /// </summary>
        private Color currentBackColor;
        /// <summary>
        /// Set while the read-only handler changes the colour itself, so that change is not
        /// captured as the user's colour.
        /// </summary>
        private bool suppressBackColorChanged;

        private string mCustomFormat;
        private bool _RequiredValue = false;
        private bool mUseDefaultHeight = true;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        [Category("Appearance")]
        [DefaultValue(true)]
        private bool mUseAutomaticValidator = true;
        /// <summary>
        /// Key code of the last KeyDown. KeyPress, which fires after KeyDown, reads it to detect
        /// the keypad decimal key.
        /// </summary>
        private Keys _lastKeydown;
        /// <summary>
        /// Backing field for SelectedAllTextOnFocus.
        /// </summary>
        private bool gr;
        #endregion

        #region Constructor

        /// <summary>
        /// Styles are set before CreateTextBox adds the child controls. TabStop is false so tabbing
        /// lands on the inner box, which is created with TabIndex 0. The string validator is the
        /// starting point; a later ValidatorType assignment or a typed binding source replaces it.
        /// </summary>
        public ThmTextBox() : base("TextBox")
        {
            this.SetStyle(ControlStyles.StandardClick, false);
            
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.ContainerControl, true);
            this.SetStyle(ControlStyles.UserMouse | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            this.AutoClickEvent = false;
            
            CreateTextBox();
            this.TabStop = false;

            _validatorType = eValidatorType.String;
            _validator = new ValidatorString();
            this.SelectedAllTextOnFocus = true ;
            // Each change to DataBindings looks again for a Text binding, so bindings added after
            // construction are picked up.
            this.DataBindings.CollectionChanged += new System.ComponentModel.CollectionChangeEventHandler(DataBindings_CollectionChanged );
            
        }

        public ThmTextBox(eValidatorType validatorType) : this()
        {
            this.ValidatorType = validatorType;
        }

        /// <summary>
        /// Hands focus to the inner TextBox, so the outer control never keeps it.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            _textbox.Focus();
        }

        /// <summary>
        /// Does nothing while UseAutomaticValidator is false. For each binding on "Text" it hooks
        /// Parse and, when the source is a BindingSource, also DataSourceChanged, so a later change
        /// of source can reconfigure the validator as well.
        /// </summary>
        void DataBindings_CollectionChanged(object sender, System.ComponentModel.CollectionChangeEventArgs e)
        {
            if (!mUseAutomaticValidator) return;
            //-we can have any number of bindings, but we're looking for the bindable peroperty on Text property of
            // the BRThmTextBox -
            foreach (System.Windows.Forms.Binding b in this.DataBindings)
            {
                if (b.PropertyName == "Text")
                {
                    //-we have found the Text property to bind to, track it -
                    textBinding = b;
                    textBinding.BindingComplete += new BindingCompleteEventHandler ( textBinding_BindingComplete);
                    textBinding.Parse += new ConvertEventHandler(textBinding_Parse);
                    if (b.DataSource is BindingSource)
                    {
                        ((BindingSource)b.DataSource).DataSourceChanged += new EventHandler(ThmTextBox_DataSourceChanged);
                        // A Type as DataSource describes the data's shape rather than holding
                        // data, and its properties carry the DBFieldAttribute metadata.
                        if (((BindingSource)b.DataSource).DataSource is Type)
                        {
                            SelectBindingTypeSource(b);
                        }
                    }
                }
            }
        }

        


        /// <summary>
        /// Repeats the Type check when the BindingSource gets a new DataSource, for example a Type
        /// assigned after the binding was added.
        /// </summary>
        void ThmTextBox_DataSourceChanged(object sender, EventArgs e)
        {
            foreach (System.Windows.Forms.Binding b in this.DataBindings)
            {
                if (b.PropertyName == "Text")
                {
                    if (b.DataSource is BindingSource)
                    {
                        if (((BindingSource)b.DataSource).DataSource is Type)
                        {
                            SelectBindingTypeSource(b);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Finds the bound property on the Type and reads its DBFieldAttribute. It returns early
        /// when the property or the attribute is missing, and leaves the validator as it was.
        /// </summary>
        private void SelectBindingTypeSource(System.Windows.Forms.Binding  b)
        {
           
                Type myType = (Type)((BindingSource)b.DataSource).DataSource;
            
            if (myType == null) return;
            PropertyInfo myPropertyInfo = myType.GetProperty(b.BindingMemberInfo.BindingField);
            Type attr = typeof(DBFieldAttribute);
            if (myPropertyInfo == null ) return ;
            DBFieldAttribute myAttr;
            

            if (Attribute.IsDefined(myPropertyInfo, attr))
            {
                myAttr = (DBFieldAttribute)Attribute.GetCustomAttribute(myPropertyInfo, attr);
                // A null value in the source shows as an empty box instead of failing to format.
                b.NullValue = string.Empty;
                // FieldType is upper-cased before comparing. "STRING" must match exactly, while
                // the others match by prefix, so "int" or "Int32" both select Integer.
                if (myAttr.FieldType.ToUpper() == "STRING")
                {
                    // FieldSize sets the inner box's own limit; the MaxLength property's stored
                    // value is not touched.
                    _textbox.MaxLength = myAttr.FieldSize;
                    this.ValidatorType = eValidatorType.String;
                }
                else if (myAttr.FieldType.ToUpper().StartsWith("INT"))
                {
                    this.ValidatorType = eValidatorType.Integer;
                }
                else if (myAttr.FieldType.ToUpper().StartsWith("DATE"))
                {
                    // An empty date in the box is written back to the source as DateTime.MinValue.
                    b.DataSourceNullValue = DateTime.MinValue;
                    this.ValidatorType = eValidatorType.Date;
                }
                else if (myAttr.FieldType.ToUpper().StartsWith("DOUBLE"))
                {
                    // decimalRound is set before ValidatorType, because that setter builds the
                    // format from it. For example, FieldDecimal 3 gives "{0:N3}". A value of 0 or
                    // less keeps the previous setting.
                    if (myAttr.FieldDecimal > 0) decimalRound = myAttr.FieldDecimal;
                    this.ValidatorType = eValidatorType.Double;
                }
                else if (myAttr.FieldType.ToUpper().StartsWith("DECIMAL"))
                {
                    if (myAttr.FieldDecimal > 0) decimalRound = myAttr.FieldDecimal;
                    this.ValidatorType = eValidatorType.Double;
                }
                else if (myAttr.FieldType.ToUpper().StartsWith("FLOAT"))
                {
                    if (myAttr.FieldDecimal > 0) decimalRound = myAttr.FieldDecimal;
                    this.ValidatorType = eValidatorType.Double;
                }
                // Fields not marked Nullable become required, and an empty box then shows the
                // error image.
                _RequiredValue = !myAttr.Nullable;
            }
        }

        private void textBinding_BindingComplete(object sender, System.Windows.Forms.BindingCompleteEventArgs e)
        {
        }

        /// <summary>
        /// Mono's binding reads a double with NumberStyles.Float, which refuses the group separators of
        /// the "{0:N2}" text: the text is read here as the validator reads it.
        /// </summary>
        private void textBinding_Parse(object sender, System.Windows.Forms.ConvertEventArgs e)
        {
            double d;
            // The value is left as it was when the target type is not double or the text cannot be
            // parsed, and the binding's own conversion then handles it.
            if (e.DesiredType == typeof(double) && double.TryParse(e.Value as string, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, null, out d)) e.Value = d;
        }
        #endregion

        #region "Properties"
        /// <summary>
        /// The label is kept in the inner box's Tag, where CustomPaintTextBox reads it to draw the
        /// empty-box placeholder.
        /// </summary>
        [Category("Appearance"), Browsable(true)]
        public string TextBoxLabel
        {
            get { return mTextBoxLabel;}
            set
            {
                mTextBoxLabel = value ;
                this._textbox.Tag = this.mTextBoxLabel;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Builds a new inner box, destroying any earlier one first, and wires every handler the
        /// control depends on. The CustomPaintTextBox is attached before the box is added, and the
        /// button is created hidden unless ShowButton is already true.
        /// </summary>
        protected virtual void CreateTextBox()
        {
            if (_textbox != null) this.DestroyTextBox();

            _textbox = new TextBox();
            _textbox.Visible = true;
            _textbox.TabIndex = 0;
            _textbox.BorderStyle = BorderStyle.None;
            _textbox.AutoSize = false;
            _textbox.Multiline = false;
            _textbox.KeyDown += new KeyEventHandler(_textbox_KeyDown);
            _textbox.KeyUp += new KeyEventHandler(_textbox_KeyUp);
            _textbox.KeyPress += new KeyPressEventHandler(_textbox_KeyPress);
            _textbox.LostFocus += new EventHandler(_textbox_LostFocus);
            _textbox.MouseEnter += new EventHandler(_textbox_MouseEnter);
            _textbox.MouseLeave += new EventHandler(_textbox_MouseLeave);
            _textbox.TextChanged += new EventHandler(_textbox_TextChanged);
            _textbox.Validating += new System.ComponentModel.CancelEventHandler(_textbox_Validating);
            _textbox.PreviewKeyDown += new PreviewKeyDownEventHandler(_textbox_PreviewKeyDown);
            _textbox.GotFocus += new EventHandler(_textbox_GotFocus);
            _textbox.ReadOnlyChanged += new EventHandler(_textbox_ReadOnlyChanged);
            _textbox.BackColorChanged += new EventHandler(_textbox_BackColorChanged);
            _textbox.Enter += new EventHandler(_textbox_Enter);

            // Carries over values stored before the box existed: length limit, font and label.
            _textbox.MaxLength = mMaxLength; 
            _textbox.Font = this.Font;
            _textbox.Tag = this.mTextBoxLabel; 

            // The constructor reads the box's Handle, which creates the window handle at this
            // point if it does not exist yet.
            _CustomPaintTextBox = new CustomPaintTextBox(_textbox);

            this.Controls.Add(_textbox);

            mButton = new ThmButtonStandard();
            mButton.Kind = this.mButtonKind;
            mButton.KindSize = eButtonStandardSize.Size16x16;
            
            mButton.Text = "";
            mButton.Click += new EventHandler(mButton_Click);
            mButton.Visible = mShowButton;
            mButton.ImageAlign = ContentAlignment.MiddleCenter;
            this.Controls.Add(mButton);
        }

        /// <summary>
        /// When select-all is off, puts the caret after the last character on entry; when it is on,
        /// this handler does nothing.
        /// </summary>
        void _textbox_Enter(object sender, EventArgs e)
        {
            if (!this.SelectedAllTextOnFocus)
            {
                _textbox.SelectionStart = _textbox.TextLength;
            }
        }

        /// <summary>
        /// Forwards the inner box's change as this control's TextChanged, so subscribers see edits
        /// made in the box.
        /// </summary>
        void _textbox_TextChanged(object sender, EventArgs e)
        {
            this.OnTextChanged(e);
        }

        /// <summary>
        /// Does nothing when read-only. Subscribers get the first chance to handle the click. If
        /// none marks it handled and the validator is Date, a month calendar opens in a popup.
        /// </summary>
        void mButton_Click(object sender, EventArgs e)
        {
            bool handled = false; 
            if (this.ReadOnly) return;
            if (ButtonClick != null)
            {
                ButtonClick(this, ref handled);
            }
            if (!handled && this.ValidatorType == eValidatorType.Date)
            {
                Point p = this.PointToClient(Control.MousePosition);
                ThmMonthView monthView = new ThmMonthView();
                monthView.SelectionMode = ThmMonthView.MonthViewSelection.Day;
                monthView.SelectionChanged += new EventHandler(monthView_SelectionChanged);
                monthView.Size = new System.Drawing.Size(252, 193);
                Popup popup = new Popup(monthView);
                // The popup is placed at the control's left edge, one pixel below its bottom,
                // whatever the mouse position read above.
                p.Y = this.Height + 1 ;
                p.X = 0;
                popup.Show(this, p, ToolStripDropDownDirection.BelowRight);
            }
        }

        /// <summary>
        /// Writes the chosen day through the Text setter, so it is validated and written to the
        /// bindings, then closes the hosting Popup.
        /// </summary>
        void monthView_SelectionChanged(object sender, EventArgs e)
        {
            
            ThmMonthView m = (ThmMonthView)sender;
            this.Text = m.SelectionStart.ToShortDateString();
            ((Popup)m.Parent).Close();
        }

        /// <summary>
        /// The constructor sets this to true, in line with the DefaultValue attribute.
        /// </summary>
        [DefaultValue(true)]
        public bool SelectedAllTextOnFocus
        {
            get 
            {
                return gr;
            }
            set
            {
                gr = value ;
            }
        }
        /// <summary>
        /// Repaints so CalcImageIndex can pick the focused image.
        /// </summary>
        void _textbox_GotFocus(object sender, EventArgs e)
        {
            this.Invalidate();
        }

        /// <summary>
        /// PreviewKeyDown runs before KeyDown, so the event fires even for keys the box would
        /// otherwise consume.
        /// </summary>
        void _textbox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyData == _functionkey)
            {
                //scatta evento
                if (FunctionKeyPress != null) FunctionKeyPress();
            }
        }

        /// <summary>
        /// Checks the text against the validator. A value that is null or shorter than MinLength
        /// counts as an error; with MinLength 0 only null does. An error with BlockError on cancels
        /// and returns before the bindings are written. Otherwise valid text is replaced by the
        /// validator's normalised value, with TextCase applied.
        /// </summary>
        void _textbox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (_validator != null)
            {
                _validator.Value = _textbox.Text;
                if (_validator.Value == null || _validator.Value.Length < this.mMinLength)
                    _validator.Error = true;
                if (_blockerror && _validator.Error)
                {
                    e.Cancel = true;
                    return;
                }

                if (!_validator.Error)
                {
                    if (_textcase == eTextCase.Upper && _validator.Value != null) _textbox.Text = _validator.Value.ToUpper();
                    else if (_textcase == eTextCase.Lower && _validator.Value != null) _textbox.Text = _validator.Value.ToLower();
                    else if (_validator.Value != null) _textbox.Text = _validator.Value;
                    this.Invalidate();
                }
            }

            // Runs for valid text and for errors when BlockError is off, so the bindings then
            // receive whatever text is in the box.
            UpdateBinding();
        }

        /// <summary>
        /// Showing or hiding the button changes the room left for the text, so the layout is
        /// recomputed at once.
        /// </summary>
        [DefaultValue(false)]
        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("Button")]
        public bool ShowButton
        {
            get { return mShowButton; }
            set
            {
                if (mShowButton != value)
                {
                    mShowButton = value;
                    mButton.Visible = mShowButton;
                    // OnResize recomputes the box width, narrowing it by the button width while
                    // the button is shown.
                    OnResize(null);
                    this.Invalidate();
                }
            }
        }


        /// <summary>
        /// Changes the button's look; a repaint is only requested while the button is visible.
        /// </summary>
        [DefaultValue(eButtonStandard.Select)]
        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("Button")]
        public eButtonStandard ButtonKind
        {
            get { return this.mButtonKind; }
            set
            {
                if (mButtonKind != value)
                {
                    mButtonKind = value;
                    if (mButton != null) mButton.Kind = mButtonKind;
                    if (mShowButton) this.Invalidate() ;
                }
            }
        }

        /// <summary>
        /// Hides the base property so the inner box gets the new font too, because it does not
        /// inherit it.
        /// </summary>
        [Category("Appearance"), Browsable(true)]
        [DefaultValue(8f)]
        public new float FontSize
        {
            get { return base.FontSize; }
            set
            {
                base.FontSize = value;
                _textbox.Font = this.Font;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Same as FontSize: copies the updated font to the inner box.
        /// </summary>
        [Category("Appearance"), Browsable(true)]
        [DefaultValue(false)]
        public new bool FontBold
        {
            get { return base.FontBold; }
            set
            {
                base.FontBold = value;
                _textbox.Font = this.Font;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Remembers each back colour set from outside, so it can be restored after read-only ends.
        /// </summary>
        void _textbox_BackColorChanged(object sender, EventArgs e)
        {
            if (suppressBackColorChanged) return;

            currentBackColor = _textbox.BackColor;
        }

        /// <summary>
        /// A read-only box turns white; making it editable again restores the remembered colour.
        /// The flag keeps this change from being remembered as the user's colour.
        /// </summary>
        void _textbox_ReadOnlyChanged(object sender, EventArgs e)
        {
            suppressBackColorChanged = true;
            _textbox.BackColor = _textbox.ReadOnly ? Color.White : currentBackColor;
            suppressBackColorChanged = false;
        }

        /// <summary>
        /// Reads false and ignores writes while there is no inner box.
        /// </summary>
        [Category("Appearance"), DefaultValue(false)]
        [Browsable(true)]
        public bool ReadOnly
        {
            get
            {
                return _textbox != null && _textbox.ReadOnly;
            }
            set
            {
                if (_textbox == null) return;

                _textbox.ReadOnly = value;

                this.Invalidate();
            }
        }

        /// <summary>
        /// Defaults to 32767, the same as the standard TextBox limit.
        /// </summary>
        [DefaultValue(32767)]
        [Browsable(true)]
        public int MaxLength
        {
            get { return mMaxLength; }
            set 
            {
                if (value == mMaxLength) return;
                if (_textbox != null) _textbox.MaxLength = value ;
                 mMaxLength = value;
                
            }
        }

        /// <summary>
        /// Turning formatting on or off assigns ValidatorType to itself, which rebuilds the
        /// validator with or without a format string.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(true)]
        public bool UseFormatString
        {
            get { return mUseFormatString; }
            set
            {
                if (value == mUseFormatString) return;
                mUseFormatString = value;
                this.ValidatorType = this.ValidatorType;
            }
        }

        /// <summary>
        /// Checked on KeyUp and Validating: text shorter than this marks the validator as in error.
        /// </summary>
        [DefaultValue(0)]
        [Browsable(true)]
        public int MinLength
        {
            get { return mMinLength; }
            set
            {
                if (value == mMinLength) return;
                mMinLength = value;
            }
        }
        /// <summary>
        /// The default height comes from the theme, so it matches the height that DefaultHeight
        /// enforces.
        /// </summary>
        protected override Size DefaultSize
        {
            get
            {
                return new System.Drawing.Size(121, ThemeManager.DefaultControlHeight);
            }
        }

        /// <summary>
        /// When false, invalid text is allowed through Validating, although the error image still
        /// shows.
        /// </summary>
        [Category("Appearance"),Browsable(true)]
        [Description("Flag per impostare il blocco del controllo sull'errore del valore")]
        [DefaultValue(true),DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool BlockError
        {
            get
            {
                return _blockerror;
            }
            set
            {
                _blockerror = value;
            }
        }

        /// <summary>
        /// When true, an empty box shows the error image (index 3) in CalcImageIndex.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), DefaultValue(false), Browsable(true)]
        [Description("Flag per impostare valore obbligatorio")]
        [Category("Appearance")]
        public bool RequiredValue
        {
            get { return this._RequiredValue; }
            set
            {
                if (value == _RequiredValue) return;

                _RequiredValue = value;

                this.Invalidate();
            }
        }

        [Category("Appearance"), Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue(Keys.F2)]
        public Keys FunctionKey
        {
            get { return _functionkey; }
            set { _functionkey = value; }
        }


        /// <summary>
        /// Upper and Lower convert each typed character in KeyPress and the whole text again on
        /// Validating. Automatic leaves the case as it was typed.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(eTextCase.Automatic)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        public eTextCase TextCase
        {
            get
            {
                return _textcase;
            }
            set
            {
                _textcase = value;
            }
        }

        /// <summary>
        /// Stored only on the inner box. The ValidatorType setter overwrites it: left for strings,
        /// right for numbers, centred for dates and times.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(HorizontalAlignment.Left)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        public HorizontalAlignment TextAlign
        {
            get
            {
                return _textbox.TextAlign;
            }
            set
            {
                _textbox.TextAlign = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("Appearance"),Browsable(true)]
        public char PasswordChar
        {
            get
            {
                return _textbox.PasswordChar;
            }
            set
            {
                _textbox.PasswordChar = value;
            }
        }

        /// <summary>
        /// While true, the height is forced to the theme's default here and on every resize, so any
        /// other height set by code or the designer is undone.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue(true),Browsable(true), Category("Appearance")]
        public bool DefaultHeight
        {
            get { return this.mUseDefaultHeight; }
            set
            {
                mUseDefaultHeight = value;
                this.ResizeDefault(); 
            }
        }

        /// <summary>
        /// A multiline box gets a vertical scrollbar and, in OnResize, the full content area
        /// without the 2-pixel side insets.
        /// </summary>
        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
        [DefaultValue(false),Category("Appearance")]
        public new bool Multiline
        {
            get { return this._textbox.Multiline; }
            set
            {
                _textbox.Multiline = value;
                if (_textbox.Multiline)
                    _textbox.ScrollBars = ScrollBars.Vertical;
                else
                    _textbox.ScrollBars = ScrollBars.None;
                _textbox.Margin = new System.Windows.Forms.Padding(0);
            }
        }
        private void ResizeDefault()
        {
            if (this.mUseDefaultHeight)  this.Height = ThemeManager.DefaultControlHeight;
        }

        /// <summary>
        /// Read only when DataBindings changes, so switching it off afterwards does not undo
        /// bindings already configured.
        /// </summary>
        public bool UseAutomaticValidator
        {
            get { return this.mUseAutomaticValidator; }
            set { mUseAutomaticValidator = value; }
        }

        /// <summary>
        /// An empty or null format is stored but does not rebuild the validator; otherwise the
        /// current type is reapplied so a CustomNumber validator uses the new format.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue(null)]
        [Browsable(true)]
        [Category("Appearance")]
        public string CustomFormat
        {
            get 
            {
                return this.mCustomFormat ;
            }
            set
            {
                this.mCustomFormat = value;
                if (string.IsNullOrEmpty(mCustomFormat)) return;
                this.ValidatorType = this._validatorType;
            }
        }
        /// <summary>
        /// Each assignment builds a new validator, even for the same type, and then feeds it the
        /// current text so its error state and converted value are up to date. The Double format
        /// uses decimalRound when it is 0 or more, for example 4 gives "{0:N4}", and falls back to
        /// "{0:N2}". Date also switches the button to Combo and shows it, which is what opens the
        /// calendar on click.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue(eValidatorType.String)]
        public eValidatorType ValidatorType
        {
            get { return _validatorType; }
            set
            {
                _validatorType = value;
                switch (_validatorType)
                {
                    case eValidatorType.CustomNumber:
                        _validator = new ValidatorCustom(mCustomFormat);
                        TextAlign = HorizontalAlignment.Left;
                        break;
                    case eValidatorType.String:
                        _validator = new ValidatorString();
                        TextAlign = HorizontalAlignment.Left;
                        break;
                    case eValidatorType.Integer:
                        if (this.mUseFormatString) _validator = new ValidatorInteger("{0:N0}");
                        else _validator = new ValidatorInteger();
                        TextAlign = HorizontalAlignment.Right;
                        break;
                    case eValidatorType.Double:
                        if (this.mUseFormatString)
                        {
                            if (decimalRound >= 0) _validator = new ValidatorDouble("{0:N" + decimalRound +"}");
                            else _validator = new ValidatorDouble("{0:N2}");
                        }
                        else _validator = new ValidatorDouble();
                        TextAlign = HorizontalAlignment.Right;
                        break;
                    case eValidatorType.Date:
                        _validator = new ValidatorDate();
                        TextAlign = HorizontalAlignment.Center;
                        this.ButtonKind = eButtonStandard.Combo ;
                        this.ShowButton = true;
                        break;
                    case eValidatorType.Time:
                        _validator = new ValidatorTime();
                        TextAlign = HorizontalAlignment.Center;
                        break;
                    default:
                        break;
                }
                _validator.Value = _textbox.Text;
            }
        }

        /// <summary>
        /// The typed value produced by the current validator from the last text it was given, or
        /// null if there is no validator.
        /// </summary>
        public object Value
        {
            get 
            {
                if (_validator == null) return null;
                else  return _validator.ConvertedValue;
            }
        }

        
        /// <summary>
        /// Reads straight from the inner box. Writes pass through the validator first, so the box
        /// holds the normalised form. The box and the bindings are only updated when that form
        /// differs from the current text.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("Appearance"), Browsable(true)]
        public override string Text
        {
            get
            {
                return _textbox.Text;
            }
            set
            {
                _validator.Value = value;
                if (_textbox.Text != _validator.Value)
                {
                    _textbox.Text = _validator.Value;
                    UpdateBinding();
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Pushes the control's values into each binding's source. Bindings whose BindingSource is
        /// suspended are skipped.
        /// </summary>
        private void UpdateBinding()
        {
            if (DataBindings != null)
            {
                BindingSource bs;
                foreach (Binding oBinding in this.DataBindings)
                {
                    bs = oBinding.DataSource as BindingSource;
                    if (bs != null && bs.IsBindingSuspended)
                    {
                        // la databinding è sospesa, non vengono eseguite le validazioni
                    }
                    else
                    {
                        oBinding.WriteValue();
                    }
                }

            }
        }

        #endregion
        #region "Events"

        void _textbox_MouseLeave(object sender, EventArgs e)
        {
            this.Invalidate();
        }

        void _textbox_MouseEnter(object sender, EventArgs e)
        {
            this.Invalidate();
        }

        /// <summary>
        /// Applies TextCase to each character before the box inserts it. The keypad decimal key is
        /// replaced with the current culture's decimal separator for Double fields, so a culture
        /// using a comma gets a comma. The adjusted event is then raised as this control's
        /// KeyPress.
        /// </summary>
        void _textbox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (_textcase == eTextCase.Upper) e.KeyChar = Convert.ToChar(e.KeyChar.ToString().ToUpper());
            else if (_textcase == eTextCase.Lower) e.KeyChar = Convert.ToChar(e.KeyChar.ToString().ToLower());

            if (e.KeyChar == Convert.ToChar(13))
            {
                if (EnterPress != null) EnterPress();
            }
           // se l'ultimo tasto premuto è il punto separatore di decimali dalla tastiera numerica
           // lo passa come valore separatore valido ma lo sostituisce con il separatore corretto!
           if (_lastKeydown== Keys.Decimal && this._validatorType == eValidatorType.Double)
             {
               e.KeyChar = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator.ToCharArray()[0];
           }
           base.OnKeyPress(e);
        }

        /// <summary>
        /// Re-validates on every key release using the same MinLength rule as Validating. It
        /// repaints only when the error state flips, so the image changes as soon as the text turns
        /// valid or invalid.
        /// </summary>
        void _textbox_KeyUp(object sender, KeyEventArgs e)
        {
            if (_validator != null)
            {
                bool mErr = _validator.Error;
                _validator.Value = _textbox.Text;
                if (_validator.Value == null || _validator.Value.Length < this.mMinLength )
                    _validator.Error = true;
                if (mErr != _validator.Error)
                    this.Invalidate();
            }

            base.OnKeyUp(e);
        }

        /// <summary>
        /// Records the key for the KeyPress that follows, then raises this control's KeyDown.
        /// </summary>
        void _textbox_KeyDown(object sender, KeyEventArgs e)
        {
            _lastKeydown = e.KeyCode;
            base.OnKeyDown(e);
        }

        /// <summary>
        /// Repaint so the focused image is dropped.
        /// </summary>
        void _textbox_LostFocus(object sender, EventArgs e)
        {
            this.Invalidate() ;
        }


        /// <summary>
        /// The field is cleared before the old box is unhooked and disposed, so code that checks
        /// _textbox for null sees no box during teardown. The paint hook releases its handle before
        /// the box is disposed.
        /// </summary>
        protected virtual void DestroyTextBox()
        {
            if (_textbox == null) return;

            TextBox oldTextBox = _textbox;
            _textbox = null;

            oldTextBox.KeyDown -= new KeyEventHandler(_textbox_KeyDown);
            oldTextBox.KeyUp -= new KeyEventHandler(_textbox_KeyUp);
            oldTextBox.KeyPress -= new KeyPressEventHandler(_textbox_KeyPress);
            oldTextBox.LostFocus -= new EventHandler(_textbox_LostFocus);
            oldTextBox.MouseEnter -= new EventHandler(_textbox_MouseEnter);
            oldTextBox.MouseLeave -= new EventHandler(_textbox_MouseLeave);
            oldTextBox.Validating -= new System.ComponentModel.CancelEventHandler(_textbox_Validating);
            oldTextBox.TextChanged -= new EventHandler(_textbox_TextChanged);
            oldTextBox.GotFocus -= new EventHandler(_textbox_GotFocus);

            _CustomPaintTextBox.DestroyHandle();
            _CustomPaintTextBox = null;

            oldTextBox.Dispose();
        }


        // OnResize lays out the inner box and button: auto-scaling them again would make them
        // wider than this control.
        protected override bool ScaleChildren
        {
            get { return false; }
        }

        /// <summary>
        /// With DefaultHeight on, the height is reset first. A single-line box is inset 2 pixels on
        /// each side. The button is square-ish: its width is the content height plus 2, and it sits
        /// at the right edge of the content area. For example, content (1,1,119,18) gives a button
        /// 20 wide at x=101, and the text area x=3, width 115, or 95 while the button is shown.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            if (this.mUseDefaultHeight) this.Height = ThemeManager.DefaultControlHeight;
            if (_textbox != null)
            {
                Rectangle rect = new Rectangle(ContentRectangle.Location, ContentRectangle.Size);
                if (!_textbox.Multiline)
                {
                    rect = new Rectangle(ContentRectangle.X + 2, ContentRectangle.Y,
                       ContentRectangle.Width - 4, ContentRectangle.Height);
                }

                int m, h;
                if (mButton != null)
                {
                    m = ContentRectangle.Height + 2;
                    h = ClientRectangle.Height;
                    mButton.Bounds = new Rectangle(ContentRectangle.X + ContentRectangle.Width - m + 1, 
                        ContentRectangle.Y -1 , m , h);
                    if (mShowButton)
                    {
                        rect.Width -= m;
                    }
                }
                _textbox.Bounds = rect;
            }
            base.OnResize(e);
        }

        /// <summary>
        /// Picks the image index from the inner box first: read-only gives 4, required-but-empty or
        /// a validator error gives 3, and focus gives 2. Otherwise it falls back to the state
        /// flags. A state of ReadOnly, with or without Focused, gives 4, Focused alone gives 2, and
        /// anything else gives 0.
        /// </summary>
        public override int CalcImageIndex(ObjectState state)
        {
            if (_textbox != null)
            {
                //-controllo eventuali stati di editing -
                if (_textbox.ReadOnly)
                {
                    
                    return 4;
                }
                else if (_RequiredValue && string.IsNullOrEmpty(_textbox.Text))
                {
                    return 3;

                }
                else if (_validator != null)
                {
                    if (_validator.Error)
                    {
                        return 3;
                    }
                }
                if (_textbox.Focused) return 2;
            }
            //- assumiamo un esito positivo se non settiamo stati ulteriori -
            ObjectState s = state & ~ObjectState.Focused  ;
            if (s == ObjectState.ReadOnly) return 4;
            if ((state & ObjectState.Focused) == ObjectState.Focused)
            {
                return 2;
            }
            //valore normale
            return 0;
        }
        #endregion
    }

    /// <summary>
    /// Subclasses the inner box's window to draw its Tag as grey placeholder text after the box
    /// paints itself. Drawing goes into an off-screen bitmap that is then copied onto the box.
    /// </summary>
    public class CustomPaintTextBox : NativeWindow
    {
        TextBox parentTextBox;
        Bitmap bitmap;
        Graphics textBoxGraphics;
        Graphics bufferGraphics;


        /// <summary>
        /// On WM_PAINT the box paints normally first and the placeholder is drawn over it
        /// afterwards; other messages pass through untouched.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case 15: //WM_PAINT
                    parentTextBox.Invalidate();
                    base.WndProc(ref m);
                    this.CustomPaint();
                    break;
                default:
                    base.WndProc(ref m);
                    break;
            }
        }

        /// <summary>
        /// The bitmap is sized to the box as it is at this moment. Reading textBox.Handle creates
        /// the window if needed, so the hook attaches immediately. HandleCreated re-attaches it
        /// whenever the box's handle is recreated.
        /// </summary>
        public CustomPaintTextBox(TextBox textBox)
        {
            parentTextBox = textBox;
            bitmap = new Bitmap(textBox.Width, textBox.Height);
            bufferGraphics = Graphics.FromImage(bitmap);
            bufferGraphics.Clip = new Region(textBox.ClientRectangle);
            textBoxGraphics = Graphics.FromHwnd(textBox.Handle);
            AssignHandle(textBox.Handle);
            textBox.HandleCreated += new EventHandler(parentTextBox_HandleCreated);
        }

        /// <summary>
        /// A recreated handle invalidates the old Graphics and window hook, so both are rebuilt for
        /// the new handle.
        /// </summary>
        private void parentTextBox_HandleCreated(object sender, EventArgs e)
        {
            if (textBoxGraphics != null) textBoxGraphics.Dispose();
            textBoxGraphics = Graphics.FromHwnd(parentTextBox.Handle);
            if (this.Handle != IntPtr.Zero) ReleaseHandle();
            AssignHandle(parentTextBox.Handle);
        }

        /// <summary>
        /// Draws only when the box is empty and the Tag holds non-empty text. The buffer is cleared
        /// to transparent, the label is drawn anti-aliased within the box's client area, and the
        /// image is copied to the box at its top-left corner.
        /// </summary>
        private void CustomPaint()
        {
            if (!string.IsNullOrEmpty(parentTextBox.Text)) return;
            if (parentTextBox.Tag == null || string.IsNullOrEmpty(parentTextBox.Tag.ToString())) return;
            bufferGraphics.Clear(Color.Transparent);

            bufferGraphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

            bufferGraphics.DrawString(parentTextBox.Tag.ToString() , parentTextBox.Font, new SolidBrush(Color.DarkGray), parentTextBox.ClientRectangle);


            textBoxGraphics.DrawImageUnscaled(bitmap, 0, 0);
        }
    }
}
