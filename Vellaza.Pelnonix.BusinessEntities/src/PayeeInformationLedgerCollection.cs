/*
 * Typed collection of PayeeInformationLedger items with no members of its own; its two
 * constructors forward to BusinessCollectionBase, which provides Sort and the rest of the
 * behavior.
 */
using System.Collections.Generic;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class PayeeInformationLedgerCollection : BusinessCollectionBase<PayeeInformationLedger>
    {
        #region CTORS

        public PayeeInformationLedgerCollection()
        {
        }

        public PayeeInformationLedgerCollection(IList<PayeeInformationLedger> initialList) 
                    : base(initialList)
        {
        }
        #endregion
    }
}
