/*
 * Typed BusinessCollectionBase of StatementOfAccounts; the list constructor passes the given IList
 * straight on to the base constructor.
 */
using System.Collections.Generic;
using Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class StatementOfAccountsCollection : BusinessCollectionBase<StatementOfAccounts>
    {
        public StatementOfAccountsCollection() { }

        public StatementOfAccountsCollection(IList<StatementOfAccounts> initialList)
            : base(initialList) { }
    }
}
