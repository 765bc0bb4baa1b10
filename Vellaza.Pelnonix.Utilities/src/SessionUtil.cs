using System;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Bll;

namespace Vellaza.Pelnonix.Utilities
{
    /// <summary>
    /// The signed-in user and the values the forms share while the program runs.
    /// </summary>
    public static class SessionUtil
    {
        /// <summary>
        /// Set by the sign-in form; 0 means nobody signed in.
        /// </summary>
        public static int user_id { get; set; }
        public static User mUser { get; set; }
        public static string user_name { get; set; }
        public static string user_full_name { get; set; }
        public static string business_name { get; set; }
        public static string business_address1 { get; set; }

        /// <summary>
        /// Folder for .dat exports, ending with a separator.
        /// </summary>
        public static string path_csv { get; set; } = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        /// Module id of the active form, for the main window's toolbar rights.
        /// </summary>
        public static int mModuleActiveInMasterForm { get; set; }

        public static PayeeInformationCollection mPayeeInformationCollection { get; set; }
        public static ChartOfAccountCollection mChartOfAccountCollection { get; set; }
        public static ProductItemCollection mProductItemCollection { get; set; }

        /// <summary>
        /// Raised each time a form sets mDatarowsCount.
        /// </summary>
        public static event EventHandler RowsUpdated;

        private static string datarowsCount;
        public static string mDatarowsCount
        {
            get { return datarowsCount; }
            set
            {
                datarowsCount = value;
                RowsUpdated?.Invoke(null, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Fills the rights from the signed-in user's access row for the module; all stay false
        /// when the user has no row for it.
        /// </summary>
        public static void UserValidate(ref bool allow_select, ref bool allow_insert, ref bool allow_update, ref bool allow_delete, ref bool allow_print,
            ref bool allow_approved, ref bool allow_checked, ref bool allow_noted, ref bool allow_prepared, ref bool allow_received, int module_id)
        {
            allow_select = allow_insert = allow_update = allow_delete = allow_print = false;
            allow_approved = allow_checked = allow_noted = allow_prepared = allow_received = false;

            UserAccessCollection items = UserAccessManager.GetList(new UserAccessCriteria { mUserId = user_id, mModuleId = module_id });
            if (items.Count == 0) return;

            UserAccess access = items[0];
            allow_select = access.mSelect;
            allow_insert = access.mInsert;
            allow_update = access.mUpdate;
            allow_delete = access.mDelete;
            allow_print = access.mPrint;
            allow_approved = access.mIsApproved;
            allow_checked = access.mIsChecked;
            allow_noted = access.mIsNoted;
            allow_prepared = access.mIsPrepared;
            allow_received = access.mIsReceived;
        }
    }
}
