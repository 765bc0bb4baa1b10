/*
 * Holds one user's rights on one module as independent flags: five for operations and five for
 * sign-off roles.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
    /// <summary>
    /// Per-module rights of one user, with the sign-off flags.
    /// </summary>
    public class UserAccess : BusinessBase
    {
        public override int mId { get; set; }
        public int mModuleId { get; set; }
        public bool mSelect { get; set; }
        public bool mInsert { get; set; }
        public bool mUpdate { get; set; }
        public bool mDelete { get; set; }
        public bool mPrint { get; set; }
        /// <summary>
        /// The sign-off flags are set separately from the five operation rights above; this class
        /// does not link them.
        /// </summary>
        public bool mIsApproved { get; set; }
        public bool mIsChecked { get; set; }
        public bool mIsNoted { get; set; }
        public bool mIsPrepared { get; set; }
        public bool mIsReceived { get; set; }
    }
}
