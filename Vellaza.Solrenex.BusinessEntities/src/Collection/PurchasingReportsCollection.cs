/*
 * Typed collection of PurchasingReports over BusinessCollectionBase. It can be built empty or from
 * an existing list passed to the base constructor.
 */
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities.Collection
{
    public class PurchasingReportsCollection : BusinessCollectionBase<PurchasingReports>
    {
        public PurchasingReportsCollection()
        {
        }

        public PurchasingReportsCollection(IList<PurchasingReports> initialList)
            : base(initialList)
        {
        }
    }
}
