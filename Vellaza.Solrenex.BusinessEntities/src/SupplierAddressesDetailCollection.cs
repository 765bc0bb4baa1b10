/*
 * Typed BusinessCollectionBase of SupplierAddressesDetail; both constructors defer to the base,
 * the second passing the given IList straight on.
 */
using System.Collections.Generic;
using Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class SupplierAddressesDetailCollection : BusinessCollectionBase<SupplierAddressesDetail>
    {
        public SupplierAddressesDetailCollection() { }

        public SupplierAddressesDetailCollection(IList<SupplierAddressesDetail> initialList)
            : base(initialList) { }
    }
}
