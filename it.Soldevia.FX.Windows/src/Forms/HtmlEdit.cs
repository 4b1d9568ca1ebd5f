/*
 * Wraps an HtmlRichTextBox in a themed control so rich text can be edited and exchanged as HTML.
 * The constructor builds the inner box through CreateTextBox, and OnResize keeps it filling the
 * content area. Text converts between HTML and the box's content, and the SetSelectedText methods
 * format the current selection. Changes in the inner box are raised again through this control's
 * TextChanged, and theme image indices follow the inner box's focus.
 */
namespace it.Soldevia.FX.Windows.Forms
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Drawing.Design;

	using it.Soldevia.FX.Themes;
	using it.Soldevia.FX.Themes.Controls;
	using it.Soldevia.FX.Utils.Drawing;

	[ToolboxItem(true)]
	internal class HtmlEdit : BaseControlTheme
	{
		/// <summary>
		/// Raised with this control, not the inner box, as sender.
		/// </summary>
		public event EventHandler TextChanged;

		private HtmlRichTextBox _textbox = null;
		private HtmlRichTextBox _textbox_old = null;
		/// <summary>
		/// Read only by the Text getter, as the second flag to GetHTML, so setting it changes only
		/// later reads.
		/// </summary>
		private bool mUseParagraph = false;

		public HtmlEdit() : base("TextBox")
		{
			this.SetStyle(ControlStyles.StandardClick, false);
			this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.ContainerControl, true);
			this.SetStyle(ControlStyles.UserMouse | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint, true);

			this.AutoClickEvent = false;

			CreateTextBox();

			// The outer control takes no tab stop, so keyboard focus lands on the inner box,
			// created with TabIndex 0.
			this.TabStop = false;
		}

		public void SetSelectedText_Bold()
		{
			// XOR flips only the Bold bit and keeps the other styles: Bold|Italic becomes Italic,
			// Italic becomes Bold|Italic. Nothing changes when SelectionFont is null.
			if (_textbox.SelectionFont != null)
				_textbox.SelectionFont = 
					new Font(_textbox.SelectionFont.FontFamily, _textbox.SelectionFont.Size,_textbox.SelectionFont.Style ^ FontStyle.Bold);
		}

		public void SetSelectedText_Italic()
		{
			if (_textbox.SelectionFont != null)
				_textbox.SelectionFont = 
					new Font(_textbox.SelectionFont.FontFamily, _textbox.SelectionFont.Size,_textbox.SelectionFont.Style ^ FontStyle.Italic);
		}

		public void SetSelectedText_Underline()
		{
			if (_textbox.SelectionFont != null)
				_textbox.SelectionFont = 
					new Font(_textbox.SelectionFont.FontFamily, _textbox.SelectionFont.Size, _textbox.SelectionFont.Style ^ FontStyle.Underline);
		}

		public void SetSelectedText_Strikeout()
		{
			if (_textbox.SelectionFont != null)
				_textbox.SelectionFont = 
					new Font(_textbox.SelectionFont.FontFamily, _textbox.SelectionFont.Size, _textbox.SelectionFont.Style ^ FontStyle.Strikeout);
		}

		public void SetSelectedText_Size(float size)
		{
			if (_textbox.SelectionFont != null)
				_textbox.SelectionFont = 
					new Font(_textbox.SelectionFont.FontFamily, size, _textbox.SelectionFont.Style);
		}

		public void SetSelectedText_Color(Color color)
		{
			_textbox.SelectionColor = color;
		}

		public Color GetSelectedColor()
		{
			return _textbox.SelectionColor;
		}

		/// <summary>
		/// Keeps the inner editor filling the themed content area.
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			if (_textbox != null) _textbox.Bounds = this.ContentRectangle;
			base.OnResize(e);
		}

		public override int CalcImageIndex(ObjectState state)
		{
			if (_textbox != null)
			{
				// Focus on the inner box takes precedence over every state flag, Disabled
				// included.
				if (_textbox.Focused) return 2;
			}

			// HighLight is masked out so a hovered disabled control still gets 4:
			// Disabled|HighLight gives 4, HighLight alone gives 2, no flags give 0.
			ObjectState main_state = state & ~ObjectState.HighLight;

			if (main_state == ObjectState.Disabled)
				return 4;
			else if ((state & ObjectState.HighLight) != 0)
			{
				return 2;
			}
			else
				return 0;
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		[Category("Appearance")]
		public override string Text
		{
			get 
			{ 
				return _textbox.GetHTML(true, mUseParagraph); 
			}
			set 
			{
				// The box is emptied before AddHTML loads the new HTML.
				_textbox.Text = null;
				_textbox.AddHTML(value);
				this.Invalidate();
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		[Category("Appearance")]
		[DefaultValue(false)]
		public bool UseParagraph
		{
			get { return mUseParagraph; }
			set { mUseParagraph = value; }
		}

		protected virtual void CreateTextBox()
		{
			// A second call replaces the box: the old one is unhooked and disposed before the new
			// one is added.
			if (_textbox != null) DestroyTextBox();

			_textbox = new HtmlRichTextBox();
			_textbox.Visible = true;
			_textbox.TabIndex = 0;
			_textbox.BorderStyle = BorderStyle.None;
			_textbox.AutoSize = false;
			_textbox.Font = this.Font;
			_textbox.Multiline = true;
			_textbox.ScrollBars = RichTextBoxScrollBars.Both;
			
			_textbox.LostFocus += new EventHandler(_textbox_LostFocus);
			_textbox.MouseEnter += new EventHandler(_textbox_MouseEnter);
			_textbox.MouseLeave += new EventHandler(_textbox_MouseLeave);
			_textbox.GotFocus += new EventHandler(_textbox_GotFocus);
			_textbox.Validated +=new EventHandler(_textbox_Validated);
			_textbox.TextChanged += new EventHandler(_textbox_TextChanged);

			// Added without setting Bounds; only OnResize sizes it to ContentRectangle.
			this.Controls.Add(_textbox);
		}

		private void _textbox_Validated(object sender, System.EventArgs e)
		{
		}

		private void _textbox_TextChanged(object sender, EventArgs e)
		{
			EventHandler handler = TextChanged;
			if (handler != null) handler(this, e);
		}

		protected virtual void DestroyTextBox()
		{
			if (_textbox == null) return;
			
			// The field is cleared first, so the null checks in OnResize and CalcImageIndex skip
			// the box from here on.
			HtmlRichTextBox t = _textbox;
			_textbox = null;


			// Removing a freshly built delegate works because delegates compare equal by target
			// and method.
			t.LostFocus -= new EventHandler(_textbox_LostFocus);
			t.MouseEnter -= new EventHandler(_textbox_MouseEnter);
			t.MouseLeave -= new EventHandler(_textbox_MouseLeave);
			t.GotFocus -= new EventHandler(_textbox_GotFocus);
			t.Validated -= new EventHandler(_textbox_Validated);
			t.TextChanged -= new EventHandler(_textbox_TextChanged);

			t.Dispose();
		}

		private void _textbox_MouseLeave(object sender, EventArgs e)
		{
		}

		private void _textbox_MouseEnter(object sender, EventArgs e)
		{
		}

		private void _textbox_GotFocus(object sender, EventArgs e)
		{
		}

		private void _textbox_LostFocus(object sender, EventArgs e)
		{
		}
	}
}
