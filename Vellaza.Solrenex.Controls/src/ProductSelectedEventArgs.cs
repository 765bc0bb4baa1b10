/*
 * Event arguments that carry one Product to handlers, fixed once when the arguments are built.
 */
using System;
using Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Solrenex.Controls
{
    public class ProductSelectedEventArgs : EventArgs
    {
        public Product SelectedProduct { get; }

        public ProductSelectedEventArgs(Product product)
        {
            // Stored as given with no null check; the getter-only property cannot be reassigned
            // later.
            this.SelectedProduct = product;
        }
    }
}
