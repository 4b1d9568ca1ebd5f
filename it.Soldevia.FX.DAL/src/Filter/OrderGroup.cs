using System.Collections.Generic;

namespace it.Soldevia.FX.DAL.Filter
{
    /// <summary>
    /// Gruppo di ordinamento della linqry ( espressione )    
    /// </summary>
    public class OrderGroup : List<OrderElement>
    {
        public OrderGroup()
        {
        }

        public OrderGroup(OrderElement order)
            :this()
        {            
            this.Add(order);
        }
        /// <summary>
        /// Aggiunge un elemento
        /// </summary>
        public new void Add(OrderElement order)
        {
            // Null orders, and orders without a Property, are dropped silently.
            if (order == null)
                return;

            if (order.Property == null)
                return;
            
            base.Add(order);
        }
    }
}
