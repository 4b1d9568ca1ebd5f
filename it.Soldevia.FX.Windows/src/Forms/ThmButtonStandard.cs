/*
 * A button that shows a standard glyph taken from the theme. KindSize selects a theme element
 * holding an image list, and Kind selects the image within that list. Changing either property
 * recomputes the image and repaints the button. The Image property only returns this computed
 * glyph.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel.Design;
using System.ComponentModel;
using it.Soldevia.FX.Themes;

namespace it.Soldevia.FX.Windows.Forms
{
    [System.ComponentModel.ToolboxItem(true)]
    public class ThmButtonStandard : BaseButton
    {
        /// <summary>
        /// Theme element for the current size, set by SetKindSize; while it is null,
        /// UpdateButtonKind leaves the image unchanged.
        /// </summary>
        ThemeElement _buttonglyph;
        Image mImage;
        eButtonStandard _kind = eButtonStandard.Select;
        eButtonStandardSize _kindsize = eButtonStandardSize.Size32x32;
        string _buttonstandard = "ButtonStandard";
        public ThmButtonStandard()
        {
            // Size lookup must come first, because UpdateButtonKind returns early while
            // _buttonglyph is null.
            SetKindSize();
            UpdateButtonKind();

        }


        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("Imposta il tipo di icona da visualizzare")]
        [Browsable(true)]
        [Category("Appearance")]
        public eButtonStandard Kind
        {
            get
            {
                return _kind;
            }
            set
            {
                _kind = value;
                UpdateButtonKind();
                Invalidate();
            }
        }


        [Category("Appearance")]
        [Description("Imposta il tipo di dimensioni delle icone da visualizzare")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue(eButtonStandardSize.Size32x32)]
        public eButtonStandardSize KindSize
        {
            get
            {
                return _kindsize;
            }
            set
            {
                _kindsize = value;
                // The element is looked up again before the glyph is re-picked, so the image comes
                // from the list for the new size.
                SetKindSize();
                UpdateButtonKind();
                Invalidate();
            }
        }

        void UpdateButtonKind()
        {
            if (_buttonglyph == null)
                return;
            // Nessuna clears the image; any other Kind uses its numeric value as the index into
            // the element's image list.
            if (_kind == eButtonStandard.Nessuna)
            {
                mImage = null;
            }
            else
                mImage = ((ThemeImage)_buttonglyph.Glyph).GetImages().Images[(int)_kind];
        }

        void SetKindSize()
        {
            // The key is the prefix followed by the numeric value of the size enum, not its name.
            _buttonglyph = Theme[_buttonstandard + ((int)_kindsize).ToString()];
        }

        [ReadOnly(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("Appearance")]
        public override Image Image
        {
            get
            {
                return mImage;
            }
            // Assigned values are discarded; the image comes only from Kind and KindSize.
            set
            {

            }
        }
    }

   
  
}
