/*
 * Typed BusinessCollectionBase of Unit; the list constructor passes the given IList to the base
 * constructor.
 */
using System.Collections.Generic;
using Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class UnitCollection : BusinessCollectionBase<Unit>
    {
        public UnitCollection() { }

        public UnitCollection(IList<Unit> initialList)
            : base(initialList) { }
    }
}
