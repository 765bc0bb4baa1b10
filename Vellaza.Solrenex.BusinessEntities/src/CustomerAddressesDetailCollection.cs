/*
 * Typed BusinessCollectionBase of CustomerAddressesDetail; the list constructor passes the given
 * IList straight to the base constructor.
 */
using Vellaza.Solrenex.BusinessEntities;
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class CustomerAddressesDetailCollection : BusinessCollectionBase<CustomerAddressesDetail>
    {
        public CustomerAddressesDetailCollection() { }

        public CustomerAddressesDetailCollection(IList<CustomerAddressesDetail> initialList)
            : base(initialList) { }
    }
}
