/*
 * Typed BusinessCollectionBase of PurchaseAndSalesBook; the list constructor passes the given
 * IList straight on to the base constructor.
 */
using Vellaza.Solrenex.BusinessEntities;
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class PurchaseAndSalesBookCollection : BusinessCollectionBase<PurchaseAndSalesBook>
    {
        public PurchaseAndSalesBookCollection() { }

        public PurchaseAndSalesBookCollection(IList<PurchaseAndSalesBook> initialList)
            : base(initialList) { }
    }
}
