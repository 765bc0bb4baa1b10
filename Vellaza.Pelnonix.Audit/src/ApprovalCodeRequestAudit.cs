/*
 * Audits an approval code request by comparing a new copy against an old one. Audit checks six
 * fields in order: approval code id, user full name, creation date, code, code confirmation and
 * remarks. It adds one entry per mismatch, each labelled by LoadCommonData and carrying the column
 * name with both values as text. The entries are returned in a single AuditCollection.
 */
namespace Vellaza.Pelnonix.Audit
{
  using Inventory = Vellaza.Pelnonix.BusinessEntities.Inventory;
  using BusinessEntities= Vellaza.Pelnonix.BusinessEntities;
  
  public class ApprovalCodeRequestAudit
  {
    /// <summary>
    /// Compare approvalcoderequest from approvalcoderequestOld and returns their difference
    /// </summary>
    public static Vellaza.Pelnonix.BusinessEntities.AuditCollection Audit(Vellaza.Pelnonix.BusinessEntities.ApprovalCodeRequest approvalcoderequest,   Vellaza.Pelnonix.BusinessEntities.ApprovalCodeRequest approvalcoderequestOld  ) {
      Vellaza.Pelnonix.BusinessEntities.AuditCollection oAuditCollection = new Vellaza.Pelnonix.BusinessEntities.AuditCollection();
      Vellaza.Pelnonix.BusinessEntities.Audit oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
       if(approvalcoderequest.mApprovalCodeId!= approvalcoderequestOld.mApprovalCodeId ){
      oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
      LoadCommonData(ref oAudit,approvalcoderequest);
      oAudit.mField = "approval_code_id";
      oAudit.mOldValue = approvalcoderequestOld.mApprovalCodeId.ToString();
      oAudit.mNewValue = approvalcoderequest.mApprovalCodeId.ToString();
      oAuditCollection.Add(oAudit);
      }
       // Because LoadCommonData also copies mUserFullName from the new object, the user_full_name
       // entry is labelled with the new name. A change from "A" to "B" is therefore recorded under
       // user "B", with old "A" and new "B".
       if(approvalcoderequest.mUserFullName != approvalcoderequestOld.mUserFullName ){
      oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
      LoadCommonData(ref oAudit,approvalcoderequest);
      oAudit.mField = "user_full_name";
      oAudit.mOldValue = approvalcoderequestOld.mUserFullName.ToString();
      oAudit.mNewValue = approvalcoderequest.mUserFullName.ToString();
      oAuditCollection.Add(oAudit);
      }
       // Even the creation date is audited. Its text form comes from the value's own ToString, so
       // the recorded string follows that method's formatting.
       if(approvalcoderequest.mDateCreated != approvalcoderequestOld.mDateCreated ){
      oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
      LoadCommonData(ref oAudit,approvalcoderequest);
      oAudit.mField = "date_created";
      oAudit.mOldValue = approvalcoderequestOld.mDateCreated.ToString();
      oAudit.mNewValue = approvalcoderequest.mDateCreated.ToString();
      oAuditCollection.Add(oAudit);
      }
       if(approvalcoderequest.mCode != approvalcoderequestOld.mCode ){
      oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
      LoadCommonData(ref oAudit,approvalcoderequest);
      oAudit.mField = "code";
      oAudit.mOldValue = approvalcoderequestOld.mCode.ToString();
      oAudit.mNewValue = approvalcoderequest.mCode.ToString();
      oAuditCollection.Add(oAudit);
      }
       if(approvalcoderequest.mCodeConfirm != approvalcoderequestOld.mCodeConfirm ){
      oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
      LoadCommonData(ref oAudit,approvalcoderequest);
      oAudit.mField = "code_confirm";
      oAudit.mOldValue = approvalcoderequestOld.mCodeConfirm.ToString();
      oAudit.mNewValue = approvalcoderequest.mCodeConfirm.ToString();
      oAuditCollection.Add(oAudit);
      }
       if(approvalcoderequest.mRemarks != approvalcoderequestOld.mRemarks ){
      oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
      LoadCommonData(ref oAudit,approvalcoderequest);
      oAudit.mField = "remarks";
      // Remarks are converted with System.Convert.ToString rather than a ToString call on the
      // value. That conversion does not throw when a remark is null.
      oAudit.mOldValue = System.Convert.ToString(approvalcoderequestOld.mRemarks);
      oAudit.mNewValue = System.Convert.ToString(approvalcoderequest.mRemarks);
      oAuditCollection.Add(oAudit);
      }
      return oAuditCollection;
    }
    /// <summary>
    /// Load approvalcoderequest common data  
    /// </summary>
    private static void LoadCommonData(ref Vellaza.Pelnonix.BusinessEntities.Audit oAudit,Vellaza.Pelnonix.BusinessEntities.ApprovalCodeRequest approvalcoderequest){
      oAudit.mUserFullName= approvalcoderequest.mUserFullName;
      oAudit.mTableId =(int)Vellaza.Pelnonix.Tables.APPROVAL_CODE_REQUEST;
      oAudit.mRowId = approvalcoderequest.mId;
      oAudit.mAction = Vellaza.Pelnonix.AUDIT.UPDATE ;
    }
	}
}
