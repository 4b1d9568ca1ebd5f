/*
 * Base list filter whose Filter returns the input sequence unchanged; subclasses override Filter
 * and can call EnumerableToList when they need indexed access.
 */
using System.Collections.Generic;
using System.Collections;

namespace it.Soldevia.FX.Windows.Forms.ListView
{
    public class AbstractListFilter : IListFilter
    {
        public virtual IEnumerable Filter(IEnumerable modelObjects)
        {
            return modelObjects;
        }

        protected IList EnumerableToList(IEnumerable enumerable)
        {
            // An input that already implements IList is returned as the same object, not copied;
            // anything else is copied item by item into a new ArrayList.
            IList list = enumerable as IList;
            if (list == null)
            {
                list = new ArrayList();
                foreach (object x in enumerable)
                    list.Add(x);
            }
            return list;
        }
    }
}
