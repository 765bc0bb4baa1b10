/*
 * Typed collection of BankBranch items that adds no members; both constructors only forward to
 * BusinessCollectionBase, which supplies Sort and the rest of the behavior.
 */
using System.Collections.Generic;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class BankBranchCollection : BusinessCollectionBase<BankBranch>
    {
        #region CTORS

        public BankBranchCollection()
        {
        }

        public BankBranchCollection(IList<BankBranch> initialList) 
                    : base(initialList)
        {
        }
        #endregion
    }
}
