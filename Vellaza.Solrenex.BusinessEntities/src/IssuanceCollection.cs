/*
 * Typed BusinessCollectionBase of Issuance; the list constructor passes the given IList straight
 * to the base constructor.
 */
using Vellaza.Solrenex.BusinessEntities;
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class IssuanceCollection : BusinessCollectionBase<Issuance>
    {
        public IssuanceCollection() { }

        public IssuanceCollection(IList<Issuance> initialList)
            : base(initialList) { }
    }
}
