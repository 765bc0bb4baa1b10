 
/*
 * Adds no members to AcknowledgementReceipt; the constructor only chains to the base one.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
    public class AcknowledgementReceiptCriteria : AcknowledgementReceipt
    {
        public AcknowledgementReceiptCriteria() : base() { }

    }
}
