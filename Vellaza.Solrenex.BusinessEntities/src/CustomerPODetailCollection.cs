/*
 * Typed BusinessCollectionBase of CustomerPODetail, the type CustomerPO uses for both its live and
 * deleted line lists.
 */
using Vellaza.Solrenex.BusinessEntities;
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class CustomerPODetailCollection : BusinessCollectionBase<CustomerPODetail>
    {
        public CustomerPODetailCollection() { }

        public CustomerPODetailCollection(IList<CustomerPODetail> initialList)
            : base(initialList) { }
    }
}
