/*
 * Typed BusinessCollectionBase of ReplacementFromSupplierDetail; both constructors defer to the
 * base, the second passing the given IList straight on unchanged.
 */
using Vellaza.Solrenex.BusinessEntities;
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class ReplacementFromSupplierDetailCollection : BusinessCollectionBase<ReplacementFromSupplierDetail>
    {
        public ReplacementFromSupplierDetailCollection() { }

        public ReplacementFromSupplierDetailCollection(IList<ReplacementFromSupplierDetail> initialList)
            : base(initialList) { }
    }
}
