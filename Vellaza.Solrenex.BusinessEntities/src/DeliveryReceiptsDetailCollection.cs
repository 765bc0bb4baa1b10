/*
 * Typed BusinessCollectionBase of DeliveryReceiptsDetail, the type DeliveryReceipts uses for both
 * its live and deleted detail lists.
 */
using Vellaza.Solrenex.BusinessEntities;
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class DeliveryReceiptsDetailCollection : BusinessCollectionBase<DeliveryReceiptsDetail>
    {
        public DeliveryReceiptsDetailCollection() { }

        public DeliveryReceiptsDetailCollection(IList<DeliveryReceiptsDetail> initialList)
            : base(initialList) { }
    }
}
