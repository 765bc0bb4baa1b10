/*
 * Typed BusinessCollectionBase of Receiving; the list constructor passes the given IList straight
 * to the base constructor.
 */
using Vellaza.Solrenex.BusinessEntities;
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class ReceivingCollection : BusinessCollectionBase<Receiving>
    {
        public ReceivingCollection() { }

        public ReceivingCollection(IList<Receiving> initialList)
            : base(initialList) { }
    }
}
