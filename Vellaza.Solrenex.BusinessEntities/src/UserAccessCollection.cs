/*
 * Typed BusinessCollectionBase of UserAccess; the list constructor passes the given IList straight
 * to the base constructor.
 */
using Vellaza.Solrenex.BusinessEntities;
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class UserAccessCollection : BusinessCollectionBase<UserAccess>
    {
        public UserAccessCollection() { }

        public UserAccessCollection(IList<UserAccess> initialList)
            : base(initialList) { }
    }
}
