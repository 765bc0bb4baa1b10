/*
 * Records which columns of an accounts receivable detail row changed between an old and a new
 * copy. Audit runs seven independent checks in a fixed order, from accounts_receivable_id through
 * is_cancelled. Each mismatch becomes its own entry, labelled by LoadCommonData and then given the
 * column name and both values as text. The entries are gathered into the AuditCollection the
 * method returns.
 */
namespace Vellaza.Pelnonix.Audit
{
  using Inventory = Vellaza.Pelnonix.BusinessEntities.Inventory;
  using BusinessEntities= Vellaza.Pelnonix.BusinessEntities;
  
  public class AccountsReceivableDetailsAudit
  {
    /// <summary>
    /// Compare accountsreceivabledetails from accountsreceivabledetailsOld and returns their difference
    /// </summary>
    public static Vellaza.Pelnonix.BusinessEntities.AuditCollection Audit(Vellaza.Pelnonix.BusinessEntities.AccountsReceivableDetails accountsreceivabledetails,   Vellaza.Pelnonix.BusinessEntities.AccountsReceivableDetails accountsreceivabledetailsOld  ) {
      Vellaza.Pelnonix.BusinessEntities.AuditCollection oAuditCollection = new Vellaza.Pelnonix.BusinessEntities.AuditCollection();
      Vellaza.Pelnonix.BusinessEntities.Audit oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
       if(accountsreceivabledetails.mAccountsReceivableId!= accountsreceivabledetailsOld.mAccountsReceivableId ){
      oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
      LoadCommonData(ref oAudit,accountsreceivabledetails);
      oAudit.mField = "accounts_receivable_id";
      oAudit.mOldValue = accountsreceivabledetailsOld.mAccountsReceivableId.ToString();
      oAudit.mNewValue = accountsreceivabledetails.mAccountsReceivableId.ToString();
      oAuditCollection.Add(oAudit);
      }
       if(accountsreceivabledetails.mChartOfAccountId!= accountsreceivabledetailsOld.mChartOfAccountId ){
      oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
      LoadCommonData(ref oAudit,accountsreceivabledetails);
      oAudit.mField = "chart_of_account_id";
      oAudit.mOldValue = accountsreceivabledetailsOld.mChartOfAccountId.ToString();
      oAudit.mNewValue = accountsreceivabledetails.mChartOfAccountId.ToString();
      oAuditCollection.Add(oAudit);
      }
       if(accountsreceivabledetails.mNormalBalance!= accountsreceivabledetailsOld.mNormalBalance ){
      oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
      LoadCommonData(ref oAudit,accountsreceivabledetails);
      oAudit.mField = "normal_balance";
      oAudit.mOldValue = accountsreceivabledetailsOld.mNormalBalance.ToString();
      oAudit.mNewValue = accountsreceivabledetails.mNormalBalance.ToString();
      oAuditCollection.Add(oAudit);
      }
       // amount and amount_php are compared separately. An edit that changes both columns logs two
       // entries, and an edit that changes only one logs just that one.
       if(accountsreceivabledetails.mAmount!= accountsreceivabledetailsOld.mAmount ){
      oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
      LoadCommonData(ref oAudit,accountsreceivabledetails);
      oAudit.mField = "amount";
      oAudit.mOldValue = accountsreceivabledetailsOld.mAmount.ToString();
      oAudit.mNewValue = accountsreceivabledetails.mAmount.ToString();
      oAuditCollection.Add(oAudit);
      }
       if(accountsreceivabledetails.mAmountPhp!= accountsreceivabledetailsOld.mAmountPhp ){
      oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
      LoadCommonData(ref oAudit,accountsreceivabledetails);
      oAudit.mField = "amount_php";
      oAudit.mOldValue = accountsreceivabledetailsOld.mAmountPhp.ToString();
      oAudit.mNewValue = accountsreceivabledetails.mAmountPhp.ToString();
      oAuditCollection.Add(oAudit);
      }
       // is_receivable and is_cancelled are logged like the other columns: each value's own
       // ToString gives the recorded text.
       if(accountsreceivabledetails.mIsReceivable!= accountsreceivabledetailsOld.mIsReceivable ){
      oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
      LoadCommonData(ref oAudit,accountsreceivabledetails);
      oAudit.mField = "is_receivable";
      oAudit.mOldValue = accountsreceivabledetailsOld.mIsReceivable.ToString();
      oAudit.mNewValue = accountsreceivabledetails.mIsReceivable.ToString();
      oAuditCollection.Add(oAudit);
      }
       if(accountsreceivabledetails.mIsCancelled!= accountsreceivabledetailsOld.mIsCancelled ){
      oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
      LoadCommonData(ref oAudit,accountsreceivabledetails);
      oAudit.mField = "is_cancelled";
      oAudit.mOldValue = accountsreceivabledetailsOld.mIsCancelled.ToString();
      oAudit.mNewValue = accountsreceivabledetails.mIsCancelled.ToString();
      oAuditCollection.Add(oAudit);
      }
      return oAuditCollection;
    }
    /// <summary>
    /// Load accountsreceivabledetails common data  
    /// </summary>
    private static void LoadCommonData(ref Vellaza.Pelnonix.BusinessEntities.Audit oAudit,Vellaza.Pelnonix.BusinessEntities.AccountsReceivableDetails accountsreceivabledetails){
      oAudit.mUserFullName= accountsreceivabledetails.mUserFullName;
      oAudit.mTableId =(int)Vellaza.Pelnonix.Tables.ACCOUNTS_RECEIVABLE_DETAILS;
      oAudit.mRowId = accountsreceivabledetails.mId;
      oAudit.mAction = Vellaza.Pelnonix.AUDIT.UPDATE ;
    }
	}
}
