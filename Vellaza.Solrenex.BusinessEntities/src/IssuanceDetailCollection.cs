/*
 * Typed BusinessCollectionBase of IssuanceDetail; the list constructor passes the given IList
 * straight to the base constructor.
 */
using Vellaza.Solrenex.BusinessEntities;
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class IssuanceDetailCollection : BusinessCollectionBase<IssuanceDetail>
    {
        public IssuanceDetailCollection() { }

        public IssuanceDetailCollection(IList<IssuanceDetail> initialList)
            : base(initialList) { }
    }
}
