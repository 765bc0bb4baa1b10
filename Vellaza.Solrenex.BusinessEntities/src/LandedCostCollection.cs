/*
 * Typed BusinessCollectionBase of LandedCost; the list constructor passes the given IList straight
 * to the base constructor.
 */
using Vellaza.Solrenex.BusinessEntities;
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class LandedCostCollection : BusinessCollectionBase<LandedCost>
    {
        public LandedCostCollection() { }

        public LandedCostCollection(IList<LandedCost> initialList)
            : base(initialList) { }
    }
}
