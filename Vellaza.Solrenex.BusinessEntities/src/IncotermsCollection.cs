/*
 * Typed BusinessCollectionBase of Incoterms; the list constructor passes the given IList straight
 * to the base constructor.
 */
using Vellaza.Solrenex.BusinessEntities;
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class IncotermsCollection : BusinessCollectionBase<Incoterms>
    {
        public IncotermsCollection() { }

        public IncotermsCollection(IList<Incoterms> initialList)
            : base(initialList) { }
    }
}
