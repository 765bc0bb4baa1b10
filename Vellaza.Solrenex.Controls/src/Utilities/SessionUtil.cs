using Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Solrenex.Utilities
{
    /// <summary>
    /// The signed-in user as the Solrenex forms see it; the sign-in form fills it beside the
    /// Pelnonix session.
    /// </summary>
    public static class SessionUtil
    {
        public static Users mUser { get; set; }

        /// <summary>
        /// Fills the rights from the signed-in user's access row for the module, the same rows
        /// the Pelnonix session and the main window read.
        /// </summary>
        public static void UserValidate(ref bool allow_select, ref bool allow_insert, ref bool allow_update, ref bool allow_delete, ref bool allow_print,
            ref bool allow_approved, ref bool allow_checked, ref bool allow_noted, ref bool allow_prepared, ref bool allow_received, int module_id)
        {
            Vellaza.Pelnonix.Utilities.SessionUtil.UserValidate(ref allow_select, ref allow_insert, ref allow_update, ref allow_delete, ref allow_print,
                ref allow_approved, ref allow_checked, ref allow_noted, ref allow_prepared, ref allow_received, module_id);
        }
    }
}
