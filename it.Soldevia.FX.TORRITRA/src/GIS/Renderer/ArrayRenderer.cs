/*
 * Groups several renderers behind the IRenderer interface so that they act as one. Drawing and
 * setup are forwarded to each child in list order. Clone and GetInverted build a new group from a
 * per-child copy or inversion. The list is serialized under the key "rendlist", which the
 * deserialization constructor reads back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using System.Collections;

using it.Soldevia.FX.Geo.Geometries;

namespace it.Soldevia.FX.TORRITRA.GIS.Renderer
{
    [Serializable]
    public sealed class ArrayRenderer :IRenderer, ICloneable, ISerializable, IDisposable
    {
         #region Define

         /// <summary>
         /// Child renderers kept in insertion order, which is also the order in which they draw.
         /// </summary>
         List<IRenderer> rendList;

         #endregion

         #region Constructor


        public ArrayRenderer():base()
        {
            rendList = new List<IRenderer>();
        }

        public ArrayRenderer(SerializationInfo info, StreamingContext context)
            : this()
        {
            try
            {
                // Replaces the empty list made by this(); a missing or mismatched "rendlist" entry
                // is rethrown with the original error as the inner exception.
                rendList = (List<IRenderer>)info.GetValue("rendlist", typeof(List<IRenderer>));
            }
            catch (Exception ex)
            {
                throw new Exception("Saved info not valid for this type of class!", ex);
            }
        }

        #endregion 

        #region Public

        public void Add(IRenderer renderer)
        {
            rendList.Add(renderer);
        }

        public void Remove(IRenderer renderer)
        {
            // Removes only the first matching entry; a renderer that is not in the list is ignored
            // without raising.
            if (rendList.Contains(renderer))
                rendList.Remove(renderer);
        }

        public void RemoveAt(int index)
        {
            rendList.RemoveAt(index);
        }

        public IEnumerable<IRenderer> Renderers()
        {
            // Lazy, and reads the list by index at each step, so it reflects the list as it is
            // when each item is fetched.
            for (int i = 0; i < rendList.Count; i++)
            {
                yield return rendList[i];
            }
        }

        public void Draw(Graphics g, RendererElement item)
        {
            // Children draw on the same Graphics in list order, so later renderers paint over
            // earlier ones.
            foreach (IRenderer rend in rendList)
            {
                rend.Draw(g, item);
            }
        }

        /// <summary>
        /// The group draws no preview of its own.
        /// </summary>
        public void Preview(Graphics g, Rectangle clipRectangle)
        { }

        public void SetupRenderer()
        {
            foreach (IRenderer rend in rendList)
            {
                rend.SetupRenderer();
            }
        }

        public RendererType Type
        {
            get { return RendererType.ArrayRenderer; }
        }

        public IRenderer GetInverted()
        {
            ArrayRenderer result = new ArrayRenderer();
            foreach (IRenderer rend in rendList)
            {
                // Each child inverts itself, and the results go into a new group in the same
                // order; this group's list is not modified.
                result.Add(rend.GetInverted());
            }
            return result;
        }

        #endregion

        #region ISerializable Members

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("rendlist", rendList, typeof(List<IRenderer>));
        }

        #endregion
        
        #region ICloneable Members

        public object Clone()
        {

 	        ArrayRenderer cloned = new ArrayRenderer();
            foreach (IRenderer rend in rendList)
            {
                // Children are copied through their own Clone rather than added to the new group
                // by reference.
                cloned.Add((IRenderer)rend.Clone());
            }
            return cloned;
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            // Only empties the list; the child renderers themselves are not disposed here.
            rendList.Clear();
        }

        #endregion
    }
}
