/*
 * Per-object filter that leaves the accept or reject decision for each model object to the
 * predicate given at construction.
 */
using System;

namespace it.Soldevia.FX.Windows.Forms.ListView
{
    public class ModelFilter : IModelFilter
    {
        protected Predicate<object> Predicate;

        public ModelFilter(Predicate<object> predicate)
        {
            this.Predicate = predicate;
        }
        public virtual bool Filter(object modelObject)
        {
            return Predicate(modelObject);
        }
    }
}
