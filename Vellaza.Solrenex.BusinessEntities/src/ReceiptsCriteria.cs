 
/*
 * Extends Receipts with two strings, mInventoryType and mItemCode, both null by default.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
    public class ReceiptsCriteria : Receipts
    {
        public string mInventoryType { get; set; }
        public string mItemCode { get; set; }



        public ReceiptsCriteria() : base() { }
    }
}
