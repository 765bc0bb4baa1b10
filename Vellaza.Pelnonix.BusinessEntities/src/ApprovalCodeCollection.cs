/*
 * Typed collection of ApprovalCode items that adds no members; its two constructors only forward
 * to BusinessCollectionBase, which supplies Sort and everything else.
 */
using System.Collections.Generic;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class ApprovalCodeCollection : BusinessCollectionBase<ApprovalCode>
    {
        #region CTORS

        public ApprovalCodeCollection()
        {
        }

        public ApprovalCodeCollection(IList<ApprovalCode> initialList) 
                    : base(initialList)
        {
        }
        #endregion
    }
}
