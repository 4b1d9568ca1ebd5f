/*
 * List filter that keeps only the last Count objects of its input, in their original order.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace it.Soldevia.FX.Windows.Forms.ListView
{
    public class TailFilter : AbstractListFilter
    {
        public int Count;

        public TailFilter()
        {
        }

        public TailFilter(int numberOfObjects)
        {
            Count = numberOfObjects;
        }

        public override IEnumerable Filter(IEnumerable modelObjects)
        {
            // A zero or negative Count, including the default left by the parameterless
            // constructor, returns the input untouched.
            if (Count <= 0)
                return modelObjects;
            ArrayList arrayList = ArrayList.Adapter(EnumerableToList(modelObjects));
            // When the list is shorter than Count, the whole list is returned.
            if (Count > arrayList.Count)
                return arrayList;
            object[] o = new object[Count];
            // For example, 10 objects with Count 3 copy indices 7 to 9 into the new list.
            arrayList.CopyTo(arrayList.Count - Count, o, 0, Count);
            return new ArrayList(o);
        }
    }
}
