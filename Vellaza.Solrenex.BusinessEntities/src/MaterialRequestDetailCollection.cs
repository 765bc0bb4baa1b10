/*
 * Typed BusinessCollectionBase of MaterialRequestDetail; both constructors defer to the base, the
 * second passing the given IList straight on.
 */
using Vellaza.Solrenex.BusinessEntities;
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class MaterialRequestDetailCollection : BusinessCollectionBase<MaterialRequestDetail>
    {
        public MaterialRequestDetailCollection() { }

        public MaterialRequestDetailCollection(IList<MaterialRequestDetail> initialList)
            : base(initialList) { }
    }
}
