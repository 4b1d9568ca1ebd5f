using System;
using System.Runtime.Serialization;
using System.Drawing;

using it.Soldevia.FX.Geo.Geometries;

namespace it.Soldevia.FX.TORRITRA.GIS.Renderer
{
	/// <summary>
	/// Interfaccia base per i renderer
	/// </summary>
	public interface IRenderer : ISerializable, ICloneable, IDisposable
	{
        /// <summary>
        /// Eseguie il rendering dall'elemento con questo rendering
        /// </summary>
        /// <param name="item"></param>
        void Draw(Graphics g, RendererElement item);

        /// <summary>
        /// Esegue il preview dal simbolo di questo rendering
        /// </summary>
        /// <param name="g"></param>
        /// <param name="clipRectangle"></param>
        void Preview(Graphics g, Rectangle clipRectangle);

        /// <summary>
        /// Setup del renderer corrente
        /// </summary>
        void SetupRenderer();

        /// <summary>
		/// Tipo del rendering
		/// </summary>
		RendererType Type { get; }

        /// <summary>
        /// Restituisce il renderer invertito
        /// </summary>
        /// <returns></returns>
        IRenderer GetInverted();
    }
}
