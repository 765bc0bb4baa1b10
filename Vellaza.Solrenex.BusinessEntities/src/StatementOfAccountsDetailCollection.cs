/*
 * Typed BusinessCollectionBase of StatementOfAccountsDetail; both constructors defer to the base,
 * the second passing the given IList straight on.
 */
using System.Collections.Generic;
using Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class StatementOfAccountsDetailCollection : BusinessCollectionBase<StatementOfAccountsDetail>
    {
        public StatementOfAccountsDetailCollection() { }

        public StatementOfAccountsDetailCollection(IList<StatementOfAccountsDetail> initialList)
            : base(initialList) { }
    }
}
