/*
 * Typed BusinessCollectionBase of Receipts; the list constructor passes the given IList straight
 * to the base constructor.
 */
using Vellaza.Solrenex.BusinessEntities;
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class ReceiptsCollection : BusinessCollectionBase<Receipts>
    {
        public ReceiptsCollection() { }

        public ReceiptsCollection(IList<Receipts> initialList)
            : base(initialList) { }
    }
}
