namespace it.Soldevia.FX.Windows.Forms.ListView
{
    /// <summary>
    /// Returns the image of a cell: an index or a key of the list's image list, an Image, or null/-1 for none.
    /// </summary>
    public delegate object ImageGetterDelegate(object rowObject);

    /// <summary>
    /// Double click on a row; item is the model object of the row.
    /// </summary>
    public delegate void ItemDoubleClickEventHandler(object item);

    public enum eAggregateFunctionColumn
    {
        Nessuna,
        Somma
    }

    public enum DropTargetLocation
    {
        None,
        Background,
        Item,
        AboveItem,
        BelowItem
    }
}
