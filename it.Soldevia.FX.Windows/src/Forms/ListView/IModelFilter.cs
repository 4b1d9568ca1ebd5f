using System.Collections;

namespace it.Soldevia.FX.Windows.Forms.ListView
{
    /// <summary>
    /// Decides model by model which objects stay visible.
    /// </summary>
    public interface IModelFilter
    {
        bool Filter(object modelObject);
    }

    /// <summary>
    /// Receives the whole sequence of models and returns what stays visible.
    /// </summary>
    public interface IListFilter
    {
        IEnumerable Filter(IEnumerable modelObjects);
    }
}
