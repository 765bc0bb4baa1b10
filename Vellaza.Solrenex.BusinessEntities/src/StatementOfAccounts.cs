/*
 * Holds a statement of accounts header on BusinessBase: a number, a date, a customer, preparer and
 * approver ids with display names, and email and note text. It also has VAT and post flags, a
 * required type string, and an integer downpayment type value. Detail lines and attached files are
 * each held as a current collection plus a deleted collection.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Vellaza.Solrenex.Validation;
using Vellaza.Pelnonix.BusinessEntities;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class StatementOfAccounts : BusinessBase
    {
        public override int mId { get; set; }
        public DateTime mDate { get; set; }
        public string mNumber { get; set; }
        /// <summary>
        /// Required cannot reject the int default of 0. The NotEqualTo check with mValue "0" is set
        /// to flag an unselected customer, and the Display name makes the field read as "Customer".
        /// </summary>
        [Required]
        [Display(Name = "Customer")]
        [NotEqualTo(mValue = "0", Message = "Please select customer")]
        public int mCustomerId { get; set; }
        public int mPreparedById { get; set; }
        public int mApprovedById { get; set; }
        /// <summary>
        /// This date is non-nullable, so an unapproved statement still holds DateTime.MinValue
        /// here.
        /// </summary>
        public DateTime mDateApproved { get; set; }
        public string mAttention { get; set; }
        public bool mWithQuote { get; set; }
        public string mSubjectForEmail { get; set; }
        public string mNotes { get; set; }
        public bool mPost { get; set; }
        public string mRequiredType { get; set; }
        public bool mIsVat { get; set; }
        public int mDownpaymentTypeValue { get; set; }

        public string mCustomerName { get; set; }
        public string mPreparedByName { get; set; }
        public string mApprovedByName { get; set; }

        /// <summary>
        /// The current and deleted detail collections share one type and are not created by this
        /// constructor.
        /// </summary>
        public StatementOfAccountsDetailCollection mStatementOfAccountsDetailCollection { get; set; }
        public StatementOfAccountsDetailCollection mDeletedStatementOfAccountsDetailCollection { get; set; }

        public AttachedFilesCollection mAttachedFilesCollection { get; set; }
        public AttachedFilesCollection mDeletedAttachedFilesCollection { get; set; }


        public StatementOfAccounts()
            : base()
        {


        }
    }
}
