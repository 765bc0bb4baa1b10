/*
 * Shows the program's modal message boxes, each captioned with whatever SessionUtil.business_name
 * holds when the box opens. Message is the plain information box that the Transact and ItemSaved
 * helpers build on. MessageQuestion turns a Yes/No box into a bool, which
 * TransactionMessageQuestion reuses. The exemption strings are fixed texts that callers pass in.
 */
using System.Windows.Forms;

namespace Vellaza.Pelnonix.Utilities
{
    /// <summary>
    /// The program's message boxes. The caption is the business name.
    /// </summary>
    public static class MessageUtil
    {
        /// <summary>
        /// These are plain static fields, not constants, so code can reassign them at run time, and
        /// every later reader then sees the new text.
        /// </summary>
        public static string add_exemption = "You are not allowed to add a record in this module.";
        public static string edit_exemption = "You are not allowed to edit a record in this module.";
        public static string delete_exemption = "You are not allowed to delete a record in this module.";
        public static string print_exemption = "You are not allowed to print in this module.";

        public static void Message(string message)
        {
            // Blocks until the user presses OK.
            MessageBox.Show(message, SessionUtil.business_name, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// True when the user answers Yes.
        /// </summary>
        public static bool MessageQuestion(string message)
        {
            // Only Yes returns true; No returns false.
            return MessageBox.Show(message, SessionUtil.business_name, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        /// <summary>
        /// Asks before a new transaction is saved, e.g. "this sales invoice". True on Yes.
        /// </summary>
        public static bool TransactionMessageQuestion(string transaction)
        {
            // For example, passing "this sales invoice" asks "Are you sure you want to save this
            // sales invoice?".
            return MessageQuestion("Are you sure you want to save " + transaction + "?");
        }

        public static void ModuleAccessDenied()
        {
            // Builds its own box so it can use the Warning icon instead of the Information icon
            // that Message uses.
            MessageBox.Show("You are not allowed to access this module.", SessionUtil.business_name, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static void TransactSaved(string number)
        {
            // For example, "1024" shows "Transaction 1024 has been saved."
            Message("Transaction " + number + " has been saved.");
        }

        public static void TransactChanged(string number)
        {
            Message("Transaction " + number + " has been updated.");
        }

        public static void TransactNoted(string number)
        {
            Message("Transaction " + number + " has been noted.");
        }

        public static void RecordNotChecked()
        {
            Message("The record is not yet checked.");
        }

        public static void ItemSaved(string item)
        {
            // The item text starts the sentence, so "Customer" shows "Customer has been saved."
            // with the caller's casing.
            Message(item + " has been saved.");
        }
    }
}
