/*
 * DrawObject is the entry point for painting. It returns without drawing when any argument is null
 * or the bounds have no positive width or height, and only then calls the subclass's Draw.
 */
namespace it.Soldevia.FX.Utils.Drawing
{
    /// <summary>Draws one kind of object described by an ObjectInfo.</summary>
    public abstract class ObjectPainter
    {
        public static void DrawObject(GraphicsCache cache, ObjectPainter painter, ObjectInfo e)
        {
            if (cache == null || painter == null || e == null) return;
            if (e.Bounds.Width <= 0 || e.Bounds.Height <= 0) return;
            painter.Draw(cache, e);
        }

        /// <summary>
        /// Subclasses may rely on non-null arguments and positive bounds, because DrawObject checks
        /// both before calling.
        /// </summary>
        protected abstract void Draw(GraphicsCache cache, ObjectInfo e);
    }
}
