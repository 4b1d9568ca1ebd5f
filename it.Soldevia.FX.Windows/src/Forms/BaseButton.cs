/*
 * Provides a themed button control that fills the IButtonControl contract for forms. State flags
 * pick a frame from the theme image strip, and DrawContent draws the image first and then the text
 * in the space left beside it. TextAlign and the shared StringFormat stay in step, so alignment
 * changes reach the text drawing. A click, direct or through PerformClick, copies DialogResult to
 * the parent form before raising Click, and PerformClick first validates the nearest container
 * that has an active control.
 */
#region Using

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using it.Soldevia.FX.Themes.Controls;
using it.Soldevia.FX.Utils.Drawing;

#endregion

namespace it.Soldevia.FX.Windows.Forms
{

    /// <summary>
    /// Base for button base classes.
    /// </summary>
    [System.ComponentModel.ToolboxItem(false)]
    [System.ComponentModel.DefaultEvent("Click")]
    public class BaseButton : BaseControlTheme, System.Windows.Forms.IButtonControl
    {
        #region fileds

        /// <summary>
        /// Copied onto the parent form's DialogResult each time OnClick runs.
        /// </summary>
        private System.Windows.Forms.DialogResult _dialogResult;                // Dialog Result.
        private System.Drawing.Image mImage;                                    // Image.
        /// <summary>
        /// The TextAlign setter writes its alignment into whichever instance this field holds,
        /// including one assigned through StringFormat.
        /// </summary>
        private System.Drawing.StringFormat mStringFormat = new System.Drawing.StringFormat(System.Drawing.StringFormat.GenericDefault);
        private System.Drawing.ContentAlignment mTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        private System.Drawing.ContentAlignment mImageAlign = System.Drawing.ContentAlignment.MiddleLeft;

        #endregion

        #region constructor

        /// <summary>
        /// Passes "Button" as the theme element name to the base theme control.
        /// </summary>
        public BaseButton() : base("Button")
        {
            // With StandardClick off, Control's own mouse handling does not raise Click, and
            // PerformClick calls OnClick directly instead.
            SetStyle(ControlStyles.StandardClick, false);
            SetStyle(ControlStyles.UserMouse | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            _dialogResult = DialogResult.None;
            // Syncs the new format with the default MiddleCenter alignment before the first paint.
            Utilities.ApplyContentAlignmentToStringFormat(TextAlign, mStringFormat);
            this.IsDefault = false;
        }

        /// <summary>
        /// Does the same setup as the parameterless constructor but with a caller-chosen theme
        /// element, so any change here must be mirrored there.
        /// </summary>
        public BaseButton(string thmElementNAme) : base(thmElementNAme)
        {
            SetStyle(ControlStyles.StandardClick, false);
            SetStyle(ControlStyles.UserMouse | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            _dialogResult = DialogResult.None;
            Utilities.ApplyContentAlignmentToStringFormat(TextAlign, mStringFormat);
            this.IsDefault = false;
        }

        #endregion

        #region cProps

        /// <summary>
        /// Always reports true and ignores assignments.
        /// </summary>
        public bool UseVisualStyleBackColor { get { return true; } set { } }

        [DefaultValue(DialogResult.None), Description("Gets or sets a value that is returned to the parent form when the button is clicked."), Category("Behavior")]
        public DialogResult DialogResult
        {
            get { return _dialogResult; }
            set
            {
                // The early return means OnPropertiesChanged fires only when the value really
                // changes.
                if (DialogResult == value) return;
                _dialogResult = value;
                OnPropertiesChanged();
            }
        }

        #endregion

        #region Callers to Methods / Events Forwarders

        /// <summary>
        /// Calculate state image.
        /// </summary>
        /// <param name="state">The current state of the object.</param>
        public override int CalcImageIndex(Utils.Drawing.ObjectState state)
        {
            // Focused is masked out so it cannot spoil the exact Disabled test. For example,
            // Disabled|Focused gives 3, Pressed|Overed gives 2 because Pressed is checked first,
            // and Disabled|Overed gives 1.
            ObjectState one = state & ~ObjectState.Focused;
            if (one == ObjectState.Disabled) return 3;
            else if ((one & ObjectState.Pressed) != 0) return 2;
            else if ((one & ObjectState.Overed) != 0) return 1;
            else if ((state & ObjectState.Focused) != 0)
            {
                // A focus-only state uses frame 4 only when the theme strip has at least five
                // frames, and otherwise falls back to the normal frame 0.
                if (base.ThemeElement == null
                 || base.ThemeElement.Image == null
                 || base.ThemeElement.Image.ImageCount < 5)
                    return 0;
                else return 4;
            }
            else return 0;
        }

        /// <summary>
        /// Draw Text and Image.
        /// </summary>
        public override void DrawContent(PaintEventArgs e)
        {
            Rectangle rect = ContentRectangle;
            Rectangle mPictureRect = ContentRectangle;
            // This is an exact comparison, so the gray image is drawn only when no other flag is
            // set along with Disabled.
            if (State == Utils.Drawing.ObjectState.Disabled)
            {
                mPictureRect = ImageText.DrawImageGray(e.Graphics, Image, rect, mImageAlign); 
            }
            else mPictureRect = ImageText.DrawImage(e.Graphics, Image, rect, mImageAlign);
            if (Utilities.IsLeft(mImageAlign))
            {
                // Moves the text box past the image. Example: with content X=4 and width 100, an
                // image at X=4 of width 16 and Padding.Left 3, rect.X becomes 4+4+16+3=27 and the
                // width becomes 100-23=77.
                rect.X = rect.X + mPictureRect.X + mPictureRect.Width + Padding.Left;
                rect.Width = rect.Width - (mPictureRect.X + mPictureRect.Width + Padding.Left);
            }
            else if (Utilities.IsRight(mImageAlign))
            {
                // A right-aligned image only narrows the text box by its width plus Padding.Left,
                // and centre alignments leave the full rectangle for the text.
                rect.Width = rect.Width - (mPictureRect.Width + Padding.Left);
            }
            // Uses mStringFormat, so TextAlign decides where the text sits inside the narrowed
            // rectangle.
            ImageText.DrawText(e.Graphics, this.Text, rect, this.Font, ForeColor, mStringFormat);
        }

        [Browsable(true)
            , DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
            , Category("Appearance")
        ]
        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                // The text is drawn in DrawContent, so a repaint is needed to show the new value.
                this.Invalidate();
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public System.Drawing.StringFormat StringFormat
        {
            get { return mStringFormat; }
            // TextAlign is not reapplied here, so the assigned format keeps its own alignment
            // until TextAlign is set again.
            set
            {
                mStringFormat = value;
                this.Invalidate(true);
            }
        }

        [DefaultValue(ContentAlignment.MiddleCenter), Browsable(true), Category("Appearance")]
        public ContentAlignment TextAlign
        {
            get { return mTextAlign; }
            set
            {
                mTextAlign = value;
                // Updates the shared format before invalidating, so the next paint uses the new
                // alignment.
                Utilities.ApplyContentAlignmentToStringFormat(mTextAlign, mStringFormat);
                this.Invalidate(true);
            }
        }

        [System.ComponentModel.DefaultValue((string)null), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible), System.ComponentModel.Browsable(true), System.ComponentModel.Category("Appearance")]
        public virtual Image Image
        {
            get { return mImage; }
            set
            {
                mImage = value;
                this.Invalidate(true);
            }
        }

        [System.ComponentModel.Browsable(true), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible), System.ComponentModel.Category("Appearance")]
        public ContentAlignment ImageAlign
        {
            get { return mImageAlign; }
            set
            {
                // The image alignment also decides how DrawContent shrinks the text rectangle, so
                // the whole control is repainted.
                mImageAlign = value;
                this.Invalidate(true);
            }
        }

        protected override void OnClick(EventArgs e)
        {
            Form form = base.FindForm();
            // On a modal form, setting a DialogResult other than None closes the form after Click
            // is handled.
            if (form != null) form.DialogResult = DialogResult;
            base.OnClick(e);
        }
        #endregion


        #region Internal Events Sources
        /// <summary>
        /// Empty hook that the DialogResult setter calls after a real change.
        /// </summary>
        protected internal virtual void OnPropertiesChanged()
        {
        }
        #endregion

        #region Methods

        /// <summary>
        /// [INTERNAL - NO DOC] Represents IButtonControl.NotifyDefault.
        /// Exposes a suitable target for implementation of IButtonControl.NotifyDefault implementaion method.
        /// Note: this method is not virtual and it cannot be overridden.
        /// </summary>
        /// <param name="value">Method Parameter.</param>
        public void NotifyDefault(bool value)
        {
            // Assigns only when the value differs.
            if (!(this.IsDefault == value))
            {
                this.IsDefault = value;
            }
        }

        /// <summary>
        /// [INTERNAL - NO DOC] Represents PerformClick.
        /// </summary>
        public void PerformClick()
        {
            // If the button cannot be selected, for example when it is disabled or hidden, nothing
            // happens.
            if (base.CanSelect)
            {
                bool flag = true;
                ContainerControl containerControlInternal = this.GetContainerControl() as ContainerControl;
                if (containerControlInternal != null)
                {
                    // Climbs to outer containers while the current one has no active control, and
                    // stops at the top or where a parent has no ContainerControl.
                    while (containerControlInternal.ActiveControl == null)
                    {
                        Control parent = containerControlInternal.Parent;
                        if (parent != null)
                        {
                            ContainerControl next = parent.GetContainerControl() as ContainerControl;
                            if (next != null)
                            {
                                containerControlInternal = next;
                                continue;
                            }
                        }
                        break;
                    }
                    // The click proceeds if validation passes, or even after it fails when
                    // AutoValidate allows focus to change. With no container, flag stays true.
                    flag = containerControlInternal.Validate(true) || (containerControlInternal.AutoValidate == AutoValidate.EnableAllowFocusChange);
                }
                // Goes through OnClick, so the form's DialogResult is set exactly as for a mouse
                // click.
                if (flag) OnClick(EventArgs.Empty);
            }
        }

        #endregion

    }
}
