/*
 * Typed BusinessCollectionBase of Purchasing; the list constructor passes the given IList straight
 * to the base constructor.
 */
using Vellaza.Solrenex.BusinessEntities;
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class PurchasingCollection : BusinessCollectionBase<Purchasing>
    {
        public PurchasingCollection() { }

        public PurchasingCollection(IList<Purchasing> initialList)
            : base(initialList) { }
    }
}
