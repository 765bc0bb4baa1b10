/*
 * Typed collection of AcknowledgementReceipt entities, inheriting Sort and validation-collection
 * behavior from BusinessCollectionBase.
 */
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class AcknowledgementReceiptCollection
        : BusinessCollectionBase<AcknowledgementReceipt>
    {
        public AcknowledgementReceiptCollection()
            : base()
        {
        }

        public AcknowledgementReceiptCollection(IList<AcknowledgementReceipt> initialList)
            : base(initialList)
        {
        }
    }
}
