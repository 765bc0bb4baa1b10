/*
 * Typed collection of User items that adds no members; both constructors forward to
 * BusinessCollectionBase, which supplies Sort and the rest.
 */
using System.Collections.Generic;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class UserCollection : BusinessCollectionBase<User>
    {
        #region CTORS

        public UserCollection()
        {
        }

        public UserCollection(IList<User> initialList) 
                    : base(initialList)
        {
        }
        #endregion
    }
}
