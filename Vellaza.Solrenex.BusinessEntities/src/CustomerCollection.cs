/*
 * Typed BusinessCollectionBase of Customer; the list constructor passes the given IList straight
 * to the base constructor.
 */
using Vellaza.Solrenex.BusinessEntities;
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class CustomerCollection : BusinessCollectionBase<Customer>
    {
        public CustomerCollection() { }

        public CustomerCollection(IList<Customer> initialList)
            : base(initialList) { }
    }
}
