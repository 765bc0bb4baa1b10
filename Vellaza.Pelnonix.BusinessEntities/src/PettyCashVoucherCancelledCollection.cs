/*
 * Typed collection of PettyCashVoucherCancelled items that adds no members; both of its
 * constructors only forward to BusinessCollectionBase, which supplies Sort and everything else.
 */
using System.Collections.Generic;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class PettyCashVoucherCancelledCollection : BusinessCollectionBase<PettyCashVoucherCancelled>
    {
        #region CTORS

        public PettyCashVoucherCancelledCollection()
        {
        }

        public PettyCashVoucherCancelledCollection(IList<PettyCashVoucherCancelled> initialList) 
                    : base(initialList)
        {
        }
        #endregion
    }
}
