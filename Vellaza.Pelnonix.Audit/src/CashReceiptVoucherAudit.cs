/*
 * Diffs an edited cash receipt voucher against its stored version and turns each changed column
 * into an update audit entry. Audit runs thirty-four comparisons in a fixed order. Each mismatch
 * gets a fresh Audit, which LoadCommonData stamps with the user name, table id, row id and update
 * action taken from the edited record. The column name and the ToString form of the old and new
 * values are then set before the entry is added to the collection. Nothing is kept between calls;
 * the only state is the collection that one call builds and returns.
 */
using Vellaza.Pelnonix.BusinessEntities;

namespace Vellaza.Pelnonix.Audit
{
    public class CashReceiptVoucherAudit
    {
        /// <summary>
        /// Takes the edited record first and the stored record second; swapping them swaps every
        /// mOldValue and mNewValue. Returns at most thirty-four entries, one per compared field,
        /// and an empty collection when all of them match.
        /// </summary>
        public static AuditCollection Audit(CashReceiptVoucher cashreceiptvoucher, CashReceiptVoucher cashreceiptvoucherOld)
        {
            // Entries are appended in the order the comparisons are written, so the collection
            // lists changed columns from company_names_id down to currency_rate.
            AuditCollection lstAudit = new AuditCollection();
            Vellaza.Pelnonix.BusinessEntities.Audit audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
            // Every block has the same shape: compare, create a fresh entry, stamp it, then set
            // the column name and both string values. For example, a company id changed from 2 to
            // 7 gives mField company_names_id, mOldValue "2" and mNewValue "7".
            if (cashreceiptvoucher.mCompanyNamesId != cashreceiptvoucherOld.mCompanyNamesId)
            {
                // A new Audit is made for every changed field, so each entry added to the
                // collection is its own object rather than one instance edited over and over.
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                // The common data is stamped before the field-specific members; the two sets of
                // members do not overlap, so their order within the block does not matter, but
                // both must come before Add.
                LoadCommonData(ref audit, cashreceiptvoucher);
                // The column name is a literal written apart from the member being compared, so
                // renaming a column means updating this string by hand in the matching block.
                audit.mField = "company_names_id";
                // Both values are stored as text, so the entry keeps only the ToString form of
                // each side and not the typed value.
                audit.mOldValue = cashreceiptvoucherOld.mCompanyNamesId.ToString();
                audit.mNewValue = cashreceiptvoucher.mCompanyNamesId.ToString();
                lstAudit.Add(audit);
            }

            // Branch changes are recorded independently of the company change above; moving a
            // voucher to another company and branch at once yields two entries.
            if (cashreceiptvoucher.mBranchId != cashreceiptvoucherOld.mBranchId)
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, cashreceiptvoucher);
                audit.mField = "branch_id";
                audit.mOldValue = cashreceiptvoucherOld.mBranchId.ToString();
                audit.mNewValue = cashreceiptvoucher.mBranchId.ToString();
                lstAudit.Add(audit);
            }

            // date_created and transaction_date are compared as separate members, so editing only
            // the transaction date leaves date_created out of the result.
            if (cashreceiptvoucher.mDateCreated != cashreceiptvoucherOld.mDateCreated)
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, cashreceiptvoucher);
                audit.mField = "date_created";
                audit.mOldValue = cashreceiptvoucherOld.mDateCreated.ToString();
                audit.mNewValue = cashreceiptvoucher.mDateCreated.ToString();
                lstAudit.Add(audit);
            }

            if (cashreceiptvoucher.mTransactionDate != cashreceiptvoucherOld.mTransactionDate)
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, cashreceiptvoucher);
                audit.mField = "transaction_date";
                audit.mOldValue = cashreceiptvoucherOld.mTransactionDate.ToString();
                audit.mNewValue = cashreceiptvoucher.mTransactionDate.ToString();
                lstAudit.Add(audit);
            }

            // trx_no, or_number, ap_no and invoice_no are each compared on their own; changing
            // several reference numbers in one save produces one entry per number.
            if (cashreceiptvoucher.mTrxNo != cashreceiptvoucherOld.mTrxNo)
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, cashreceiptvoucher);
                audit.mField = "trx_no";
                audit.mOldValue = cashreceiptvoucherOld.mTrxNo.ToString();
                audit.mNewValue = cashreceiptvoucher.mTrxNo.ToString();
                lstAudit.Add(audit);
            }

            if (cashreceiptvoucher.mPaymentTypeId != cashreceiptvoucherOld.mPaymentTypeId)
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, cashreceiptvoucher);
                audit.mField = "payment_type_id";
                audit.mOldValue = cashreceiptvoucherOld.mPaymentTypeId.ToString();
                audit.mNewValue = cashreceiptvoucher.mPaymentTypeId.ToString();
                lstAudit.Add(audit);
            }

            if (cashreceiptvoucher.mOrNumber != cashreceiptvoucherOld.mOrNumber)
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, cashreceiptvoucher);
                audit.mField = "or_number";
                audit.mOldValue = cashreceiptvoucherOld.mOrNumber.ToString();
                audit.mNewValue = cashreceiptvoucher.mOrNumber.ToString();
                lstAudit.Add(audit);
            }

            // payee_information is recorded as a whole value; the entry holds the full old and new
            // text rather than only the part that differs.
            if (cashreceiptvoucher.mPayeeInformation != cashreceiptvoucherOld.mPayeeInformation)
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, cashreceiptvoucher);
                audit.mField = "payee_information";
                audit.mOldValue = cashreceiptvoucherOld.mPayeeInformation.ToString();
                audit.mNewValue = cashreceiptvoucher.mPayeeInformation.ToString();
                lstAudit.Add(audit);
            }

            if (cashreceiptvoucher.mApNo != cashreceiptvoucherOld.mApNo)
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, cashreceiptvoucher);
                audit.mField = "ap_no";
                audit.mOldValue = cashreceiptvoucherOld.mApNo.ToString();
                audit.mNewValue = cashreceiptvoucher.mApNo.ToString();
                lstAudit.Add(audit);
            }

            if (cashreceiptvoucher.mInvoiceNo != cashreceiptvoucherOld.mInvoiceNo)
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, cashreceiptvoucher);
                audit.mField = "invoice_no";
                audit.mOldValue = cashreceiptvoucherOld.mInvoiceNo.ToString();
                audit.mNewValue = cashreceiptvoucher.mInvoiceNo.ToString();
                lstAudit.Add(audit);
            }

            // remarks here and cancelled_remarks further down are separate columns, each producing
            // its own entry.
            if (cashreceiptvoucher.mRemarks != cashreceiptvoucherOld.mRemarks)
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, cashreceiptvoucher);
                audit.mField = "remarks";
                audit.mOldValue = cashreceiptvoucherOld.mRemarks.ToString();
                audit.mNewValue = cashreceiptvoucher.mRemarks.ToString();
                lstAudit.Add(audit);
            }

            // The check details (number, bank and date) are compared one by one. Switching a check
            // to another bank with a new number gives two entries, check_no and check_bank.
            if (cashreceiptvoucher.mCheckNo != cashreceiptvoucherOld.mCheckNo)
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, cashreceiptvoucher);
                audit.mField = "check_no";
                audit.mOldValue = cashreceiptvoucherOld.mCheckNo.ToString();
                audit.mNewValue = cashreceiptvoucher.mCheckNo.ToString();
                lstAudit.Add(audit);
            }

            if (cashreceiptvoucher.mCheckBank != cashreceiptvoucherOld.mCheckBank)
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, cashreceiptvoucher);
                audit.mField = "check_bank";
                audit.mOldValue = cashreceiptvoucherOld.mCheckBank.ToString();
                audit.mNewValue = cashreceiptvoucher.mCheckBank.ToString();
                lstAudit.Add(audit);
            }

            // check_date is its own entry, so moving only the date of a check yields just this
            // one.
            if (cashreceiptvoucher.mCheckDate != cashreceiptvoucherOld.mCheckDate)
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, cashreceiptvoucher);
                audit.mField = "check_date";
                audit.mOldValue = cashreceiptvoucherOld.mCheckDate.ToString();
                audit.mNewValue = cashreceiptvoucher.mCheckDate.ToString();
                lstAudit.Add(audit);
            }

            // From here, the signatory fields come in pairs of a person member and its date
            // member. Each half is compared alone, so setting prepared_by and prepared_by_date in
            // one save yields two entries, while changing only the date yields one.
            if (cashreceiptvoucher.mPreparedBy != cashreceiptvoucherOld.mPreparedBy)
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, cashreceiptvoucher);
                audit.mField = "prepared_by";
                audit.mOldValue = cashreceiptvoucherOld.mPreparedBy.ToString();
                audit.mNewValue = cashreceiptvoucher.mPreparedBy.ToString();
                lstAudit.Add(audit);
            }

            if (cashreceiptvoucher.mPreparedByDate != cashreceiptvoucherOld.mPreparedByDate)
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, cashreceiptvoucher);
                audit.mField = "prepared_by_date";
                audit.mOldValue = cashreceiptvoucherOld.mPreparedByDate.ToString();
                audit.mNewValue = cashreceiptvoucher.mPreparedByDate.ToString();
                lstAudit.Add(audit);
            }

            // validate_by and validate_by_date follow the same pairing as the prepared fields
            // above.
            if (cashreceiptvoucher.mValidateBy != cashreceiptvoucherOld.mValidateBy)
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, cashreceiptvoucher);
                audit.mField = "validate_by";
                audit.mOldValue = cashreceiptvoucherOld.mValidateBy.ToString();
                audit.mNewValue = cashreceiptvoucher.mValidateBy.ToString();
                lstAudit.Add(audit);
            }

            if (cashreceiptvoucher.mValidateByDate != cashreceiptvoucherOld.mValidateByDate)
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, cashreceiptvoucher);
                audit.mField = "validate_by_date";
                audit.mOldValue = cashreceiptvoucherOld.mValidateByDate.ToString();
                audit.mNewValue = cashreceiptvoucher.mValidateByDate.ToString();
                lstAudit.Add(audit);
            }

            // The cancellation fields form a group of three: person, date and remarks. A change
            // that sets all three produces three consecutive entries.
            if (cashreceiptvoucher.mCancelledBy != cashreceiptvoucherOld.mCancelledBy)
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, cashreceiptvoucher);
                audit.mField = "cancelled_by";
                audit.mOldValue = cashreceiptvoucherOld.mCancelledBy.ToString();
                audit.mNewValue = cashreceiptvoucher.mCancelledBy.ToString();
                lstAudit.Add(audit);
            }

            if (cashreceiptvoucher.mCancelledDate != cashreceiptvoucherOld.mCancelledDate)
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, cashreceiptvoucher);
                audit.mField = "cancelled_date";
                audit.mOldValue = cashreceiptvoucherOld.mCancelledDate.ToString();
                audit.mNewValue = cashreceiptvoucher.mCancelledDate.ToString();
                lstAudit.Add(audit);
            }

            // cancelled_remarks is compared even when the cancelling person and date stay the
            // same, so editing only the reason adds a single entry.
            if (cashreceiptvoucher.mCancelledRemarks != cashreceiptvoucherOld.mCancelledRemarks)
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, cashreceiptvoucher);
                audit.mField = "cancelled_remarks";
                audit.mOldValue = cashreceiptvoucherOld.mCancelledRemarks.ToString();
                audit.mNewValue = cashreceiptvoucher.mCancelledRemarks.ToString();
                lstAudit.Add(audit);
            }

            // transaction_book_id and pay_source sit between the cancellation and posting groups
            // and are compared like any other column.
            if (cashreceiptvoucher.mTransactionBookId != cashreceiptvoucherOld.mTransactionBookId)
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, cashreceiptvoucher);
                audit.mField = "transaction_book_id";
                audit.mOldValue = cashreceiptvoucherOld.mTransactionBookId.ToString();
                audit.mNewValue = cashreceiptvoucher.mTransactionBookId.ToString();
                lstAudit.Add(audit);
            }

            if (cashreceiptvoucher.mPaySource != cashreceiptvoucherOld.mPaySource)
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, cashreceiptvoucher);
                audit.mField = "pay_source";
                audit.mOldValue = cashreceiptvoucherOld.mPaySource.ToString();
                audit.mNewValue = cashreceiptvoucher.mPaySource.ToString();
                lstAudit.Add(audit);
            }

            // The posting, checking and approval groups each hold three members (person, date and
            // designation), so a step where all three change adds three entries.
            if (cashreceiptvoucher.mPostedBy != cashreceiptvoucherOld.mPostedBy)
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, cashreceiptvoucher);
                audit.mField = "posted_by";
                audit.mOldValue = cashreceiptvoucherOld.mPostedBy.ToString();
                audit.mNewValue = cashreceiptvoucher.mPostedBy.ToString();
                lstAudit.Add(audit);
            }

            if (cashreceiptvoucher.mPostedByDate != cashreceiptvoucherOld.mPostedByDate)
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, cashreceiptvoucher);
                audit.mField = "posted_by_date";
                audit.mOldValue = cashreceiptvoucherOld.mPostedByDate.ToString();
                audit.mNewValue = cashreceiptvoucher.mPostedByDate.ToString();
                lstAudit.Add(audit);
            }

            // The designation is compared separately from the person, so replacing the poster with
            // someone of the same designation records posted_by but not posted_by_designation.
            if (cashreceiptvoucher.mPostedByDesignation != cashreceiptvoucherOld.mPostedByDesignation)
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, cashreceiptvoucher);
                audit.mField = "posted_by_designation";
                audit.mOldValue = cashreceiptvoucherOld.mPostedByDesignation.ToString();
                audit.mNewValue = cashreceiptvoucher.mPostedByDesignation.ToString();
                lstAudit.Add(audit);
            }

            // checked_by, its date and its designation mirror the posting group, one entry per
            // member that differs.
            if (cashreceiptvoucher.mCheckedBy != cashreceiptvoucherOld.mCheckedBy)
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, cashreceiptvoucher);
                audit.mField = "checked_by";
                audit.mOldValue = cashreceiptvoucherOld.mCheckedBy.ToString();
                audit.mNewValue = cashreceiptvoucher.mCheckedBy.ToString();
                lstAudit.Add(audit);
            }

            if (cashreceiptvoucher.mCheckedByDate != cashreceiptvoucherOld.mCheckedByDate)
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, cashreceiptvoucher);
                audit.mField = "checked_by_date";
                audit.mOldValue = cashreceiptvoucherOld.mCheckedByDate.ToString();
                audit.mNewValue = cashreceiptvoucher.mCheckedByDate.ToString();
                lstAudit.Add(audit);
            }

            if (cashreceiptvoucher.mCheckedByDesignation != cashreceiptvoucherOld.mCheckedByDesignation)
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, cashreceiptvoucher);
                audit.mField = "checked_by_designation";
                audit.mOldValue = cashreceiptvoucherOld.mCheckedByDesignation.ToString();
                audit.mNewValue = cashreceiptvoucher.mCheckedByDesignation.ToString();
                lstAudit.Add(audit);
            }

            // approved_by and its date and designation close the signatory groups; they are the
            // last entries before the currency fields.
            if (cashreceiptvoucher.mApprovedBy != cashreceiptvoucherOld.mApprovedBy)
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, cashreceiptvoucher);
                audit.mField = "approved_by";
                audit.mOldValue = cashreceiptvoucherOld.mApprovedBy.ToString();
                audit.mNewValue = cashreceiptvoucher.mApprovedBy.ToString();
                lstAudit.Add(audit);
            }

            if (cashreceiptvoucher.mApprovedByDate != cashreceiptvoucherOld.mApprovedByDate)
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, cashreceiptvoucher);
                audit.mField = "approved_by_date";
                audit.mOldValue = cashreceiptvoucherOld.mApprovedByDate.ToString();
                audit.mNewValue = cashreceiptvoucher.mApprovedByDate.ToString();
                lstAudit.Add(audit);
            }

            if (cashreceiptvoucher.mApprovedByDesignation != cashreceiptvoucherOld.mApprovedByDesignation)
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, cashreceiptvoucher);
                audit.mField = "approved_by_designation";
                audit.mOldValue = cashreceiptvoucherOld.mApprovedByDesignation.ToString();
                audit.mNewValue = cashreceiptvoucher.mApprovedByDesignation.ToString();
                lstAudit.Add(audit);
            }

            // Currency id and rate are separate entries. Switching currency together with a new
            // rate yields both, while a rate change alone yields only currency_rate.
            if (cashreceiptvoucher.mCurrencyId != cashreceiptvoucherOld.mCurrencyId)
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, cashreceiptvoucher);
                audit.mField = "currency_id";
                audit.mOldValue = cashreceiptvoucherOld.mCurrencyId.ToString();
                audit.mNewValue = cashreceiptvoucher.mCurrencyId.ToString();
                lstAudit.Add(audit);
            }

            // The rate is written out with ToString, so the stored text follows that member's
            // default formatting.
            if (cashreceiptvoucher.mCurrencyRate != cashreceiptvoucherOld.mCurrencyRate)
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, cashreceiptvoucher);
                audit.mField = "currency_rate";
                audit.mOldValue = cashreceiptvoucherOld.mCurrencyRate.ToString();
                audit.mNewValue = cashreceiptvoucher.mCurrencyRate.ToString();
                lstAudit.Add(audit);
            }

            // This method stores nothing; the collection is returned for the caller to save or
            // discard.
            return lstAudit;

        }

        /// <summary>
        /// Fills the members shared by every entry of this voucher's diff. Values are read from the
        /// edited record, never from the old one, so the user name is that of the record passed
        /// first.
        /// </summary>
        private static void LoadCommonData(ref Vellaza.Pelnonix.BusinessEntities.Audit audit, CashReceiptVoucher cashreceiptvoucher)
        {
            // The user name comes from the record itself, so mUserFullName must already be set on
            // the edited voucher before Audit is called.
            audit.mUserFullName = cashreceiptvoucher.mUserFullName;
            // Table id is fixed to the cash receipt voucher table value, which separates these
            // entries from those of the AR voucher audit, which stamps qaQt_CashReceiptVoucherAR.
            audit.mTableId = (int)BusinessEntities.Tables.qaQt_CashReceiptVoucher;
            // Row id is taken from mId, which Audit never compares, so every entry of one call
            // carries the same row id.
            audit.mRowId = cashreceiptvoucher.mId;
            // Action is always Update; this class has no path that records an insert or a delete.
            audit.mAction = (int)BusinessEntities.Enums.Action.Update;
        }
    }
}
