/*
 * Keeps the full list of models and, apart from it, the models that every model filter of the
 * owning list accepts. SetObjects, AddObjects and RemoveObjects change only the full list, and
 * FilteredObjectList changes only when ApplyFilters runs, so ApplyFilters must follow them for the
 * filtered view to catch up.
 */
using System.Collections;

namespace it.Soldevia.FX.Windows.Forms.ListView
{
    /// <summary>
    /// Holds the models of a list and the ones its filters let through.
    /// </summary>
    public interface IVirtualListDataSource
    {
        IList ObjectList { get; }

        IList FilteredObjectList { get; }

        void SetObjects( IEnumerable collection );

        void AddObjects( ICollection modelObjects );

        void RemoveObjects( ICollection modelObjects );

        void ApplyFilters();
    }

    public class FastObjectListDataSource : IVirtualListDataSource
    {
        private VirtualObjectListView listView;
        private ArrayList objectList;
        /// <summary>
        /// Starts empty, so FilteredObjectList is not null even before ApplyFilters.
        /// </summary>
        private ArrayList filteredObjectList = new ArrayList();

        public FastObjectListDataSource( VirtualObjectListView listView )
        {
            this.listView = listView;
        }

        /// <summary>
        /// Every model given to the list (null before the first SetObjects).
        /// </summary>
        public IList ObjectList
        {
            get { return objectList; }
        }

        public IList FilteredObjectList
        {
            get { return filteredObjectList; }
        }

        public void SetObjects( IEnumerable collection )
        {
            objectList = new ArrayList();
            // A null collection leaves an empty, non-null list.
            if( collection == null ) return;
            foreach( object model in collection )
                objectList.Add( model );
        }

        public void AddObjects( ICollection modelObjects )
        {
            // Adding before SetObjects creates the list instead of failing.
            if( objectList == null ) objectList = new ArrayList();
            objectList.AddRange( modelObjects );
        }

        public void RemoveObjects( ICollection modelObjects )
        {
            if( objectList == null ) return;
            // ArrayList.Remove drops only the first element equal to each model; models not in the
            // list are ignored.
            foreach( object model in modelObjects )
                objectList.Remove( model );
        }

        /// <summary>
        /// Keeps the models that pass every model filter of the list.
        /// </summary>
        public void ApplyFilters()
        {
            // A new list replaces the old one, so a reference taken earlier from
            // FilteredObjectList keeps the previous result.
            filteredObjectList = new ArrayList();
            if( objectList == null ) return;
            foreach( object model in objectList )
            {
                bool keep = true;
                // Filters run in order and the first one that rejects stops the check; with no
                // filters every model is kept.
                foreach( IModelFilter filter in listView.ModelFilters )
                {
                    if( filter.Filter( model ) ) continue;
                    keep = false;
                    break;
                }
                if( keep ) filteredObjectList.Add( model );
            }
        }
    }
}
