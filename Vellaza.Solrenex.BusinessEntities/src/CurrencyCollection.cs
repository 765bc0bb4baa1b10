/*
 * Typed collection of Currency entities, inheriting Sort and validation-collection behavior from
 * BusinessCollectionBase.
 */
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class CurrencyCollection
          : BusinessCollectionBase<Currency>
    {
        public CurrencyCollection()
            : base()
        {
        }

        public CurrencyCollection(IList<Currency> initialList)
            : base(initialList)
        {
        }
    }
}
