/*
 * Typed collection of PettyCashVoucherDetail items that adds no members; the empty and the
 * list-taking constructor both hand off to BusinessCollectionBase, which supplies Sort.
 */
using System.Collections.Generic;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class PettyCashVoucherDetailCollection : BusinessCollectionBase<PettyCashVoucherDetail>
    {
        #region CTORS

        public PettyCashVoucherDetailCollection()
        {
        }

        public PettyCashVoucherDetailCollection(IList<PettyCashVoucherDetail> initialList) 
                    : base(initialList)
        {
        }
        #endregion
    }
}
