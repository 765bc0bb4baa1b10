/*
 * Abstract root of the entities, which forces every subclass to supply mId and adds shared
 * sign-off, cancellation, closing, printing and status-count fields. It also overrides
 * ValidationBase's GetValidationMessage to resolve message keys, first through the static
 * ResourceManager and then through General.ResourceManager.
 */
using System;
using System.Resources;
using Vellaza.Solrenex.Validation;
using Vellaza.Solrenex.BusinessEntities.Localization;

namespace Vellaza.Solrenex.BusinessEntities
{
    public abstract class BusinessBase
       : ValidationBase
    {
        /// <summary>
        /// Abstract, so each entity must declare its own id. Every subclass shown overrides it as a
        /// plain auto-property.
        /// </summary>
        public abstract int mId { get; set; }

        public byte[] mConcurrencyId { get; set; }
        public string mUserFullName { get; set; }
        public string mRemarks { get; set; }
        public bool mDisable { get; set; }
        public Int32 mUserId { get; set; }
        public bool mIsAdmin { get; set; }
        public DateTime mStartDate { get; set; }
        public DateTime mEndDate { get; set; }

        #region Properties

        #region Settable

        /// <summary>
        /// Static, so one value is shared by every BusinessBase subclass, and setting it changes
        /// message lookup for all entities at once. Null is allowed and sends every lookup straight
        /// to the fallback.
        /// </summary>
        public static ResourceManager ResourceManager { get; set; }
        #endregion

        #endregion

        #region Methods

        /// <summary>
        /// Resolves a key in two steps. Example: ResourceManager is set but lacks the key, so
        /// GetString returns null, IsNullOrEmpty is true, and General.ResourceManager is asked
        /// instead. An empty string found in the first manager also falls through.
        /// </summary>
        protected override string GetValidationMessage(string key)
        {
            string message;

            if (ResourceManager != null)
            {
                message = ResourceManager.GetString(key);
            }
            else
            {
                 // Empty rather than null, so the one IsNullOrEmpty check below covers both an
                 // unset manager and a missing key.
                 message = string.Empty;
            }

            if (string.IsNullOrEmpty(message))
            {
                // Whatever the fallback returns is passed back unchecked.
                message = General.ResourceManager.GetString(key);
            }
            return message;
        }

        #endregion
        
        public string mCancelledBy { get; set; }
        public DateTime mCancelledDate { get; set; }
        public string mCancelledRemarks { get; set; }
        public bool mIsClose { get; set; }
        public string mClosedBy { get; set; }
        public DateTime mClosedDate { get; set; }
        public string mClosedRemarks { get; set; }
        public bool mIsReprinted { get; set; }
        public string mPrintedBy { get; set; }
        public DateTime mDatetimePrinted { get; set; }

        /// <summary>
        /// Signature images are raw byte arrays, null until set; no format or size is checked here.
        /// </summary>
        public byte[] mPreparedBySignature { get; set; }
        public byte[] mApprovedBySignature { get; set; }
        public byte[] mCheckedBySignature { get; set; }
        public byte[] mNotedBySignature { get; set; }
        public byte[] mReceivedBySignature { get; set; }
        public byte[] mBudgetBySignature { get; set; }

        /// <summary>
        /// These counters are plain ints that start at 0, and nothing in this class updates them.
        /// </summary>
        public int mForCanvassing { get; set; }
        public int mForChecking { get; set; }
        public int mForNotation { get; set; }
        public int mForApproval { get; set; }
        public int mChecked { get; set; }
        public int mApproved { get; set; }
        public int mDisapproved { get; set; }
        public int mCancelled { get; set; }
        public int mPartiallyReceived { get; set; }

        public int mRequested { get; set; }
        public int mOrdered { get; set; }
        public int mInvoiced { get; set; }
        public int mReceived { get; set; }
        public int mTotal { get; set; }
        public int mInventory { get; set; }
        public int mNonZeroInventory { get; set; }
        public string mInventoryModuleType { get; set; }
    }


}
