/*
 * Typed collection of ApprovalCodeRequest items with no members of its own; the empty and the
 * list-taking constructor both forward to BusinessCollectionBase, which provides Sort.
 */
using System.Collections.Generic;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class ApprovalCodeRequestCollection : BusinessCollectionBase<ApprovalCodeRequest>
    {
        #region CTORS

        public ApprovalCodeRequestCollection()
        {
        }

        public ApprovalCodeRequestCollection(IList<ApprovalCodeRequest> initialList) 
                    : base(initialList)
        {
        }
        #endregion
    }
}
