/*
 * Turns the differences between two copies of the same payment voucher into a list of per-field
 * audit records. Audit compares the current voucher with its earlier copy member by member. For
 * each member whose values differ it creates one record and stamps it through LoadCommonData with
 * the user, table, row and Update action. It then sets the column name and the old and new values
 * as text. Equal members produce nothing, so identical vouchers yield an empty collection, and
 * records appear in the fixed order of the checks, from company through currency rate.
 */
namespace Vellaza.Pelnonix.Audit
{
    using Vellaza.Pelnonix.BusinessEntities;

    /// <summary>
    /// This represents the entity PaymentVoucherAudit for Payment Voucher.
    ///</summary> 
    public class PaymentVoucherAudit
    {
        /// <summary>
        /// Takes the current voucher first and the earlier copy second. Swapping them would swap
        /// every old and new value and take the user and row id from the earlier copy. Both
        /// arguments are dereferenced directly, so a null for either throws at the first
        /// comparison. The voucher's own id and user name are never compared; they are only used as
        /// record metadata.
        /// </summary>
        public static AuditCollection Audit(PaymentVoucher paymentvoucher, PaymentVoucher paymentvoucherOld)
        { 

        AuditCollection audits = new AuditCollection();
        Audit audit = new Audit();
       
					 // Each block follows the same pattern: test one member, and only on a
					 // difference build a fresh record, fill the shared columns first, then write
					 // the field name and both values. The string given to mField is a snake_case
					 // column name, not the member name, so adding a member means adding a block
					 // with its own matching name.
					 if(paymentvoucher.mCompanyNamesId!=paymentvoucherOld.mCompanyNamesId)
					{
						audit = new Audit();
						LoadCommonData(ref audit, paymentvoucher);
						audit.mField = "company_names_id";
						audit.mOldValue = paymentvoucherOld.mCompanyNamesId.ToString();
						audit.mNewValue = paymentvoucher.mCompanyNamesId.ToString();
						audits.Add(audit);
					}
					
					 // For example, if a branch id of 3 becomes 5 and nothing else changes, the
					 // collection holds exactly one record: mField "branch_id", mOldValue "3",
					 // mNewValue "5", with the row id and user taken from the current voucher.
					 if(paymentvoucher.mBranchId!=paymentvoucherOld.mBranchId)
					{
						audit = new Audit();
						LoadCommonData(ref audit, paymentvoucher);
						audit.mField = "branch_id";
						audit.mOldValue = paymentvoucherOld.mBranchId.ToString();
						audit.mNewValue = paymentvoucher.mBranchId.ToString();
						audits.Add(audit);
					}
					
					 // Old and new values are stored as whatever ToString returns for the member's
					 // type, so the text form of dates and numbers depends on that method's output
					 // rather than being kept as typed values.
					 if(paymentvoucher.mDateCreated!=paymentvoucherOld.mDateCreated)
					{
						audit = new Audit();
						LoadCommonData(ref audit, paymentvoucher);
						audit.mField = "date_created";
						audit.mOldValue = paymentvoucherOld.mDateCreated.ToString();
						audit.mNewValue = paymentvoucher.mDateCreated.ToString();
						audits.Add(audit);
					}
					
					 if(paymentvoucher.mTransactionDate!=paymentvoucherOld.mTransactionDate)
					{
						audit = new Audit();
						LoadCommonData(ref audit, paymentvoucher);
						audit.mField = "transaction_date";
						audit.mOldValue = paymentvoucherOld.mTransactionDate.ToString();
						audit.mNewValue = paymentvoucher.mTransactionDate.ToString();
						audits.Add(audit);
					}
					
					 if(paymentvoucher.mTrxNo!=paymentvoucherOld.mTrxNo)
					{
						audit = new Audit();
						LoadCommonData(ref audit, paymentvoucher);
						audit.mField = "trx_no";
						audit.mOldValue = paymentvoucherOld.mTrxNo.ToString();
						audit.mNewValue = paymentvoucher.mTrxNo.ToString();
						audits.Add(audit);
					}
					
					 if(paymentvoucher.mPaymentTypeId!=paymentvoucherOld.mPaymentTypeId)
					{
						audit = new Audit();
						LoadCommonData(ref audit, paymentvoucher);
						audit.mField = "payment_type_id";
						audit.mOldValue = paymentvoucherOld.mPaymentTypeId.ToString();
						audit.mNewValue = paymentvoucher.mPaymentTypeId.ToString();
						audits.Add(audit);
					}
					
					 if(paymentvoucher.mOrNumber!=paymentvoucherOld.mOrNumber)
					{
						audit = new Audit();
						LoadCommonData(ref audit, paymentvoucher);
						audit.mField = "or_number";
						audit.mOldValue = paymentvoucherOld.mOrNumber.ToString();
						audit.mNewValue = paymentvoucher.mOrNumber.ToString();
						audits.Add(audit);
					}
					
					 // Payee, remarks and check details are compared with the != operator of their
					 // own type, so what counts as a change depends on how that type defines
					 // inequality.
					 if(paymentvoucher.mPayeeInformation!=paymentvoucherOld.mPayeeInformation)
					{
						audit = new Audit();
						LoadCommonData(ref audit, paymentvoucher);
						audit.mField = "payee_information";
						audit.mOldValue = paymentvoucherOld.mPayeeInformation.ToString();
						audit.mNewValue = paymentvoucher.mPayeeInformation.ToString();
						audits.Add(audit);
					}
					
					 if(paymentvoucher.mApNo!=paymentvoucherOld.mApNo)
					{
						audit = new Audit();
						LoadCommonData(ref audit, paymentvoucher);
						audit.mField = "ap_no";
						audit.mOldValue = paymentvoucherOld.mApNo.ToString();
						audit.mNewValue = paymentvoucher.mApNo.ToString();
						audits.Add(audit);
					}
					
					 if(paymentvoucher.mInvoiceNo!=paymentvoucherOld.mInvoiceNo)
					{
						audit = new Audit();
						LoadCommonData(ref audit, paymentvoucher);
						audit.mField = "invoice_no";
						audit.mOldValue = paymentvoucherOld.mInvoiceNo.ToString();
						audit.mNewValue = paymentvoucher.mInvoiceNo.ToString();
						audits.Add(audit);
					}
					
					 if(paymentvoucher.mRemarks!=paymentvoucherOld.mRemarks)
					{
						audit = new Audit();
						LoadCommonData(ref audit, paymentvoucher);
						audit.mField = "remarks";
						audit.mOldValue = paymentvoucherOld.mRemarks.ToString();
						audit.mNewValue = paymentvoucher.mRemarks.ToString();
						audits.Add(audit);
					}
					
					 if(paymentvoucher.mCheckNo!=paymentvoucherOld.mCheckNo)
					{
						audit = new Audit();
						LoadCommonData(ref audit, paymentvoucher);
						audit.mField = "check_no";
						audit.mOldValue = paymentvoucherOld.mCheckNo.ToString();
						audit.mNewValue = paymentvoucher.mCheckNo.ToString();
						audits.Add(audit);
					}
					
					 if(paymentvoucher.mCheckBank!=paymentvoucherOld.mCheckBank)
					{
						audit = new Audit();
						LoadCommonData(ref audit, paymentvoucher);
						audit.mField = "check_bank";
						audit.mOldValue = paymentvoucherOld.mCheckBank.ToString();
						audit.mNewValue = paymentvoucher.mCheckBank.ToString();
						audits.Add(audit);
					}
					
					 if(paymentvoucher.mCheckDate!=paymentvoucherOld.mCheckDate)
					{
						audit = new Audit();
						LoadCommonData(ref audit, paymentvoucher);
						audit.mField = "check_date";
						audit.mOldValue = paymentvoucherOld.mCheckDate.ToString();
						audit.mNewValue = paymentvoucher.mCheckDate.ToString();
						audits.Add(audit);
					}
					
					 // The prepared, validated, cancelled, posted, checked and approved steps each
					 // have separate blocks for the by-member and the date member, plus the
					 // designation or remarks where one exists. A change to only the date of a
					 // step therefore produces one record, not two.
					 if(paymentvoucher.mPreparedBy!=paymentvoucherOld.mPreparedBy)
					{
						audit = new Audit();
						LoadCommonData(ref audit, paymentvoucher);
						audit.mField = "prepared_by";
						audit.mOldValue = paymentvoucherOld.mPreparedBy.ToString();
						audit.mNewValue = paymentvoucher.mPreparedBy.ToString();
						audits.Add(audit);
					}
					
					 if(paymentvoucher.mPreparedByDate!=paymentvoucherOld.mPreparedByDate)
					{
						audit = new Audit();
						LoadCommonData(ref audit, paymentvoucher);
						audit.mField = "prepared_by_date";
						audit.mOldValue = paymentvoucherOld.mPreparedByDate.ToString();
						audit.mNewValue = paymentvoucher.mPreparedByDate.ToString();
						audits.Add(audit);
					}
					
					 if(paymentvoucher.mValidateBy!=paymentvoucherOld.mValidateBy)
					{
						audit = new Audit();
						LoadCommonData(ref audit, paymentvoucher);
						audit.mField = "validate_by";
						audit.mOldValue = paymentvoucherOld.mValidateBy.ToString();
						audit.mNewValue = paymentvoucher.mValidateBy.ToString();
						audits.Add(audit);
					}
					
					 if(paymentvoucher.mValidateByDate!=paymentvoucherOld.mValidateByDate)
					{
						audit = new Audit();
						LoadCommonData(ref audit, paymentvoucher);
						audit.mField = "validate_by_date";
						audit.mOldValue = paymentvoucherOld.mValidateByDate.ToString();
						audit.mNewValue = paymentvoucher.mValidateByDate.ToString();
						audits.Add(audit);
					}
					
					 if(paymentvoucher.mCancelledBy!=paymentvoucherOld.mCancelledBy)
					{
						audit = new Audit();
						LoadCommonData(ref audit, paymentvoucher);
						audit.mField = "cancelled_by";
						audit.mOldValue = paymentvoucherOld.mCancelledBy.ToString();
						audit.mNewValue = paymentvoucher.mCancelledBy.ToString();
						audits.Add(audit);
					}
					
					 if(paymentvoucher.mCancelledDate!=paymentvoucherOld.mCancelledDate)
					{
						audit = new Audit();
						LoadCommonData(ref audit, paymentvoucher);
						audit.mField = "cancelled_date";
						audit.mOldValue = paymentvoucherOld.mCancelledDate.ToString();
						audit.mNewValue = paymentvoucher.mCancelledDate.ToString();
						audits.Add(audit);
					}
					
					 if(paymentvoucher.mCancelledRemarks!=paymentvoucherOld.mCancelledRemarks)
					{
						audit = new Audit();
						LoadCommonData(ref audit, paymentvoucher);
						audit.mField = "cancelled_remarks";
						audit.mOldValue = paymentvoucherOld.mCancelledRemarks.ToString();
						audit.mNewValue = paymentvoucher.mCancelledRemarks.ToString();
						audits.Add(audit);
					}
					
					 if(paymentvoucher.mPostedBy!=paymentvoucherOld.mPostedBy)
					{
						audit = new Audit();
						LoadCommonData(ref audit, paymentvoucher);
						audit.mField = "posted_by";
						audit.mOldValue = paymentvoucherOld.mPostedBy.ToString();
						audit.mNewValue = paymentvoucher.mPostedBy.ToString();
						audits.Add(audit);
					}
					
					 if(paymentvoucher.mPostedByDate!=paymentvoucherOld.mPostedByDate)
					{
						audit = new Audit();
						LoadCommonData(ref audit, paymentvoucher);
						audit.mField = "posted_by_date";
						audit.mOldValue = paymentvoucherOld.mPostedByDate.ToString();
						audit.mNewValue = paymentvoucher.mPostedByDate.ToString();
						audits.Add(audit);
					}
					
					 if(paymentvoucher.mPostedByDesignation!=paymentvoucherOld.mPostedByDesignation)
					{
						audit = new Audit();
						LoadCommonData(ref audit, paymentvoucher);
						audit.mField = "posted_by_designation";
						audit.mOldValue = paymentvoucherOld.mPostedByDesignation.ToString();
						audit.mNewValue = paymentvoucher.mPostedByDesignation.ToString();
						audits.Add(audit);
					}
					
					 if(paymentvoucher.mCheckedBy!=paymentvoucherOld.mCheckedBy)
					{
						audit = new Audit();
						LoadCommonData(ref audit, paymentvoucher);
						audit.mField = "checked_by";
						audit.mOldValue = paymentvoucherOld.mCheckedBy.ToString();
						audit.mNewValue = paymentvoucher.mCheckedBy.ToString();
						audits.Add(audit);
					}
					
					 if(paymentvoucher.mCheckedByDate!=paymentvoucherOld.mCheckedByDate)
					{
						audit = new Audit();
						LoadCommonData(ref audit, paymentvoucher);
						audit.mField = "checked_by_date";
						audit.mOldValue = paymentvoucherOld.mCheckedByDate.ToString();
						audit.mNewValue = paymentvoucher.mCheckedByDate.ToString();
						audits.Add(audit);
					}
					
					 if(paymentvoucher.mCheckedByDesignation!=paymentvoucherOld.mCheckedByDesignation)
					{
						audit = new Audit();
						LoadCommonData(ref audit, paymentvoucher);
						audit.mField = "checked_by_designation";
						audit.mOldValue = paymentvoucherOld.mCheckedByDesignation.ToString();
						audit.mNewValue = paymentvoucher.mCheckedByDesignation.ToString();
						audits.Add(audit);
					}
					
					 if(paymentvoucher.mApprovedBy!=paymentvoucherOld.mApprovedBy)
					{
						audit = new Audit();
						LoadCommonData(ref audit, paymentvoucher);
						audit.mField = "approved_by";
						audit.mOldValue = paymentvoucherOld.mApprovedBy.ToString();
						audit.mNewValue = paymentvoucher.mApprovedBy.ToString();
						audits.Add(audit);
					}
					
					 if(paymentvoucher.mApprovedByDate!=paymentvoucherOld.mApprovedByDate)
					{
						audit = new Audit();
						LoadCommonData(ref audit, paymentvoucher);
						audit.mField = "approved_by_date";
						audit.mOldValue = paymentvoucherOld.mApprovedByDate.ToString();
						audit.mNewValue = paymentvoucher.mApprovedByDate.ToString();
						audits.Add(audit);
					}
					
					 if(paymentvoucher.mApprovedByDesignation!=paymentvoucherOld.mApprovedByDesignation)
					{
						audit = new Audit();
						LoadCommonData(ref audit, paymentvoucher);
						audit.mField = "approved_by_designation";
						audit.mOldValue = paymentvoucherOld.mApprovedByDesignation.ToString();
						audit.mNewValue = paymentvoucher.mApprovedByDesignation.ToString();
						audits.Add(audit);
					}
					
					// The currency id and rate are checked last, so any record for them comes
					// after all the others in the collection.
					if(paymentvoucher.mCurrencyId!=paymentvoucherOld.mCurrencyId)
					{
						audit = new Audit();
						LoadCommonData(ref audit, paymentvoucher);
						audit.mField = "currency_id";
						audit.mOldValue = paymentvoucherOld.mCurrencyId.ToString();
						audit.mNewValue = paymentvoucher.mCurrencyId.ToString();
						audits.Add(audit);
					}
					
					// A change in the rate alone still produces its own record while the currency
					// id stays the same, since each member is tested independently.
					if(paymentvoucher.mCurrencyRate!=paymentvoucherOld.mCurrencyRate)
					{
						audit = new Audit();
						LoadCommonData(ref audit, paymentvoucher);
						audit.mField = "currency_rate";
						audit.mOldValue = paymentvoucherOld.mCurrencyRate.ToString();
						audit.mNewValue = paymentvoucher.mCurrencyRate.ToString();
						audits.Add(audit);
					}
					
        // The collection is returned whether or not anything was added, so callers get an empty
        // collection, not null, when no member differs.
        return audits;
        }

        /// <summary>
        /// Fills the columns shared by every record of one call, so each per-field block only sets
        /// the field name and the two values. The record is passed by ref, so these assignments
        /// land in the caller's local variable, which is then added to the collection.
        /// </summary>
        private static void LoadCommonData(ref Audit audit, PaymentVoucher paymentvoucher)
        { 
            // The user name comes from the current voucher, so the record names whoever is set on
            // the new state, not on the old one.
            audit.mUserFullName = paymentvoucher.mUserFullName;
            // Tags the record with this voucher table's entry in Tables, cast to int.
            // PaymentVoucherCancelledAudit uses a different entry, so records from the two classes
            // can be told apart.
            audit.mTableId = (int)BusinessEntities.Tables.qaQt_PaymentVoucher;
            // The row id is the current voucher's mId. The id itself is never compared between the
            // two copies.
            audit.mRowId = paymentvoucher.mId;
            // Every record built here is marked as an Update, cast to int; this class records no
            // other action.
            audit.mAction = (int)AuditAction.Update;
        }
    }
}
