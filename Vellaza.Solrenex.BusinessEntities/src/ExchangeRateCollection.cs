/*
 * Typed BusinessCollectionBase of ExchangeRate; the list constructor passes the given IList
 * straight to the base constructor.
 */
using Vellaza.Solrenex.BusinessEntities;
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class ExchangeRateCollection : BusinessCollectionBase<ExchangeRate>
    {
        public ExchangeRateCollection() { }

        public ExchangeRateCollection(IList<ExchangeRate> initialList)
            : base(initialList) { }
    }
}
