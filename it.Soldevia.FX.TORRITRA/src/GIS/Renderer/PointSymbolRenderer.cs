/*
 * Draws one map point symbol with GDI+ at a given screen point. Draw picks a shape from the
 * PointSymbol value and builds its points in local coordinates around an anchor at (0,0), scaled
 * by size. It rotates those points by angle degrees about the anchor, shifts them to origin, then
 * fills them with the brush and strokes them with the pen. CircleRectangle supplies the bounding
 * square for the round symbols. The caller owns the Graphics, pen and brush, and no state is kept
 * between calls.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace it.Soldevia.FX.TORRITRA.GIS.Renderer
{
    internal static class PointSymbolRenderer
    {
        /// <summary>
        /// size is the symbol's nominal extent in pixels; most shapes span about one size across.
        /// angle is in degrees because it goes straight to Matrix.Rotate, and it is narrowed to
        /// float there. Cerchio and the two cross and circle-cross families ignore it. A size of 0
        /// collapses every point onto origin.
        /// </summary>
        internal static void Draw(PointSymbol symbol, Graphics g, Pen pen, SolidBrush brush, PointF origin, int size, double angle)
        {
            // C is the local anchor. Screen y grows downward, so a point written as C.Y - k * size
            // lies k * size above the anchor, and a negative k puts it below.
            PointF C = new PointF(0, 0);
            // Each case replaces this matrix with a fresh one before using it, so no transform
            // leaks from one case into another.
            Matrix m = new Matrix();

            // There is no default branch, so a PointSymbol value not listed below draws nothing.
            switch (symbol)
            {
                case PointSymbol.Cerchio:
                    // The circle is centred on origin with diameter size and is not rotated. It is
                    // filled first and then outlined, so the fill cannot cover the edge.
                    g.FillEllipse(brush, PointSymbolRenderer.CircleRectangle(origin, size));
                    g.DrawEllipse(pen, PointSymbolRenderer.CircleRectangle(origin, size));

                    break;

                case PointSymbol.Bandierina:
                    // The flag pole runs from the anchor up to half the size.
                    PointF[] b0p = new PointF[] { 
                        C,
                        new PointF(C.X, C.Y - 0.5f * size)
                    };

                    // The pennant is a closed triangle whose last point repeats the first, so
                    // DrawLines strokes all three sides. With size 20 it runs (0,-20), (10,-15),
                    // (0,-10), (0,-20), and it sits on top of the pole.
                    PointF[] br0p = new PointF[] {
                        new PointF(C.X, C.Y - 1.00f * size),
                        new PointF(C.X + 0.50f * size, C.Y - 0.75f * size),
                        new PointF(C.X, C.Y - 0.5f * size),
                        new PointF(C.X, C.Y - 1.00f * size)
                    };

                    m = new Matrix();
                    // Rotation is applied while the points are still relative to the anchor, so
                    // the symbol pivots on its own foot. Translating first would swing it around
                    // the Graphics origin instead.
                    m.Rotate((float)angle);
                    m.TransformPoints(b0p);
                    m.TransformPoints(br0p);

                    // Reset restores the identity matrix, so this second pass only shifts the
                    // points, which are already rotated, onto origin.
                    m.Reset();
                    m.Translate(origin.X, origin.Y);
                    m.TransformPoints(b0p);
                    m.TransformPoints(br0p);

                    g.DrawLines(pen, b0p);
                    // The fill is drawn before the outline so the pen edge stays visible over the
                    // brush.
                    g.FillPolygon(brush, br0p);
                    g.DrawLines(pen, br0p);

                    break;

                case PointSymbol.Bandierina1:
                    // The pole stops at 0.55 * size, which is exactly the lower edge of the flag.
                    PointF[] b1p = new PointF[] { 
                        C,
                        new PointF(C.X + 0 * size, C.Y - 0.55f * size)
                    };

                    // A rectangular flag 0.65 * size wide, spanning heights 0.55 to 1.0 * size,
                    // closed by repeating its first point.
                    PointF[] br1p = new PointF[] {
                        new PointF(C.X + 0 * size, C.Y - 1.00f * size),
                        new PointF(C.X + 0.65f * size, C.Y - 1.00f * size),
                        new PointF(C.X + 0.65f * size, C.Y - 0.55f * size),
                        new PointF(C.X + 0 * size, C.Y - 0.55f * size),
                        new PointF(C.X + 0 * size, C.Y - 1.00f * size)
                    };

                    m = new Matrix();
                    m.Rotate((float)angle);
                    m.TransformPoints(b1p);
                    m.TransformPoints(br1p);

                    m.Reset();
                    m.Translate(origin.X, origin.Y);
                    m.TransformPoints(b1p);
                    m.TransformPoints(br1p);

                    g.DrawLines(pen, b1p);
                    g.FillPolygon(brush, br1p);
                    g.DrawLines(pen, br1p);

                    break;

                case PointSymbol.Bandierina2:
                    PointF[] b2p = new PointF[] { 
                        C,
                        new PointF(C.X + 0 * size, C.Y - 0.50f * size)
                    };

                    // This flag has a notch. Its outer corners are at x = 0.65 * size, and its
                    // edge cuts back in to x = 0.15 * size at mid height 0.75 * size.
                    PointF[] br2p = new PointF[] {
                        new PointF(C.X + 0 * size, C.Y - 1.00f * size),
                        new PointF(C.X + 0.65f * size, C.Y - 1.00f * size),
                        new PointF(C.X + 0.15f * size, C.Y - 0.75f * size),
                        new PointF(C.X + 0.65f * size, C.Y - 0.50f * size),
                        new PointF(C.X + 0 * size, C.Y - 0.50f * size),
                        new PointF(C.X + 0 * size, C.Y - 1.00f * size)
                    };

                    m = new Matrix();
                    m.Rotate((float)angle);
                    m.TransformPoints(b2p);
                    m.TransformPoints(br2p);

                    m.Reset();
                    m.Translate(origin.X, origin.Y);
                    m.TransformPoints(b2p);
                    m.TransformPoints(br2p);

                    g.DrawLines(pen, b2p);
                    g.FillPolygon(brush, br2p);
                    g.DrawLines(pen, br2p);

                    break;

                case PointSymbol.CerchioCroce:
                case PointSymbol.CerchioCroceDiagonale:

                    // A horizontal arm and then a vertical arm, each of length size, crossing at
                    // the anchor.
                    PointF[] br4p = new PointF[] {
                        new PointF(C.X + (float)-0.5 * size, C.Y - 0 * size),
                        new PointF(C.X + (float)0.5 * size, C.Y - 0 * size)
                    };

                    PointF[] br5p = new PointF[] {
                        new PointF(C.X + 0 * size, C.Y - (float)-0.5 * size),
                        new PointF(C.X + 0 * size, C.Y - (float)0.5 * size)
                    };

                    m = new Matrix();
                    // The diagonal variant always uses a fixed 45 degrees, and the angle argument
                    // never affects either variant.
                    if (symbol == PointSymbol.CerchioCroceDiagonale) m.Rotate(45);
                    m.TransformPoints(br4p);
                    m.TransformPoints(br5p);

                    m.Reset();
                    m.Translate(origin.X, origin.Y);
                    m.TransformPoints(br4p);
                    m.TransformPoints(br5p);

                    g.DrawLines(pen, br4p);
                    g.DrawLines(pen, br5p);
                    // The circle is half the size and is drawn after the arms, so it hides their
                    // middle. With size 20 the arms reach ±10 and the disc covers ±5, which leaves
                    // four stubs 5 pixels long.
                    g.FillEllipse(brush, PointSymbolRenderer.CircleRectangle(origin, size * (float)0.5));
                    g.DrawEllipse(pen, PointSymbolRenderer.CircleRectangle(origin, size * (float)0.5));

                    break;

                case PointSymbol.Clessidra:
                    // The upper triangle of the hourglass has its base 0.5 * size above the anchor
                    // and its apex at the anchor itself.
                    PointF[] b6p = new PointF[] {
                        new PointF(C.X + (float)-0.5 * size, C.Y - (float)0.5 * size),
                        new PointF(C.X + (float)0.5 * size, C.Y - (float)0.5 * size),
                        C,
                        new PointF(C.X + (float)-0.5 * size, C.Y - (float)0.5 * size)
                    };

                    // The lower triangle mirrors it, with its base 0.5 * size below the anchor, so
                    // the two triangles meet only at C.
                    PointF[] br6p = new PointF[] {
                        new PointF(C.X + (float)-0.5 * size, C.Y - (float)-0.5 * size),
                        new PointF(C.X + (float)0.5 * size, C.Y - (float)-0.5 * size),
                        C,
                        new PointF(C.X + (float)-0.5 * size, C.Y - (float)-0.5 * size)
                    };

                    m = new Matrix();
                    m.Rotate((float)angle);
                    m.TransformPoints(b6p);
                    m.TransformPoints(br6p);

                    m.Reset();
                    m.Translate(origin.X, origin.Y);
                    m.TransformPoints(b6p);
                    m.TransformPoints(br6p);


                    // Both halves are filled before either is stroked, so neither fill can paint
                    // over the other's outline.
                    g.FillPolygon(brush, b6p);
                    g.FillPolygon(brush, br6p);
                    g.DrawLines(pen, b6p);
                    g.DrawLines(pen, br6p);

                    break;

                case PointSymbol.Croce:
                case PointSymbol.CroceDiagonale:
                    // These are the same two arms as the circle-cross, but the cross is drawn with
                    // lines only and the brush is never used.
                    PointF[] br10p = new PointF[] {
                        new PointF(C.X + (float)-0.5 * size, C.Y - 0 * size),
                        new PointF(C.X + (float)0.5 * size, C.Y - 0 * size)
                    };

                    PointF[] br12p = new PointF[] {
                        new PointF(C.X + 0 * size, C.Y - (float)-0.5 * size),
                        new PointF(C.X + 0 * size, C.Y - (float)0.5 * size)
                    };

                    m = new Matrix();
                    if (symbol == PointSymbol.CroceDiagonale) m.Rotate(45);
                    m.TransformPoints(br10p);
                    m.TransformPoints(br12p);

                    m.Reset();
                    m.Translate(origin.X, origin.Y);
                    m.TransformPoints(br10p);
                    m.TransformPoints(br12p);

                    g.DrawLines(pen, br10p);
                    g.DrawLines(pen, br12p);

                    break;

                case PointSymbol.Freccia:
                    // The left half of an arrowhead. Its tip is 0.65 * size above the anchor, and
                    // it runs down to 0.35 * size below the anchor and out to -0.5 * size.
                    PointF[] bf13p = new PointF[] {
                        new PointF(C.X + 0 * size, C.Y - 0.65f * size),
                        new PointF(C.X + 0 * size, C.Y - -0.35f * size),
                        new PointF(C.X + -0.5f * size, C.Y - -0.35f * size),
                        new PointF(C.X + 0 * size, C.Y - 0.65f * size)
                    };

                    PointF[] br13p = new PointF[] {
                        new PointF(C.X + 0 * size, C.Y - -0.65f * size),
                        new PointF(C.X + 0 * size, C.Y - -0.35f * size),
                        new PointF(C.X + 0.50f * size, C.Y - -0.35f * size),
                        new PointF(C.X + 0 * size, C.Y - 0.65f * size)
                    };

                    m = new Matrix();
                    m.Rotate((float)angle);
                    m.TransformPoints(bf13p);
                    m.TransformPoints(br13p);

                    m.Reset();
                    m.Translate(origin.X, origin.Y);
                    m.TransformPoints(bf13p);
                    m.TransformPoints(br13p);

                    // Only the right-hand array is filled, so the arrow appears half solid and
                    // half outlined. Both halves are stroked afterwards.
                    g.FillPolygon(brush, br13p);
                    g.DrawLines(pen, bf13p);
                    g.DrawLines(pen, br13p);

                    break;

                case PointSymbol.Freccia1:
                // Freccia1 and Freccia2 share this branch and render identically.
                case PointSymbol.Freccia2:
                    // The wings reach ±0.40 * size at 0.35 * size below the anchor. The inner edge
                    // returns to the anchor itself, which gives the head a notched back.
                    PointF[] bf15p = new PointF[] {
                        new PointF(C.X + 0 * size, C.Y - 0.65f * size),
                        new PointF(C.X + 0 * size, C.Y - 0.00f * size),
                        new PointF(C.X + -0.40f * size, C.Y - -0.35f * size),
                        new PointF(C.X + 0 * size, C.Y - 0.65f * size)
                    };

                    PointF[] br15p = new PointF[] {
                        new PointF(C.X + 0 * size, C.Y - 0.65f * size),
                        new PointF(C.X + 0 * size, C.Y - 0.00f * size),
                        new PointF(C.X + 0.40f * size, C.Y - -0.35f * size),
                        new PointF(C.X + 0 * size, C.Y - 0.65f * size)
                    };

                    m = new Matrix();
                    m.Rotate((float)angle);
                    m.TransformPoints(bf15p);
                    m.TransformPoints(br15p);

                    m.Reset();
                    m.Translate(origin.X, origin.Y);
                    m.TransformPoints(bf15p);
                    m.TransformPoints(br15p);

                    g.FillPolygon(brush, br15p);
                    g.DrawLines(pen, bf15p);
                    g.DrawLines(pen, br15p);

                    break;

                case PointSymbol.Freccia3:
                    // This is the right side of an arrow outline. It starts at the tip 0.5 * size
                    // above the anchor, goes out to the wing at 0.40 * size, back in to the shaft
                    // at 0.15 * size, and down to the shaft's foot 0.5 * size below.
                    PointF[] bf17p = new PointF[] {
                        new PointF(C.X + 0 * size, C.Y - 0.50f * size),
                        new PointF(C.X + 0.40f * size, C.Y - 0 * size),
                        new PointF(C.X + 0.15f * size, C.Y - 0 * size),
                        new PointF(C.X + 0.15f * size, C.Y - -0.50f * size)
                    };

                    // The left side runs the other way, from the shaft's foot back up to the tip,
                    // so the two arrays can be joined into a single contour.
                    PointF[] br17p = new PointF[] {
                        new PointF(C.X + -0.15f * size, C.Y - -0.50f * size),
                        new PointF(C.X + -0.15f * size, C.Y - 0 * size),
                        new PointF(C.X + -0.40f * size, C.Y - -0 * size),
                        new PointF(C.X + 0 * size, C.Y - 0.50f * size)
                    };

                    m = new Matrix();
                    m.Rotate((float)angle);
                    m.TransformPoints(bf17p);
                    m.TransformPoints(br17p);

                    m.Reset();
                    m.Translate(origin.X, origin.Y);
                    m.TransformPoints(bf17p);
                    m.TransformPoints(br17p);

                    // The two halves are joined only after both transforms, so the combined
                    // polygon is already in screen coordinates. FillPolygon closes it from the
                    // last point (the tip) back to the first, and bridges the shaft's foot between
                    // the halves.
                    PointF[] br17pB = new PointF[8];
                    Array.Copy(bf17p, 0, br17pB, 0, 4);
                    Array.Copy(br17p, 0, br17pB, 4, 4);

                    g.FillPolygon(brush, br17pB);
                    // The two halves are stroked separately, so the shaft's bottom edge between x
                    // = ±0.15 * size is filled but never outlined.
                    g.DrawLines(pen, bf17p);
                    g.DrawLines(pen, br17p);

                    break;

                case PointSymbol.Freccia4:
                    // The shaft is a closed rectangle 0.2 * size wide, running from the anchor
                    // down to 0.5 * size below it. With size 20 it spans x -2..2 and y 0..10.
                    PointF[] bf19p = new PointF[] {
                        new PointF(C.X + -0.10f * size, C.Y - 0 * size),
                        new PointF(C.X + 0.10f * size, C.Y - 0 * size),
                        new PointF(C.X + 0.10f * size, C.Y - -0.50f * size),
                        new PointF(C.X + -0.10f * size, C.Y - -0.50f * size),
                        new PointF(C.X + -0.10f * size, C.Y - 0 * size),
                    };

                    // The left half of the head runs from the tip 0.5 * size above the anchor out
                    // to the wing at (-0.40, +0.40) * size, then back to a notch 0.10 * size below
                    // the anchor. With size 20 that is (0,-10), (-8,8) and (0,2).
                    PointF[] bft19p = new PointF[] {
                        new PointF(C.X + 0 * size, C.Y - 0.50f * size),
                        new PointF(C.X + -0.40f * size, C.Y - -0.40f * size),
                        new PointF(C.X + 0 * size, C.Y - -0.10f * size),
                        new PointF(C.X + 0 * size, C.Y - 0.50f * size)
                    };

                    PointF[] br19p = new PointF[] {
                        new PointF(C.X + 0 * size, C.Y - 0.50f * size),
                        new PointF(C.X + 0.40f * size, C.Y - -0.40f * size),
                        new PointF(C.X + 0 * size, C.Y - -0.10f * size),
                        new PointF(C.X + 0 * size, C.Y - 0.50f * size)
                    };

                    m = new Matrix();
                    m.Rotate((float)angle);
                    m.TransformPoints(bf19p);
                    m.TransformPoints(bft19p);
                    m.TransformPoints(br19p);

                    m.Reset();
                    m.Translate(origin.X, origin.Y);
                    m.TransformPoints(bf19p);
                    m.TransformPoints(bft19p);
                    m.TransformPoints(br19p);

                    // The shaft is drawn first, so the head halves, which are both filled here,
                    // are painted over its top.
                    g.FillPolygon(brush, bf19p);
                    g.DrawLines(pen, bf19p);
                    g.FillPolygon(brush, bft19p);
                    g.FillPolygon(brush, br19p);
                    g.DrawLines(pen, bft19p);
                    g.DrawLines(pen, br19p);

                    break;

                case PointSymbol.Quadrato:
                    // A square of side size centred on the anchor. Its fifth point repeats the
                    // first, so DrawLines closes the outline.
                    PointF[] b21p = new PointF[] {
                        new PointF(C.X + 0.50f * size, C.Y - 0.50f * size),
                        new PointF(C.X + -0.50f * size, C.Y - 0.50f * size),
                        new PointF(C.X + -0.50f * size, C.Y - -0.50f * size),
                        new PointF(C.X + 0.50f * size, C.Y - -0.50f * size),
                        new PointF(C.X + 0.50f * size, C.Y - 0.50f * size)
                    };

                    m = new Matrix();
                    m.Rotate((float)angle);
                    m.TransformPoints(b21p);
                    m.Reset();
                    m.Translate(origin.X, origin.Y);
                    m.TransformPoints(b21p);

                    g.FillPolygon(brush, b21p);
                    g.DrawLines(pen, b21p);

                    break;

                case PointSymbol.Rettangolo:
                    // A rectangle size wide and half as tall, centred on the anchor, which makes
                    // it lie horizontally when angle is 0.
                    PointF[] b22p = new PointF[] {
                        new PointF(C.X + 0.50f * size, C.Y - 0.25f * size),
                        new PointF(C.X + -0.50f * size, C.Y - 0.25f * size),
                        new PointF(C.X + -0.50f * size, C.Y - -0.25f * size),
                        new PointF(C.X + 0.50f * size, C.Y - -0.25f * size),
                        new PointF(C.X + 0.50f * size, C.Y - 0.25f * size)
                    };

                    m = new Matrix();
                    m.Rotate((float)angle);
                    m.TransformPoints(b22p);
                    m.Reset();
                    m.Translate(origin.X, origin.Y);
                    m.TransformPoints(b22p);

                    g.FillPolygon(brush, b22p);
                    g.DrawLines(pen, b22p);

                    break;

                case PointSymbol.Triangolo:
                    // The apex is 0.65 * size below the anchor and the base 0.35 * size above it,
                    // so with angle 0 the triangle points down.
                    PointF[] b29p = new PointF[] {
                        new PointF(C.X + 0 * size, C.Y - -0.65f * size),
                        new PointF(C.X + 0.50f * size, C.Y - 0.35f * size),
                        new PointF(C.X + -0.50f * size, C.Y - 0.35f * size),
                        new PointF(C.X + 0 * size, C.Y - -0.65f * size)
                    };

                    m = new Matrix();
                    m.Rotate((float)angle);
                    m.TransformPoints(b29p);
                    m.Reset();
                    m.Translate(origin.X, origin.Y);
                    m.TransformPoints(b29p);

                    g.FillPolygon(brush, b29p);
                    g.DrawLines(pen, b29p);

                    break;
            }
        }

        /// <summary>
        /// This returns the square of side size centred on center, where size is treated as a
        /// diameter. For center (100,50) and size 10 it gives x 95, y 45, width 10 and height 10.
        /// </summary>
        internal static RectangleF CircleRectangle(PointF center, float size)
        {
            return new RectangleF(center.X - size / 2f, center.Y - size / 2f, size, size);
        }
    }
}
