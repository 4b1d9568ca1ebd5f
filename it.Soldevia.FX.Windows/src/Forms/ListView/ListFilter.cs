/*
 * List filter that passes the whole sequence to a caller-supplied delegate and returns whatever
 * that delegate returns.
 */
using System.Collections.Generic;
using System.Collections;

namespace it.Soldevia.FX.Windows.Forms.ListView
{
    public class ListFilter : AbstractListFilter
    {
        public delegate IEnumerable ListFilterDelegate(IEnumerable rowObjects);

        /// <summary>
        /// Public and replaceable after construction; Filter invokes it directly, so it must hold a
        /// delegate before any filtering happens.
        /// </summary>
        public ListFilterDelegate Function;

        public ListFilter(ListFilterDelegate function)
        {
            this.Function = function;
        }

        public override IEnumerable Filter(IEnumerable modelObjects)
        {
            return Function(modelObjects);
        }
    }
}
