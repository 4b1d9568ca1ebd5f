/*
 * Base per-object filter that accepts every object; the column subclass adds no members of its
 * own.
 */
namespace it.Soldevia.FX.Windows.Forms.ListView
{
    public class AbstractModelFilter : IModelFilter
    {
        public virtual bool Filter(object modelObject)
        {
            return true;
        }
    }

    public class AbstractModelColumnFilter : AbstractModelFilter
    {

    }

}
