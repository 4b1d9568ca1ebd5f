/*
 * Draws XOR-mode lines through GDI on a Graphics' device context: SetupPen takes the HDC and
 * selects a new pen, DrawLine uses it, and Dispose restores the old pen, deletes the new one and
 * releases the HDC.
 */
using System;
using System.Drawing;

namespace it.Soldevia.FX.Drawing
{
	public class XorGdi : IDisposable
	{
		static int TRANSPARENT=1;
		IntPtr gdiPen;
		IntPtr hdc;
		IntPtr oldPen;
		Graphics Grp;

		public void SetupPen(PenStyles penStyle, int penWidth, Color col, Graphics grp)
		{
			Grp = grp;
			hdc = grp.GetHdc();
			gdiPen = GDI.CreatePen(penStyle, penWidth, 
				GDI.RGB(col.R, col.G, col.B));
            GDI.SetROP2(hdc, drawingMode.R2_XORPEN);
			GDI.SetBkMode(hdc, TRANSPARENT);
			GDI.SetROP2(hdc, drawingMode.R2_XORPEN);
			// The previous pen is kept so Dispose can select it back before deleting this one.
			oldPen = GDI.SelectObject(hdc, gdiPen);
        }
		public void DrawLine(int X1, int Y1, int X2, int Y2)
		{
			GDI.MoveToEx(hdc, X1, Y1, 0);
			GDI.LineTo(hdc, X2, Y2);
		}
		public void Dispose()
		{
			GDI.SelectObject(hdc, oldPen);
			GDI.DeleteObject(gdiPen);
			Grp.ReleaseHdc(hdc);
		}
	}
}
