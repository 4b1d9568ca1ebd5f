/*
 * Provides a WinForms StatusStrip whose background, size grip and label fills are painted from
 * theme elements. The control picks its renderer in CheckThemeElement, which runs on construction
 * and again whenever TypeTheme or UserThemeElementName changes, after which the strip repaints.
 * ThmStatusStripRenderer, a ToolStripProfessionalRenderer, holds a background element and a grip
 * element. They are either looked up by name in ThemeManager.Current or passed in directly, and
 * whenever one is null the renderer falls back to the professional renderer's own drawing. Themed
 * painting goes through GraphicsCache and ObjectPainter with ThemeElementPainter.Default, after
 * the element's Bounds are set to the area being drawn.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using it.Soldevia.FX.Themes;
using it.Soldevia.FX.Utils.Drawing;
using it.Soldevia.FX.Themes.Controls;
using Painter = it.Soldevia.FX.Themes.Painter;

namespace it.Soldevia.FX.Windows.Forms
{
    /// <summary>Rappresenta una barra di stato con tema</summary>
    [ToolboxItem(true)]
    public class ThmStatusStrip : StatusStrip
    {
        #region dichiarazioni

        /// <summary>
        /// Starts as TemaStandard, and CheckThemeElement sets it back to TemaStandard when the user
        /// element name cannot be resolved.
        /// </summary>
        private ControlTypeTheme typeTheme = ControlTypeTheme.TemaStandard;
        /// <summary>
        /// Only consulted when typeTheme is ThemeUsr; while it is null the standard StatusBar
        /// renderer stays in place.
        /// </summary>
        private string userthemeElementName = null;

        #endregion

        #region costruzione

        /// <summary>Inizializza una nuova instanza della classe</summary>
        public ThmStatusStrip()
        {
            // Runs with the default field values, so a new strip starts with the StatusBar
            // renderer.
            CheckThemeElement();
            GripMargin = new Padding(5);
        }

        #endregion

        #region proprietà

        /// <summary>Ottiene e imposta lo stile di rappresentazione del controllo</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("Tipo di stampa del controllo")]
        [Browsable(true)]
        [Category("TEMA")]
        public virtual ControlTypeTheme TypeTheme
        {
            get { return (typeTheme); }
            // Both setters rerun CheckThemeElement, so type and name can be set in either order
            // and the renderer reflects the values present at the last call.
            set { typeTheme = value; CheckThemeElement(); Invalidate(); }
        }
        /// <summary>Ottiene e imposta Nome dell' elemento del tema personalizzato</summary>
        [Category("TEMA")]
        [Browsable(true)]
        [Description("Nome dell' elemento del tema personalizzato")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public virtual string UserThemeElementName
        {
            get { return (userthemeElementName); }
            set { userthemeElementName = value; CheckThemeElement(); Invalidate(); }
        }
        #endregion

        #region metodi privati
        /// <summary>Verifica e imposta l'elemnto di renderizzazione</summary>
        private void CheckThemeElement()
        {
            // The standard renderer is rebuilt first on every call, so a previous user renderer is
            // dropped unless the branch below installs one again.
            Renderer = new ThmStatusStripRenderer("StatusBar");
            // The strip's BackColor is taken from the StatusBar element's fore color, and the
            // renderer compares each label's color against this value to decide whether to fill
            // it.
            BackColor = ThemeManager.Current["StatusBar"].Color.GetForeColor();

            if (typeTheme == ControlTypeTheme.ThemeUsr && userthemeElementName != null)
            {
                ThemeElement element = ThemeManager.ThemeElementUser(userthemeElementName);
                // The grip element is looked up under the user name plus "LinkSelected", e.g.
                // "MyBar" gives "MyBarLinkSelected"; when it is missing, the grip is drawn by
                // DrawGrip.
                ThemeElement element2 = ThemeManager.ThemeElementUser(userthemeElementName + "LinkSelected");

                if (element == null)
                {
                    // An unresolved user element reverts the type, so TypeTheme afterwards reports
                    // TemaStandard and the StatusBar renderer is used.
                    typeTheme = ControlTypeTheme.TemaStandard;
                    Renderer = new ThmStatusStripRenderer("StatusBar");
                }
                else
                    Renderer = new ThmStatusStripRenderer(element, element2);
            }
        }
        #endregion
    }

    /// <summary>
    /// Rappresenta un tema per la barra di stato
    /// </summary>
    public class ThmStatusStripRenderer : ToolStripProfessionalRenderer
    {
        /// <summary>Elemento di rendering dello sfondo</summary>
        internal ThemeElement themeElement;
        /// <summary>Elemento di rendering dell' handle std</summary>
        private ThemeElement themeElementGrip;

        /// <summary>Inizializza una nuova isneza della classe</summary>
        /// <param name="elementName">Nome dell' elemento del tema da utilizzare come renderizzazione del controllo</param>
        public ThmStatusStripRenderer(string elementName)
        {
            // A null result from either lookup makes the matching override below use the
            // professional renderer's default drawing.
            themeElement = ThemeManager.Current[elementName];
            themeElementGrip = ThemeManager.Current["SizeGrip"];
            RoundedEdges = false;
        }
        /// <summary>Inizializza una nuova isneza della classe</summary>
        public ThmStatusStripRenderer(ThemeElement element, ThemeElement elementGrip)
        {
            themeElement = element;
            themeElementGrip = elementGrip;
            RoundedEdges = false;
        }
        /// <summary>Effettuae tutte le operazioni di redering nello stack del comntrollo</summary>
        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
            using (GraphicsCache graphics = new GraphicsCache(e.Graphics))
                if (themeElement != null)
                {
                    // Bounds are written on every paint so the element fills exactly the area the
                    // strip is redrawing.
                    themeElement.Bounds = e.AffectedBounds;
                    ObjectPainter.DrawObject(graphics, Painter.ThemeElementPainter.Default, themeElement);
                }
                else
                    DrawToolStripBackground(e);
        }
        /// <summary>Effettuae tutte le operazioni di redering della maniglia del controllo</summary>
        protected override void OnRenderGrip(ToolStripGripRenderEventArgs e)
        {
            using (GraphicsCache graphics = new GraphicsCache(e.Graphics))
                if (themeElementGrip != null)
                {
                    themeElementGrip.Bounds = e.AffectedBounds;
                    ObjectPainter.DrawObject(graphics, Painter.ThemeElementPainter.Default, themeElementGrip);
                }
                else
                    DrawGrip(e);
        }

        /// <summary>
        /// A label whose BackColor equals the strip's BackColor gets no fill and the themed
        /// background shows through; any other color fills the label's content rectangle.
        /// </summary>
        protected override void OnRenderToolStripStatusLabelBackground(ToolStripItemRenderEventArgs e)
        {
            if (e.Item is ToolStripStatusLabel)
                if (e.Item.BackColor != e.ToolStrip.BackColor)
                    e.Graphics.FillRectangle(new SolidBrush(e.Item.BackColor), e.Item.ContentRectangle);
        }
        /// <summary>
        /// Left empty, so this renderer paints no background for menu items.
        /// </summary>
        protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
        {
        }

        /// <summary>
        /// While a background element exists, the border is skipped; only the fallback path draws
        /// the professional border.
        /// </summary>
        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
            if (themeElement == null)
                DrawToolStripBorder(e);
        }
    }
}
