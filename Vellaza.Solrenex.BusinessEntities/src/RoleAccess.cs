/*
 * Declares a role-access header whose detail rows are RoleAccessDetail entities carrying
 * mRoleAccessId. Each of the two entities has a collection type, built empty or from a given list,
 * and a criteria type that inherits its properties.
 */
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class RoleAccess : BusinessBase
    {
        public override int mId { get; set; }
        /// <summary>
        /// Unlike the other headers in this program, this one has no separate deleted-rows
        /// collection. The collection is null until a caller assigns it.
        /// </summary>
        public RoleAccessDetailCollection mRoleAccessDetailCollection { get; set; }
    }

    public class RoleAccessCollection : BusinessCollectionBase<RoleAccess>
    {
        public RoleAccessCollection()
        {
        }

        public RoleAccessCollection(IList<RoleAccess> initialList)
            : base(initialList)
        {
        }
    }

    public class RoleAccessCriteria : RoleAccess
    {
    }

    public class RoleAccessDetail : BusinessBase
    {
        public override int mId { get; set; }
        public int mRoleAccessId { get; set; }
    }

    public class RoleAccessDetailCollection : BusinessCollectionBase<RoleAccessDetail>
    {
        public RoleAccessDetailCollection()
        {
        }

        public RoleAccessDetailCollection(IList<RoleAccessDetail> initialList)
            : base(initialList)
        {
        }
    }

    public class RoleAccessDetailCriteria : RoleAccessDetail
    {
    }
}
