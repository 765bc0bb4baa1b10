/*
 * Typed collection of Branch items that adds nothing of its own; both constructors forward to
 * BusinessCollectionBase, which supplies Sort and all other behavior.
 */
using System.Collections.Generic;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class BranchCollection : BusinessCollectionBase<Branch>
    {
        #region CTORS

        public BranchCollection()
        {
        }

        public BranchCollection(IList<Branch> initialList) 
                    : base(initialList)
        {
        }
        #endregion
    }
}
