/*
 * Moves models by dragging within one list or between lists. The drag source wraps the list and
 * its selected models in a data object under a private format and adds the rows as tab-separated
 * text. The drop sink accepts only data in that format. On drop it finds the target row and
 * whether the pointer is above or below its middle, then raises ModelDropped through
 * OnModelDropped. When no handler sets Handled, it moves the models itself, first removing them
 * from another source list.
 */
#region @using

using System.Collections;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace it.Soldevia.FX.Windows.Forms.ListView
{
    /// <summary>
    /// Starts a drag from the list and is told when it ends.
    /// </summary>
    public interface IDragSource
    {
        /// <summary>
        /// Returns the data object to drag, or null when no drag should start.
        /// </summary>
        object StartDrag( VirtualObjectListView olv, MouseButtons button, OLVListItem item );

        /// <summary>
        /// Called when the drag ends; effect is None when nothing was dropped.
        /// </summary>
        void EndDrag( VirtualObjectListView olv, object dragObject, DragDropEffects effect );
    }

    /// <summary>
    /// Accepts drops on the list.
    /// </summary>
    public interface IDropSink
    {
        void Over( VirtualObjectListView olv, DragEventArgs e );

        void Drop( VirtualObjectListView olv, DragEventArgs e );
    }

    /// <summary>
    /// What a drag from a list carries: the list and its dragged models.
    /// </summary>
    internal class OLVDataObject
    {
        /// <summary>
        /// The type's full name is used as the data format, so only this payload matches it.
        /// </summary>
        public static readonly string Format = typeof( OLVDataObject ).FullName;

        public VirtualObjectListView ListView;
        public IList Models;

        /// <summary>
        /// Returns null when there is no data or the data lacks this format.
        /// </summary>
        public static OLVDataObject From( IDataObject data )
        {
            if( data == null || !data.GetDataPresent( Format ) ) return null;
            return data.GetData( Format ) as OLVDataObject;
        }
    }

    /// <summary>
    /// Drags the selected models; the text of the rows goes along for other programs.
    /// </summary>
    public class SimpleDragSource : IDragSource
    {
        private bool refreshAfterDrop;

        public SimpleDragSource( bool refreshAfterDrop )
        {
            this.refreshAfterDrop = refreshAfterDrop;
        }

        public object StartDrag( VirtualObjectListView olv, MouseButtons button, OLVListItem item )
        {
            // Only a left-button drag with at least one selected row starts a drag.
            if( button != MouseButtons.Left || olv.SelectedIndices.Count == 0 ) return null;

            OLVDataObject payload = new OLVDataObject();
            payload.ListView = olv;
            payload.Models = olv.SelectedObjects;

            DataObject data = new DataObject( OLVDataObject.Format, payload );
            // The tab-separated text from ListViewExport.ToCsv lets targets outside these lists
            // receive the rows as text.
            data.SetText( ListViewExport.ToCsv( olv, payload.Models, "\t" ) );
            return data;
        }

        public void EndDrag( VirtualObjectListView olv, object dragObject, DragDropEffects effect )
        {
            // The source list is rebuilt only when the flag is set and the drop took effect.
            if( refreshAfterDrop && effect != DragDropEffects.None ) olv.BuildList();
        }
    }

    /// <summary>
    /// Drops models above or below a row. ModelDropped is raised first; when nobody handles it the
    /// models are moved to the drop position.
    /// </summary>
    public class RearrangingDropSink : IDropSink
    {
        private bool acceptDropsFromOtherLists;

        public RearrangingDropSink( bool acceptDropsFromOtherLists )
        {
            this.acceptDropsFromOtherLists = acceptDropsFromOtherLists;
        }

        public void Over( VirtualObjectListView olv, DragEventArgs e )
        {
            OLVDataObject payload = OLVDataObject.From( e.Data );
            // Accepts only this payload, and only from the same list unless drops from other lists
            // are allowed; the effect offered is always Move.
            bool accepted = payload != null && ( payload.ListView == olv || acceptDropsFromOtherLists );
            e.Effect = accepted ? DragDropEffects.Move : DragDropEffects.None;
        }

        public void Drop( VirtualObjectListView olv, DragEventArgs e )
        {
            OLVDataObject payload = OLVDataObject.From( e.Data );
            if( payload == null ) return;

            // Drag coordinates are on the screen, so they are converted to client coordinates
            // before the row lookup.
            Point p = olv.PointToClient( new Point( e.X, e.Y ) );
            OLVListItem item = olv.GetItemAt( p.X, p.Y ) as OLVListItem;
            // A drop on the background uses the item count as the index, so the models go to the
            // end.
            int index = olv.GetItemCount();
            DropTargetLocation location = DropTargetLocation.Background;
            if( item != null )
            {
                index = olv.IndexOf( item.RowObject );
                Rectangle bounds = item.GetBounds( ItemBoundsPortion.Entire );
                // For a row with top 40 and height 20, y 49 means above the row and y 50 means
                // below it, which later becomes index + 1.
                location = p.Y < bounds.Top + bounds.Height / 2 ? DropTargetLocation.AboveItem : DropTargetLocation.BelowItem;
            }

            ModelDropEventArgs args = new ModelDropEventArgs( payload.Models, index, location );
            olv.OnModelDropped( args );
            if( args.Handled ) return;

            // Models from another list are removed there before being moved into this one.
            if( payload.ListView != olv ) payload.ListView.RemoveObjects( payload.Models );
            olv.MoveObjects( location == DropTargetLocation.BelowItem ? index + 1 : index, payload.Models );
        }
    }
}
