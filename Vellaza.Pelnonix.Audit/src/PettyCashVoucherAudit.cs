/*
 * Builds an audit trail for an update to a petty cash voucher by comparing a new and an old copy
 * member by member. The public Audit method runs one check per audited member, in a fixed order.
 * For each member whose values differ, it creates one audit entry and lets LoadCommonData stamp
 * the shared user, table, row and action data onto it. It then records a column label and the old
 * and new values as text. The result holds one entry per changed member and is empty when nothing
 * changed.
 */
namespace Vellaza.Pelnonix.Audit
{
  /// <summary>
  /// Holds no fields, so every call works only on the two vouchers passed in.
  /// </summary>
  public class PettyCashVoucherAudit
  {

    /// <summary>
    /// Takes the edited voucher first and the stored voucher second. Swapping them swaps the old
    /// and new values in every entry and takes the user name and row id from the other object. Both
    /// arguments are read in every check, so neither may be null. Members not listed below are
    /// never compared, so a change to them produces no entry.
    /// </summary>
    public static Vellaza.Pelnonix.BusinessEntities.AuditCollection Audit(
        Vellaza.Pelnonix.BusinessEntities.PettyCashVoucher pettycashvoucher, 
        Vellaza.Pelnonix.BusinessEntities.PettyCashVoucher pettycashvoucherOld)
    {

      // Collects the entries in the order the checks below run, so the first changed member in
      // that order is always the first entry.
      Vellaza.Pelnonix.BusinessEntities.AuditCollection oAuditCollection = new Vellaza.Pelnonix.BusinessEntities.AuditCollection();
      Vellaza.Pelnonix.BusinessEntities.Audit oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();

      // Example: if the stored voucher has 3 here and the edited one has 5, one entry is added
      // with field company_names_id, old value "3" and new value "5"; equal values add nothing.
      if (pettycashvoucher.mCompanyNamesId != pettycashvoucherOld.mCompanyNamesId)
      {
        // A fresh Audit per change keeps each entry's field and values separate from those of the
        // other entries.
        oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
        // Fills the user, table, row and action from the edited voucher; the field name and values
        // are left for the lines that follow.
        LoadCommonData(ref oAudit, pettycashvoucher);
        // The label is a lowercase, underscore-separated name rather than the member name;
        // changing it changes what the stored entries say was edited.
        oAudit.mField = "company_names_id";
        // Old and new values are stored as ToString text, so each is kept in whatever format that
        // member's type produces by default.
        oAudit.mOldValue = pettycashvoucherOld.mCompanyNamesId.ToString();
        oAudit.mNewValue = pettycashvoucher.mCompanyNamesId.ToString();
        oAuditCollection.Add(oAudit);
      }
      if (pettycashvoucher.mBranchId != pettycashvoucherOld.mBranchId)
      {
        oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
        LoadCommonData(ref oAudit, pettycashvoucher);
        oAudit.mField = "branch_id";
        oAudit.mOldValue = pettycashvoucherOld.mBranchId.ToString();
        oAudit.mNewValue = pettycashvoucher.mBranchId.ToString();
        oAuditCollection.Add(oAudit);
      }
      if (pettycashvoucher.mPayeeInformation != pettycashvoucherOld.mPayeeInformation)
      {
        oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
        LoadCommonData(ref oAudit, pettycashvoucher);
        oAudit.mField = "payee_information";
        oAudit.mOldValue = pettycashvoucherOld.mPayeeInformation.ToString();
        oAudit.mNewValue = pettycashvoucher.mPayeeInformation.ToString();
        oAuditCollection.Add(oAudit);
      }
      // The remaining blocks repeat the same compare, stamp, label and add steps for one member
      // each; adding a member to the audit means adding one more block in this form.
      if (pettycashvoucher.mDateCreated != pettycashvoucherOld.mDateCreated)
      {
        oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
        LoadCommonData(ref oAudit, pettycashvoucher);
        oAudit.mField = "date_created";
        oAudit.mOldValue = pettycashvoucherOld.mDateCreated.ToString();
        oAudit.mNewValue = pettycashvoucher.mDateCreated.ToString();
        oAuditCollection.Add(oAudit);
      }
      if (pettycashvoucher.mInvoiceDate != pettycashvoucherOld.mInvoiceDate)
      {
        oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
        LoadCommonData(ref oAudit, pettycashvoucher);
        oAudit.mField = "invoice_date";
        oAudit.mOldValue = pettycashvoucherOld.mInvoiceDate.ToString();
        oAudit.mNewValue = pettycashvoucher.mInvoiceDate.ToString();
        oAuditCollection.Add(oAudit);
      }
      if (pettycashvoucher.mTrxNo != pettycashvoucherOld.mTrxNo)
      {
        oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
        LoadCommonData(ref oAudit, pettycashvoucher);
        oAudit.mField = "trx_no";
        oAudit.mOldValue = pettycashvoucherOld.mTrxNo.ToString();
        oAudit.mNewValue = pettycashvoucher.mTrxNo.ToString();
        oAuditCollection.Add(oAudit);
      }
      if (pettycashvoucher.mDrNo != pettycashvoucherOld.mDrNo)
      {
        oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
        LoadCommonData(ref oAudit, pettycashvoucher);
        oAudit.mField = "dr_no";
        oAudit.mOldValue = pettycashvoucherOld.mDrNo.ToString();
        oAudit.mNewValue = pettycashvoucher.mDrNo.ToString();
        oAuditCollection.Add(oAudit);
      }
      if (pettycashvoucher.mSiNo != pettycashvoucherOld.mSiNo)
      {
        oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
        LoadCommonData(ref oAudit, pettycashvoucher);
        oAudit.mField = "si_no";
        oAudit.mOldValue = pettycashvoucherOld.mSiNo.ToString();
        oAudit.mNewValue = pettycashvoucher.mSiNo.ToString();
        oAuditCollection.Add(oAudit);
      }
      if (pettycashvoucher.mRrNo != pettycashvoucherOld.mRrNo)
      {
        oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
        LoadCommonData(ref oAudit, pettycashvoucher);
        oAudit.mField = "rr_no";
        oAudit.mOldValue = pettycashvoucherOld.mRrNo.ToString();
        oAudit.mNewValue = pettycashvoucher.mRrNo.ToString();
        oAuditCollection.Add(oAudit);
      }
      if (pettycashvoucher.mPrNo != pettycashvoucherOld.mPrNo)
      {
        oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
        LoadCommonData(ref oAudit, pettycashvoucher);
        oAudit.mField = "pr_no";
        oAudit.mOldValue = pettycashvoucherOld.mPrNo.ToString();
        oAudit.mNewValue = pettycashvoucher.mPrNo.ToString();
        oAuditCollection.Add(oAudit);
      }
      if (pettycashvoucher.mRemarks != pettycashvoucherOld.mRemarks)
      {
        oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
        LoadCommonData(ref oAudit, pettycashvoucher);
        oAudit.mField = "remarks";
        oAudit.mOldValue = pettycashvoucherOld.mRemarks.ToString();
        oAudit.mNewValue = pettycashvoucher.mRemarks.ToString();
        oAuditCollection.Add(oAudit);
      }
      if (pettycashvoucher.mPayeeAccountId != pettycashvoucherOld.mPayeeAccountId)
      {
        oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
        LoadCommonData(ref oAudit, pettycashvoucher);
        oAudit.mField = "payee_account_id";
        oAudit.mOldValue = pettycashvoucherOld.mPayeeAccountId.ToString();
        oAudit.mNewValue = pettycashvoucher.mPayeeAccountId.ToString();
        oAuditCollection.Add(oAudit);
      }
      // Each person member and its matching date member are checked separately, so editing both
      // adds two entries, not one.
      if (pettycashvoucher.mPreparedBy != pettycashvoucherOld.mPreparedBy)
      {
        oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
        LoadCommonData(ref oAudit, pettycashvoucher);
        oAudit.mField = "prepared_by";
        oAudit.mOldValue = pettycashvoucherOld.mPreparedBy.ToString();
        oAudit.mNewValue = pettycashvoucher.mPreparedBy.ToString();
        oAuditCollection.Add(oAudit);
      }
      if (pettycashvoucher.mPreparedByDate != pettycashvoucherOld.mPreparedByDate)
      {
        oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
        LoadCommonData(ref oAudit, pettycashvoucher);
        oAudit.mField = "prepared_by_date";
        oAudit.mOldValue = pettycashvoucherOld.mPreparedByDate.ToString();
        oAudit.mNewValue = pettycashvoucher.mPreparedByDate.ToString();
        oAuditCollection.Add(oAudit);
      }
      if (pettycashvoucher.mValidateBy != pettycashvoucherOld.mValidateBy)
      {
        oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
        LoadCommonData(ref oAudit, pettycashvoucher);
        oAudit.mField = "validate_by";
        oAudit.mOldValue = pettycashvoucherOld.mValidateBy.ToString();
        oAudit.mNewValue = pettycashvoucher.mValidateBy.ToString();
        oAuditCollection.Add(oAudit);
      }
      if (pettycashvoucher.mValidateByDate != pettycashvoucherOld.mValidateByDate)
      {
        oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
        LoadCommonData(ref oAudit, pettycashvoucher);
        oAudit.mField = "validate_by_date";
        oAudit.mOldValue = pettycashvoucherOld.mValidateByDate.ToString();
        oAudit.mNewValue = pettycashvoucher.mValidateByDate.ToString();
        oAuditCollection.Add(oAudit);
      }
      if (pettycashvoucher.mCancelledBy != pettycashvoucherOld.mCancelledBy)
      {
        oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
        LoadCommonData(ref oAudit, pettycashvoucher);
        oAudit.mField = "cancelled_by";
        oAudit.mOldValue = pettycashvoucherOld.mCancelledBy.ToString();
        oAudit.mNewValue = pettycashvoucher.mCancelledBy.ToString();
        oAuditCollection.Add(oAudit);
      }
      if (pettycashvoucher.mCancelledDate != pettycashvoucherOld.mCancelledDate)
      {
        oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
        LoadCommonData(ref oAudit, pettycashvoucher);
        oAudit.mField = "cancelled_date";
        oAudit.mOldValue = pettycashvoucherOld.mCancelledDate.ToString();
        oAudit.mNewValue = pettycashvoucher.mCancelledDate.ToString();
        oAuditCollection.Add(oAudit);
      }
      if (pettycashvoucher.mCancelledRemarks != pettycashvoucherOld.mCancelledRemarks)
      {
        oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
        LoadCommonData(ref oAudit, pettycashvoucher);
        oAudit.mField = "cancelled_remarks";
        oAudit.mOldValue = pettycashvoucherOld.mCancelledRemarks.ToString();
        oAudit.mNewValue = pettycashvoucher.mCancelledRemarks.ToString();
        oAuditCollection.Add(oAudit);
      }
      if (pettycashvoucher.mTransactionBookId != pettycashvoucherOld.mTransactionBookId)
      {
        oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
        LoadCommonData(ref oAudit, pettycashvoucher);
        oAudit.mField = "transaction_book_id";
        oAudit.mOldValue = pettycashvoucherOld.mTransactionBookId.ToString();
        oAudit.mNewValue = pettycashvoucher.mTransactionBookId.ToString();
        oAuditCollection.Add(oAudit);
      }
      if (pettycashvoucher.mPurchasesType != pettycashvoucherOld.mPurchasesType)
      {
        oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
        LoadCommonData(ref oAudit, pettycashvoucher);
        oAudit.mField = "purchases_type";
        oAudit.mOldValue = pettycashvoucherOld.mPurchasesType.ToString();
        oAudit.mNewValue = pettycashvoucher.mPurchasesType.ToString();
        oAuditCollection.Add(oAudit);
      }
      // Last check: a change here always becomes the final entry of the collection.
      if (pettycashvoucher.mPostingType != pettycashvoucherOld.mPostingType)
      {
        oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
        LoadCommonData(ref oAudit, pettycashvoucher);
        oAudit.mField = "posting_type";
        oAudit.mOldValue = pettycashvoucherOld.mPostingType.ToString();
        oAudit.mNewValue = pettycashvoucher.mPostingType.ToString();
        oAuditCollection.Add(oAudit);
      }







      // An empty collection means none of the audited members changed.
      return oAuditCollection;

    }


    /// <summary>
    /// Shared by every branch of Audit. It takes the user name and row id from the edited voucher
    /// passed in, so all entries of one call carry the same user, table, row and action.
    /// </summary>
    private static void LoadCommonData(ref Vellaza.Pelnonix.BusinessEntities.Audit audit, Vellaza.Pelnonix.BusinessEntities.PettyCashVoucher pettycashvoucher)
    {
      audit.mUserFullName = pettycashvoucher.mUserFullName;
      // The table is fixed to qaQt_PettyCashVoucher, stored as its integer value, so entries from
      // this class can be told apart from those of other tables.
      audit.mTableId = (int)BusinessEntities.Tables.qaQt_PettyCashVoucher;
      // The row id comes from the edited voucher; the old copy's id is never read, so both copies
      // are expected to describe the same row.
      audit.mRowId = pettycashvoucher.mId;
      // Every entry is marked as an update; this class records no inserts or deletes.
      audit.mAction = (int)BusinessEntities.Enums.Action.Update;

    }
  }
}
