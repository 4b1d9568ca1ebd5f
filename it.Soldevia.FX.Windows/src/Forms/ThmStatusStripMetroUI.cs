/*
 * Provides a second themed StatusStrip with the same renderer selection as ThmStatusStrip, but
 * with its own renderer that also paints menu item backgrounds from the background theme element.
 * CheckThemeElement chooses the renderer at construction and after each change of TypeTheme or
 * UserThemeElementName, and then the control repaints. The renderer draws the background and the
 * size grip through ObjectPainter with ThemeElementPainter.Default. When an element is null it
 * falls back to ToolStripProfessionalRenderer drawing. Menu items take the element's BackColor for
 * drop-down surfaces and BackColor2 for highlighted items.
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
    /// <summary>
    /// StatusStrip variant for which CheckThemeElement installs only ThmStatusStripMetroUIRenderer
    /// instances; its state is the type and user name pair below.
    /// </summary>
    [ToolboxItem(true)]
    public class ThmStatusStripMetroUI : StatusStrip
    {
        #region dichiarazioni

        /// <summary>
        /// Reset to TemaStandard by CheckThemeElement when the user element name does not resolve.
        /// </summary>
        private ControlTypeTheme typeTheme = ControlTypeTheme.TemaStandard;
        private string userthemeElementName = null;

        #endregion

        #region costruzione

        /// <summary>
        /// Renderer and BackColor are set from the default TemaStandard value before GripMargin is
        /// applied.
        /// </summary>
        public ThmStatusStripMetroUI()
        {
            CheckThemeElement();
            GripMargin = new Padding(5);
        }

        #endregion

        #region proprietà

        /// <summary>
        /// Tipo di schema con cui stampare il controllo
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("Tipo di stampa del controllo")]
        [Browsable(true)]
        [Category("TEMA")]
        public virtual ControlTypeTheme TypeTheme
        {
            get { return (typeTheme); }
            // Each setter reruns CheckThemeElement and then invalidates, so a change to either
            // property rebuilds the renderer and repaints at once.
            set { typeTheme = value; CheckThemeElement(); Invalidate(); }
        }
        /// <summary>
        /// Nome dell' elemento del tema personale per questo controllo
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("Nome dell' elemento del tema personalizzato")]
        [Browsable(true)]
        [Category("TEMA")]
        public virtual string UserThemeElementName
        {
            get { return (userthemeElementName); }
            set { userthemeElementName = value; CheckThemeElement(); Invalidate(); }
        }
        #endregion

        #region metodi privati
        /// <summary>
        /// Imposta l' elemnto di renderizzazione
        /// </summary>
        private void CheckThemeElement()
        {
            // Building the standard renderer first means a user renderer does not survive a switch
            // back from ThemeUsr or a name set to null.
            Renderer = new ThmStatusStripMetroUIRenderer("StatusBar");
            BackColor = ThemeManager.Current["StatusBar"].Color.GetForeColor();

            // The user branch needs both ThemeUsr and a non-null name; ThemeUsr with a null name
            // keeps the standard renderer and leaves typeTheme unchanged.
            if (typeTheme == ControlTypeTheme.ThemeUsr && userthemeElementName != null)
            {
                ThemeElement element = ThemeManager.ThemeElementUser(userthemeElementName);
                // The grip name is the user name with "LinkSelected" appended; a missing grip
                // element affects only the grip, which then falls back to DrawGrip.
                ThemeElement element2 = ThemeManager.ThemeElementUser(userthemeElementName + "LinkSelected");

                if (element == null)
                {
                    // Reverting typeTheme here makes the TypeTheme getter report TemaStandard once
                    // the user element turns out to be missing.
                    typeTheme = ControlTypeTheme.TemaStandard;
                    Renderer = new ThmStatusStripMetroUIRenderer("StatusBar");
                }
                else
                    Renderer = new ThmStatusStripMetroUIRenderer(element, element2);
            }
        }
        #endregion
    }

    /// <summary>
    /// Rappresenta un tema per la barra di stato
    /// </summary>
    public class ThmStatusStripMetroUIRenderer : ToolStripProfessionalRenderer
    {
        /// <summary>
        /// Elemento di rendering dello sfondo
        /// </summary>
        internal ThemeElement themeElement;
        /// <summary>
        /// Elemento di rendering dell' handle std
        /// </summary>
        private ThemeElement themeElementGrip;

        /// <summary>
        /// Inizializza una nuova isneza della classe
        /// </summary>
        /// <param name="elementName">Nome dell' elemento del tema da utilizzare come renderizzazione del controllo</param>
        public ThmStatusStripMetroUIRenderer(string elementName)
        {
            themeElement = ThemeManager.Current[elementName];
            // This constructor takes the grip from the current theme's SizeGrip element, whatever
            // element name is passed.
            themeElementGrip = ThemeManager.Current["SizeGrip"];
            RoundedEdges = false;
        }
        /// <summary>
        /// Inizializza una nuova isneza della classe
        /// </summary>
        public ThmStatusStripMetroUIRenderer(ThemeElement element, ThemeElement elementGrip)
        {
            themeElement = element;
            themeElementGrip = elementGrip;
            RoundedEdges = false;
        }
        /// <summary>
        /// Effettuae tutte le operazioni di redering nello stack del comntrollo
        /// </summary>
        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
            using (GraphicsCache graphics = new GraphicsCache(e.Graphics))
                if (themeElement != null)
                {
                    // Bounds are set on each paint so the element covers exactly the area being
                    // redrawn.
                    themeElement.Bounds = e.AffectedBounds;
                    ObjectPainter.DrawObject(graphics, Painter.ThemeElementPainter.Default, themeElement);
                }
                else
                    DrawToolStripBackground(e);
        }
        /// <summary>
        /// Effettuae tutte le operazioni di redering della maniglia del controllo
        /// </summary>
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
        /// Labels are filled only when their BackColor differs from the strip's BackColor; matching
        /// labels leave the themed background visible.
        /// </summary>
        protected override void OnRenderToolStripStatusLabelBackground(ToolStripItemRenderEventArgs e)
        {
            if (e.Item is ToolStripStatusLabel)
                if (e.Item.BackColor != e.ToolStrip.BackColor)
                    e.Graphics.FillRectangle(new SolidBrush(e.Item.BackColor), e.Item.ContentRectangle);
        }
        protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
        {
            // Drop-down items get the element's BackColor over the whole visible clip, with
            // BackColor2 on top when selected and enabled. Items on the strip itself get a
            // BackColor2 fill only when they are enabled and selected or pressed, so for example a
            // disabled pressed item is left unfilled.
            if (e.Item.IsOnDropDown)
            {
                e.Graphics.FillRectangle(new SolidBrush(themeElement.Color.BackColor), e.Graphics.VisibleClipBounds);

                if (e.Item.Selected && e.Item.Enabled)
                    e.Graphics.FillRectangle(new SolidBrush(themeElement.Color.BackColor2), e.Graphics.VisibleClipBounds);
            }
            else
                if (e.Item.Enabled && (e.Item.Selected || e.Item.Pressed))
                    e.Graphics.FillRectangle(new SolidBrush(themeElement.Color.BackColor2), e.Graphics.VisibleClipBounds);
        }

        /// <summary>
        /// With a background element present the border is not drawn; only the fallback path calls
        /// DrawToolStripBorder.
        /// </summary>
        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
            if (themeElement == null)
                DrawToolStripBorder(e);
        }
    }
}
