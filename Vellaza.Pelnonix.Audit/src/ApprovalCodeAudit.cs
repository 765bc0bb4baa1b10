/*
 * Compares a new and an old approval code on name and then remarks. It returns one labelled UPDATE
 * entry per field that differs, collected in an AuditCollection.
 */
namespace Vellaza.Pelnonix.Audit
{
  using Inventory = Vellaza.Pelnonix.BusinessEntities.Inventory;
  using BusinessEntities= Vellaza.Pelnonix.BusinessEntities;
  
  public class ApprovalCodeAudit
  {
    /// <summary>
    /// Compare approvalcode from approvalcodeOld and returns their difference
    /// </summary>
    public static Vellaza.Pelnonix.BusinessEntities.AuditCollection Audit(Vellaza.Pelnonix.BusinessEntities.ApprovalCode approvalcode,   Vellaza.Pelnonix.BusinessEntities.ApprovalCode approvalcodeOld  ) {
      Vellaza.Pelnonix.BusinessEntities.AuditCollection oAuditCollection = new Vellaza.Pelnonix.BusinessEntities.AuditCollection();
      Vellaza.Pelnonix.BusinessEntities.Audit oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
       // Both values of name are turned into text with ToString, unlike remarks below.
       if(approvalcode.mName != approvalcodeOld.mName ){
      oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
      LoadCommonData(ref oAudit,approvalcode);
      oAudit.mField = "name";
      oAudit.mOldValue = approvalcodeOld.mName.ToString();
      oAudit.mNewValue = approvalcode.mName.ToString();
      oAuditCollection.Add(oAudit);
      }
       if(approvalcode.mRemarks != approvalcodeOld.mRemarks ){
      oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
      LoadCommonData(ref oAudit,approvalcode);
      oAudit.mField = "remarks";
      // A null remark is recorded as empty text, so a change from null to "ok" is stored as old ""
      // and new "ok". The comparison above uses the raw values, so null versus "" still counts as
      // a change and produces an entry with both sides empty.
      oAudit.mOldValue = (approvalcodeOld.mRemarks ?? string.Empty).ToString();
      oAudit.mNewValue = (approvalcode.mRemarks ?? string.Empty).ToString();
      oAuditCollection.Add(oAudit);
      }
      return oAuditCollection;
    }
    /// <summary>
    /// Load approvalcode common data  
    /// </summary>
    private static void LoadCommonData(ref Vellaza.Pelnonix.BusinessEntities.Audit oAudit,Vellaza.Pelnonix.BusinessEntities.ApprovalCode approvalcode){
      oAudit.mUserFullName= approvalcode.mUserFullName;
      oAudit.mTableId =(int)Vellaza.Pelnonix.Tables.APPROVAL_CODE;
      oAudit.mRowId = approvalcode.mId;
      oAudit.mAction = Vellaza.Pelnonix.AUDIT.UPDATE ;
    }
	}
}
