/*
 * Holds shared notification text: two category labels and a set of phrases about a transaction
 * that read as the end of a sentence, such as "has been approved.", ready to follow a subject.
 */
namespace Vellaza.Solrenex.Audit
{
    public class NotificationLogsMessages
    {
        public static string transaction = "Transactions";
        public static string announcements = "Announcements";
        public static string transaction_checked = "has been successfully checked.";
        public static string transaction_posted = "has been posted successfully.";
        public static string transaction_approved = "has been approved.";
        public static string transaction_budget_approved = "has been budget approved.";
        public static string transaction_noted = "has been acknowledged.";
        public static string transaction_cancelled = "has been cancelled.";
        public static string transaction_new_item_for_register = "items pending for registration.";
    }
}
