/*
 * Typed BusinessCollectionBase of ReplacementFromSupplier; both constructors defer to the base,
 * the second passing the given IList straight on.
 */
using Vellaza.Solrenex.BusinessEntities;
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class ReplacementFromSupplierCollection : BusinessCollectionBase<ReplacementFromSupplier>
    {
        public ReplacementFromSupplierCollection() { }

        public ReplacementFromSupplierCollection(IList<ReplacementFromSupplier> initialList)
            : base(initialList) { }
    }
}
