/*
 * Typed collection of UserAccess items with no members of its own; both constructors only forward
 * to BusinessCollectionBase, which supplies Sort and everything else.
 */
using System.Collections.Generic;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class UserAccessCollection : BusinessCollectionBase<UserAccess>
    {
        #region CTORS

        public UserAccessCollection()
        {
        }

        public UserAccessCollection(IList<UserAccess> initialList) 
                    : base(initialList)
        {
        }
        #endregion
    }
}
