/*
 * Records which of four members of a cancelled petty cash voucher changed between an old and a new
 * copy. Audit compares them in a fixed order and builds one entry for each difference.
 * LoadCommonData stamps each entry with user, table, row and action before the label and the text
 * forms of both values are set.
 */
namespace Vellaza.Pelnonix.Audit
{
  public class PettyCashVoucherCancelledAudit
  {

    /// <summary>
    /// The first argument is the edited record and the second the stored one; neither may be null.
    /// Only date_created, encoded_by, reference_id and reverse_id are compared.
    /// </summary>
    public static Vellaza.Pelnonix.BusinessEntities.AuditCollection Audit(
        Vellaza.Pelnonix.BusinessEntities.PettyCashVoucherCancelled pettycashvouchercancelled, 
        Vellaza.Pelnonix.BusinessEntities.PettyCashVoucherCancelled pettycashvouchercancelledOld)
    {

      Vellaza.Pelnonix.BusinessEntities.AuditCollection oAuditCollection = new Vellaza.Pelnonix.BusinessEntities.AuditCollection();
      Vellaza.Pelnonix.BusinessEntities.Audit oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();

      // Example: a date created that differs between the copies yields one entry holding each
      // side's ToString text; identical copies return an empty collection.
      if (pettycashvouchercancelled.mDateCreated != pettycashvouchercancelledOld.mDateCreated)
      {
        oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
        LoadCommonData(ref oAudit, pettycashvouchercancelled);
        oAudit.mField = "date_created";
        oAudit.mOldValue = pettycashvouchercancelledOld.mDateCreated.ToString();
        oAudit.mNewValue = pettycashvouchercancelled.mDateCreated.ToString();
        oAuditCollection.Add(oAudit);
      }
      if (pettycashvouchercancelled.mEncodedBy != pettycashvouchercancelledOld.mEncodedBy)
      {
        oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
        LoadCommonData(ref oAudit, pettycashvouchercancelled);
        oAudit.mField = "encoded_by";
        oAudit.mOldValue = pettycashvouchercancelledOld.mEncodedBy.ToString();
        oAudit.mNewValue = pettycashvouchercancelled.mEncodedBy.ToString();
        oAuditCollection.Add(oAudit);
      }
      if (pettycashvouchercancelled.mReferenceId != pettycashvouchercancelledOld.mReferenceId)
      {
        oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
        LoadCommonData(ref oAudit, pettycashvouchercancelled);
        oAudit.mField = "reference_id";
        oAudit.mOldValue = pettycashvouchercancelledOld.mReferenceId.ToString();
        oAudit.mNewValue = pettycashvouchercancelled.mReferenceId.ToString();
        oAuditCollection.Add(oAudit);
      }
      if (pettycashvouchercancelled.mReverseId != pettycashvouchercancelledOld.mReverseId)
      {
        oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
        LoadCommonData(ref oAudit, pettycashvouchercancelled);
        oAudit.mField = "reverse_id";
        oAudit.mOldValue = pettycashvouchercancelledOld.mReverseId.ToString();
        oAudit.mNewValue = pettycashvouchercancelled.mReverseId.ToString();
        oAuditCollection.Add(oAudit);
      }




      // Entries appear in the order the four checks run.
      return oAuditCollection;

    }


    /// <summary>
    /// Takes the user name and row id from the edited record and marks each entry as an update of
    /// the qaQt_PettyCashVoucherCancelled table, with table and action stored as integers.
    /// </summary>
    private static void LoadCommonData(ref Vellaza.Pelnonix.BusinessEntities.Audit audit, Vellaza.Pelnonix.BusinessEntities.PettyCashVoucherCancelled pettycashvouchercancelled)
    {
      audit.mUserFullName = pettycashvouchercancelled.mUserFullName;
      audit.mTableId = (int)BusinessEntities.Tables.qaQt_PettyCashVoucherCancelled;
      audit.mRowId = pettycashvouchercancelled.mId;
      audit.mAction = (int)BusinessEntities.Enums.Action.Update;

    }
  }
}
