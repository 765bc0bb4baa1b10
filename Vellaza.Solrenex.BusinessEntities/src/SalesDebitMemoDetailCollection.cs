/*
 * Typed BusinessCollectionBase of SalesDebitMemoDetail; the list constructor passes the given
 * IList straight on to the base constructor.
 */
using Vellaza.Solrenex.BusinessEntities;
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class SalesDebitMemoDetailCollection : BusinessCollectionBase<SalesDebitMemoDetail>
    {
        public SalesDebitMemoDetailCollection() { }

        public SalesDebitMemoDetailCollection(IList<SalesDebitMemoDetail> initialList)
            : base(initialList) { }
    }
}
