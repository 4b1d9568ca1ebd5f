using System;
using System.ComponentModel;
using System.Windows.Forms;
using it.Soldevia.FX.Themes;
using it.Soldevia.FX.Themes.Controls;

namespace it.Soldevia.FX.Windows.Forms
{
    /// <summary>
    /// Tool bar drawn by the theme menu renderer ("MainMenu", or the user element when TypeTheme
    /// is User or ThemeUsr).
    /// </summary>
    [ToolboxItem(true)]
    public class ThmToolStrip : ToolStrip
    {
        private ControlTypeTheme typeTheme = ControlTypeTheme.Default;
        private String userthemeElementName = null;

        public ThmToolStrip()
        {
            CheckThemeElement();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("TEMA")]
        [Browsable(true)]
        public virtual ControlTypeTheme TypeTheme
        {
            get { return typeTheme; }
            set
            {
                typeTheme = value;
                CheckThemeElement();
                Invalidate();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("TEMA")]
        [Browsable(true)]
        public virtual String UserThemeElementName
        {
            get { return userthemeElementName; }
            set
            {
                userthemeElementName = value;
                CheckThemeElement();
                Invalidate();
            }
        }

        private void CheckThemeElement()
        {
            // The MainMenu renderer is set first, so every call leaves a renderer in place,
            // including one whose user element lookup fails.
            this.Renderer = new ThmMenuStripRenderer("MainMenu");

            // A user element applies only when the name is not null. If the theme has no such
            // element, TypeTheme is reset to Default, and reading it afterwards shows the change.
            // The companion element, the name plus "LinkSelected", is passed as found, possibly
            // null.
            if ((typeTheme == ControlTypeTheme.User || typeTheme == ControlTypeTheme.ThemeUsr) && userthemeElementName != null)
            {
                ThemeElement element = ThemeManager.ThemeElementUser(userthemeElementName);
                if (element == null)
                    typeTheme = ControlTypeTheme.Default;
                else
                    this.Renderer = new ThmMenuStripRenderer(element, ThemeManager.ThemeElementUser(userthemeElementName + "LinkSelected"));
            }
        }
    }
}
