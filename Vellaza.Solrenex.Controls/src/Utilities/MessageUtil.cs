/*
 * Every box goes through one of two routes: plain messages and Yes/No questions are forwarded to
 * the Pelnonix MessageUtil, while warnings are shown by the local Warning. Some methods build
 * their text here and then call Message; others forward straight to a Pelnonix method with the
 * same name.
 */
using System.Windows.Forms;
using P = Vellaza.Pelnonix.Utilities.MessageUtil;

namespace Vellaza.Solrenex.Utilities
{
    /// <summary>
    /// The Solrenex forms' message boxes; the plain ones are the Pelnonix ones, with the business
    /// name as caption.
    /// </summary>
    public static class MessageUtil
    {
        public static void Message(string message) { P.Message(message); }

        /// <summary>
        /// True when the user answers Yes.
        /// </summary>
        public static bool MessageQuestion(string message) { return P.MessageQuestion(message); }

        /// <summary>
        /// Returns P.MessageQuestion's answer unchanged; only the question text is fixed here.
        /// </summary>
        public static bool AskCancelEdit() { return P.MessageQuestion("Cancel the changes to this record?"); }

        public static bool AskDelete() { return P.MessageQuestion("Are you sure you want to delete this record?"); }

        /// <summary>
        /// The warning text comes from fields of the Pelnonix MessageUtil, but it is shown through
        /// the local Warning.
        /// </summary>
        public static void NotAllowedInsertAccess() { Warning(P.add_exemption); }
        public static void NotAllowedUpdateAccess() { Warning(P.edit_exemption); }
        public static void NotAllowedDeleteAccess() { Warning(P.delete_exemption); }
        public static void NotAllowedPrintAccess() { Warning(P.print_exemption); }

        /// <summary>
        /// The user lacks the sign-off right, e.g. ("SI-0001", "approve").
        /// </summary>
        public static void CredentialLoginSign(string number, string action) { Warning("You are not allowed to " + action + " " + number + "."); }

        /// <summary>
        /// These build their text here and pass it to Message, except RecordNotChecked, which is
        /// left to the Pelnonix helper.
        /// </summary>
        public static void RecordNotPosted() { Message("The record is not yet posted."); }
        public static void RecordNotApprove() { Message("The record is not yet approved."); }
        public static void RecordNotChecked() { P.RecordNotChecked(); }
        public static void RecordAlreadyApprovedOrPosted() { Message("The record is already approved or posted."); }

        /// <summary>
        /// The number is inserted as given, so "SI-0001" gives "Transaction SI-0001 has been
        /// approved."
        /// </summary>
        public static void TransactApproved(string number) { Message("Transaction " + number + " has been approved."); }
        public static void TransactChecked(string number) { Message("Transaction " + number + " has been checked."); }
        public static void TransactNoted(string number) { P.TransactNoted(number); }
        public static void TransactChanged(string number) { P.TransactChanged(number); }
        public static void ItemSaved(string item) { P.ItemSaved(item); }

        /// <summary>
        /// Shows an OK-only box with a warning icon. The caption is read from
        /// SessionUtil.business_name on each call, so it follows that field's current value.
        /// </summary>
        private static void Warning(string message)
        {
            MessageBox.Show(message, Vellaza.Pelnonix.Utilities.SessionUtil.business_name, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }
}
