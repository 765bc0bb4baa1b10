using System.ComponentModel;
using Vellaza.Pelnonix.Dal;
using Vellaza.Pelnonix.BusinessEntities;

namespace Vellaza.Pelnonix.Bll
{
    /// <summary>
    /// Business logic for per-user, per-module permission flags.
    ///</summary>
    [DataObject]
    public static class UserAccessManager
    {
        // A module id of 0 lists every module of the user.
        [System.ComponentModel.DataObjectMethod(DataObjectMethodType.Select, false)]
        public static UserAccessCollection GetList(UserAccessCriteria userAccessCriteria)
        {
            return UserAccessDB.GetList(userAccessCriteria);
        }
    }
}
