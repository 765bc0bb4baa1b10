/*
 * Typed collection of BankBranchCheckDetails items with no members of its own; the empty and the
 * list-taking constructor both forward to BusinessCollectionBase, which provides Sort.
 */
using System.Collections.Generic;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class BankBranchCheckDetailsCollection : BusinessCollectionBase<BankBranchCheckDetails>
    {
        #region CTORS

        public BankBranchCheckDetailsCollection()
        {
        }

        public BankBranchCheckDetailsCollection(IList<BankBranchCheckDetails> initialList) 
                    : base(initialList)
        {
        }
        #endregion
    }
}
