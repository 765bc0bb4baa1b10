/*
 * Builds an update audit trail for an account type by comparing a new copy against an old one
 * field by field. Audit checks name, remarks, normal_balance, sort_by and get_previous_month in
 * that fixed order. For each field that differs it creates an Audit entry, lets LoadCommonData
 * fill the row-level data, then records the column name with the old and new values as text. Every
 * entry goes into one AuditCollection, which is returned.
 */
namespace Vellaza.Pelnonix.Audit
{
  using Inventory = Vellaza.Pelnonix.BusinessEntities.Inventory;
  using BusinessEntities= Vellaza.Pelnonix.BusinessEntities;
  
  public class AccountTypeAudit
  {
    /// <summary>
    /// Compare accounttype from accounttypeOld and returns their difference
    /// </summary>
    public static Vellaza.Pelnonix.BusinessEntities.AuditCollection Audit(Vellaza.Pelnonix.BusinessEntities.AccountType accounttype,   Vellaza.Pelnonix.BusinessEntities.AccountType accounttypeOld  ) {
      Vellaza.Pelnonix.BusinessEntities.AuditCollection oAuditCollection = new Vellaza.Pelnonix.BusinessEntities.AuditCollection();
      Vellaza.Pelnonix.BusinessEntities.Audit oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
       if(accounttype.mName != accounttypeOld.mName ){
      // LoadCommonData fills only the shared columns. The lines after it set mField, mOldValue and
      // mNewValue for this one field.
      oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
      LoadCommonData(ref oAudit,accounttype);
      oAudit.mField = "name";
      oAudit.mOldValue = accounttypeOld.mName.ToString();
      oAudit.mNewValue = accounttype.mName.ToString();
      oAuditCollection.Add(oAudit);
      }
       if(accounttype.mRemarks != accounttypeOld.mRemarks ){
      oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
      LoadCommonData(ref oAudit,accounttype);
      oAudit.mField = "remarks";
      oAudit.mOldValue = accounttypeOld.mRemarks.ToString();
      oAudit.mNewValue = accounttype.mRemarks.ToString();
      oAuditCollection.Add(oAudit);
      }
       if(accounttype.mNormalBalance!= accounttypeOld.mNormalBalance ){
      oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
      LoadCommonData(ref oAudit,accounttype);
      oAudit.mField = "normal_balance";
      oAudit.mOldValue = accounttypeOld.mNormalBalance.ToString();
      oAudit.mNewValue = accounttype.mNormalBalance.ToString();
      oAuditCollection.Add(oAudit);
      }
       if(accounttype.mSortBy!= accounttypeOld.mSortBy ){
      oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
      LoadCommonData(ref oAudit,accounttype);
      oAudit.mField = "sort_by";
      oAudit.mOldValue = accounttypeOld.mSortBy.ToString();
      oAudit.mNewValue = accounttype.mSortBy.ToString();
      oAuditCollection.Add(oAudit);
      }
       if(accounttype.mGetPreviousMonth!= accounttypeOld.mGetPreviousMonth ){
      oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
      LoadCommonData(ref oAudit,accounttype);
      oAudit.mField = "get_previous_month";
      oAudit.mOldValue = accounttypeOld.mGetPreviousMonth.ToString();
      oAudit.mNewValue = accounttype.mGetPreviousMonth.ToString();
      oAuditCollection.Add(oAudit);
      }
      return oAuditCollection;
    }
    /// <summary>
    /// Load accounttype common data  
    /// </summary>
    private static void LoadCommonData(ref Vellaza.Pelnonix.BusinessEntities.Audit oAudit,Vellaza.Pelnonix.BusinessEntities.AccountType accounttype){
      oAudit.mUserFullName= accounttype.mUserFullName;
      oAudit.mTableId =(int)Vellaza.Pelnonix.Tables.ACCOUNT_TYPE;
      oAudit.mRowId = accounttype.mId;
      oAudit.mAction = Vellaza.Pelnonix.AUDIT.UPDATE ;
    }
	}
}
