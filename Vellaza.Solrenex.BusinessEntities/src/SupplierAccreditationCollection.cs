/*
 * Typed BusinessCollectionBase of SupplierAccreditation; both constructors defer to the base, the
 * second passing the given IList straight on.
 */
using System.Collections.Generic;
using Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class SupplierAccreditationCollection : BusinessCollectionBase<SupplierAccreditation>
    {
        public SupplierAccreditationCollection() { }

        public SupplierAccreditationCollection(IList<SupplierAccreditation> initialList)
            : base(initialList) { }
    }
}
