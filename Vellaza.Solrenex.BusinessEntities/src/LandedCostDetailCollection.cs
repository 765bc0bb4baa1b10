/*
 * Typed BusinessCollectionBase of LandedCostDetail; the list constructor passes the given IList
 * straight to the base constructor.
 */
using Vellaza.Solrenex.BusinessEntities;
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class LandedCostDetailCollection : BusinessCollectionBase<LandedCostDetail>
    {
        public LandedCostDetailCollection() { }

        public LandedCostDetailCollection(IList<LandedCostDetail> initialList)
            : base(initialList) { }
    }
}
