/*
 * Typed BusinessCollectionBase of ExchangeRateDetail; the list constructor passes the given IList
 * straight on to the base constructor.
 */
using Vellaza.Solrenex.BusinessEntities;
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class ExchangeRateDetailCollection : BusinessCollectionBase<ExchangeRateDetail>
    {
        public ExchangeRateDetailCollection() { }

        public ExchangeRateDetailCollection(IList<ExchangeRateDetail> initialList)
            : base(initialList) { }
    }
}
