/*
 * Names seventeen point symbol shapes, numbered from 0 for Cerchio to 16 for Freccia4, followed by
 * aliases.
 */
using System.Drawing.Design;

using it.Soldevia.FX.Geo.Geometries;
using it.Soldevia.FX.Utils;
using it.Soldevia.FX.Attributes;

namespace it.Soldevia.FX.TORRITRA.GIS.Renderer
{
	/// <summary>
	/// Simbolo senza pennello usato per le costruzioni
	/// </summary>
    public enum PointSymbol
	{
		Cerchio, 
		Quadrato, 
		Triangolo, 
		Croce, 
		CroceDiagonale,
		Bandierina,
		Clessidra,
		CerchioCroce,
		CerchioCroceDiagonale,
		Rettangolo,
		Freccia,
		Freccia1,
		Freccia2,
		Freccia3,
		Bandierina1,
		Bandierina2,
        Freccia4,
        /// <summary>
        /// Circle and Disc both equal Cerchio (0), and Retina equals CerchioCroce (7).
        /// </summary>
        Circle = Cerchio, Disc = Cerchio, Cross = Croce, symCross = Croce, Retina = CerchioCroce
	}
}
