/*
 * Typed collection of PayeeInformationLedgerDetail items that adds no members; the empty and the
 * list-taking constructor both forward unchanged to BusinessCollectionBase, which supplies Sort
 * and everything else.
 */
using System.Collections.Generic;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class PayeeInformationLedgerDetailCollection : BusinessCollectionBase<PayeeInformationLedgerDetail>
    {
        #region CTORS

        public PayeeInformationLedgerDetailCollection()
        {
        }

        public PayeeInformationLedgerDetailCollection(IList<PayeeInformationLedgerDetail> initialList) 
                    : base(initialList)
        {
        }
        #endregion
    }
}
