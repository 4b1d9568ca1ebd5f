/*
 * Static helpers that link renderers and themes to the renderer-editing UI. ShowDialogProperties
 * asks GetRendererPropertiesThmControl for an editor control matching the renderer's runtime type
 * and shows it in a modal FormRenderer. SetNewRenderer gives a theme a fresh default renderer
 * chosen by its level type. The nested enums give display names to System.Drawing.Drawing2D
 * values, and FormatValueEnum spaces out such camel-case names for combo boxes.
 */
using System;
using System.Text;
using System.Windows.Forms;
using it.Soldevia.FX.TORRITRA.GIS.Renderer;
using it.Soldevia.FX.Themes.Renderer;
using it.Soldevia.FX.TORRITRA.GIS;

namespace it.Soldevia.FX.GeoUI.Controls.Renderer
{
    public static class RendererTools
    {
        /// <summary>
        /// mostra la finestra di dialogo per impostare le proprietà del renderer
        /// </summary>
        /// <param name="renderer"></param>
        /// <param name="owner"></param>
        /// <returns></returns>
        public static DialogResult ShowDialogProperties(IRenderer renderer, IWin32Window owner)
        {
            // Any exception while building the control or running the dialog is swallowed and
            // reported as DialogResult.Abort, so Abort from this method means failure rather than
            // a user choice.
            try
            {
                // The control is passed on as returned, so a renderer type with no matching
                // control reaches FormRenderer as null.
                FormRenderer fr = new FormRenderer(GetRendererPropertiesThmControl(renderer));
                // A null owner shows the dialog with no parent window.
                return owner == null ? fr.ShowDialog() : fr.ShowDialog(owner);
            }
            catch (Exception ex)
            {
                return DialogResult.Abort;
            }
        }

        /// <summary>
        /// identifica il controllo da abbinare al rendere
        /// </summary>
        /// <param name="renderer"></param>
        /// <returns></returns>
        public static IRendererControl GetRendererPropertiesThmControl(IRenderer renderer)
        {
            // Type tests run in order and the first match wins, so a renderer class derived from
            // one tested earlier gets the earlier control; a more specific type has to be tested
            // above its base.
            if (renderer is IconRenderer)
            {
                return new ThmIconRendererControl(renderer as IconRenderer);
            }
            else if (renderer is LabelRenderer)
            {
                return new ThmLabelRendererControl(renderer as LabelRenderer);
            }
            else if (renderer is LineRenderer)
            {
                return new ThmLineRendererControl(renderer as LineRenderer);
            }
            else if (renderer is CompoundLineRenderer)
            {
                return new ThmCompoundLineRendererControl(renderer as CompoundLineRenderer);
            }
            else if (renderer is PointRenderer)
            {
                return new ThmPointRendererControl(renderer as PointRenderer);
            }
            else if (renderer is PolygonRenderer)
            {
                return new ThmPolygonRendererControl(renderer as PolygonRenderer);
            }
            else if (renderer is ImageRenderer)
            {
                return new ThmImageRendererControl(renderer as ImageRenderer);
            }
            // Returned for every unlisted type and for a null renderer, since an is test on null
            // is false.
            return null;
        }

        /// <summary>
        /// imposta il renderer di default per il tipo di theme specifico
        /// </summary>
        /// <param name="theme"></param>
        public static void SetNewRenderer(Theme theme)
        {
            // A theme without a level keeps its current renderer.
            if (theme.Level == null) return;
            // Each handled level type replaces the renderer with a new default instance,
            // discarding earlier settings; any other LevelType leaves RENDERER as it is.
            switch (theme.Level.LevelType)
            {
                case LevelType.Elements:
                    theme.RENDERER = new PointRenderer();
                    break;
                case LevelType.Lines:
                    theme.RENDERER = new LineRenderer();
                    break;
                case LevelType.Areas:
                    theme.RENDERER = new PolygonRenderer();
                    break;
                case LevelType.Immagini:
                    theme.RENDERER = new ImageRenderer();
                    break;
            }
        }

        /// <summary>
        /// areve per combo
        /// </summary>
        /// <param name="valore"></param>
        /// <returns></returns>
        public static string FormatValueEnum(string valore)
        {
            //converte nome enum in una stringa  
            string risultato = valore;

            //cambia nome
            for (int k = risultato.Length - 1; k > 0; k--)
            {
                // The loop walks from the last character down to index 1, so each Insert only
                // shifts characters already visited and the first character never gets a space
                // before it.
                string elemento = risultato.Substring(k, 1);
                // Non-ASCII characters encode to '?', so only A to Z (65 to 90) count as capitals.
                Byte[] lettera = System.Text.Encoding.ASCII.GetBytes(elemento);
                // A space goes before every later capital: TrattoPuntoPunto becomes Tratto Punto
                // Punto and ABC becomes A B C, while Percentuale_05 has no later capital and stays
                // as is.
                if (lettera[0] >= 65 && lettera[0] <= 90) risultato = risultato.Insert(k, " ");
            }
            // An empty string skips the loop and comes back unchanged; a null one throws on
            // Length.
            return risultato;
        }

        /// <summary>
        /// specializzazione dell'enum per spazio
        /// </summary>
        public enum DashCapIT
        {
            /// <summary>
            /// Each member carries the numeric value of its DashCap counterpart, so an explicit
            /// cast converts between the two enums.
            /// </summary>
            Quadrato = System.Drawing.Drawing2D.DashCap.Flat,
            Rotondo = System.Drawing.Drawing2D.DashCap.Round,
            Triangolare = System.Drawing.Drawing2D.DashCap.Triangle
        }

        /// <summary>
        /// Same scheme for DashStyle, with Personalizzato mapped to Custom.
        /// </summary>
        public enum DashStyleIT
        {
            Continuo = System.Drawing.Drawing2D.DashStyle.Solid,
            Tratto = System.Drawing.Drawing2D.DashStyle.Dash,
            Punto = System.Drawing.Drawing2D.DashStyle.Dot,
            TrattoPunto = System.Drawing.Drawing2D.DashStyle.DashDot,
            TrattoPuntoPunto = System.Drawing.Drawing2D.DashStyle.DashDotDot,
            Personalizzato = System.Drawing.Drawing2D.DashStyle.Custom
        }


        //ottieni l'hat dall'enumerato personalizzato
        public enum HatchStyleIT
        {
            /// <summary>
            /// Each label maps by number to one HatchStyle value, so a cast yields the brush style
            /// and FormatValueEnum on the member name yields the combo text.
            /// </summary>
            Orizzontale = System.Drawing.Drawing2D.HatchStyle.Horizontal,
            Verticale = System.Drawing.Drawing2D.HatchStyle.Vertical,
            ForwardDiagonal = System.Drawing.Drawing2D.HatchStyle.ForwardDiagonal,
            BackwardDiagonal = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal,
            GrigliaLarga = System.Drawing.Drawing2D.HatchStyle.LargeGrid,
            DiagonalCross = System.Drawing.Drawing2D.HatchStyle.DiagonalCross,
            Percentuale_05 = System.Drawing.Drawing2D.HatchStyle.Percent05,
            Percentuale_10 = System.Drawing.Drawing2D.HatchStyle.Percent10,
            Percentuale_20 = System.Drawing.Drawing2D.HatchStyle.Percent20,
            Percentuale_25 = System.Drawing.Drawing2D.HatchStyle.Percent25,
            Percentuale_30 = System.Drawing.Drawing2D.HatchStyle.Percent30,
            Percentuale_40 = System.Drawing.Drawing2D.HatchStyle.Percent40,
            Percentuale_50 = System.Drawing.Drawing2D.HatchStyle.Percent50,
            Percentuale_60 = System.Drawing.Drawing2D.HatchStyle.Percent60,
            Percentuale_70 = System.Drawing.Drawing2D.HatchStyle.Percent70,
            Percentuale_75 = System.Drawing.Drawing2D.HatchStyle.Percent75,
            Percentuale_80 = System.Drawing.Drawing2D.HatchStyle.Percent80,
            Percentuale_t90 = System.Drawing.Drawing2D.HatchStyle.Percent90,
            LightDownwardDiagonal = System.Drawing.Drawing2D.HatchStyle.LightDownwardDiagonal,
            LightUpwardDiagonal = System.Drawing.Drawing2D.HatchStyle.LightUpwardDiagonal,
            DarkDownwardDiagonal = System.Drawing.Drawing2D.HatchStyle.DarkDownwardDiagonal,
            DarkUpwardDiagonal = System.Drawing.Drawing2D.HatchStyle.DarkUpwardDiagonal,
            WideDownwardDiagonal = System.Drawing.Drawing2D.HatchStyle.WideDownwardDiagonal,
            WideUpwardDiagonal = System.Drawing.Drawing2D.HatchStyle.WideUpwardDiagonal,
            LightVertical = System.Drawing.Drawing2D.HatchStyle.LightVertical,
            LightHorizontal = System.Drawing.Drawing2D.HatchStyle.LightHorizontal,
            NarrowVertical = System.Drawing.Drawing2D.HatchStyle.NarrowVertical,
            NarrowHorizontal = System.Drawing.Drawing2D.HatchStyle.NarrowHorizontal,
            DarkVertical = System.Drawing.Drawing2D.HatchStyle.DarkVertical,
            DarkHorizontal = System.Drawing.Drawing2D.HatchStyle.DarkHorizontal,
            DashedDownwardDiagonal = System.Drawing.Drawing2D.HatchStyle.DashedDownwardDiagonal,
            DashedUpwardDiagonal = System.Drawing.Drawing2D.HatchStyle.DashedUpwardDiagonal,
            OrizzontaleTratteggiato = System.Drawing.Drawing2D.HatchStyle.DashedHorizontal,
            VerticaleTratteggiato = System.Drawing.Drawing2D.HatchStyle.DashedVertical,
            CoriandoliPiccoli = System.Drawing.Drawing2D.HatchStyle.SmallConfetti,
            CoriandoliGrandi = System.Drawing.Drawing2D.HatchStyle.LargeConfetti,
            ZigZag = System.Drawing.Drawing2D.HatchStyle.ZigZag,
            Onde = System.Drawing.Drawing2D.HatchStyle.Wave,
            MattoniDiagonali = System.Drawing.Drawing2D.HatchStyle.DiagonalBrick,
            MattoniOrizzontali = System.Drawing.Drawing2D.HatchStyle.HorizontalBrick,
            Intreccio = System.Drawing.Drawing2D.HatchStyle.Weave,
            Tessuto = System.Drawing.Drawing2D.HatchStyle.Plaid,
            Punte = System.Drawing.Drawing2D.HatchStyle.Divot,
            GrigliaPunteggiata = System.Drawing.Drawing2D.HatchStyle.DottedGrid,
            RombiTratteggiati = System.Drawing.Drawing2D.HatchStyle.DottedDiamond,
            Scaglie = System.Drawing.Drawing2D.HatchStyle.Shingle,
            Graticcio = System.Drawing.Drawing2D.HatchStyle.Trellis,
            Sfere = System.Drawing.Drawing2D.HatchStyle.Sphere,
            GrigliaPiccola = System.Drawing.Drawing2D.HatchStyle.SmallGrid,
            ScacchieraPiccola = System.Drawing.Drawing2D.HatchStyle.SmallCheckerBoard,
            ScacchieraGrande = System.Drawing.Drawing2D.HatchStyle.LargeCheckerBoard,
            RombiSpessi = System.Drawing.Drawing2D.HatchStyle.OutlinedDiamond,
            ScacchieraDiagonale = System.Drawing.Drawing2D.HatchStyle.SolidDiamond
        }

        /// <summary>
        /// Maps LineCap values by number, including the anchor caps.
        /// </summary>
        public enum LineCapIT
        {
            Piatto = System.Drawing.Drawing2D.LineCap.Flat,
            Quadrato = System.Drawing.Drawing2D.LineCap.Square,
            Rotondo = System.Drawing.Drawing2D.LineCap.Round,
            Triangolo = System.Drawing.Drawing2D.LineCap.Triangle,
            SenzaAncoraggio = System.Drawing.Drawing2D.LineCap.NoAnchor,
            AncoraggioQuadrato = System.Drawing.Drawing2D.LineCap.SquareAnchor,
            AncoraggioRotondo = System.Drawing.Drawing2D.LineCap.RoundAnchor,
            AncoraggioRombo = System.Drawing.Drawing2D.LineCap.DiamondAnchor,
            AncoraggioFreccia = System.Drawing.Drawing2D.LineCap.ArrowAnchor,
            /// <summary>
            /// AnchorMask is a mask covering the anchor caps rather than a cap of its own.
            /// </summary>
            AncoraggioMaschera = System.Drawing.Drawing2D.LineCap.AnchorMask,
            Personalizzato = System.Drawing.Drawing2D.LineCap.Custom
        }

        /// <summary>
        /// specializzazione dell'enum per spazio
        /// </summary>
        public enum PolygonFillStyleIT
        {
            /// <summary>
            /// Values are fixed explicitly as 0 to 3 with no System.Drawing counterpart, so
            /// reordering members does not change their numbers.
            /// </summary>
            Nessuno = 0,
            Solido = 1,
            Tratteggio = 2,
            Immagine = 3,
        }

        /// <summary>
        /// specializzazione dell'enum per spazio
        /// </summary>
        public enum WrapModeIT
        {
            /// <summary>
            /// Maps WrapMode values by number; NonAffiancata is Clamp, under which the texture is
            /// not tiled.
            /// </summary>
            Affiancata = System.Drawing.Drawing2D.WrapMode.Tile,
            CapovoltaAsseX = System.Drawing.Drawing2D.WrapMode.TileFlipX,
            CapovoltaAsseY = System.Drawing.Drawing2D.WrapMode.TileFlipY,
            CapovoltaAsseXY = System.Drawing.Drawing2D.WrapMode.TileFlipXY,
            NonAffiancata = System.Drawing.Drawing2D.WrapMode.Clamp
        }
    }
}
