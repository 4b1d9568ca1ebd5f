/*
 * Pairs an entity property with a sort direction to describe one ordering term.
 */
namespace it.Soldevia.FX.DAL.Filter
{
    public class OrderElement
    {
        System.Reflection.PropertyInfo _property;
        OrderType _typesort;

        /// <summary>
        /// Defaults to OrderType.Ascending when no direction is given.
        /// </summary>
        public OrderElement(System.Reflection.PropertyInfo property)
            : this(property, OrderType.Ascending)
        { }

        public OrderElement(System.Reflection.PropertyInfo property, OrderType sortType)
        {
            _property = property;
            _typesort = sortType;
        }


        public OrderType SortType
        {
            get { return _typesort; }
            set { _typesort = value; }
        }

        public System.Reflection.PropertyInfo Property
        {
            get { return _property; }
            set { _property = value; }
        }
    }
}
