/*
 * Typed BusinessCollectionBase of DeliveryReceipts; the list constructor passes the given IList
 * straight to the base constructor.
 */
using Vellaza.Solrenex.BusinessEntities;
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class DeliveryReceiptsCollection : BusinessCollectionBase<DeliveryReceipts>
    {
        public DeliveryReceiptsCollection() { }

        public DeliveryReceiptsCollection(IList<DeliveryReceipts> initialList)
            : base(initialList) { }
    }
}
