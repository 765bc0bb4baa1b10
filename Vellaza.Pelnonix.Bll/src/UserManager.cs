/*
 * Passes each call straight to UserDB and adds no logic of its own. It covers users, personnel,
 * modules, print numbers, the server's clock and database backups. The three list methods build a
 * new, empty UserCriteria on each call, so they take no criteria from the caller. GetItem and
 * GetListPersonnelWithUser forward only an id. The DataObjectMethod attribute marks GetList as the
 * default select method for data-source tooling.
 */
using System;
using System.ComponentModel;
using Vellaza.Pelnonix.Dal;
using Vellaza.Pelnonix.BusinessEntities;

namespace Vellaza.Pelnonix.Bll
{
    /// <summary>
    /// Business logic for users, personnel, modules and the server's clock, over UserDB.
    ///</summary>
    [DataObject]
    public static class UserManager
    {
        /// <summary>
        /// The time comes from UserDB and not from the local machine's clock.
        /// </summary>
        public static DateTime GetServerDateTime()
        {
            return UserDB.GetServerDateTime();
        }

        [System.ComponentModel.DataObjectMethod(DataObjectMethodType.Select, false)]
        public static User GetItem(int id)
        {
            return UserDB.GetItem(id);
        }

        // The user's personnel details (full name, designation) by user id.
        public static User GetListPersonnelWithUser(int userId)
        {
            return UserDB.GetListPersonnelWithUser(userId);
        }

        [System.ComponentModel.DataObjectMethod(DataObjectMethodType.Select, true)]
        public static UserCollection GetList()
        {
            return UserDB.GetList(new UserCriteria());
        }

        public static int GetPrintNoByRowId(int table_id, int row_id, string report_name)
        {
            return UserDB.GetPrintNoByRowId(table_id, row_id, report_name);
        }

        public static UserCollection GetListPersonnel()
        {
            return UserDB.GetListPersonnel(new UserCriteria());
        }

        public static UserCollection GetListModules()
        {
            return UserDB.GetListModules(new UserCriteria());
        }

        /// <summary>
        /// The script, the save path and the log path reach UserDB unchanged, and nothing here
        /// checks them.
        /// </summary>
        public static void BackUpDatabase(string script, string savePath, string savePathLog)
        {
            UserDB.BackUpDatabase(script, savePath, savePathLog);
        }
    }
}
