/*
 * Typed BusinessCollectionBase of SalesDebitMemo; the list constructor passes the given IList
 * straight to the base constructor.
 */
using Vellaza.Solrenex.BusinessEntities;
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class SalesDebitMemoCollection : BusinessCollectionBase<SalesDebitMemo>
    {
        public SalesDebitMemoCollection() { }

        public SalesDebitMemoCollection(IList<SalesDebitMemo> initialList)
            : base(initialList) { }
    }
}
