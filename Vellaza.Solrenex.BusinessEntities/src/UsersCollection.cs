/*
 * Typed BusinessCollectionBase of Users; the list constructor passes the given IList to the base
 * constructor.
 */
using Vellaza.Solrenex.BusinessEntities;
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class UsersCollection : BusinessCollectionBase<Users>
    {
        public UsersCollection() { }

        public UsersCollection(IList<Users> initialList)
            : base(initialList) { }
    }
}
