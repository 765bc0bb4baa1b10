/*
 * Typed BusinessCollectionBase of MaterialRequest; the list constructor passes the given IList
 * straight to the base constructor.
 */
using Vellaza.Solrenex.BusinessEntities;
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class MaterialRequestCollection : BusinessCollectionBase<MaterialRequest>
    {
        public MaterialRequestCollection() { }

        public MaterialRequestCollection(IList<MaterialRequest> initialList)
            : base(initialList) { }
    }
}
