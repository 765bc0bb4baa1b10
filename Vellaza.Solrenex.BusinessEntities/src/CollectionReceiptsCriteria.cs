 
/*
 * Adds nothing to CollectionReceipts; the constructor only chains to the base one.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
    public class CollectionReceiptsCriteria : CollectionReceipts
    {
        public CollectionReceiptsCriteria() : base() { }

    }
}
