/*
 * Draws map data into a memory bitmap, or onto a supplied Graphics, and converts between map
 * coordinates and device pixels. The MBR and CurrentScale setters call SetupTransform. It
 * stretches the envelope to the drawing area's aspect ratio and derives delta, the map units per
 * pixel. The coordinate conversions and the scale then read mbr, delta and the cached clip bounds.
 * DrawMap walks a map's themes, DrawTheme opens a reader for each, and the Draw overloads turn
 * rows or geometries into RendererElements painted on gc, optionally collecting geometries into
 * Snaps. Elements passed one at a time are queued and painted only onto a copy of the bitmap when
 * Buffer is read.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using it.Soldevia.FX.DAL;
using it.Soldevia.FX.TORRITRA.GIS;
using it.Soldevia.FX.Geo.Geometries;
using it.Soldevia.FX.TORRITRA.GIS.Renderer;

namespace it.Soldevia.FX.GeoUI.Device
{
    public sealed class ScreenDevice
    {
        /// <summary>
        /// Horizontal resolution of gc, which CurrentScale uses to turn pixels into metres.
        /// </summary>
        float dpiX = 0;
        /// <summary>
        /// Contesto del buffer
        /// </summary>
        System.Drawing.Graphics gc;
        
        /// <summary>
        /// bitmap di memoria
        /// </summary>
        System.Drawing.Bitmap buffer = null;

        /// <summary>
        /// bUFFER E' VALIDO
        /// </summary>
        bool bufferValid;

        /// <summary>
        /// MBR
        /// </summary>
        Envelope mbr = null;

        /// <summary>
        /// Larghezza del buffer
        /// </summary>
        int bWidth;

        /// <summary>
        /// Altezza del buffer
        /// </summary>
        int bHeight;

        /// <summary>
        /// Passo pixel rispetto alle coordinate di mappa
        /// </summary>
        double delta;

        /// <summary>
        /// Colore dello sfondo
        /// </summary>
        private Color _backcolor = Color.White;

        /// <summary>
        /// Mappa corrente
        /// </summary>
        private Map _map;
        /// <summary>
        /// Bounds of the drawing area, cached at construction or in InitBuffer. Its Width and
        /// Height serve as the device size in every transform and in the scale.
        /// </summary>
        private RectangleF gc_ClipBounds = RectangleF.Empty;

        /// <summary>
        /// Elements queued by Draw(RendererElement, IRenderer). This list is kept index-aligned
        /// with directDrawRenderers and is emptied on the next Buffer read.
        /// </summary>
        List<RendererElement> directDrawElements = new List<RendererElement>();
        List<IRenderer> directDrawRenderers = new List<IRenderer>();

        /// <summary>
        /// Column ordinals resolved by UpdateRendererFieldIndex for the current renderer, where -1
        /// means no field. The second ordinal is used only for a label angle.
        /// </summary>
        int _rendererCureentFieldIndex = -1;
        int _rendererCureentFieldIndex2 = -1;


        /// <summary>
        /// Geometries gathered while drawing themes whose Snap flag is set.
        /// </summary>
        private Commands.Snaps mSnaps = new Commands.Snaps();

        /// <summary>
        /// Draws straight onto the given Graphics. No bitmap is created, so BufferIsValid stays
        /// false and Dispose leaves this Graphics alone. The clip bounds are read once here and are
        /// not refreshed later.
        /// </summary>
        public ScreenDevice(Graphics g)
        {
            gc = g;
            dpiX = gc.DpiX;
            gc_ClipBounds = gc.ClipBounds;
            bufferValid = false;
        }

        /// <summary>
        /// A zero width or height returns at once, leaving the device with no bitmap and no
        /// Graphics.
        /// </summary>
        public ScreenDevice(int bufferWidth, int bufferHeight)
        {
            if (bufferWidth == 0 || bufferHeight == 0)
                return;

            bWidth  = bufferWidth;
            bHeight = bufferHeight;

            InitBuffer();
        } 

        /// <summary>
        /// Works like the size-only constructor but paints the bitmap with the given background
        /// colour, and it has no zero-size check.
        /// </summary>
        public ScreenDevice(int bufferWidth, int bufferHeight,Color backcolor)
        {
            bWidth  = bufferWidth;
            bHeight = bufferHeight;
            _backcolor = backcolor;
            InitBuffer();
        } 

        public Bitmap Buffer
        {
            get
            {
                // With nothing queued, this returns the device's own bitmap, which later draws
                // keep changing. Otherwise it paints every queued element onto a fresh copy and
                // returns the copy, leaving the internal bitmap untouched. Queued items therefore
                // appear only in that one returned image.
                if (directDrawElements.Count == 0)
                {
                    return buffer; 
                }
                else
                {
                    Bitmap bt = new Bitmap(buffer);
                    Graphics b = Graphics.FromImage(bt);
                    for (int i = 0; i < directDrawElements.Count; i++)
                    {
                        // Each queued renderer is set up, used once and disposed, following the
                        // same order as the other Draw overloads.
                        directDrawRenderers[i].SetupRenderer();
                        directDrawRenderers[i].Draw(b, directDrawElements[i]);
                        directDrawRenderers[i].Dispose();
                    }
                    // Clearing both lists keeps them aligned and stops the same items from being
                    // painted into the next copy.
                    directDrawElements.Clear();
                    directDrawRenderers.Clear();
                    return bt;
                }
            }
        }

        public Commands.Snaps Snaps
        {
            // Replacing Snaps swaps the collection that DrawMap clears and that Draw fills.
            get { return mSnaps; }
            set { mSnaps = value; }
        }

        /// <summary>
        /// Restituisce il passo pixel
        /// </summary>
        public double PixelDimension
        {
            get
            {
                // Map units per pixel as set by SetupTransform. It is 0 before any MBR is assigned
                // and 1 if SetupTransform ran without one.
                return delta;
            }
        }

        /// <summary>
        /// Builds a new bitmap of bWidth by bHeight and fills it with the background colour, after
        /// disposing the previous bitmap and its Graphics. Anything drawn before is lost, which
        /// ResetBuffer relies on.
        /// </summary>
        private void InitBuffer()
        {
            //dispose
            if (buffer != null)
            {
                gc.Dispose();
                buffer.Dispose();
            }

            //buffer
            buffer = new Bitmap(bWidth,bHeight);
            //gr
            gc = Graphics.FromImage(buffer);
            // Clipping to the whole bitmap makes gc_ClipBounds equal to 0,0,bWidth,bHeight, the
            // size every transform then uses.
            gc.SetClip( new System.Drawing.Rectangle(0,0,bWidth, bHeight ));

            //set sw
            gc_ClipBounds = gc.ClipBounds;
            

            //sfondo
            gc.FillRectangle(new SolidBrush(_backcolor),gc_ClipBounds);

            dpiX = gc.DpiX;

     
            // il buffer è valido
            bufferValid = true;
        }

        /// <summary>
        /// Frees the bitmap and its Graphics only when a bitmap exists, and swallows any exception
        /// raised while doing so.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (buffer != null)
                {
                    gc.Dispose();
                    buffer.Dispose();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Clears the drawing back to the background colour by rebuilding the bitmap. The MBR and
        /// delta are kept.
        /// </summary>
        public void ResetBuffer()
        {
            InitBuffer();
        }

        /// <summary>
        /// Restituisce il flag di buffer valido
        /// </summary>
        public bool BufferIsValid
        {
            get
            {
                // True once a bitmap is built or drawn into. Nothing in this class sets it back to
                // false.
                return bufferValid;
            }
        }

        /// <summary>
        /// imposta il mediawidth e il delta
        /// </summary>
        internal void SetupTransform()
        {
            // Widens one axis of the MBR about its centre so that its width-to-height ratio equals
            // the clip's, then sets delta so one value maps both axes. Example: a 200x100 clip
            // with MBR 0..1000 by 0..1000 gives rcx 0.2 and rcy 0.1. The width becomes
            // 1000*2=2000, X runs -500..1500, and delta is 2000/200=10.
            try
            {
                //ratio mappa
                double rcx = gc_ClipBounds.Width / mbr.Width;
                double rcy = gc_ClipBounds.Height / mbr.Height;

                //ratio clip
                double rcip = gc_ClipBounds.Width / gc_ClipBounds.Height;

                //mid map baricentro
                double mapmidx = (mbr.MaxX + mbr.MinX) / 2;
                double mapmidy = (mbr.MaxY + mbr.MinY) / 2;

                // rcx >= rcy means the clip is relatively wider than the map, so X is extended and
                // the height kept. Otherwise Y is extended and the width kept.
                if (rcx >= rcy)
                {
                    double nw = mbr.Height * rcip;
                    mapmidx = mapmidx - nw / 2;
                    mbr = new Envelope(mapmidx, mapmidx + nw, mbr.MinY, mbr.MaxY);
                }
                else
                {
                    double nh = mbr.Width / rcip;
                    mapmidy = mapmidy - nh / 2;
                    mbr = new Envelope(mbr.MinX, mbr.MaxX, mapmidy, mapmidy + nh);
                }

                delta = mbr.Width / gc_ClipBounds.Width;
            }
            catch
            {
                // A null mbr lands here, which leaves delta at 1.
                delta = 1;
            }
        }

        public void Draw(IGeoDataReader gdr, IRenderer renderer)
        {
            Draw(gdr, renderer, false);
        }

        /// <summary>
        /// Renders every row of the reader with one renderer. It sets the renderer up, resolves its
        /// attribute ordinals once, then for each row builds a pixel-space element from mbr's
        /// lower-left corner, the clip height and delta, copies the attributes and draws it. The
        /// renderer is disposed at the end, so each call sets it up afresh. A null reader or
        /// renderer returns without drawing.
        /// </summary>
        public void Draw(IGeoDataReader gdr, IRenderer renderer, bool saveSnap)
        {
            if (gdr == null)
                return;

            if (renderer == null)
                return;

            renderer.SetupRenderer();

            UpdateRendererFieldIndex(gdr, renderer);

            //leggo
            while (gdr.Read())
            {

                // Rows for which the reader returns null are skipped, and their geometry is not
                // added to the snaps.
                RendererElement ret = gdr.GetRendererElement(mbr.MinX, mbr.MinY, gc_ClipBounds.Height,delta);

                if (ret != null)
                {
                    if (saveSnap)
                        mSnaps.Geometries.Add(gdr.GetGeometry());


                    ret.CurrentScale = CurrentScale;

                    //fields
                    SetFields(ret, gdr, renderer);

                    //draw
                    renderer.Draw(gc, ret);
                }
            }

            // Only a bitmap-backed device marks its buffer valid.
            if(buffer != null )
                bufferValid = true;

            renderer.Dispose();
        }


        /// <summary>
        /// Draws in-memory geometries, converting each one through TranformGeometry with the
        /// current transform. No attribute fields or snaps are involved.
        /// </summary>
        public void Draw(List<Geometry> items, IRenderer renderer)
        {
            if (items == null)
                return;

            if (renderer == null)
                return;

            renderer.SetupRenderer();

            RendererElement re;
            foreach (Geometry ge in items)
            {
                re = TranformGeometry(ge);
                re.CurrentScale = CurrentScale;

                //draw
                renderer.Draw(gc, re);
            }

            if (buffer != null)
                bufferValid = true;

            renderer.Dispose();
        }


        /// <summary>
        /// Draws elements that are already in pixel space, so neither the transform nor
        /// CurrentScale is applied here.
        /// </summary>
        public void Draw(List<RendererElement> items, IRenderer renderer)
        {
            if (items == null)
                return;

            if (renderer == null)
                return;

            renderer.SetupRenderer();

            foreach (RendererElement re in items)
            {
                //draw
                renderer.Draw(gc, re);
            }

            if (buffer != null)
                bufferValid = true;

            renderer.Dispose();
        }


        /// <summary>
        /// Does not draw now. The pair is queued and painted only onto the copy returned by the
        /// next Buffer read.
        /// </summary>
        public void Draw(RendererElement item, IRenderer renderer)
        {
            directDrawRenderers.Add(renderer);
            directDrawElements.Add(item);
        }


        /// <summary>
        /// Clears the snaps first, so only geometries from this pass can be snapped to. Referenced
        /// maps are drawn within the same pass and add to the same snaps.
        /// </summary>
        public void DrawMap(Map map)
        {
            mSnaps.ReinizialazeSnaps();
            DrawMapInternal(map);
        }

        /// <summary>
        /// Stops at once for a null map, a map with no themes, or a device with no MBR. A theme is
        /// drawn only when it is visible and MinScale &lt;= CurrentScale &lt;= MaxScale. For
        /// example, at scale 5000 a theme with MinScale 10000 is skipped.
        /// </summary>
        internal void DrawMapInternal(Map map)
        {
            if (map == null)
                return;

            if (map.Themes == null)
                return;

            if (map.Themes.Count == 0)
                return;

            if (MBR == null)
                return;

            _map = map;
            foreach (Theme theme in map.Themes)
            {
                // test visibilità
                if (!theme.Visible)
                    continue;

                if(theme.MinScale > this.CurrentScale)
                    continue;
                if(theme.MaxScale < this.CurrentScale)
                    continue;


                // A theme with a Level is read and drawn. Only a theme without a Level has its
                // RefMap drawn, recursively, into the same buffer and snaps.
                if (theme.Level != null)
                    DrawTheme(theme);
                else if (theme.RefMap != null)
                {
                    DrawMapInternal(theme.RefMap);
                    // The recursive call sets _map to the referenced map, so it is restored here.
                    // DrawTheme reads _map's coordinate system for the remaining themes.
                    _map = map;
                }
            }
        }

        internal void DrawTheme(Theme theme)
        {
            // Opens the theme's reader for the current MBR, passing the map's SRID as text, or
            // null when the map has no coordinate system. It draws the reader and saves snaps when
            // theme.Snap is set. The reader's error, or the message of any exception, goes into
            // ThemeError instead of propagating, so the other themes still draw.
            try
            {
                // The resolution passed is map units per pixel of the drawing area.
                IGeoDataReader gdr = theme.Read(MBR,  this.MBR.Width / gc_ClipBounds.Width, (_map.CoordinateSystem != null) ? _map.CoordinateSystem.AuthoritySRID.ToString():null);

                Draw(gdr, theme.RENDERER,theme.Snap);

                if (gdr != null)
                {
                    theme.ThemeError = gdr.Error;

                    gdr.Close();
                }
            }
            catch (Exception exc)
              {
                  theme.ThemeError = exc.Message;
              }
        }

        /// <summary>
        /// Looks up the columns the renderer needs. Both indices are reset to -1 first, so a
        /// renderer without fields cannot reuse ordinals from the previous theme. Image renderers
        /// always use column 0. Any exception is swallowed and leaves the indices found so far.
        /// </summary>
        internal void UpdateRendererFieldIndex(IGeoDataReader gdr, IRenderer r)
        {
            try
            {
                _rendererCureentFieldIndex = -1;
                _rendererCureentFieldIndex2 = -1;

                switch (r.Type)
                {
                    case RendererType.Label:
                        LabelRenderer lr = (LabelRenderer)r;
                        if (!string.IsNullOrEmpty(lr.LabelField))
                            _rendererCureentFieldIndex = gdr.GetOrdinal(lr.LabelField);
                        if (!string.IsNullOrEmpty(lr.AngleField))
                            _rendererCureentFieldIndex2 = gdr.GetOrdinal(lr.AngleField);
                        break;
                    case RendererType.Point:
                        PointRenderer pr = (PointRenderer)r;
                        if (!string.IsNullOrEmpty(pr.FieldAngle))
                            _rendererCureentFieldIndex = gdr.GetOrdinal(pr.FieldAngle);
                        break;
                    case RendererType.Image:
                        ImageRenderer ir = (ImageRenderer)r;
                        _rendererCureentFieldIndex = 0;
                        break;
                    case RendererType.Class:
                        ClassRenderer cr = (ClassRenderer)r;
                        if (!string.IsNullOrEmpty(cr.ClassField))
                            _rendererCureentFieldIndex = gdr.GetOrdinal(cr.ClassField);
                        break;

                        case RendererType.Range:
                        RangeRenderer rr = (RangeRenderer)r;
                        if (!string.IsNullOrEmpty(rr.ClassField))
                            _rendererCureentFieldIndex = gdr.GetOrdinal(rr.ClassField);
                        break;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Copies the current row's attribute onto the element according to the renderer type. With
        /// no primary ordinal nothing is copied, so a label angle is never applied without a label
        /// field. Exceptions from reading or converting a value are swallowed, leaving the element
        /// with whatever was already set.
        /// </summary>
        internal void SetFields(RendererElement item, IGeoDataReader gdr, IRenderer r)
        {
            if (_rendererCureentFieldIndex == -1)
                return;

            try
            {
                switch (r.Type)
                {
                    case RendererType.Label:
                        LabelRenderer lr = (LabelRenderer)r;
                        // When an angle column exists, the label is replaced by one carrying both
                        // the text and the angle value converted to float.
                        item.Label = new RendererLabel(gdr.GetValue(_rendererCureentFieldIndex).ToString());
                        if (_rendererCureentFieldIndex2 > -1)
                            item.Label = new RendererLabel(item.Label.Text, Convert.ToSingle(gdr.GetValue(_rendererCureentFieldIndex2)));
                        break;

                    case RendererType.Point:
                        PointRenderer pr = (PointRenderer)r;
                        item.Value = gdr.GetValue(_rendererCureentFieldIndex);
                        break;
                    case RendererType.Image:
                        ImageRenderer ir = (ImageRenderer)r;
                        // The image blob is always read from column 0, which matches the index
                        // UpdateRendererFieldIndex sets for images.
                        item.Value = gdr.GetBlob(0);
                        break;

                    case RendererType.Class:
                        ClassRenderer cr = (ClassRenderer)r;
                        item.ClassValue = gdr.GetValue(_rendererCureentFieldIndex);
                        break;
                  
                    case RendererType.Range:
                        RangeRenderer rr = (RangeRenderer)r;
                        item.ClassValue = gdr.GetValue(_rendererCureentFieldIndex);
                        break;
                }
            }
            catch
            {
            }
        }

        #region Funzioni di Trasformazione
        /// <summary>
        /// Rispetto alla posizione attuale considerando il delta
        /// </summary>
        public Coordinate TransformPoint(System.Drawing.Point devicepoint)
        {
            // Inverts the pixel mapping. X grows from MinX, and Y is flipped because pixel rows
            // grow downward. Example: with delta 10, MinX -500, MinY 0 and clip height 100, pixel
            // (20,30) gives (-300,700). Without an MBR the default Coordinate is returned.
            Coordinate c = new Coordinate();
            if (this.mbr == null)
                return c;

            c.X = mbr.MinX + devicepoint.X * delta;
            c.Y = mbr.MinY + (gc_ClipBounds.Height - devicepoint.Y) * delta;

            return c;
        }

        public System.Drawing.Point  TransformPoint(Coordinate geopoint)
        {
            try
            {
                // Rounds to the nearest pixel, so with the figures above (-300,700) gives back
                // (20,30). Any exception returns Point.Empty, which cannot be told apart from a
                // real (0,0).
                System.Drawing.Point p = new System.Drawing.Point((int)Math.Round((geopoint.X - mbr.MinX) / delta), (int)Math.Round(gc_ClipBounds.Height - (geopoint.Y - mbr.MinY) / delta));
                return p;
            }
            catch
            {
                return System.Drawing.Point.Empty;
            }
        }

        /// <summary>
        /// Converte una geometria principale in Renderer Element
        /// </summary>
        public RendererElement TranformGeometry(Geometry gel)
        {
            // Dispatches on the runtime type in the order listed. Any other geometry type gives
            // null.
            RendererElement r = null;
            if (gel is Polygon)
                r = TranformGeometry(gel as Polygon);
            else if (gel is MultiPolygon)
                r = TranformGeometry(gel as MultiPolygon);
            else if (gel is LineString)
                r = TranformGeometry(gel as LineString);
            else if (gel is GeoPoint)
                r = TranformGeometry(gel as GeoPoint);
            else if (gel is MultiPoint)
                r = TranformGeometry(gel as MultiPoint);
            else if (gel is MultiLineString)
                r = TranformGeometry(gel as MultiLineString);

            return r;
        }

        /// <summary>
        /// Converte una MultiLineString in Renderer Element
        /// </summary>
        public RendererElement TranformGeometry(MultiLineString gel)
        {
            // Points from all lines go into one list, and PartIndexes holds each line's running
            // end index. Lines of 3 and 4 points give [3, 7]. A point whose conversion throws is
            // left out of Points.
            RendererElement r = new RendererElement();
            int pindex = 0;
            foreach (Coordinate c in gel.Coordinates)
            {
                System.Drawing.Point p = new System.Drawing.Point();
                try
                {
                    p.X = (int)Math.Round((c.X - mbr.MinX) / delta);
                    p.Y = (int)Math.Round(gc_ClipBounds.Height - (c.Y - mbr.MinY) / delta);
                    r.Points.Add(p);
                }
                catch
                {
                }
            }


            foreach (LineString l in gel.Geometries)
            {
                pindex += l.CountPoints;
                r.PartIndexes.Add(pindex);
            }

            r.CurrentScale = CurrentScale;

            return r;
        }

        /// <summary>
        /// Converte una MultiPoint in RendererElement
        /// </summary>
        public RendererElement TranformGeometry(MultiPoint gel)
        {
            // Unlike the other conversions, this one adds no PartIndexes.
            RendererElement r = new RendererElement();
            foreach (Coordinate c in gel.Coordinates)
            {
                System.Drawing.Point p = new System.Drawing.Point();
                try
                {
                    p.X = (int)Math.Round((c.X - mbr.MinX) / delta);
                    p.Y = (int)Math.Round(gc_ClipBounds.Height - (c.Y - mbr.MinY) / delta);
                    r.Points.Add(p);
                }
                catch
                {
                }
            }

            r.CurrentScale = CurrentScale;

            return r;
        }


        /// <summary>
        /// Converte una geometria polygon in renderer element
        /// </summary>
        public RendererElement TranformGeometry(Polygon gel)
        {
            // PartIndexes are running end indices, with the shell first and then each interior
            // ring. A 5-point shell and a 4-point ring give [5, 9].
            RendererElement r = new RendererElement();
            int pindex = 0;
            foreach (Coordinate c in gel.Coordinates)
            {
                System.Drawing.Point p = new System.Drawing.Point();
                try
                {
                    p.X = (int)Math.Round((c.X - mbr.MinX) / delta);
                    p.Y = (int)Math.Round(gc_ClipBounds.Height - (c.Y - mbr.MinY) / delta);
                    r.Points.Add(p);
                }
                catch
                {
                }
            }

            pindex += gel.Shell.CountPoints;
            r.PartIndexes.Add(pindex);


            foreach (LinearRing l in gel.InteriorRings)
            {
                pindex += l.CountPoints;
                r.PartIndexes.Add(pindex);
            }

            r.CurrentScale = CurrentScale;
            return r;
        }

        /// <summary>
        /// Converte una multipolygon in Renderer Element
        /// </summary>
        public RendererElement TranformGeometry(MultiPolygon gel)
        {
            // Members that are not Polygons are skipped. The running index carries on across
            // polygons, so two 5-point shells give [5, 10].
            RendererElement r = new RendererElement();
            int pindex = 0;
            foreach (Geometry  shells in gel.Geometries)
            {
                if (!(shells is Polygon))
                    continue;

                Polygon pol = (shells as Polygon);
                foreach (Coordinate c in pol.Coordinates)
                {
                    System.Drawing.Point p = new System.Drawing.Point();
                    try
                    {
                        p.X = (int)Math.Round((c.X - mbr.MinX) / delta);
                        p.Y = (int)Math.Round(gc_ClipBounds.Height - (c.Y - mbr.MinY) / delta);
                        r.Points.Add(p);
                    }
                    catch
                    {
                    }
                }

                pindex += pol.Shell.CountPoints;
                r.PartIndexes.Add(pindex);


                foreach (LinearRing l in pol.InteriorRings)
                {
                    pindex += l.CountPoints;
                    r.PartIndexes.Add(pindex);
                }

            }

            r.CurrentScale = CurrentScale;
            return r;
        }

        /// <summary>
        /// Converte una LineString in RendererElement
        /// </summary>
        public RendererElement TranformGeometry(LineString gel)
        {
            // A single part whose end index is the line's CountPoints.
            RendererElement r = new RendererElement();
            int pindex = 0;
            foreach (Coordinate c in gel.Coordinates)
            {
                System.Drawing.Point p = new System.Drawing.Point();
                try
                {
                    p.X = (int)Math.Round((c.X - mbr.MinX) / delta);
                    p.Y = (int)Math.Round(gc_ClipBounds.Height - (c.Y - mbr.MinY) / delta);
                    r.Points.Add(p);
                }
                catch
                {
                }
            }

            pindex += gel.CountPoints;
            r.PartIndexes.Add(pindex);
            r.CurrentScale = CurrentScale;
            return r;
        }

        /// <summary>
        /// Converte un GeoPoint in RendererElement
        /// </summary>
        public RendererElement TranformGeometry(GeoPoint gel)
        {
            // One point with one part ending at index 1.
            RendererElement r = new RendererElement();
            System.Drawing.Point p = new System.Drawing.Point();
            try
            {
                p.X = (int)Math.Round((gel.X - mbr.MinX) / delta);
                p.Y = (int)Math.Round(gc_ClipBounds.Height - (gel.Y - mbr.MinY) / delta);
                r.Points.Add(p);
            }
            catch
            {
            }

            r.PartIndexes.Add(1);
            r.CurrentScale = CurrentScale;
            return r;
        }

        /// <summary>
        /// Treats the coordinate list as one part ending at its count.
        /// </summary>
        public RendererElement TranformGeometry(List<Coordinate> points)
        {
            RendererElement r = new RendererElement();
            int pindex = 0;
            foreach (Coordinate c in points)
            {
                System.Drawing.Point p = new System.Drawing.Point();
                try
                {
                    p.X = (int)Math.Round((c.X - mbr.MinX) / delta);
                    p.Y = (int)Math.Round(gc_ClipBounds.Height - (c.Y - mbr.MinY) / delta);
                    r.Points.Add(p);
                }
                catch
                {
                }
            }

            pindex += points.Count;
            r.PartIndexes.Add(pindex);
            r.CurrentScale = CurrentScale;
            return r;
        }
        #endregion

        public Envelope MBR
        {
            get
            {
                return this.mbr;
            }
            // Assigning runs SetupTransform. Reading MBR afterwards therefore returns the envelope
            // stretched to the clip's aspect ratio, not the one assigned.
            set
            {
                this.mbr = value;
                SetupTransform();
            }
        }

        public Coordinate Center
        {
            get
            {
                // Returns null when no MBR is set.
                try
                {
                    return mbr.Centre;
                }
                catch
                {

                }
                return null;
            }
            set
            {
                // Creates an empty envelope when none exists. SetupTransform is not called, so
                // delta stays as it was.
                if (mbr == null)
                    mbr = new Envelope();

                this.mbr.SetCentre(value);
            }
        }

        /// <summary>
        /// Restituisce la scala attuale
        /// </summary>
        public double CurrentScale
        {
            get
            {
                if (this.mbr == null)
                    return 0;

                // Multiplies map units per pixel by pixels per metre (dpiX/0.0254, since an inch
                // is 0.0254 m). Example: 2000 units over 200 px at 96 dpi gives 10 * 3779.5, about
                // 37795. Returns 0 without an MBR.
                return (mbr.Width / gc_ClipBounds.Width) * (dpiX / 0.0254);
            }
            set
            {
                Coordinate c = this.mbr.Centre;
                // Reverses the getter. Scale 37795 at 96 dpi with a 200x100 clip gives a 2000 by
                // 1000 envelope about the current centre, and then SetupTransform recomputes
                // delta.
                double w = (value / (dpiX / 0.0254f)) * gc_ClipBounds.Width;
                double h = (value / (dpiX / 0.0254f)) * gc_ClipBounds.Height;
                mbr.SetCentre(c, w, h);
                this.SetupTransform();
            }
        }

    }
}
