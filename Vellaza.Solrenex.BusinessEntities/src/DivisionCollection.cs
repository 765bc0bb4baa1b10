/*
 * Typed BusinessCollectionBase of Division; the list constructor passes the given IList straight
 * to the base constructor.
 */
using System.Collections.Generic;
using Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class DivisionCollection : BusinessCollectionBase<Division>
    {
        public DivisionCollection() { }

        public DivisionCollection(IList<Division> initialList)
            : base(initialList) { }
    }
}
