/*
 * Extends DeliveryReceipts with two independent flags, mForSi and mForBs, both false by default.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
    public class DeliveryReceiptsCriteria : DeliveryReceipts
    {
        public bool mForSi { get; set;}
        public bool mForBs { get; set; }


        public DeliveryReceiptsCriteria() : base() { }
    }
}
