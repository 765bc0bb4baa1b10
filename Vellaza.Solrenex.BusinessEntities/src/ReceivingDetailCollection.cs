/*
 * Typed BusinessCollectionBase of ReceivingDetail; the list constructor passes the given IList
 * straight to the base constructor.
 */
using Vellaza.Solrenex.BusinessEntities;
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class ReceivingDetailCollection : BusinessCollectionBase<ReceivingDetail>
    {
        public ReceivingDetailCollection() { }

        public ReceivingDetailCollection(IList<ReceivingDetail> initialList)
            : base(initialList) { }
    }
}
