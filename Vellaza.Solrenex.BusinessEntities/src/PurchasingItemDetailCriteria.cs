/*
 * Extends PurchasingItemDetail with one string, mStoreProcedureFilter, which is null until set.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
    public class PurchasingItemDetailCriteria : PurchasingItemDetail
    {
        public string mStoreProcedureFilter { get; set; }

        public PurchasingItemDetailCriteria() : base() { }
    }
}
