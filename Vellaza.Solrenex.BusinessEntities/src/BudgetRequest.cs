/*
 * Holds a budget request header with its lines in a BudgetRequestDetailCollection and its files in
 * an AttachedFilesCollection. Each of these is paired with a second collection of the same type
 * named for deleted entries. Approvers are kept as ids with separate name strings. Nothing here
 * checks that an id and its name agree, or that mDateRequired falls on or after mDate.
 */
using System;
using Vellaza.Pelnonix.BusinessEntities;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class BudgetRequest
         : BusinessBase
    {
        #region Constructors

        public BudgetRequest()
            : base()
        {
        }
        #endregion

        public override int mId { get; set; }
        public string mNumber { get; set; }
        public DateTime mDate { get; set; }
        public DateTime mDateRequired { get; set; }
        public int mPreparedById { get; set; }
        public int mCheckedById { get; set; }
        public int mNotedById { get; set; }
        public int mApprovedById { get; set; }
        public int mBudgetApprovedById { get; set; }
        public int mSupplierPersonnelId { get; set; }
        public int mModeOfPaymentById { get; set; }
        public string mPaymentTerms { get; set; }
        public int mCurrencyById { get; set; }
        public int mDepartmentId { get; set; }
        public bool mPost { get; set; }
        public int mProjectId { get; set; }
        public bool mWithQuote { get; set; }
        public string mSubjectForEmail { get; set; }
        public string mNotes { get; set; }
        /// <summary>
        /// mPaymentStatus and the budget text fields are free strings with no allowed-value check
        /// in this class.
        /// </summary>
        public string mPaymentStatus { get; set; }
        public string mBudgetFor { get; set; }
        public string mTypeOfSupplierCol { get; set; }
        public string mBudgetForItems { get; set; }

        public string mModeOfPaymentByName { get; set; }
        public string mNotedByName { get; set; }
        public string mSupplierPersonnelName { get; set; }
        public string mPreparedByName { get; set; }
        public string mCheckedByName { get; set; }
        public string mApprovedByName { get; set; }
        public string mTransactionBookByName { get; set; }
        public string mProjectByName { get; set; }
        public string mBudgetApprovedByName { get; set; }
        /// <summary>
        /// Both detail collections, and both attachment collections below, are null on a new
        /// instance because the constructor assigns none of them.
        /// </summary>
        public BudgetRequestDetailCollection mBudgetRequestDetailCollection { get; set; }
        public BudgetRequestDetailCollection mDeletedBudgetRequestDetailCollection { get; set; }
        /// <summary>
        /// AttachedFilesCollection comes from the Vellaza.Pelnonix.BusinessEntities namespace imported
        /// above, not from this namespace.
        /// </summary>
        public AttachedFilesCollection mAttachedFilesCollection { get; set; }
        /// <summary>
        /// Same type as mAttachedFilesCollection, but held apart from the current attachments so
        /// the two sets can be processed separately.
        /// </summary>
        public AttachedFilesCollection mDeletedAttachedFilesCollection { get; set; }
    }
}
