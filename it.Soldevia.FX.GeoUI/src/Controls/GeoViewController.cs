/*
 * Drives a GeoView map control for its hosting form: zooming and centring, printing and export,
 * yellow highlights, temporary coloured shapes, interactive drawing, and spatial lookups that read
 * records under a clicked or drawn area. The constructor hooks the view's draw and double-click
 * events, so overlays are repainted with each draw and a double-click starts a lookup that can
 * open a popup. Drawing and selection methods queue a command on the view and pump
 * Application.DoEvents until its end handler sets a shared flag, so they return synchronously and
 * share result fields. Lookups AND an envelope filter on the type's geometry column with
 * registered filters.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using it.Soldevia.FX.TORRITRA.GIS.Renderer;
using System.Drawing;
using System.Reflection;
using it.Soldevia.FX.DAL;
using it.Soldevia.FX.DAL.Filter;
using it.Soldevia.FX.GeoUI.Commands;
using it.Soldevia.FX.Attributes.DBAttribute;
using it.Soldevia.FX.Geo.Geometries;
using Theme = it.Soldevia.FX.TORRITRA.GIS.Theme;

namespace it.Soldevia.FX.GeoUI.Controls
{
    /// <summary>
    /// Classe contenente le proprietà e gli eventi per la gestione del controllo geografico
    /// utilizzatore: FormGis e i form utilizzatori
    /// </summary>
    public class GeoViewController
    {
        /// <summary>
        /// The wrapped map control. The view methods return early when it, or its Parent, is null;
        /// the drawing and selection methods expect it to be set and to have a Map.
        /// </summary>
        private GeoView mGeoView;
        /// <summary>
        /// Hosting form: made visible before most operations, probed by reflection for LoadMap and
        /// AddTypeClassInfo methods, and used (itself, or its MdiParent or Owner) as the owner of
        /// info popups.
        /// </summary>
        private Form mFormParent;

        /// <summary>
        /// Yellow renderers for highlighted geometries, created in StartupRendHighlight and
        /// replaceable through the matching public properties; DrawHighlightItem and
        /// DrawHighlightItems pick one by geometry type.
        /// </summary>
        private LineRenderer mRendLineHighlight;
        private PointRenderer mRendPointHighlight;
        private PolygonRenderer mRendPolygonHighlight;
        /// <summary>
        /// Blue renderers created in StartupRendDrawer; the line renderer is the one handed to the
        /// MoveEntity and PolylineDrawer commands.
        /// </summary>
        private LineRenderer mRendLineDrawer;
        private PointRenderer mRendPointDrawer;
        private PolygonRenderer mRendPolygonDrawer;

        /// <summary>
        /// Result slot for the drawing methods: reset to null when a drawing starts and filled with
        /// the command's GeoElement by the matching CommandEnd handler.
        /// </summary>
        private Geometry mDrawElement;

        /// <summary>
        /// Target of the next info-command end: each StartInfoCommand overload sets one of these
        /// and nulls the other, and InfoCommand_CommandEnd reads them to choose between single-type
        /// and list mode.
        /// </summary>
        private Type _currentClassType;
         private List<Type> _currentListClassType;
        /// <summary>
        /// Set by InfoCommand_CommandEnd when a record is found; the list-mode loop resets it for
        /// each type and stops at the first type that sets it.
        /// </summary>
        private bool _infoFound = false;

        /// <summary>
        /// Results of the single and rectangle selection methods, written by selector_CommandEnd
        /// and selectorRectangle_CommandEnd while the caller waits on mSelectEnd.
        /// </summary>
        private IDalItem mSelectObject;
        private List<IDalItem> mSelectListObject;

        /// <summary>
        /// Evento di fine disegno oggetto temporaneo
        /// </summary>
        public event System.EventHandler GeoViewAfterDrawTemporaryDrawItem;

        /// <summary>
        /// Classe tipo della selezione
        /// </summary>
        private Type mSelectorClassType;
        /// <summary>
        /// Filtro della selezione
        /// </summary>
        private FilterGroup mSelectorFilterGroup;

        /// <summary>
        /// Geometries painted in yellow by DrawHighlightItems after each view draw; entries may
        /// repeat and leave the list only through Clear.
        /// </summary>
        private List<Geometry> _ItemsHighlight = new List<Geometry>();
        /// <summary>
        /// Decides whether the next BeforeDrawMap empties _ItemsHighlight. AddItemHighlight sets it
        /// false, so items added since the last draw survive that draw; BeforeDrawMap and
        /// DrawHighlightItems then set it true, so the draw after clears them. Example: add A,
        /// redraw (A kept and painted), redraw again (A cleared first).
        /// </summary>
        private bool _clearItemsHighlight = false;

        /// <summary>
        /// Completion flag for MoveEntity, DrawPolygon, DrawPolyline and DrawPoint: set false
        /// before a command is queued and true by its CommandEnd handler, which ends the caller's
        /// DoEvents loop.
        /// </summary>
        private bool mDrawEnd = false;

        /// <summary>
        /// Side of the square search area: passed to InfoSelector and, for double-clicks, used as a
        /// width in control pixels centred on the click. Defaults to 60.
        /// </summary>
        private int mSelectorWidth = 60;

        /// <summary>
        /// Definizione dei filtri di visualizzazione per le query spaziali in visualizz.
        /// </summary>
        private Dictionary<string, FilterGroup> mInfoFilterGroup = new Dictionary<string, FilterGroup>();
        /// Definizione dei Type per le query spaziali in visualizz.
        private Dictionary<string, List<Type>> mInfoFilterListType = new Dictionary<string, List<Type>>();

        /// <summary>
        /// Lista di oggetti temporanei di visualizzazione
        /// </summary>
        private List<TempDrawItem> _TemporaryDrawItems = new List<TempDrawItem>();
        /// <summary>
        /// Colore per gli oggetti temporanei di visualizzazione
        /// </summary>
        private Color _baseTemporaryDrawItemColor = Color.Blue;

        /// <summary>
        /// Completion flag for the selection methods; the selector end handlers set it true when
        /// they stop searching.
        /// </summary>
        private bool mSelectEnd = false;
        /// <summary>
        /// Types queried by the selector end handlers. The single-type overloads clear it and keep
        /// the type in mSelectorClassType, which the handler appends when the command ends; the
        /// list overloads copy the caller's list in.
        /// </summary>
        private List<Type> mSelectorListClassType = new List<Type>();

        /// <summary>
        /// Attiva l'evento mouse double click
        /// </summary>
        private bool mActiveDoubleClick = true;
        /// <summary>
        /// Annulla la visualizzazione delle info al doppio click
        /// </summary>
        public bool DoubleClickCancel = false;
        /// <summary>
        /// Apre la finestra di evdenza delle info al doppio click
        /// </summary>
        public bool DoubleClickOpenWindow = false;
        /// <summary>
        /// Abilita l'uso dei temi nelle query di doppio click
        /// </summary>
        public bool UseThemeFilter = false;
        /// <summary>
        /// Evento al doppio click mouse
        /// </summary>
        public event MouseEventHandler GeoViewMouseDoubleClick;
        /// <summary>
        /// Definizione dei filtri di visualizzazione per le query spaziali al doppio click
        /// </summary>
        private Dictionary<string, FilterGroup> mDblClickInfoFilterGroup = new Dictionary<string, FilterGroup>();
        /// <summary>
        /// Double-click lookup types keyed by Type.FullName, kept in step with
        /// mDblClickInfoFilterGroup by the add and remove methods; the double-click handler
        /// iterates its values.
        /// </summary>
        private Dictionary<string, Type> mDblClickInfoFilterType = new Dictionary<string, Type>();



        /// <summary>
        /// Stores the view and form, subscribes to the view's events and builds the highlight and
        /// drawing renderers. Each instance subscribes on its own, so two controllers on one view
        /// both react to every event.
        /// </summary>
        public GeoViewController(GeoView geoview, Form form)
        {
            mGeoView = geoview;
            // Theme-aware double-click lookup is switched on for every controller built here,
            // although the field starts false.
            UseThemeFilter = true;
            mFormParent = form;

            // BeforeDrawMap manages highlight clearing, BeforeBufferSave paints temporary items,
            // AfterDrawView paints highlights, and a double-click starts the record lookup.
            mGeoView.AfterDrawView += new System.Windows.Forms.PaintEventHandler(geoView1_AfterDrawView);
            mGeoView.BeforeBufferSave += new System.Windows.Forms.PaintEventHandler(geoView1_BeforeBufferSave);
            mGeoView.BeforeDrawMap += new System.EventHandler(geoView1_BeforeDrawMap);
            mGeoView.MouseDoubleClick += new MouseEventHandler(mGeoView_MouseDoubleClick);

            StartupRendHighlight();
            StartupRendDrawer();
        }

        #region Proprietà
        public GeoView GeoView
        {
            get { return this.mGeoView; }
            // Replaces only the reference; the event handlers added in the constructor stay
            // attached to the view passed there.
            set { this.mGeoView = value; }
        }
        public Form FormParent
        {
            get { return this.mFormParent; }
            set { this.mFormParent = value; }
        }
        #endregion                  

        /// <summary>
        /// Clears highlights only when _clearItemsHighlight is true, then sets it true so a later
        /// map draw clears them unless AddItemHighlight is called in between.
        /// </summary>
        private void geoView1_BeforeDrawMap(object sender, EventArgs e)
        {
            if (_clearItemsHighlight) _ItemsHighlight.Clear();
            _clearItemsHighlight = true;
        }

        /// <summary>
        /// Temporary items are drawn on the Graphics supplied before the view buffer is saved, a
        /// different stage from the highlights, which are drawn in AfterDrawView.
        /// </summary>
        private void geoView1_BeforeBufferSave(object sender, PaintEventArgs e)
        {
            this.DrawTemporaryDrawItem(e.Graphics);
        }

        private void geoView1_AfterDrawView(object sender, PaintEventArgs e)
        {
            this.DrawHighlightItems(e.Graphics);
        }

        /// <summary>
        /// Visualizza una geometria zoomando sulla geometria stessa
        /// </summary>
        public void ZoomEntity(Geometry entity)
        {
            // Defaults to zoom factor 1.1, with the geometry highlighted and earlier highlights
            // kept.
            ZoomEntity(entity, 1.1, true);
        }
        /// <summary>
        /// Visualizza una geometria zoomando sulla geometria stessa
        /// </summary>
        public void ZoomEntity(Geometry entity, bool clearItemsHighlight)
        {
            // Same defaults, but lets the caller empty the highlight list before zooming.
            ZoomEntity(entity, 1.1, true, clearItemsHighlight);
        }
        /// <summary>
        /// Visualizza una geometria zoomando sulla geometria stessa
        /// </summary>
        public void ZoomEntity(Geometry entity, double zoomFactor)
        {
            ZoomEntity(entity, zoomFactor, true);
        }
        /// <summary>
        /// Visualizza una geometria zoomando sulla geometria stessa
        /// </summary>
        public void ZoomEntity(Geometry entity, double zoomFactor, bool highlight)
        {
            // Keeps any earlier highlights.
            ZoomEntity(entity, zoomFactor, highlight, false);
        }
        /// <summary>
        /// Visualizza una geometria zoomando sulla geometria stessa
        /// </summary>
        public void ZoomEntity(Geometry entity, double zoomFactor, bool highlight, bool clearItemsHighlight)
        {
             // Returns silently when the view is missing or not placed in a container. In both
             // branches the work runs through Invoke on the view's thread, and any exception
             // inside it is swallowed, so a failed zoom gives no notice.
             if (mGeoView == null || mGeoView.Parent == null) return;
            if (mFormParent != null && !mFormParent.Visible)
                mFormParent.Visible = true;

            // Clearing happens on the calling thread before the Invoke, so it applies even when
            // the later null checks stop the zoom.
            if (clearItemsHighlight) _ItemsHighlight.Clear();
            if (mGeoView.ParentForm != null)
            {
                try
                {
                    mGeoView.Invoke((MethodInvoker)delegate
                    {
                        // Nothing happens without a map, a display envelope, the entity or its
                        // envelope.
                        if (mGeoView.Map == null) return;

                        if (mGeoView.DisplayMBR == null) return;

                        if (entity == null) return;
                        if (entity.MBR == null) return;

                        // A point is shown by recentring at the current DisplayScale times
                        // zoomFactor, e.g. 2000 × 1.1 = 2200, instead of fitting its envelope.
                        if (entity is GeoPoint)
                        {
                            // The highlight is added before the NaN checks, so a point with NaN
                            // coordinates is still highlighted though the view does not move.
                            if (highlight) this.AddItemHighlight(entity);

                            double currentScale = mGeoView.DisplayScale * zoomFactor;

                            // double.Equals treats NaN as equal to NaN, so these checks catch
                            // missing coordinates; a == comparison against NaN would always be
                            // false.
                            if (entity.Coordinate.X.Equals(double.NaN)) return;
                            if (entity.Coordinate.Y.Equals(double.NaN)) return;                            

                            this.SetCenter(entity.Coordinate, currentScale);
                        }
                        else
                        {
                            if (highlight) this.AddItemHighlight(entity);
                            // The envelope is cloned because SetZoom calls ExpandBy on the
                            // envelope it receives, so the geometry's own envelope is not the one
                            // handed over.
                            this.SetZoom(entity.MBRInternal.Clone(), zoomFactor);
                        }
                    });
                }
                catch (Exception ex)
                {
                }
            }
            else
            {
                try
                {
                    // Same steps as the branch above, also marshalled through Invoke.
                    mGeoView.Invoke((MethodInvoker)delegate
                    {
                        if (mGeoView.Map == null) return;

                        if (mGeoView.DisplayMBR == null) return;

                        if (entity == null) return;
                        if (entity.MBR == null) return;

                        if (entity is GeoPoint)
                        {
                            if (highlight) this.AddItemHighlight(entity);

                            double currentScale = mGeoView.DisplayScale * zoomFactor;

                            if (entity.Coordinate.X.Equals(double.NaN)) return;
                            if (entity.Coordinate.Y.Equals(double.NaN)) return;

                            this.SetCenter(entity.Coordinate, currentScale);
                        }
                        else
                        {
                            if (highlight) this.AddItemHighlight(entity);
                            this.SetZoom(entity.MBRInternal.Clone(), zoomFactor);
                        }
                    });
                }
                catch (Exception ex)
                {
                }
            }
        }

        /// <summary>
        /// Visualizza un insieme di geometrie zoomando sulle geometrie stesse
        /// </summary>
        public void ZoomEntities(List<Geometry> entities)
        {
            ZoomEntities(entities, 1.1, true);
        }
        /// <summary>
        /// Visualizza un insieme di geometrie zoomando sulle geometrie stesse
        /// </summary>
        public void ZoomEntities(List<Geometry> entities, bool clearItemsHighlight)
        {
            ZoomEntities(entities, 1.1, true, clearItemsHighlight);
        }
        /// <summary>
        /// Visualizza un insieme di geometrie zoomando sulle geometrie stesse
        /// </summary>
        public void ZoomEntities(List<Geometry> entities, double zoomFactor)
        {
            ZoomEntities(entities, zoomFactor, true);
        }
        /// <summary>
        /// Visualizza un insieme di geometrie zoomando sulle geometrie stesse
        /// </summary>
        public void ZoomEntities(List<Geometry> entities, double zoomFactor, bool highlight)
        {
            ZoomEntities(entities, zoomFactor, highlight, false);
        }
        /// <summary>
        /// Visualizza un insieme di geometrie zoomando sulle geometrie stesse
        /// </summary>
        public void ZoomEntities(List<Geometry> entities, double zoomFactor, bool highlight, bool clearItemsHighlight)
        {
            // Same entry checks as ZoomEntity. Here only the ParentForm branch goes through
            // Invoke; without a parent form the zoom runs directly on the calling thread.
            if (mGeoView == null || mGeoView.Parent == null) return;
            if (mFormParent != null && !mFormParent.Visible)
                mFormParent.Visible = true;

            if (clearItemsHighlight) _ItemsHighlight.Clear();
            if (mGeoView.ParentForm != null)
                mGeoView.Invoke((MethodInvoker)delegate
                {
                    if (mGeoView.Map == null) return;

                    if (mGeoView.DisplayMBR == null) return;

                    if (entities == null) return;
                    // A null or empty list does nothing; a single entity goes through ZoomEntity,
                    // so a point is recentred rather than fitted and earlier highlights are kept.
                    if (entities.Count == 0) return;
                    if (entities.Count == 1)
                    {
                        this.ZoomEntity(entities[0], zoomFactor, highlight);
                    }
                    else
                    {
                        // Builds the union of all envelopes, skipping null entries, and highlights
                        // each geometry included. The first envelope is cloned so the accumulated
                        // one handed to SetZoom is a separate object; if every entry is null, mbr
                        // stays null and SetZoom's null check makes the call a no-op.
                        Envelope mbr = null;
                        foreach (Geometry geom in entities)
                        {
                            if (geom == null) continue;

                            if (mbr == null)
                                mbr = geom.MBRInternal.Clone();
                            else
                            {
                                mbr = mbr.Union(geom.MBRInternal);
                            }

                            if (highlight) this.AddItemHighlight(geom);
                        }
                        this.SetZoom(mbr, zoomFactor);
                    }
                });
            else
            {
                // Same logic as the Invoke branch, run on the calling thread.
                if (mGeoView.Map == null) return;

                if (mGeoView.DisplayMBR == null) return;

                if (entities == null) return;
                if (entities.Count == 0) return;
                if (entities.Count == 1)
                {
                    this.ZoomEntity(entities[0], zoomFactor, highlight);
                }
                else
                {
                    Envelope mbr = null;
                    foreach (Geometry geom in entities)
                    {
                        if (geom == null) continue;

                        if (mbr == null)
                            mbr = geom.MBRInternal.Clone();
                        else
                        {
                            mbr = mbr.Union(geom.MBRInternal);
                        }

                        if (highlight) this.AddItemHighlight(geom);
                    }
                    this.SetZoom(mbr, zoomFactor);
                }
            }
        }

        /// <summary>
        /// Aggiorna il disegno della mappa
        /// </summary>
        public void RepaintView()
        {
            // Redraws the map through DrawMap, marshalled to the view's thread when the view sits
            // on a form.
            if (mGeoView == null || mGeoView.Parent == null) return;

          if (mGeoView.ParentForm != null)
                mGeoView.Invoke((MethodInvoker)delegate
                {
                    mGeoView.DrawMap();
                });
            else
                mGeoView.DrawMap();

        }
        /// <summary>
        /// Aggiorna tutta la grafica
        /// </summary>
        public void RefreshView()
        {
            // Calls the view's own RefreshView rather than DrawMap; same marshalling rule as
            // RepaintView.
            if (mGeoView == null || mGeoView.Parent == null) return;

            if (mGeoView.ParentForm != null)
                mGeoView.Invoke((MethodInvoker)delegate
                {
                    mGeoView.RefreshView();
                });
            else
                mGeoView.RefreshView();

        }

        /// <summary>
        /// Visualizza la form
        /// </summary>
        public void ShowForm()
        {
            // Only shows the hosting form; does nothing when no view is set.
            if (mGeoView == null) return;
            if (mFormParent != null && !mFormParent.Visible)
                mFormParent.Visible = true;
        }

        /// <summary>
        /// Imposta una nuova finestra visibile
        /// </summary>
        public void SetZoom(Envelope mbr)
        {
            // Sets DisplayMBR to the envelope as given, with no margin and no explicit DrawMap
            // call; a null envelope is ignored.
            if (mGeoView == null || mGeoView.Parent == null) return;
            if (mFormParent != null && !mFormParent.Visible)
                mFormParent.Visible = true;
 
            if (mGeoView.ParentForm != null)
                mGeoView.Invoke((MethodInvoker)delegate
                {
                    if (mbr == null) return;

                    mGeoView.DisplayMBR = mbr;
                });
            else
            {
                if (mbr == null) return;

                mGeoView.DisplayMBR = mbr;
            }
        }
        /// <summary>
        /// Imposta una nuova finestra visibile con zoom fattore
        /// </summary>
        public void SetZoom(Envelope mbr, double zoomFactor)
        {
            // Unlike the other view methods, both branches here go through Invoke, whether or not
            // the view has a parent form.
            if (mGeoView == null || mGeoView.Parent == null) return;
            if (mFormParent != null && !mFormParent.Visible)
                mFormParent.Visible = true;

            if (mGeoView.ParentForm != null)
                mGeoView.Invoke((MethodInvoker)delegate
                {
                    if (mbr == null) return;

                    // Grows the envelope by (zoomFactor − 1) times its own width and height: a 200
                    // × 100 envelope with factor 1.1 gets ExpandBy(20, 10), factor 1 adds nothing
                    // and a factor below 1 passes negative amounts. The envelope passed in is the
                    // one expanded and then assigned.
                    mbr.ExpandBy(mbr.Width * (zoomFactor - 1), mbr.Height * (zoomFactor - 1));
                    mGeoView.DisplayMBR = mbr;
                });
            else
                mGeoView.Invoke((MethodInvoker)delegate
                {
                    if (mbr == null) return;

                    mbr.ExpandBy(mbr.Width * (zoomFactor - 1), mbr.Height * (zoomFactor - 1));
                    mGeoView.DisplayMBR = mbr;
                });
        }

        /// <summary>
        /// Imposta una nuova finestra visibile con centro specifico
        /// </summary>
        public void SetCenter(Coordinate center)
        {
            // Moves the view centre without changing the scale and redraws; a null centre leaves
            // the view as it is.
            if (mGeoView == null || mGeoView.Parent == null) return;
            if (mFormParent != null && !mFormParent.Visible)
                mFormParent.Visible = true;

            if (mGeoView.ParentForm != null)
                mGeoView.Invoke((MethodInvoker)delegate
                {
                    if (center != null)
                    {
                        mGeoView.DisplayCenter = center;
                        mGeoView.DrawMap();
                    }
                });
            else
            {
                if (center != null)
                {
                    mGeoView.DisplayCenter = center;
                    mGeoView.DrawMap();
                }
            }
        }
        /// <summary>
        /// Imposta una nuova finestra visibile con centro e scala specifici
        /// </summary>
        public void SetCenter(Coordinate center, double scale)
        {
            // Sets centre, then scale, then redraws once; a null centre skips all three steps, the
            // scale included.
            if (mGeoView == null || mGeoView.Parent == null) return;
            if (mFormParent != null && !mFormParent.Visible)
                mFormParent.Visible = true;

            if (mGeoView.ParentForm != null)
                mGeoView.Invoke((MethodInvoker)delegate
                {
                    if (center != null)
                    {
                        mGeoView.DisplayCenter = center;
                        mGeoView.DisplayScale = scale;
                        mGeoView.DrawMap();
                    }
                });
            else
            {
                if (center != null)
                {
                    mGeoView.DisplayCenter = center;
                    mGeoView.DisplayScale = scale;
                    mGeoView.DrawMap();
                }
            }
        }

        /// <summary>
        /// Imposta la scala di visualizzazione
        /// </summary>
        public void SetScale(double scale)
        {
            // Only strictly positive scales are applied and redrawn; zero or negative values are
            // ignored.
            if (mGeoView == null || mGeoView.Parent == null) return;
            if (mFormParent != null && !mFormParent.Visible)
                mFormParent.Visible = true;

            if (mGeoView.ParentForm != null)
                mGeoView.Invoke((MethodInvoker)delegate
                {
                    if (scale > 0)
                    {
                        mGeoView.DisplayScale = scale;
                        mGeoView.DrawMap();
                    }
                });
            else
            {
                if (scale > 0)
                {
                    mGeoView.DisplayScale = scale;
                    mGeoView.DrawMap();
                }
            }
        }

        /// <summary>
        /// Stampa la vista corrente sulla stampante scelta
        /// </summary>
        public void PrintMap()
        {
            // Printing needs an active device with a valid buffer, otherwise it returns before any
            // dialog. The using blocks dispose the document and dialog, cancelling the dialog
            // prints nothing, and only InvalidPrinterException is reported to the user; other
            // print errors propagate.
            if (mGeoView == null || mGeoView.ActiveDevice == null || !mGeoView.ActiveDevice.BufferIsValid) return;
            using (MapPrintDocument doc = new MapPrintDocument(mGeoView))
            using (PrintDialog dlg = new PrintDialog())
            {
                dlg.Document = doc;
                if (dlg.ShowDialog(mFormParent) != DialogResult.OK) return;
                try
                {
                    doc.Print();
                }
                catch (System.Drawing.Printing.InvalidPrinterException ex)
                {
                    it.Soldevia.FX.Windows.Forms.ThmMessageBox.Show(ex.Message, it.Soldevia.FX.Windows.Forms.MessageBoxIcon.Exclamation);
                }
            }
        }

        /// <summary>
        /// Esporta il disegno della mappa
        /// </summary>
        public void SaveImageMap()
        {
            // Shows the export dialog modally for this controller's view; the call returns when
            // the dialog closes.
            FormExportGeoView fexp = new FormExportGeoView(this.GeoView);
            fexp.ShowDialog();
            fexp = null;
        }

        #region Map
        /// <summary>
        /// Aggiorna il riferimento alla mappa del form principale visualizzatore
        /// </summary>
        public void LoadMap(it.Soldevia.FX.TORRITRA.GIS.Map map)
        {
            // Makes the form visible, then forwards the map to a public method named LoadMap found
            // by reflection on the form's runtime type. If the form has none, or GetMethod finds
            // several overloads, the resulting exception is swallowed and the map is not loaded.
            if (mFormParent != null && !mFormParent.Visible)
                mFormParent.Visible = true;

            Type type = mFormParent.GetType();
            try
            {
                MethodInfo method = type.GetMethod("LoadMap");
                method.Invoke(mFormParent, new object[] { map });
            }
            catch { }
        }
        #endregion

        #region Eventi evidenziazione
        /// <summary>
        /// Highlights are yellow: width-2 lines, filled points, and polygons with a width-2 border
        /// and a cross-hatch fill at alpha 50 out of 255, so the map underneath stays visible.
        /// </summary>
        private void StartupRendHighlight()
        {
            // definisce il metodo di visualizzazione degli oggetti evidenziati
            mRendLineHighlight = new LineRenderer();
            mRendLineHighlight.LineColor = Color.Yellow;
            mRendLineHighlight.LineWidth = 2;

            mRendPointHighlight = new PointRenderer();
            mRendPointHighlight.BorderColor = Color.Yellow;
            mRendPointHighlight.FillColor = Color.Yellow;

            mRendPolygonHighlight = new PolygonRenderer();
            mRendPolygonHighlight.BorderColor = Color.Yellow;
            mRendPolygonHighlight.BorderWidth = 2;
            mRendPolygonHighlight.FillColor = Color.FromArgb(50, Color.Yellow);
            mRendPolygonHighlight.FillStyle = PolygonFillStyle.Cross;

        }

        /// <summary>
        /// Renderer per la linea di evidenziazione
        /// </summary>
        public LineRenderer RendLineHighlight
        {
            get { return mRendLineHighlight; }
            set { mRendLineHighlight = value; }
        }
        /// <summary>
        /// Renderer per il punto di evidenziazione
        /// </summary>
        public PointRenderer RendPointHighlight
        {
            get { return mRendPointHighlight; }
            set { mRendPointHighlight = value; }
        }
        /// <summary>
        /// Renderer per il poligono di evidenziazione
        /// </summary>
        public PolygonRenderer RendPolygonHighlight
        {
            get { return mRendPolygonHighlight; }
            set { mRendPolygonHighlight = value; }
        }

        /// <summary>
        /// Aggiunge una geometria agli oggetti evidenziati
        /// </summary>
        public void AddItemHighlight(Geometry item)
        {
            // Arms the list to survive the next BeforeDrawMap; the geometry is painted on the next
            // AfterDrawView, not at once. Duplicates and null are accepted; a null matches no type
            // test and is skipped when painting.
            _clearItemsHighlight = false;
            _ItemsHighlight.Add(item);
        }
        /// <summary>
        /// Draws one geometry at once with the matching yellow renderer, without adding it to
        /// _ItemsHighlight, so this controller does not repaint it after the next draw. Types other
        /// than Polygon, MultiPolygon, GeoPoint and LineString are ignored, and drawing errors are
        /// swallowed.
        /// </summary>
        public void DrawHighlightItem(Geometry item)
        {         
            try{
                if (item is Polygon)
                    mGeoView.DrawElement(mRendPolygonHighlight, item);
                else if (item is MultiPolygon)
                    mGeoView.DrawElement(mRendPolygonHighlight, item);
                else if (item is GeoPoint)
                    mGeoView.DrawElement(mRendPointHighlight, item);
                else if (item is LineString)
                    mGeoView.DrawElement(mRendLineHighlight, item);
            }
            catch { }
        }
        /// <summary>
        /// call a geoview for adding by render in memorybuffer
        /// </summary>
        public void DrawHighlightItem(Geometry item, IRenderer rend)
        {
            // Draws immediately with the caller's renderer; there is no type check and errors are
            // swallowed.
            try {
                mGeoView.DrawElement(rend, item);
            }
            catch { }
        }
        /// <summary>
        /// add by render in memorybuffer and flush
        /// </summary>
        private void DrawHighlightItems(Graphics g)
        {
            // Called from AfterDrawView with the view's Graphics. One try covers the whole loop,
            // so an exception on one geometry stops the rest; the flag is set afterwards in either
            // case so the next BeforeDrawMap clears the list.
            try
            {
                foreach (Geometry item in _ItemsHighlight)
                {
                    if (item is Polygon)
                        mGeoView.DrawElement(mRendPolygonHighlight, item, g);
                    else if (item is MultiPolygon)
                        mGeoView.DrawElement(mRendPolygonHighlight, item, g);
                    else if (item is GeoPoint)
                        mGeoView.DrawElement(mRendPointHighlight, item, g);
                    else if (item is LineString)
                        mGeoView.DrawElement(mRendLineHighlight, item, g);
                }
            }
            catch { }
            _clearItemsHighlight = true;
        }
        #endregion

        #region Eventi Draw UI
        /// <summary>
        /// Drawing feedback is blue with width 2; the polygon drawer sets no fill.
        /// </summary>
        private void StartupRendDrawer()
        {
            // definisce il metodo di visualizzazione degli oggetti selezionati
            mRendLineDrawer = new LineRenderer();
            mRendLineDrawer.LineColor = Color.Blue;
            mRendLineDrawer.LineWidth = 2;

            mRendPointDrawer = new PointRenderer();
            mRendPointDrawer.BorderColor = Color.Blue;
            mRendPointDrawer.FillColor = Color.Blue;

            mRendPolygonDrawer = new PolygonRenderer();
            mRendPolygonDrawer.BorderColor = Color.Blue;
            mRendPolygonDrawer.BorderWidth = 2;
        }

        /// <summary>
        /// Permette di spostare un entità e ritorna la geometria modificata
        /// </summary>
        public Geometry MoveEntity(Geometry entity)
        {
            // Starts a MoveEntity command on a copy of the entity's coordinate list and blocks
            // until it ends, returning the command's GeoElement, or null when the view has no map.
            // The entity's Coordinates are read directly, so it must not be null.
            mDrawElement = null;

            if (mFormParent != null && !mFormParent.Visible)
                mFormParent.Visible = true;

                    if (mGeoView.Map == null) return null;

                    // The flag is reset before the command is queued; the DoEvents loop below
                    // keeps the UI processing messages, including the input the command needs,
                    // until MoveEntity_CommandEnd sets it. Any drawing or selection call made
                    // during that loop shares the same fields.
                    mDrawEnd = false;

                    List<Coordinate> coord = new List<Coordinate>();
                    coord.AddRange(entity.Coordinates);
                    MoveEntity cmd = new MoveEntity(coord, mRendLineDrawer);
                    cmd.CommandEnd += new EndCommandEventHandler(MoveEntity_CommandEnd);
                    cmd.ShowDistance = false;
                    
                    // If the view is already drawing, that is stopped, the new command queued and
                    // the map redrawn; otherwise the command is only queued.
                    if (mGeoView.IsDrawing())
                    {
                        mGeoView.StopDraw();
                        mGeoView.AddCommand(cmd);
                        mGeoView.DrawMap();
                    }
                    else { mGeoView.AddCommand(cmd); }

                    while (!mDrawEnd) Application.DoEvents();

            return mDrawElement;
        }

        /// <summary>
        /// Copies the moved geometry out of the command and sets mDrawEnd, which ends the DoEvents
        /// loop in MoveEntity once control returns to it.
        /// </summary>
        private void MoveEntity_CommandEnd(Command sender, EventArgs e)
        {
            mDrawElement = ((MoveEntity)sender).GeoElement;
            mDrawEnd = true;
        }

        /// <summary>
        /// Permette di disegnare un poligono e ritorna la geometria creata
        /// </summary>
        public Geometry DrawPolygon()
        {
            // Passes -1 as the point limit and no first point.
            return DrawPolygon(-1);
        }
        /// <summary>
        /// Permette di disegnare un poligono e ritorna la geometria creata
        /// </summary>
        public Geometry DrawPolygon(Coordinate FirstPoint)
        {
            return DrawPolygon(-1, FirstPoint);
        }
        /// <summary>
        /// Permette di disegnare un poligono e ritorna la geometria creata
        /// </summary>
        public Geometry DrawPolygon(int maxpoint)
        {
            return DrawPolygon(maxpoint, null);
        }
        /// <summary>
        /// Permette di disegnare un poligono e ritorna la geometria creata
        /// </summary>
        public Geometry DrawPolygon(int maxpoint, Coordinate FirstPoint)
        {
            mDrawElement = null;

            if (mFormParent != null && !mFormParent.Visible)
                mFormParent.Visible = true;

                    if (mGeoView.Map == null) return null;

                    mDrawEnd = false;
                    // Passing true as the second argument is the only difference from
                    // DrawPolyline; like MoveEntity, this blocks until PolylineDrawer_CommandEnd
                    // sets mDrawEnd.
                    PolylineDrawer cmd = new PolylineDrawer(maxpoint, true, mRendLineDrawer, FirstPoint);
                    cmd.CommandEnd += new EndCommandEventHandler(PolylineDrawer_CommandEnd);
                    cmd.ShowDistance = false;
                    if (mGeoView.IsDrawing())
                    {
                        mGeoView.StopDraw();
                        mGeoView.AddCommand(cmd);
                        mGeoView.DrawMap();
                    }
                    else 
                    { 
                        mGeoView.AddCommand(cmd);
                    }

                    while (!mDrawEnd) Application.DoEvents();

            return mDrawElement;
        }
        /// <summary>
        /// Variant seeded with several starting points. The closing argument is false when maxpoint
        /// is 2, so a two-point request gets the same setting as a polyline; every other value, -1
        /// included, passes true.
        /// </summary>
        public Geometry DrawPolygon(List<Coordinate> FirstPoints, int maxpoint)
        {
            mDrawElement = null;

            if (mFormParent != null && !mFormParent.Visible)
                mFormParent.Visible = true;

                    if (mGeoView.Map == null) return null;

                    mDrawEnd = false;
                    bool clsLink = true;
                    if (maxpoint == 2)
                        clsLink = false;

                    PolylineDrawer cmd = new PolylineDrawer(maxpoint, clsLink, mRendLineDrawer, FirstPoints);
                    cmd.CommandEnd += new EndCommandEventHandler(PolylineDrawer_CommandEnd);
                    cmd.ShowDistance = false;
                    if (mGeoView.IsDrawing())
                    {
                        mGeoView.StopDraw();
                        mGeoView.AddCommand(cmd);
                        mGeoView.DrawMap();
                    }
                    else
                    {
                        mGeoView.AddCommand(cmd);
                    }

                    while (!mDrawEnd) Application.DoEvents();

            return mDrawElement;
        }

        /// <summary>
        /// Permette di disegnare una polilinea e ritorna la geometria creata
        /// </summary>
        public Geometry DrawPolyline()
        {
            // Passes -1 as the point limit and no first point.
            return DrawPolyline(-1);
        }
        /// <summary>
        /// Permette di disegnare una polilinea e ritorna la geometria creata
        /// </summary>
        public Geometry DrawPolyline(Coordinate FirstPoint)
        {
            return DrawPolyline(-1, FirstPoint);
        }
        /// <summary>
        /// Permette di disegnare una polilinea e ritorna la geometria creata
        /// </summary>
        public Geometry DrawPolyline(int maxpoint)
        {
            return DrawPolyline(maxpoint, null);
        }
        /// <summary>
        /// Permette di disegnare una polilinea e ritorna la geometria creata
        /// </summary>
        public Geometry DrawPolyline(int maxpoint, Coordinate FirstPoint)
        {
            mDrawElement = null;

            if (mFormParent != null && !mFormParent.Visible)
                mFormParent.Visible = true;

                    if (mGeoView.Map == null) return null;

                    mDrawEnd = false;
                    // Passes false where DrawPolygon passes true; otherwise the same
                    // queue-and-wait steps.
                    PolylineDrawer cmd = new PolylineDrawer(maxpoint, false, mRendLineDrawer, FirstPoint);
                    cmd.CommandEnd += new EndCommandEventHandler(PolylineDrawer_CommandEnd);
                    cmd.ShowDistance = false;
                    if (mGeoView.IsDrawing())
                    {
                        mGeoView.StopDraw();
                        mGeoView.AddCommand(cmd);
                        mGeoView.DrawMap();
                    }
                    else 
                    { 
                        mGeoView.AddCommand(cmd);
                    }

                    while (!mDrawEnd) Application.DoEvents();

            return mDrawElement;
        }

        /// <summary>
        /// Shared by all polygon and polyline drawing methods: stores the command's GeoElement and
        /// releases the wait.
        /// </summary>
        private void PolylineDrawer_CommandEnd(Command sender, EventArgs e)
        {
            mDrawElement = ((PolylineDrawer)sender).GeoElement;
            mDrawEnd = true;
        }

        /// <summary>
        /// Permette di disegnare un punto e ritorna la geometria creata
        /// </summary>
        public Geometry DrawPoint()
        {
            // Queues a PointDrawer and blocks until PointDrawer_CommandEnd supplies the point;
            // returns null at once when the view has no map.
            mDrawElement = null;

            if (mFormParent != null && !mFormParent.Visible)
                mFormParent.Visible = true;

                    if (mGeoView.Map == null) return null;

                    mDrawEnd = false;
                    PointDrawer cmd = new PointDrawer();
                    cmd.CommandEnd += new EndCommandEventHandler(PointDrawer_CommandEnd);
                    if (mGeoView.IsDrawing())
                    {
                        mGeoView.StopDraw();
                        mGeoView.AddCommand(cmd);
                        mGeoView.DrawMap();
                    }
                    else 
                    { 
                        mGeoView.AddCommand(cmd);
                    }

                    while (!mDrawEnd) Application.DoEvents();
            return mDrawElement;
        }

        /// <summary>
        /// Stores the drawn point and releases the wait in DrawPoint.
        /// </summary>
        private void PointDrawer_CommandEnd(Command sender, EventArgs e)
        {
            mDrawElement = ((PointDrawer)sender).GeoElement;
            mDrawEnd = true;
        }
        #endregion

        #region Eventi Info
        /// <summary>
        /// Larghezza dell'area di selezione
        /// </summary>
        public int SelectorWidth
        {
            // Read when an info command is created and on every double-click, so a change applies
            // to the next command or click.
            get { return mSelectorWidth; }
            set { mSelectorWidth = value; }
        }

        /// <summary>
        /// Aggiunge un tipo classe per le info sul disegno
        /// </summary>
        public void AddTypeClassInfo(Type classType)
        {
            AddTypeClassInfo(classType, null);
        }
        /// <summary>
        /// Aggiunge un tipo classe per le info sul disegno e filtro
        /// </summary>
        public void AddTypeClassInfo(Type classType, FilterGroup filter)
        {
            // Registrations are keyed by Type.FullName; a known key only has its filter replaced,
            // and a null filter is stored as is, meaning no extra filter. A new type is also
            // announced to the form through a public AddTypeClassInfo(Type) method found by
            // reflection; if the form has none, the failure is swallowed.
            if (classType == null) return;

            // verifica se presente quel tipo e si limita ad aggiornare i filtri
            if (mInfoFilterGroup.ContainsKey(classType.FullName))
            {
                this.UpdateTypeClassInfo(classType, filter);
                return;
            }

            mInfoFilterGroup.Add(classType.FullName, filter);

            if (mFormParent == null) return;
            try
            {
                Type type = mFormParent.GetType();
                MethodInfo method = type.GetMethod("AddTypeClassInfo", new Type[] { typeof(Type) });
                method.Invoke(mFormParent, new object[] { classType });
            }
            catch { }
        }

        /// <summary>
        /// Aggiorna un tipo classe per le info sul disegno e filtri
        /// </summary>
        public void UpdateTypeClassInfo(Type classType, FilterGroup filter)
        {
            // Add and Update call each other only for the opposite case, missing key versus
            // present key, so the pair cannot loop. The filter, possibly null, replaces any
            // previous one.
            if (classType == null) return;

            if (!mInfoFilterGroup.ContainsKey(classType.FullName))
            {
                AddTypeClassInfo(classType, filter);
                return;
            }

            mInfoFilterGroup[classType.FullName] = filter;
        }

        /// <summary>
        /// Ritorna eventuali filtri associati alla classe
        /// </summary>
        private FilterGroup GetFilterGroupClassInfo(Type classType)
        {
            // Returns null both for unregistered types and for types registered without a filter;
            // callers treat both as no extra filter.
            if (classType == null) return null;
            if (!mInfoFilterGroup.ContainsKey(classType.FullName))
                return null;

            return mInfoFilterGroup[classType.FullName];
        }

        /// <summary>
        /// Definisce il comando di visualizzazione delle info sull'area di selezione
        /// </summary>
        public void StartInfoCommand(Type classType)
        {
            // Unlike the drawing methods this does not wait: it queues an InfoSelector and the
            // lookup happens later in InfoCommand_CommandEnd. The single type is stored and the
            // type list cleared, so the end handler uses single-type mode.
            if (mFormParent != null && !mFormParent.Visible)
                mFormParent.Visible = true;

            InfoSelector cmd = new InfoSelector(mSelectorWidth);
            _currentClassType = classType;
            _currentListClassType = null;
            cmd.CommandEnd += new EndCommandEventHandler(InfoCommand_CommandEnd);
            if (this.GeoView.IsDrawing())
            {
                this.GeoView.StopDraw();
                this.GeoView.AddCommand(cmd);
                this.GeoView.DrawMap();
            }
            else { this.GeoView.AddCommand(cmd); }
        }
         /// <summary>
         /// List version: stores the list and clears the single type, so the end handler tries each
         /// type in list order until one yields a record.
         /// </summary>
         public void StartInfoCommand(List<Type> listClassType)
         {
             if (mFormParent != null && !mFormParent.Visible)
                mFormParent.Visible = true;

             InfoSelector cmd = new InfoSelector(mSelectorWidth);
             _currentListClassType = listClassType;
             _currentClassType = null;
             cmd.CommandEnd += new EndCommandEventHandler(InfoCommand_CommandEnd);
             if (this.GeoView.IsDrawing())
             {
                 this.GeoView.StopDraw();
                 this.GeoView.AddCommand(cmd);
                 this.GeoView.DrawMap();
             }
             else { this.GeoView.AddCommand(cmd); }
         }

        /// <summary>
        /// Runs when the info selector finishes; a null area does nothing.
        /// </summary>
        private void InfoCommand_CommandEnd(Command sender, EventArgs e)
        {
            Geometry area = ((InfoSelector)sender).GeoElement;
            if (area == null) return;

            // Started with a list of types, each type is tried in turn until one yields a record.
            if (_currentClassType == null)
            {
                // Each type is placed in _currentClassType and the handler re-enters itself, now
                // taking the single-type path; _infoFound decides whether to stop. Resetting the
                // field to null afterwards keeps the state in list mode for the next selection.
                if (_currentListClassType == null) return;
                foreach (Type t in _currentListClassType)
                {
                    _currentClassType = t;
                    _infoFound = false;
                    InfoCommand_CommandEnd(sender, e);
                    if (_infoFound) break;
                }
                _currentClassType = null;
                return;
            }
            // ottiene eventuali filtri associati a quel tipo classe
            FilterGroup typefilters = this.GetFilterGroupClassInfo(_currentClassType);
            // ottiene il data provider
            IDataProvider provider = FormDalItemFactory.GetDataProvider(_currentClassType.Assembly);
            // No provider for the type's assembly means no lookup and no popup.
            if (provider == null) return;

            // definisce i parametri di filtro
            FilterGroups filters = new FilterGroups();
            // The query is the AND of an envelope filter on the type's geometry column, built from
            // the selection area's envelope, and the type's registered filter if there is one.
            FilterGroup filter = new FilterGroup();
            PropertyInfo prop_geom = DalItemHelper.GetGeometryColumn(_currentClassType);
            filter.AddAND(new GeoFilterMBR(prop_geom, area.MBRInternal));
            filters.AddAND(filter);
            if (typefilters != null) filters.AddAND(typefilters);

            // ottiene i valori corrispondenti ai filtri
            List<IDalItem> items = new List<IDalItem>();
            IDalItem item = null;
            // ReadList fills items in place; every lookup in this class passes the same trailing
            // arguments.
            provider.ReadList(items, _currentClassType, filters, null, CascadeType.None, true);
            // Picks the first record in read order that fits: any point, since the envelope filter
            // alone suffices, a polygon or multipolygon only when it contains the area's centroid,
            // and any other geometry when it intersects the area itself. Records without geometry
            // are skipped. A large polygon whose envelope overlaps the area but which does not
            // cover the area's centre is passed over.
            foreach (IDalItem i in items)
            {
                Geometry geo = prop_geom.GetValue(i, null) as Geometry;
                if (geo == null) continue;

                if (geo is GeoPoint) item = i;
                else if (geo is Polygon)
                {
                    if (geo.Contains(area.Centroid))
                        item = i;
                }
                else if (geo is MultiPolygon)
                {
                    if (geo.Contains(area.Centroid))
                        item = i;
                }
                else
                {
                    if (geo.Intersects(area)) item = i;
                }
                if (item != null) break;
            }
            if(item==null) return;
            // Marks success for the list-mode loop before the popup is shown.
            _infoFound = true;

            // The popup is placed at the cursor's screen position moved by half the cursor size,
            // so it opens beside the pointer rather than under it.
            System.Drawing.Point point = System.Windows.Forms.Cursor.Position;
            point.X = point.X + System.Windows.Forms.Cursor.Current.Size.Width / 2;
            point.Y = point.Y + System.Windows.Forms.Cursor.Current.Size.Height / 2;

            // The record's shape is drawn as a blue temporary item tied to the record;
            // _PopupInfoClosing removes it by primary key when the popup closes.
            AddTemporaryDrawItem(prop_geom.GetValue(item, null) as Geometry, item);

            // The popup owner is the form's MDI parent when there is one, otherwise its Owner,
            // which may be null.
            PopupInfoDalItemFactory.ShowPopup(
                _currentClassType,
                item,
                FormParent.MdiParent == null ? FormParent.Owner : FormParent.MdiParent,
                point,
                new FormClosingEventHandler(_PopupInfoClosing)
            );
        }

        /// <summary>
        /// Removes the temporary item of the record shown in the closing popup and repaints the
        /// view; any failure, such as a sender that is not an IFormDalItem, is swallowed.
        /// </summary>
        private void _PopupInfoClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                IDalItem dalItem = ((IFormDalItem)sender).CurrentItem;
                this.RemoveTemporaryDrawItem(dalItem);
                this.GeoView.Refresh();
            }
            catch { }
        }
        #endregion

        #region Eventi TemporaryGraphics
        /// <summary>
        /// Width-2 line in the given colour, used for any geometry that is not a point or polygon.
        /// </summary>
        private IRenderer BuildRendererLine(Color color)
        {
            return new LineRenderer()
            {
                LineColor = color,
                LineWidth = 2
            };
        }
        private IRenderer BuildRendererPoint(Color color)
        {
            return this.BuildRendererPoint(color, 0);
        }
        /// <summary>
        /// Size is applied only when positive; 0 keeps the renderer's own default size.
        /// </summary>
        private IRenderer BuildRendererPoint(Color color, int size)
        {
            PointRenderer r = new PointRenderer();
            r.BorderColor = color;
            r.FillColor = color;
            if( size>0 ) r.Size = size;
            return r;
        }
        /// <summary>
        /// Polygon renderer with a width-2 border and a cross-hatched fill of the same colour at
        /// alpha 50.
        /// </summary>
        private IRenderer BuildRendererPolygon(Color color)
        {
            return new PolygonRenderer()
            {
                BorderColor = color,
                BorderWidth = 2,
                FillColor = Color.FromArgb(50, color),
                FillStyle = PolygonFillStyle.Cross
            };
        }

        /// <summary>
        /// The colour overloads all end in the colour-and-size overload, with blue as the default
        /// colour and size 0 meaning the point renderer's default.
        /// </summary>
        public TempDrawItem AddTemporaryDrawItem(Geometry shape)
        {
            return AddTemporaryDrawItem(shape, _baseTemporaryDrawItemColor);
        }
        public TempDrawItem AddTemporaryDrawItem(Geometry shape, IDalItem dalItem)
        {
            return AddTemporaryDrawItem(shape, _baseTemporaryDrawItemColor, dalItem, 0);
        }
        public TempDrawItem AddTemporaryDrawItem(Geometry shape, Color color)
        {
            return AddTemporaryDrawItem(shape, color, null, 0);
        }
        public TempDrawItem AddTemporaryDrawItem(Geometry shape, Color color, int size)
        {
            return AddTemporaryDrawItem(shape, color, null, size);        
        }
        public TempDrawItem AddTemporaryDrawItem(Geometry shape, Color color, IDalItem dalItem)
        {
            return AddTemporaryDrawItem(shape, color, dalItem, 0);
        }
        public TempDrawItem AddTemporaryDrawItem(Geometry shape, Color color, IDalItem dalItem, int size)
        {
            if (shape == null)
                return null;

            IRenderer rend;
            // Renderer chosen by geometry type: points get a point renderer with the given size,
            // polygons and multipolygons a polygon renderer, everything else a line renderer.
            if (shape is GeoPoint) rend = this.BuildRendererPoint(color, size);
            else if (shape is Polygon) rend = this.BuildRendererPolygon(color);
            else if (shape is MultiPolygon) rend = this.BuildRendererPolygon(color);
            else rend = this.BuildRendererLine(color);
            return AddTemporaryDrawItem(shape, rend, dalItem);
        }
        public TempDrawItem AddTemporaryDrawItem(Geometry shape, IRenderer renderer)
        {
            return this.AddTemporaryDrawItem(shape, renderer, null);
        }
        public TempDrawItem AddTemporaryDrawItem(Geometry shape, IRenderer renderer, IDalItem dalItem)
        {
            return this.AddTemporaryDrawItem(shape, renderer, dalItem, null);
        }
        /// <summary>
        /// Creates the item with a new Guid as its ID and appends it, so it is drawn after the
        /// existing items. The same shape may be added many times; a null shape or renderer returns
        /// null, and a failing constructor also returns null with nothing added.
        /// </summary>
        public TempDrawItem AddTemporaryDrawItem(Geometry shape, IRenderer renderer, IDalItem dalItem, string label)
        {
            if (shape == null) return null;
            if (renderer == null) return null;

            TempDrawItem item = null;
            try
            {
                item = new TempDrawItem(Guid.NewGuid(), shape, renderer, label);
                item.DalItem = dalItem;
                _TemporaryDrawItems.Add(item);
            }
            catch { }
            return item;
        }
        public TempDrawItem AddTemporaryDrawItem(Geometry shape, IRenderer renderer, IDalItem dalItem, string label, int index)
        {
            if (shape == null)
                return null;

            if (renderer == null)
                return null;

            TempDrawItem item = null;
            try
            {
                item = new TempDrawItem(Guid.NewGuid(), shape, renderer, label);
                item.DalItem = dalItem;
                // Inserts only at a valid position: with three items, index 0 makes it drawn
                // first, while 3, -1 or anything larger appends it.
                if( index>=0 && index<_TemporaryDrawItems.Count )
                    _TemporaryDrawItems.Insert(index, item);
                else 
                    _TemporaryDrawItems.Add(item);
            }
            catch { }
            return item;
        }

        /// <summary>
        /// Linear scan for an item with the given ID, ignoring null entries.
        /// </summary>
        private bool FindTemporaryDrawItem(Guid id)
        {
            foreach (TempDrawItem i in _TemporaryDrawItems)
            {
                if ( i != null && id == i.ID)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Removes the first item with the ID. Breaking right after Remove is required, because
        /// continuing a foreach over a modified List throws on the next step.
        /// </summary>
        public void RemoveTemporaryDrawItem(Guid id)
        {
            try
            {
                foreach (TempDrawItem i in _TemporaryDrawItems)
                {
                    if (i != null && id == i.ID)
                    {
                        _TemporaryDrawItems.Remove(i);
                        break;
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Removes the first temporary item whose record has the same runtime type and an equal
        /// primary-key value, read through the property MapperHelper reports as the ID. A null
        /// record, or a reflection failure before a match, leaves the list unchanged because the
        /// exception is swallowed.
        /// </summary>
        public void RemoveTemporaryDrawItem(IDalItem dalItem)
        {
            try
            {
                PropertyInfo pk = MapperHelper.GetID_Property(dalItem.GetType());

                foreach (TempDrawItem i in _TemporaryDrawItems)
                {
                    if (i.DalItem == null) continue;
                    if (i.DalItem.GetType() != dalItem.GetType()) continue;

                    // Keys are compared with Equals on the values read, so two distinct record
                    // objects with the same key value match.
                    if (pk.GetValue(i.DalItem, null).Equals(pk.GetValue(dalItem, null)))
                    {
                        _TemporaryDrawItems.Remove(i);
                        break;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Draws, in list order and with their labels, the temporary items whose envelope
        /// AnyInteract reports as touching the display envelope; the others are skipped. One try
        /// covers the loop, so an error stops the remaining items, and
        /// GeoViewAfterDrawTemporaryDrawItem is raised afterwards in every case with null event
        /// args.
        /// </summary>
        private void DrawTemporaryDrawItem(Graphics g)
        {
            try
            {
                foreach (TempDrawItem i in _TemporaryDrawItems)
                {
                    if (i == null || i.Shape == null) continue;          
 
                    if (i.Shape.MBRInternal.AnyInteract(mGeoView.DisplayMBR))
                        mGeoView.DrawElement(i.Renderer, i.Shape, g, i.Label);
                }
            }
            catch { }

            if (this.GeoViewAfterDrawTemporaryDrawItem != null)
                this.GeoViewAfterDrawTemporaryDrawItem.Invoke(this, null);
        }
        #endregion

        #region Eventi selezione
        /// <summary>
        /// Seleziona un oggetto di tipo
        /// </summary>
        public IDalItem SelectSingleObject(Type ClassType)
        {
            // Blocks until a single record of the type is picked under a click, then returns it or
            // null.
            return SelectSingleObject(ClassType, null);
        }
        /// <summary>
        /// Seleziona un oggetto di tipo filtrato
        /// </summary>
        public IDalItem SelectSingleObject(Type ClassType, FilterGroup SelectorFilterGroup)
        {
            if (mFormParent != null && !mFormParent.Visible)
                mFormParent.Visible = true;

            // Result and flag are reset before the map check, so a missing map returns null
            // without queuing anything. The type list is cleared and the type kept aside;
            // selector_CommandEnd adds it to the list when the command ends.
            mSelectObject = null;
            mSelectEnd = false;

            if (mGeoView.Map == null) return null;

            mSelectorListClassType.Clear();
            mSelectorClassType = ClassType;
            mSelectorFilterGroup = SelectorFilterGroup;

            mDrawEnd = false;

            SingleSelector cmd = new SingleSelector(14);

            // The handler writes mSelectObject and sets mSelectEnd; the DoEvents loop below waits
            // for that.
            cmd.CommandEnd += new EndCommandEventHandler(selector_CommandEnd);
            if (mGeoView.IsDrawing())
            {
                mGeoView.StopDraw();
                mGeoView.AddCommand(cmd);
                mGeoView.DrawMap();
            }
            else { mGeoView.AddCommand(cmd); }

            while (!mSelectEnd) Application.DoEvents();

            return mSelectObject;
        }

        /// <summary>
        /// Seleziona un oggetto di tipo presente in una lista 
        /// </summary>
        public IDalItem SelectSingleObject(List<Type> ListClassType)
        {
            return SelectSingleObject(ListClassType, null);
        }
        /// <summary>
        /// Seleziona un oggetto di tipo presente in una lista filtrato
        /// </summary>
        public IDalItem SelectSingleObject(List<Type> ListClassType, FilterGroup SelectorFilterGroup)
        {
            if (mFormParent != null && !mFormParent.Visible)
                mFormParent.Visible = true;

            mSelectObject = null;
            mSelectEnd = false;

            if (mGeoView.Map == null) return null;

            // Copies the caller's list, so later changes to it do not affect this selection;
            // ListClassType must not be null.
            mSelectorListClassType.Clear();
            mSelectorListClassType.AddRange(ListClassType);
            mSelectorClassType = null;
            mSelectorFilterGroup = SelectorFilterGroup;
            mDrawEnd = false;

            SingleSelector cmd = new SingleSelector(14);
            cmd.CommandEnd += new EndCommandEventHandler(selector_CommandEnd);
            if (mGeoView.IsDrawing())
            {
                mGeoView.StopDraw();
                mGeoView.AddCommand(cmd);
                mGeoView.DrawMap();
            }
            else { mGeoView.AddCommand(cmd); }

            while (!mSelectEnd) Application.DoEvents();

            return mSelectObject;
        }

        /// <summary>
        /// Evento, caller: comandi e processi
        /// </summary>
        private void selector_CommandEnd(Command sender, EventArgs e)
        {
            // Searches each queued type in order. A null area, or a type whose assembly has no
            // provider, ends the whole search at once; the result then holds null, since the loop
            // only moves past a type that found nothing.
            Geometry area = ((SingleSelector)sender).GeoElement;
            if (mSelectorClassType != null) mSelectorListClassType.Add(mSelectorClassType);

            foreach (Type ClassType in mSelectorListClassType)
            {
                IDataProvider provider = FormDalItemFactory.GetDataProvider(ClassType.Assembly);
                if (area == null)
                {
                    mSelectEnd = true;
                    return;
                }
                if (provider == null)
                {
                    mSelectEnd = true;
                    return;
                }

                FilterGroups filters = new FilterGroups();
                FilterGroup filter = new FilterGroup();
                PropertyInfo prop_geom = DalItemHelper.GetGeometryColumn(ClassType);
                filter.AddAND(new GeoFilterMBR(prop_geom, area.MBRInternal));
                filters.AddAND(filter);
                if (mSelectorFilterGroup != null) filters.AddAND(mSelectorFilterGroup);

                List<IDalItem> items = new List<IDalItem>();
                IDalItem item = null;
                provider.ReadList(items, ClassType, filters, null, CascadeType.None, true);
                foreach (IDalItem i in items)
                {
                    Geometry geo = prop_geom.GetValue(i, null) as Geometry;
                    if (geo == null) continue;

                    if (geo is GeoPoint) item = i;
                    else if (geo is Polygon)
                    {
                        if (geo.Contains(area.Centroid))
                            item = i;
                    }
                    else if (geo is MultiPolygon)
                    {
                        if (geo.Contains(area.Centroid))
                            item = i;
                    }
                    else
                    {
                        if (geo.Intersects(area)) item = i;
                    }
                    if (item != null) break;
                }
                // Each searched type overwrites the result and raises the flag; the loop stops at
                // the first type that yields a record, so list order sets priority. The waiting
                // method sees the flag once this handler returns into its DoEvents call.
                mSelectObject = item;
                mSelectEnd = true;
                if (item != null) break;
            }
        }

        /// <summary>
        /// Riquadro di selezione/zoom
        /// </summary>
        public List<IDalItem> SelectRectangleObject(Type ClassType)
        {
            // Rectangle version of the selection: blocks until a rectangle is drawn and returns
            // every fitting record of the type.
            return SelectRectangleObject(ClassType, null);
        }
        /// <summary>
        /// Riquadro di selezione/zoom filtrato
        /// </summary>
        public List<IDalItem> SelectRectangleObject(Type ClassType, FilterGroup SelectorFilterGroup)
        {
            if (mFormParent != null && !mFormParent.Visible)
                mFormParent.Visible = true;

            // A new result list is made for each call; when the view has no map the method returns
            // null rather than that empty list.
            mSelectListObject = new List<IDalItem>();
            mSelectEnd = false;

            if (mGeoView.Map == null) return null;

            mSelectorListClassType.Clear();
            mSelectorClassType = ClassType;
            mSelectorFilterGroup = SelectorFilterGroup;

            mDrawEnd = false;

            RectangleSelector cmd = new RectangleSelector();
            cmd.CommandEnd += new EndCommandEventHandler(selectorRectangle_CommandEnd);
            if (mGeoView.IsDrawing())
            {
                mGeoView.StopDraw();
                mGeoView.AddCommand(cmd);
                mGeoView.DrawMap();
            }
            else { mGeoView.AddCommand(cmd); }

            while (!mSelectEnd) Application.DoEvents();

            return mSelectListObject;
        }

        /// <summary>
        /// Riquadro di selezione/zoom tipo di una lista
        /// </summary>
        public List<IDalItem> SelectRectangleObject(List<Type> ListClassType)
        {
            return SelectRectangleObject(ListClassType, null);
        }
        /// <summary>
        /// Riquadro di selezione/zoom tipo di una lista filtrato
        /// </summary>
        public List<IDalItem> SelectRectangleObject(List<Type> ListClassType, FilterGroup SelectorFilterGroup)
        {
            if (mFormParent != null && !mFormParent.Visible)
                mFormParent.Visible = true;

            mSelectListObject = new List<IDalItem>();
            mSelectEnd = false;

            if (mGeoView.Map == null) return null;

            mSelectorListClassType.Clear();
            mSelectorListClassType.AddRange(ListClassType);
            mSelectorClassType = null;
            mSelectorFilterGroup = SelectorFilterGroup;

            mDrawEnd = false;

            RectangleSelector cmd = new RectangleSelector();
            cmd.CommandEnd += new EndCommandEventHandler(selectorRectangle_CommandEnd);
            if (mGeoView.IsDrawing())
            {
                mGeoView.StopDraw();
                mGeoView.AddCommand(cmd);
                mGeoView.DrawMap();
            }
            else { mGeoView.AddCommand(cmd); }

            while (!mSelectEnd) Application.DoEvents();

            return mSelectListObject;
        }

        /// <summary>
        /// Evento, caller: comandi e processi
        /// </summary>
        private void selectorRectangle_CommandEnd(Command sender, EventArgs e)
        {
            // Collects matches from every queued type into one list, in type order and then read
            // order. A null area or a missing provider stops the search, keeping matches already
            // found.
            Geometry area = ((RectangleSelector)sender).GeoElement;

            if (mSelectorClassType != null) mSelectorListClassType.Add(mSelectorClassType);

            foreach (Type ClassType in mSelectorListClassType)
            {
                IDataProvider provider = FormDalItemFactory.GetDataProvider(ClassType.Assembly);
                if (area == null)
                {
                    mSelectEnd = true;
                    return;
                }
                if (provider == null)
                {
                    mSelectEnd = true;
                    return;
                }

                FilterGroups filters = new FilterGroups();
                FilterGroup filter = new FilterGroup();
                PropertyInfo prop_geom = DalItemHelper.GetGeometryColumn(ClassType);
                filter.AddAND(new GeoFilterMBR(prop_geom, area.MBRInternal));
                filters.AddAND(filter);
                if (mSelectorFilterGroup != null) filters.AddAND(mSelectorFilterGroup);

                List<IDalItem> items = new List<IDalItem>();
                List<IDalItem> itemslist = new List<IDalItem>();
                provider.ReadList(items, ClassType, filters, null, CascadeType.None, true);
                // Same fit rules as the single selection, but every fitting record is kept: points
                // inside the filter envelope, polygons and multipolygons containing the
                // rectangle's centroid, other geometries intersecting the rectangle. A polygon
                // lying wholly inside the rectangle is therefore skipped unless it covers the
                // rectangle's centre.
                foreach (IDalItem i in items)
                {
                    Geometry geo = prop_geom.GetValue(i, null) as Geometry;
                    if (geo == null) continue;

                    if (geo is GeoPoint) mSelectListObject.Add(i);
                    else if (geo is Polygon)
                    {
                        if (geo.Contains(area.Centroid))
                            mSelectListObject.Add(i);
                    }
                    else if (geo is MultiPolygon)
                    {
                        if (geo.Contains(area.Centroid))
                            mSelectListObject.Add(i);
                    }
                    else
                    {
                        if (geo.Intersects(area)) mSelectListObject.Add(i);
                    }
                }
                // Set after each type's pass; the caller's loop only resumes once the handler
                // returns, so all types are searched before the list is returned.
                mSelectEnd = true;
            }
        }
        #endregion

        #region Eventi doppio click su mappa
        /// <summary>
        /// Subscribers of GeoViewMouseDoubleClick run first and may set DoubleClickCancel to
        /// suppress this lookup; the flag is reset so it cancels only one double-click.
        /// </summary>
        private void mGeoView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (this.GeoViewMouseDoubleClick != null)
                this.GeoViewMouseDoubleClick.Invoke(sender, e);

            if (DoubleClickCancel)
            {
                DoubleClickCancel = false;
                return;
            }

            // mActiveDoubleClick gates the lookup after the event has already been raised.
            if (!mActiveDoubleClick) return; 

            IDalItem dalItem = null;
            Geometry gel = null;
            Geometry gellocal;
            Type dalType=null;

            // Search square of side mSelectorWidth centred on the click in control pixels: a click
            // at (100, 80) with width 60 gives corners (70, 50) and (130, 110).
            System.Drawing.Rectangle re = new System.Drawing.Rectangle(e.X - mSelectorWidth / 2, e.Y - mSelectorWidth / 2, mSelectorWidth, mSelectorWidth);

            // The two corners are converted to map coordinates; Min and Max then order them
            // whatever the direction of each axis, and the ring repeats its first coordinate to
            // close the polygon.
            Coordinate P1 = mGeoView.activeDevice.TransformPoint(re.Location);
            Coordinate P2 = mGeoView.activeDevice.TransformPoint(new System.Drawing.Point(re.Right, re.Bottom));
            gellocal = new Polygon(
                 new LinearRing(
                     new List<Coordinate>() {
                        new Coordinate(Math.Min(P2.X, P1.X), Math.Min(P2.Y, P1.Y)),
                        new Coordinate(Math.Min(P2.X, P1.X), Math.Max(P2.Y, P1.Y)),
                        new Coordinate(Math.Max(P2.X, P1.X), Math.Max(P2.Y, P1.Y)),
                        new Coordinate(Math.Max(P2.X, P1.X), Math.Min(P2.Y, P1.Y)),
                        new Coordinate(Math.Min(P2.X, P1.X), Math.Min(P2.Y, P1.Y)) 
                    }));

            // Tries each registered double-click type through the theme-aware or the plain lookup,
            // as UseThemeFilter chooses, and keeps the first record found with its type and
            // geometry.
            foreach (Type item in this.mDblClickInfoFilterType.Values)
            {
                if (this.UseThemeFilter)
                    dalItem = this.DblClickInfoClassThemeFilter(item, gellocal);
                else
                    dalItem = this.DblClickInfoClass(item, gellocal);
                if (dalItem != null)
                {
                    dalType = item;
                    PropertyInfo prop_geom = DalItemHelper.GetGeometryColumn(dalType);
                    gel = (Geometry)prop_geom.GetValue(dalItem, null);
                    break;
                }
            }
            if (dalItem == null) return;

            // e.Location is relative to the view control; the popup point is shifted by half the
            // cursor size.
            System.Drawing.Point point = e.Location;
            point.X = point.X + System.Windows.Forms.Cursor.Current.Size.Width / 2;
            point.Y = point.Y + System.Windows.Forms.Cursor.Current.Size.Height / 2;

            // The record's shape is added as a temporary item and the view refreshed so it shows
            // before the popup opens; _PopupDblClickInfoClosing removes it.
            this.AddTemporaryDrawItem(gel, dalItem);
            RefreshView();

            // With neither MDI parent nor owner, the form itself owns the popup; otherwise its MDI
            // parent or, failing that, its owner.
            if (FormParent.MdiParent == null && FormParent.Owner == null)
                PopupInfoDalItemFactory.ShowPopup(
                    dalType,
                    dalItem,
                    FormParent,
                    point,
                    new FormClosingEventHandler(_PopupDblClickInfoClosing)
                );
            else
                PopupInfoDalItemFactory.ShowPopup(
                    dalType,
                    dalItem,
                    FormParent.MdiParent == null ? FormParent.Owner : FormParent.MdiParent,
                    point,
                    new FormClosingEventHandler(_PopupDblClickInfoClosing)
                );
        }

        /// <summary>
        /// Aggiunge un tipo classe per le info sul disegno
        /// </summary>
        public void AddDblClickTypeClassInfo(Type classType)
        {
            AddDblClickTypeClassInfo(classType, null);
        }
        /// <summary>
        /// Rimoove un tipo classe per le info sul disegno
        /// </summary>
        public void RemoveDblClickTypeClassInfo(Type classType)
        {
            // Removes the type from both double-click dictionaries only when it is registered;
            // unknown types are ignored.
            if (classType == null) return;
            if (mDblClickInfoFilterGroup.ContainsKey(classType.FullName))
            {
                mDblClickInfoFilterType.Remove(classType.FullName);
                mDblClickInfoFilterGroup.Remove(classType.FullName);
            }
        }
        /// <summary>
        /// Aggiunge un tipo classe per le info sul disegno e filtro
        /// </summary>
        public void AddDblClickTypeClassInfo(Type classType, FilterGroup filter)
        {
            // A known type only has its filter replaced; a new one enters both dictionaries under
            // its FullName, a null filter meaning no extra filter. Unlike AddTypeClassInfo, the
            // form is not notified.
            if (classType == null) return;

            // verifica se presente quel tipo e si limita ad aggiornare i filtri
            if (mDblClickInfoFilterGroup.ContainsKey(classType.FullName))
                this.UpdateDblClickTypeClassInfo(classType, filter);
            else {
                mDblClickInfoFilterGroup.Add(classType.FullName, filter);
                mDblClickInfoFilterType.Add(classType.FullName, classType);
            }
        }

        /// <summary>
        /// Aggiorna un tipo classe per le info sul disegno e filtri
        /// </summary>
        public void UpdateDblClickTypeClassInfo(Type classType, FilterGroup filter)
        {
            // Updates only the filter; the stored Type stays the one first registered under that
            // FullName.
            if (classType == null) return;

            if (!mDblClickInfoFilterGroup.ContainsKey(classType.FullName))
            {
                AddDblClickTypeClassInfo(classType, filter);
                return;
            }

            mDblClickInfoFilterGroup[classType.FullName] = filter; 
        }
        /// <summary>
        /// Ritorna eventuali filtri associati alla classe
        /// </summary>
        private FilterGroup GetFilterGroupDblClickClassInfo(Type classType)
        {
            // Null for unregistered types and for types registered without a filter.
            if (classType == null) return null;
            if (!mDblClickInfoFilterGroup.ContainsKey(classType.FullName))
                return null;

            return mDblClickInfoFilterGroup[classType.FullName];
        }

        /// <summary>
        /// Same clean-up as _PopupInfoClosing, for popups opened by a double-click.
        /// </summary>
        private void _PopupDblClickInfoClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                IDalItem dalItem = ((IFormDalItem)sender).CurrentItem;
                this.RemoveTemporaryDrawItem(dalItem);
                this.GeoView.Refresh();
            }
            catch { }
        }

        /// <summary>
        /// Uses the double-click filters for the type.
        /// </summary>
        private IDalItem DblClickInfoClass(Type classType, Geometry gel)
        {
            // Plain double-click lookup: the square's envelope plus the type's double-click
            // filter, with the same first-fit rules as the info command applied to the
            // double-click square; returns null when nothing fits or no provider exists.
            if (gel == null) return null;
            if (classType == null) return null;
            // ottiene eventuali filtri associati a quel tipo classe
            FilterGroup typefilters = this.GetFilterGroupDblClickClassInfo(classType);
            // ottiene il data provider
            IDataProvider provider = FormDalItemFactory.GetDataProvider(classType.Assembly);
            if (provider == null) return null;

            // definisce i parametri di filtro
            FilterGroups filters = new FilterGroups();
            FilterGroup filter = new FilterGroup();
            PropertyInfo prop_geom = DalItemHelper.GetGeometryColumn(classType);
            filter.AddAND(new GeoFilterMBR(prop_geom, gel.MBRInternal));
            filters.AddAND(filter);
            if (typefilters != null) filters.AddAND(typefilters);

            // ottiene i valori corrispondenti ai filtri
            List<IDalItem> items = new List<IDalItem>();
            IDalItem item = null;
            provider.ReadList(items, classType, filters, null, CascadeType.None, true);
            foreach (IDalItem i in items)
            {
                Geometry geo = prop_geom.GetValue(i, null) as Geometry;
                if (geo == null) continue;

                if (geo is GeoPoint) item = i;
                else if (geo is Polygon)
                {
                    if (geo.Contains(gel.Centroid))
                        item = i;
                }
                else if (geo is MultiPolygon)
                {
                    if (geo.Contains(gel.Centroid))
                        item = i;
                }
                else
                {
                    if (geo.Intersects(gel)) item = i;
                }
                if (item != null) break;
            }

            return item;
        }

        private IDalItem DblClickInfoClassThemeFilter(Type classType, Geometry gel)
        {
            if (gel == null) return null;
            if (classType == null) return null;

            // The table name comes from the type's DBTable attribute in upper case, or stays empty
            // when the type has none; theme level names are upper-cased too, so the match ignores
            // case.
            DBTableAttribute tableAttr = MapperHelper.GetTableAttribute(classType);
            string tablename = "";
            if (tableAttr != null)
                tablename = tableAttr.TableName.ToUpper();

            // First pass: visible themes in scale range that reference another map; their visible,
            // in-range sub-themes whose level matches the table are queried with the sub-theme's
            // filter condition. A theme is in range when MinScale ≤ DisplayScale ≤ MaxScale, so
            // 1000–10000 accepts scale 5000 and skips 20000.
            foreach (Theme t in mGeoView.Map.Themes)
            {
                if (!t.Visible) continue;
                if (t.MinScale > this.GeoView.DisplayScale) continue;
                if (t.MaxScale < this.GeoView.DisplayScale) continue;

                if (t.RefMap == null) continue;

                foreach (Theme rt in t.RefMap.Themes)
                {
                    if (!rt.Visible) continue;
                    if (rt.MinScale > this.GeoView.DisplayScale) continue;
                    if (rt.MaxScale < this.GeoView.DisplayScale) continue;

                    if (rt.Level == null) continue;

                    // If reading the level name throws, the catch swallows it before the continue
                    // is reached, so the theme is queried with an empty condition.
                    string filterCondition = "";
                    try
                    {
                        if (rt.Level.LevelName.ToUpper() != tablename)
                            continue;
                        filterCondition = rt.FilterCondition;
                    }
                    catch { }
                    // The first theme yielding a record ends the search.
                    IDalItem item = DblClickDetail(filterCondition, classType, gel);
                    if (item == null)
                        continue;

                    return item;
                }
            }

            // Second pass over the top-level themes themselves, with the same visibility, scale
            // and level-name checks. When no visible theme at this scale matches the table, the
            // method returns null even if records lie under the click.
            foreach (Theme t in mGeoView.Map.Themes)
            {
                if (!t.Visible) continue;
                if (t.MinScale > this.GeoView.DisplayScale) continue;
                if (t.MaxScale < this.GeoView.DisplayScale) continue;

                if (t.Level == null) continue;

                string filterCondition = "";
                try
                {
                    if (t.Level.LevelName.ToUpper() != tablename)
                        continue;
                    filterCondition = t.FilterCondition;
                }
                catch { }
                IDalItem item = DblClickDetail(filterCondition, classType, gel);
                if (item == null)
                    continue;

                return item;
            }
            return null;
        }

        /// <summary>
        /// Theme-filtered query: the envelope filter and, when non-empty, the theme's filter text
        /// as a further element of the same AND group, then the type's double-click filter; the
        /// first record that fits by the point, polygon-centroid and intersection rules is
        /// returned.
        /// </summary>
        private IDalItem DblClickDetail(string FilterCondition, Type classType, Geometry gel)
        {
            // ottiene eventuali filtri associati a quel tipo classe
            FilterGroup typefilters = this.GetFilterGroupDblClickClassInfo(classType);
            // ottiene il data provider
            IDataProvider provider = FormDalItemFactory.GetDataProvider(classType.Assembly);
            if (provider == null) return null;

            // definisce i parametri di filtro
            FilterGroups filters = new FilterGroups();
            FilterGroup filter = new FilterGroup();
            PropertyInfo prop_geom = DalItemHelper.GetGeometryColumn(classType);
            filter.AddAND(new GeoFilterMBR(prop_geom, gel.MBRInternal));
            if (!string.IsNullOrEmpty(FilterCondition))
            {
                // The condition is added as raw text, with no property and FilterOperator.None.
                filter.AddAND(new FilterElement(null, FilterOperator.None, FilterCondition, true));
            }
            filters.AddAND(filter);

            if (typefilters != null) filters.AddAND(typefilters);

            // ottiene i valori corrispondenti ai filtri
            List<IDalItem> items = new List<IDalItem>();
            IDalItem item = null;
            provider.ReadList(items, classType, filters, null, CascadeType.None, true);
            foreach (IDalItem i in items)
            {
                Geometry geo = prop_geom.GetValue(i, null) as Geometry;
                if (geo == null) continue;

                if (geo is GeoPoint) item = i;
                else if (geo is Polygon)
                {
                    if (geo.Contains(gel.Centroid))
                        item = i;
                }
                else if (geo is MultiPolygon)
                {
                    if (geo.Contains(gel.Centroid))
                        item = i;
                }
                else
                {
                    if (geo.Intersects(gel)) item = i;
                }
                if (item != null) break;
            }
            if (item != null) return item;
            return null;
        }
        #endregion
    }
}
