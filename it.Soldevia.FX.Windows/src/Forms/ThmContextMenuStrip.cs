/*
 * Context menu strip that takes its look from the theme. On construction, and whenever TypeTheme
 * or UserThemeElementName changes, CheckThemeElement builds a new renderer and the setter then
 * repaints the strip. By default the renderer uses the theme's MainMenu element. With TypeTheme
 * set to User and an element name given, it looks up that user element together with its
 * LinkSelected companion. If the user element is not found, it falls back to the Default type and
 * MainMenu.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using it.Soldevia.FX.Themes.Controls;
using it.Soldevia.FX.Themes;
using it.Soldevia.FX.Themes.Painter;
using it.Soldevia.FX.Utils.Drawing;

namespace it.Soldevia.FX.Windows.Forms
{
    [ToolboxItem(true)]
    public class ThmContextMenuStrip : ContextMenuStrip
    {
        private ControlTypeTheme typeTheme;
        private String userthemeElementName;

        #region Constructors

        public ThmContextMenuStrip()
            : base()
        {
            this.typeTheme = ControlTypeTheme.Default;
            this.userthemeElementName = null;

            // With the defaults set just above, this installs the MainMenu renderer before the
            // grip margin is applied.
            CheckThemeElement();

            this.GripMargin = new Padding(5);
        }

        #endregion

        #region Properties

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("TEMA")]
        [Description("Tipo di stampa del controllo")]
        [Browsable(true)]
        public virtual ControlTypeTheme TypeTheme
        {
            get
            {
                return typeTheme;
            }
            set
            {
                this.typeTheme = value;
                CheckThemeElement();
                this.Invalidate();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("Nome dell' elemento del tema personalizzato")]
        [Browsable(true)]
        [Category("TEMA")]
        public virtual String UserThemeElementName
        {
            get
            {
                return userthemeElementName;
            }
            set
            {
                this.userthemeElementName = value;
                CheckThemeElement();
                this.Invalidate();
            }
        }

        #endregion

        private void CheckThemeElement()
        {
            // Each call starts from the MainMenu renderer, so the branches below only replace it.
            this.Renderer = new ThmMenuStripRenderer("MainMenu");

            // Both conditions are needed: a User type with no name, or a name with the Default
            // type, keeps MainMenu.
            if (this.typeTheme == ControlTypeTheme.User && userthemeElementName != null)
            {
                ThemeElement element = ThemeManager.ThemeElementUser(userthemeElementName);
                ThemeElement elementLink = ThemeManager.ThemeElementUser(userthemeElementName + "LinkSelected");

                if (element == null)
                {
                    // Resetting the field makes TypeTheme read back as Default, even though the
                    // caller set User.
                    this.typeTheme = ControlTypeTheme.Default;
                    this.Renderer = new ThmMenuStripRenderer("MainMenu");
                }
                else
                    this.Renderer = new ThmMenuStripRenderer(element, elementLink);
            }
        }
    }
}
