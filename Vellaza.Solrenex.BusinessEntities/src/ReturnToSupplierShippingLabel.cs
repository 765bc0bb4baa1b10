/*
 * Declares a shipping label entity that carries mReturnToSupplierId, a collection built empty or
 * from a given list, and a criteria type that inherits the entity's properties.
 */
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class ReturnToSupplierShippingLabel : BusinessBase
    {
        public override int mId { get; set; }
        public int mReturnToSupplierId { get; set; }
    }

    public class ReturnToSupplierShippingLabelCollection : BusinessCollectionBase<ReturnToSupplierShippingLabel>
    {
        public ReturnToSupplierShippingLabelCollection()
        {
        }

        public ReturnToSupplierShippingLabelCollection(IList<ReturnToSupplierShippingLabel> initialList)
            : base(initialList)
        {
        }
    }

    public class ReturnToSupplierShippingLabelCriteria : ReturnToSupplierShippingLabel
    {
    }
}
