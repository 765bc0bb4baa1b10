/*
 * Typed collection of CashReceiptVoucherPLD items with no members of its own; the empty and the
 * list-taking constructor both hand off to BusinessCollectionBase, which supplies Sort.
 */
using System.Collections.Generic;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class CashReceiptVoucherPLDCollection : BusinessCollectionBase<CashReceiptVoucherPLD>
    {
        #region CTORS

        public CashReceiptVoucherPLDCollection()
        {
        }

        public CashReceiptVoucherPLDCollection(IList<CashReceiptVoucherPLD> initialList) 
                    : base(initialList)
        {
        }
        #endregion
    }
}
