/*
 * Typed collection of AcknowledgementReceiptDetail lines on BusinessCollectionBase, so it gains
 * Sort and the base validation-collection behavior.
 */
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class AcknowledgementReceiptDetailCollection
        : BusinessCollectionBase<AcknowledgementReceiptDetail>
    {
        public AcknowledgementReceiptDetailCollection()
            : base()
        {
        }

        public AcknowledgementReceiptDetailCollection(IList<AcknowledgementReceiptDetail> initialList)
            : base(initialList)
        {
        }
    }
}
