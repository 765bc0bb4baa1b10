/*
 * Adds nothing to AcknowledgementReceiptDetail; the constructor only chains to the base
 * constructor.
 */
using System.ComponentModel.DataAnnotations;
 
namespace Vellaza.Solrenex.BusinessEntities
{
    public class AcknowledgementReceiptDetailCriteria : AcknowledgementReceiptDetail
    {
        public AcknowledgementReceiptDetailCriteria() : base() { }
    }
}
