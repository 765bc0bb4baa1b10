/*
 * Compares an edited petty cash voucher detail line with its stored copy and returns one audit
 * entry per changed member. Five members are checked in order. Each difference gets a fresh entry,
 * the shared user, table, row and action data from LoadCommonData, a column label, and both values
 * as text.
 */
namespace Vellaza.Pelnonix.Audit
{
  public class PettyCashVoucherDetailAudit
  {

    /// <summary>
    /// Neither argument may be null, as both are read in every check.
    /// </summary>
    public static Vellaza.Pelnonix.BusinessEntities.AuditCollection Audit(
        Vellaza.Pelnonix.BusinessEntities.PettyCashVoucherDetail pettycashvoucherdetail, 
        Vellaza.Pelnonix.BusinessEntities.PettyCashVoucherDetail pettycashvoucherdetailOld)
    {

      Vellaza.Pelnonix.BusinessEntities.AuditCollection oAuditCollection = new Vellaza.Pelnonix.BusinessEntities.AuditCollection();
      Vellaza.Pelnonix.BusinessEntities.Audit oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();

      // A changed parent voucher id is logged like any other member: one update entry for this
      // detail row, holding both ids as text.
      if (pettycashvoucherdetail.mPettyCashVoucherId != pettycashvoucherdetailOld.mPettyCashVoucherId)
      {
        oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
        LoadCommonData(ref oAudit, pettycashvoucherdetail);
        oAudit.mField = "petty_cash_voucher_id";
        oAudit.mOldValue = pettycashvoucherdetailOld.mPettyCashVoucherId.ToString();
        oAudit.mNewValue = pettycashvoucherdetail.mPettyCashVoucherId.ToString();
        oAuditCollection.Add(oAudit);
      }
      if (pettycashvoucherdetail.mChartOfAccountId != pettycashvoucherdetailOld.mChartOfAccountId)
      {
        oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
        LoadCommonData(ref oAudit, pettycashvoucherdetail);
        oAudit.mField = "chart_of_account_id";
        oAudit.mOldValue = pettycashvoucherdetailOld.mChartOfAccountId.ToString();
        oAudit.mNewValue = pettycashvoucherdetail.mChartOfAccountId.ToString();
        oAuditCollection.Add(oAudit);
      }
      if (pettycashvoucherdetail.mNormalBalance != pettycashvoucherdetailOld.mNormalBalance)
      {
        oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
        LoadCommonData(ref oAudit, pettycashvoucherdetail);
        oAudit.mField = "normal_balance";
        oAudit.mOldValue = pettycashvoucherdetailOld.mNormalBalance.ToString();
        oAudit.mNewValue = pettycashvoucherdetail.mNormalBalance.ToString();
        oAuditCollection.Add(oAudit);
      }
      if (pettycashvoucherdetail.mRemarks != pettycashvoucherdetailOld.mRemarks)
      {
        oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
        LoadCommonData(ref oAudit, pettycashvoucherdetail);
        oAudit.mField = "remarks";
        oAudit.mOldValue = pettycashvoucherdetailOld.mRemarks.ToString();
        oAudit.mNewValue = pettycashvoucherdetail.mRemarks.ToString();
        oAuditCollection.Add(oAudit);
      }
      // Example: an amount going from 100 to 150 gives field amount, old value "100" and new value
      // "150"; the text follows the member type's default ToString format.
      if (pettycashvoucherdetail.mAmount != pettycashvoucherdetailOld.mAmount)
      {
        oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
        LoadCommonData(ref oAudit, pettycashvoucherdetail);
        oAudit.mField = "amount";
        oAudit.mOldValue = pettycashvoucherdetailOld.mAmount.ToString();
        oAudit.mNewValue = pettycashvoucherdetail.mAmount.ToString();
        oAuditCollection.Add(oAudit);
      }





      // Empty when none of the five members changed.
      return oAuditCollection;

    }


    /// <summary>
    /// Uses the edited line's user name and row id, so the detail row's own id, not its voucher id,
    /// identifies the audited row; the table is qaQt_PettyCashVoucherDetail.
    /// </summary>
    private static void LoadCommonData(ref Vellaza.Pelnonix.BusinessEntities.Audit audit, Vellaza.Pelnonix.BusinessEntities.PettyCashVoucherDetail pettycashvoucherdetail)
    {
      audit.mUserFullName = pettycashvoucherdetail.mUserFullName;
      audit.mTableId = (int)BusinessEntities.Tables.qaQt_PettyCashVoucherDetail;
      audit.mRowId = pettycashvoucherdetail.mId;
      audit.mAction = (int)BusinessEntities.Enums.Action.Update;

    }
  }
}
