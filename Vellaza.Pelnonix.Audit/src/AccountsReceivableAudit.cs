/*
 * Builds a change log for one accounts-receivable record by comparing a new copy against an old
 * copy, one field at a time. The static Audit method works through a fixed list of fields in a set
 * order. For each field whose values differ under that field type's != operator, it creates an
 * Audit record. LoadCommonData stamps the record with the user name, table id, row id and a
 * NotApplicable action, all taken from the new copy. The block then fills in the column label and
 * the old and new values as text. Records are added to the returned AuditCollection in the order
 * of the checks, and fields that compare equal add nothing.
 */
namespace Vellaza.Pelnonix.Audit
{
    /// <summary>
    /// Has no fields, so separate calls share no state through this class. Its only public entry
    /// point is the static Audit method.
    /// </summary>
    public class AccountsReceivableAudit
    {
        /// <summary>
        /// Both arguments must be non-null, because every check reads a member from each side; a
        /// null argument fails at the first comparison. The first argument is the edited state and
        /// supplies the row id and user name for every record. The second argument only supplies
        /// old values. If every compared field is equal, the result is an empty collection.
        /// </summary>
        public static Vellaza.Pelnonix.BusinessEntities.AuditCollection Audit(Vellaza.Pelnonix.BusinessEntities.AccountsReceivable accountsreceivable, Vellaza.Pelnonix.BusinessEntities.AccountsReceivable accountsreceivableOld)
        {
            // Starts empty and grows only through the Add calls below, with one entry per
            // differing field.
            Vellaza.Pelnonix.BusinessEntities.AuditCollection audits = new Vellaza.Pelnonix.BusinessEntities.AuditCollection();
            Vellaza.Pelnonix.BusinessEntities.Audit tempData = new Vellaza.Pelnonix.BusinessEntities.Audit();

            // Every block that follows has the same shape: compare, create a fresh Audit, stamp
            // the shared members through LoadCommonData, then set mField, mOldValue and mNewValue.
            // LoadCommonData and the block set different members, so swapping those two steps
            // would not change the record. The label is a fixed snake_case string and is not
            // derived from the member name, so renaming a member leaves the recorded label as it
            // was.
            if (accountsreceivable.mCompanyNamesId != accountsreceivableOld.mCompanyNamesId)
            {
                // Each changed field gets its own instance, so each record keeps its own label and
                // values. The variable is then reassigned for the next changed field.
                tempData = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref tempData, accountsreceivable);

                tempData.mField = "company_names_id";
                // Values are stored as text through ToString(), so the record holds whatever text
                // form the field type produces. For example, if this id went from 3 to 7, the
                // record would hold mOldValue "3" and mNewValue "7".
                tempData.mOldValue = accountsreceivableOld.mCompanyNamesId.ToString();
                tempData.mNewValue = accountsreceivable.mCompanyNamesId.ToString();
                audits.Add(tempData);
            }

            // Branch is checked separately from company. Moving the record to another company and
            // branch in one edit therefore gives two records, company_names_id first and then
            // branch_id.
            if (accountsreceivable.mBranchId != accountsreceivableOld.mBranchId)
            {
                tempData = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref tempData, accountsreceivable);

                tempData.mField = "branch_id";
                tempData.mOldValue = accountsreceivableOld.mBranchId.ToString();
                tempData.mNewValue = accountsreceivable.mBranchId.ToString();
                audits.Add(tempData);
            }

            if (accountsreceivable.mPayeeInformation != accountsreceivableOld.mPayeeInformation)
            {
                tempData = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref tempData, accountsreceivable);

                tempData.mField = "payee_information";
                // ToString() is called on both the old and the new value. If a field's type is a
                // reference type and either side is null, this call throws instead of producing a
                // record, and the same holds for every later block.
                tempData.mOldValue = accountsreceivableOld.mPayeeInformation.ToString();
                tempData.mNewValue = accountsreceivable.mPayeeInformation.ToString();
                audits.Add(tempData);
            }

            // Date fields go through the same path as the others: a difference under != produces a
            // record whose values are the text each date's ToString() returns at the time of the
            // call.
            if (accountsreceivable.mDateCreated != accountsreceivableOld.mDateCreated)
            {
                tempData = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref tempData, accountsreceivable);

                tempData.mField = "date_created";
                tempData.mOldValue = accountsreceivableOld.mDateCreated.ToString();
                tempData.mNewValue = accountsreceivable.mDateCreated.ToString();
                audits.Add(tempData);
            }

            // delivery_date and due_date are independent checks. Shifting both dates in one edit
            // yields two records, delivery_date before due_date.
            if (accountsreceivable.mDeliveryDate != accountsreceivableOld.mDeliveryDate)
            {
                tempData = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref tempData, accountsreceivable);

                tempData.mField = "delivery_date";
                tempData.mOldValue = accountsreceivableOld.mDeliveryDate.ToString();
                tempData.mNewValue = accountsreceivable.mDeliveryDate.ToString();
                audits.Add(tempData);
            }

            if (accountsreceivable.mDueDate != accountsreceivableOld.mDueDate)
            {
                tempData = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref tempData, accountsreceivable);

                tempData.mField = "due_date";
                tempData.mOldValue = accountsreceivableOld.mDueDate.ToString();
                tempData.mNewValue = accountsreceivable.mDueDate.ToString();
                audits.Add(tempData);
            }

            // The four number fields dr_no, si_no, rr_no and pr_no are compared one by one in that
            // order. When several of them change together, their records appear in that same
            // order.
            if (accountsreceivable.mDrNo != accountsreceivableOld.mDrNo)
            {
                tempData = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref tempData, accountsreceivable);

                tempData.mField = "dr_no";
                tempData.mOldValue = accountsreceivableOld.mDrNo.ToString();
                tempData.mNewValue = accountsreceivable.mDrNo.ToString();
                audits.Add(tempData);
            }

            if (accountsreceivable.mSiNo != accountsreceivableOld.mSiNo)
            {
                tempData = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref tempData, accountsreceivable);

                tempData.mField = "si_no";
                tempData.mOldValue = accountsreceivableOld.mSiNo.ToString();
                tempData.mNewValue = accountsreceivable.mSiNo.ToString();
                audits.Add(tempData);
            }

            if (accountsreceivable.mRrNo != accountsreceivableOld.mRrNo)
            {
                tempData = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref tempData, accountsreceivable);

                tempData.mField = "rr_no";
                tempData.mOldValue = accountsreceivableOld.mRrNo.ToString();
                tempData.mNewValue = accountsreceivable.mRrNo.ToString();
                audits.Add(tempData);
            }

            if (accountsreceivable.mPrNo != accountsreceivableOld.mPrNo)
            {
                tempData = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref tempData, accountsreceivable);

                tempData.mField = "pr_no";
                tempData.mOldValue = accountsreceivableOld.mPrNo.ToString();
                tempData.mNewValue = accountsreceivable.mPrNo.ToString();
                audits.Add(tempData);
            }

            // A change to remarks alone yields exactly one record labelled remarks, with the full
            // old and new text as the two values.
            if (accountsreceivable.mRemarks != accountsreceivableOld.mRemarks)
            {
                tempData = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref tempData, accountsreceivable);

                tempData.mField = "remarks";
                tempData.mOldValue = accountsreceivableOld.mRemarks.ToString();
                tempData.mNewValue = accountsreceivable.mRemarks.ToString();
                audits.Add(tempData);
            }

            // payee_account_id is checked independently of payee_information above. A payee edit
            // gives one or two records, depending on which of the two members actually differ.
            if (accountsreceivable.mPayeeAccountId != accountsreceivableOld.mPayeeAccountId)
            {
                tempData = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref tempData, accountsreceivable);

                tempData.mField = "payee_account_id";
                tempData.mOldValue = accountsreceivableOld.mPayeeAccountId.ToString();
                tempData.mNewValue = accountsreceivable.mPayeeAccountId.ToString();
                audits.Add(tempData);
            }

            // ewt_account_id and ewt_rate are separate checks. Changing the account without the
            // rate records only ewt_account_id.
            if (accountsreceivable.mEwtAccountId != accountsreceivableOld.mEwtAccountId)
            {
                tempData = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref tempData, accountsreceivable);

                tempData.mField = "ewt_account_id";
                tempData.mOldValue = accountsreceivableOld.mEwtAccountId.ToString();
                tempData.mNewValue = accountsreceivable.mEwtAccountId.ToString();
                audits.Add(tempData);
            }

            // Only a difference under != counts as a change. If the rate went from 1 to 1.5, the
            // record would hold "1" and "1.5", in whatever form the field type's ToString() gives
            // them.
            if (accountsreceivable.mEwtRate != accountsreceivableOld.mEwtRate)
            {
                tempData = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref tempData, accountsreceivable);

                tempData.mField = "ewt_rate";
                tempData.mOldValue = accountsreceivableOld.mEwtRate.ToString();
                tempData.mNewValue = accountsreceivable.mEwtRate.ToString();
                audits.Add(tempData);
            }

            // A changed discount id is recorded as the id text only; no discount details are
            // looked up here.
            if (accountsreceivable.mDiscountId != accountsreceivableOld.mDiscountId)
            {
                tempData = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref tempData, accountsreceivable);

                tempData.mField = "discount_id";
                tempData.mOldValue = accountsreceivableOld.mDiscountId.ToString();
                tempData.mNewValue = accountsreceivable.mDiscountId.ToString();
                audits.Add(tempData);
            }

            // The signatory groups that follow (prepared, validated, cancelled, posted, checked,
            // approved) keep the person and the date as separate members. The posted, checked and
            // approved groups also have a designation. Each member is checked on its own, so an
            // edit that sets both a person and a date yields two records.
            if (accountsreceivable.mPreaparedBy != accountsreceivableOld.mPreaparedBy)
            {
                tempData = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref tempData, accountsreceivable);

                // The label keeps the same spelling as the member, preapared_by. Editing the
                // string changes the label on the records produced from then on.
                tempData.mField = "preapared_by";
                tempData.mOldValue = accountsreceivableOld.mPreaparedBy.ToString();
                tempData.mNewValue = accountsreceivable.mPreaparedBy.ToString();
                audits.Add(tempData);
            }

            if (accountsreceivable.mPreaparedByDate != accountsreceivableOld.mPreaparedByDate)
            {
                tempData = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref tempData, accountsreceivable);

                tempData.mField = "preapared_by_date";
                tempData.mOldValue = accountsreceivableOld.mPreaparedByDate.ToString();
                tempData.mNewValue = accountsreceivable.mPreaparedByDate.ToString();
                audits.Add(tempData);
            }

            // validate_by and validate_by_date follow the same pattern as the prepared pair: one
            // record per member that differs.
            if (accountsreceivable.mValidateBy != accountsreceivableOld.mValidateBy)
            {
                tempData = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref tempData, accountsreceivable);

                tempData.mField = "validate_by";
                tempData.mOldValue = accountsreceivableOld.mValidateBy.ToString();
                tempData.mNewValue = accountsreceivable.mValidateBy.ToString();
                audits.Add(tempData);
            }

            if (accountsreceivable.mValidateByDate != accountsreceivableOld.mValidateByDate)
            {
                tempData = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref tempData, accountsreceivable);

                tempData.mField = "validate_by_date";
                tempData.mOldValue = accountsreceivableOld.mValidateByDate.ToString();
                tempData.mNewValue = accountsreceivable.mValidateByDate.ToString();
                audits.Add(tempData);
            }

            // cancelled_by, cancelled_date and cancelled_remarks are not tied together here.
            // Changing only the remarks still yields a single record.
            if (accountsreceivable.mCancelledBy != accountsreceivableOld.mCancelledBy)
            {
                tempData = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref tempData, accountsreceivable);

                tempData.mField = "cancelled_by";
                tempData.mOldValue = accountsreceivableOld.mCancelledBy.ToString();
                tempData.mNewValue = accountsreceivable.mCancelledBy.ToString();
                audits.Add(tempData);
            }

            if (accountsreceivable.mCancelledDate != accountsreceivableOld.mCancelledDate)
            {
                tempData = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref tempData, accountsreceivable);

                tempData.mField = "cancelled_date";
                tempData.mOldValue = accountsreceivableOld.mCancelledDate.ToString();
                tempData.mNewValue = accountsreceivable.mCancelledDate.ToString();
                audits.Add(tempData);
            }

            if (accountsreceivable.mCancelledRemarks != accountsreceivableOld.mCancelledRemarks)
            {
                tempData = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref tempData, accountsreceivable);

                tempData.mField = "cancelled_remarks";
                tempData.mOldValue = accountsreceivableOld.mCancelledRemarks.ToString();
                tempData.mNewValue = accountsreceivable.mCancelledRemarks.ToString();
                audits.Add(tempData);
            }

            // vatable and vatable_account_id are separate checks. Turning vatable on without
            // choosing an account records only the vatable change.
            if (accountsreceivable.mVatable != accountsreceivableOld.mVatable)
            {
                tempData = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref tempData, accountsreceivable);

                tempData.mField = "vatable";
                tempData.mOldValue = accountsreceivableOld.mVatable.ToString();
                tempData.mNewValue = accountsreceivable.mVatable.ToString();
                audits.Add(tempData);
            }

            if (accountsreceivable.mVatableAccountId != accountsreceivableOld.mVatableAccountId)
            {
                tempData = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref tempData, accountsreceivable);

                tempData.mField = "vatable_account_id";
                tempData.mOldValue = accountsreceivableOld.mVatableAccountId.ToString();
                tempData.mNewValue = accountsreceivable.mVatableAccountId.ToString();
                audits.Add(tempData);
            }

            // A change of transaction book is logged like any other id, with both ids as text.
            if (accountsreceivable.mTransactionBookId != accountsreceivableOld.mTransactionBookId)
            {
                tempData = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref tempData, accountsreceivable);

                tempData.mField = "transaction_book_id";
                tempData.mOldValue = accountsreceivableOld.mTransactionBookId.ToString();
                tempData.mNewValue = accountsreceivable.mTransactionBookId.ToString();
                audits.Add(tempData);
            }

            // sawt_transaction is audited the same way; its old and new text come straight from
            // ToString().
            if (accountsreceivable.mSawtTransaction != accountsreceivableOld.mSawtTransaction)
            {
                tempData = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref tempData, accountsreceivable);

                tempData.mField = "sawt_transaction";
                tempData.mOldValue = accountsreceivableOld.mSawtTransaction.ToString();
                tempData.mNewValue = accountsreceivable.mSawtTransaction.ToString();
                audits.Add(tempData);
            }

            // tax_rate is compared separately from ewt_rate, so changing both rates in one edit
            // yields two records: ewt_rate first, tax_rate later.
            if (accountsreceivable.mTaxRate != accountsreceivableOld.mTaxRate)
            {
                tempData = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref tempData, accountsreceivable);

                tempData.mField = "tax_rate";
                tempData.mOldValue = accountsreceivableOld.mTaxRate.ToString();
                tempData.mNewValue = accountsreceivable.mTaxRate.ToString();
                audits.Add(tempData);
            }

            // sales_type is recorded as the text its ToString() yields.
            if (accountsreceivable.mSalesType != accountsreceivableOld.mSalesType)
            {
                tempData = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref tempData, accountsreceivable);

                tempData.mField = "sales_type";
                tempData.mOldValue = accountsreceivableOld.mSalesType.ToString();
                tempData.mNewValue = accountsreceivable.mSalesType.ToString();
                audits.Add(tempData);
            }

            // atc_code_id is compared as an id only; the code it points to is not read.
            if (accountsreceivable.mAtcCodeId != accountsreceivableOld.mAtcCodeId)
            {
                tempData = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref tempData, accountsreceivable);

                tempData.mField = "atc_code_id";
                tempData.mOldValue = accountsreceivableOld.mAtcCodeId.ToString();
                tempData.mNewValue = accountsreceivable.mAtcCodeId.ToString();
                audits.Add(tempData);
            }

            // The posted, checked and approved groups each have three members: person, date and
            // designation. Filling in all three for one step produces three records in that order.
            if (accountsreceivable.mPostedBy != accountsreceivableOld.mPostedBy)
            {
                tempData = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref tempData, accountsreceivable);

                tempData.mField = "posted_by";
                tempData.mOldValue = accountsreceivableOld.mPostedBy.ToString();
                tempData.mNewValue = accountsreceivable.mPostedBy.ToString();
                audits.Add(tempData);
            }

            if (accountsreceivable.mPostedByDate != accountsreceivableOld.mPostedByDate)
            {
                tempData = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref tempData, accountsreceivable);

                tempData.mField = "posted_by_date";
                tempData.mOldValue = accountsreceivableOld.mPostedByDate.ToString();
                tempData.mNewValue = accountsreceivable.mPostedByDate.ToString();
                audits.Add(tempData);
            }

            if (accountsreceivable.mPostedByDesignation != accountsreceivableOld.mPostedByDesignation)
            {
                tempData = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref tempData, accountsreceivable);

                tempData.mField = "posted_by_designation";
                tempData.mOldValue = accountsreceivableOld.mPostedByDesignation.ToString();
                tempData.mNewValue = accountsreceivable.mPostedByDesignation.ToString();
                audits.Add(tempData);
            }

            if (accountsreceivable.mCheckedBy != accountsreceivableOld.mCheckedBy)
            {
                tempData = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref tempData, accountsreceivable);

                tempData.mField = "checked_by";
                tempData.mOldValue = accountsreceivableOld.mCheckedBy.ToString();
                tempData.mNewValue = accountsreceivable.mCheckedBy.ToString();
                audits.Add(tempData);
            }

            if (accountsreceivable.mCheckedByDate != accountsreceivableOld.mCheckedByDate)
            {
                tempData = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref tempData, accountsreceivable);

                tempData.mField = "checked_by_date";
                tempData.mOldValue = accountsreceivableOld.mCheckedByDate.ToString();
                tempData.mNewValue = accountsreceivable.mCheckedByDate.ToString();
                audits.Add(tempData);
            }

            if (accountsreceivable.mCheckedByDesignation != accountsreceivableOld.mCheckedByDesignation)
            {
                tempData = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref tempData, accountsreceivable);

                tempData.mField = "checked_by_designation";
                tempData.mOldValue = accountsreceivableOld.mCheckedByDesignation.ToString();
                tempData.mNewValue = accountsreceivable.mCheckedByDesignation.ToString();
                audits.Add(tempData);
            }

            if (accountsreceivable.mApprovedBy != accountsreceivableOld.mApprovedBy)
            {
                tempData = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref tempData, accountsreceivable);

                tempData.mField = "approved_by";
                tempData.mOldValue = accountsreceivableOld.mApprovedBy.ToString();
                tempData.mNewValue = accountsreceivable.mApprovedBy.ToString();
                audits.Add(tempData);
            }

            if (accountsreceivable.mApprovedByDate != accountsreceivableOld.mApprovedByDate)
            {
                tempData = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref tempData, accountsreceivable);

                tempData.mField = "approved_by_date";
                tempData.mOldValue = accountsreceivableOld.mApprovedByDate.ToString();
                tempData.mNewValue = accountsreceivable.mApprovedByDate.ToString();
                audits.Add(tempData);
            }

            if (accountsreceivable.mApprovedByDesignation != accountsreceivableOld.mApprovedByDesignation)
            {
                tempData = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref tempData, accountsreceivable);

                tempData.mField = "approved_by_designation";
                tempData.mOldValue = accountsreceivableOld.mApprovedByDesignation.ToString();
                tempData.mNewValue = accountsreceivable.mApprovedByDesignation.ToString();
                audits.Add(tempData);
            }

            // Currency and its rate are separate checks. Switching currency and entering its rate
            // in one edit gives two records, currency_id then currency_rate.
            if (accountsreceivable.mCurrencyId != accountsreceivableOld.mCurrencyId)
            {
                tempData = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref tempData, accountsreceivable);

                tempData.mField = "currency_id";
                tempData.mOldValue = accountsreceivableOld.mCurrencyId.ToString();
                tempData.mNewValue = accountsreceivable.mCurrencyId.ToString();
                audits.Add(tempData);
            }

            if (accountsreceivable.mCurrencyRate != accountsreceivableOld.mCurrencyRate)
            {
                tempData = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref tempData, accountsreceivable);

                tempData.mField = "currency_rate";
                tempData.mOldValue = accountsreceivableOld.mCurrencyRate.ToString();
                tempData.mNewValue = accountsreceivable.mCurrencyRate.ToString();
                audits.Add(tempData);
            }
            // audits is assigned once and never reassigned, so the result is never null. Callers
            // can iterate it directly, even when no field changed.
            return audits;
        }

        /// <summary>
        /// Fills the members that every record shares. The user name and row id come from the copy
        /// passed in, which Audit always sets to the new copy. The table id is the fixed
        /// qaQt_AccountsReceivable member of Tables, and the action is always NotApplicable. The
        /// audit parameter is passed by ref but is only written to, never reassigned, so the
        /// caller's variable still refers to the same instance afterwards.
        /// </summary>
        private static void LoadCommonData(ref Vellaza.Pelnonix.BusinessEntities.Audit audit, Vellaza.Pelnonix.BusinessEntities.AccountsReceivable accountsreceivable)
        {
            audit.mUserFullName = accountsreceivable.mUserFullName;
            // The enum member is cast to int before it is stored in mTableId. The helper for
            // cancelled entries uses a different Tables member here.
            audit.mTableId = (int)BusinessEntities.Tables.qaQt_AccountsReceivable;
            audit.mRowId = accountsreceivable.mId;
            audit.mAction = (int)Vellaza.Pelnonix.BusinessEntities.Enums.AuditAction.NotApplicable;
        }
    }
}
