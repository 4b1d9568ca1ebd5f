/*
 * ObjectInfo carries the bounds and state that ObjectPainter.DrawObject checks and hands to a
 * painter. It starts as an empty rectangle in the Normal state, so nothing is drawn until Bounds
 * gets a positive size.
 */
using System.Drawing;

namespace it.Soldevia.FX.Utils.Drawing
{
    /// <summary>What an ObjectPainter draws: where and in which state.</summary>
    public class ObjectInfo
    {
        private Rectangle mBounds = Rectangle.Empty;
        private ObjectState mState = ObjectState.Normal;

        public Rectangle Bounds
        {
            get { return mBounds; }
            set { mBounds = value; }
        }

        public ObjectState State
        {
            get { return mState; }
            set { mState = value; }
        }
    }
}
