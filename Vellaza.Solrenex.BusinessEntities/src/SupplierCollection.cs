/*
 * Typed BusinessCollectionBase of Supplier; the list constructor passes the given IList straight
 * to the base constructor.
 */
using Vellaza.Solrenex.BusinessEntities;
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class SupplierCollection : BusinessCollectionBase<Supplier>
    {
        public SupplierCollection() { }

        public SupplierCollection(IList<Supplier> initialList)
            : base(initialList) { }
    }
}
