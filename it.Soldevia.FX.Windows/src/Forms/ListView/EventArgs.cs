using System;
using System.Collections;
using System.ComponentModel;

namespace it.Soldevia.FX.Windows.Forms.ListView
{
    /// <summary>
    /// A hyperlink cell was clicked; the handler opens what the link stands for.
    /// </summary>
    public class HyperlinkClickedEventArgs : CancelEventArgs
    {
        private OLVListItem item;
        private string url;

        public HyperlinkClickedEventArgs( OLVListItem item, string url )
        {
            this.item = item;
            this.url = url;
        }

        public OLVListItem Item
        {
            get { return item; }
        }

        public object Model
        {
            get { return item.RowObject; }
        }

        public string Url
        {
            get { return url; }
        }
    }

    /// <summary>
    /// Asked for every cell of a Hyperlink column: Url starts as the cell text; null makes the cell plain text.
    /// </summary>
    public class IsHyperlinkEventArgs : EventArgs
    {
        private object model;
        private string url;

        public IsHyperlinkEventArgs( object model, string url )
        {
            this.model = model;
            this.url = url;
        }

        public object Model
        {
            get { return model; }
        }

        public string Url
        {
            get { return url; }
            set { url = value; }
        }
    }

    /// <summary>
    /// Models were dropped on the list. Setting Handled stops the drop sink from moving them itself.
    /// </summary>
    public class ModelDropEventArgs : EventArgs
    {
        private int dropTargetIndex;
        private DropTargetLocation dropTargetLocation;
        private IList sourceModels;
        private bool handled;

        public ModelDropEventArgs( IList sourceModels, int dropTargetIndex, DropTargetLocation dropTargetLocation )
        {
            this.sourceModels = sourceModels;
            this.dropTargetIndex = dropTargetIndex;
            this.dropTargetLocation = dropTargetLocation;
        }

        public int DropTargetIndex
        {
            get { return dropTargetIndex; }
        }

        public DropTargetLocation DropTargetLocation
        {
            get { return dropTargetLocation; }
        }

        public IList SourceModels
        {
            get { return sourceModels; }
        }

        public bool Handled
        {
            get { return handled; }
            set { handled = value; }
        }
    }
}
