/*
 * Typed BusinessCollectionBase of ReturnToSupplier; the list constructor passes the given IList
 * straight to the base constructor.
 */
using Vellaza.Solrenex.BusinessEntities;
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class ReturnToSupplierCollection : BusinessCollectionBase<ReturnToSupplier>
    {
        public ReturnToSupplierCollection() { }

        public ReturnToSupplierCollection(IList<ReturnToSupplier> initialList)
            : base(initialList) { }
    }
}
