/*
 * Extends ReceiptsMaterialBarcode with the is_assigned flag, which starts false until a caller
 * sets it.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
    public class ReceiptsMaterialBarcodeCriteria : ReceiptsMaterialBarcode
    {
        public bool is_assigned { get; set; }

        public ReceiptsMaterialBarcodeCriteria() : base() { }
    }
}
