/*
 * Typed collection of PettyCashVoucher items with no members of its own; both constructors forward
 * to BusinessCollectionBase, which provides Sort and the rest.
 */
using System.Collections.Generic;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class PettyCashVoucherCollection : BusinessCollectionBase<PettyCashVoucher>
    {
        #region CTORS

        public PettyCashVoucherCollection()
        {
        }

        public PettyCashVoucherCollection(IList<PettyCashVoucher> initialList) 
                    : base(initialList)
        {
        }
        #endregion
    }
}
