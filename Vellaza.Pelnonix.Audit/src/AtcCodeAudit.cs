/*
 * Lists the fields of an ATC code that differ between a new and an old copy. Audit checks name,
 * remarks and percentage in that order. For each difference it adds an UPDATE entry, labelled by
 * LoadCommonData, with the column name and both values as text. The entries are returned together
 * in an AuditCollection.
 */
namespace Vellaza.Pelnonix.Audit
{
  using Inventory = Vellaza.Pelnonix.BusinessEntities.Inventory;
  using BusinessEntities= Vellaza.Pelnonix.BusinessEntities;
  
  public class AtcCodeAudit
  {
    /// <summary>
    /// Compare atccode from atccodeOld and returns their difference
    /// </summary>
    public static Vellaza.Pelnonix.BusinessEntities.AuditCollection Audit(Vellaza.Pelnonix.BusinessEntities.AtcCode atccode,   Vellaza.Pelnonix.BusinessEntities.AtcCode atccodeOld  ) {
      Vellaza.Pelnonix.BusinessEntities.AuditCollection oAuditCollection = new Vellaza.Pelnonix.BusinessEntities.AuditCollection();
      Vellaza.Pelnonix.BusinessEntities.Audit oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
       if(atccode.mName != atccodeOld.mName ){
      oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
      LoadCommonData(ref oAudit,atccode);
      oAudit.mField = "name";
      oAudit.mOldValue = atccodeOld.mName.ToString();
      oAudit.mNewValue = atccode.mName.ToString();
      oAuditCollection.Add(oAudit);
      }
       if(atccode.mRemarks != atccodeOld.mRemarks ){
      oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
      LoadCommonData(ref oAudit,atccode);
      oAudit.mField = "remarks";
      oAudit.mOldValue = atccodeOld.mRemarks.ToString();
      oAudit.mNewValue = atccode.mRemarks.ToString();
      oAuditCollection.Add(oAudit);
      }
       // The percentage is stored as whatever text its ToString produces. Any rounding or
       // formatting in that output is what appears in the log.
       if(atccode.mPercentage!= atccodeOld.mPercentage ){
      oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
      LoadCommonData(ref oAudit,atccode);
      oAudit.mField = "percentage";
      oAudit.mOldValue = atccodeOld.mPercentage.ToString();
      oAudit.mNewValue = atccode.mPercentage.ToString();
      oAuditCollection.Add(oAudit);
      }
      return oAuditCollection;
    }
    /// <summary>
    /// Load atccode common data  
    /// </summary>
    private static void LoadCommonData(ref Vellaza.Pelnonix.BusinessEntities.Audit oAudit,Vellaza.Pelnonix.BusinessEntities.AtcCode atccode){
      oAudit.mUserFullName= atccode.mUserFullName;
      oAudit.mTableId =(int)Vellaza.Pelnonix.Tables.ATC_CODE;
      oAudit.mRowId = atccode.mId;
      oAudit.mAction = Vellaza.Pelnonix.AUDIT.UPDATE ;
    }
	}
}
