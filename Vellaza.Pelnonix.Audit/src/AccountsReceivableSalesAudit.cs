/*
 * Logs changes to the links that tie an accounts receivable sales row to a receivable, a receiving
 * and a receiving detail. Audit compares the new and old copies on those three ids in order. For
 * each id that differs it adds an entry labelled by LoadCommonData, holding the column name and
 * both ids as text.
 */
namespace Vellaza.Pelnonix.Audit
{
  using Inventory = Vellaza.Pelnonix.BusinessEntities.Inventory;
  using BusinessEntities= Vellaza.Pelnonix.BusinessEntities;
  
  public class AccountsReceivableSalesAudit
  {
    /// <summary>
    /// Compare accountsreceivablesales from accountsreceivablesalesOld and returns their difference
    /// </summary>
    public static Vellaza.Pelnonix.BusinessEntities.AuditCollection Audit(Vellaza.Pelnonix.BusinessEntities.AccountsReceivableSales accountsreceivablesales,   Vellaza.Pelnonix.BusinessEntities.AccountsReceivableSales accountsreceivablesalesOld  ) {
      Vellaza.Pelnonix.BusinessEntities.AuditCollection oAuditCollection = new Vellaza.Pelnonix.BusinessEntities.AuditCollection();
      Vellaza.Pelnonix.BusinessEntities.Audit oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
       if(accountsreceivablesales.mAccountsReceivableId!= accountsreceivablesalesOld.mAccountsReceivableId ){
      oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
      LoadCommonData(ref oAudit,accountsreceivablesales);
      oAudit.mField = "accounts_receivable_id";
      oAudit.mOldValue = accountsreceivablesalesOld.mAccountsReceivableId.ToString();
      oAudit.mNewValue = accountsreceivablesales.mAccountsReceivableId.ToString();
      oAuditCollection.Add(oAudit);
      }
       if(accountsreceivablesales.mReceivingId!= accountsreceivablesalesOld.mReceivingId ){
      oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
      LoadCommonData(ref oAudit,accountsreceivablesales);
      oAudit.mField = "receiving_id";
      oAudit.mOldValue = accountsreceivablesalesOld.mReceivingId.ToString();
      oAudit.mNewValue = accountsreceivablesales.mReceivingId.ToString();
      oAuditCollection.Add(oAudit);
      }
       if(accountsreceivablesales.mReceivingDetailId!= accountsreceivablesalesOld.mReceivingDetailId ){
      oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
      LoadCommonData(ref oAudit,accountsreceivablesales);
      oAudit.mField = "receiving_detail_id";
      oAudit.mOldValue = accountsreceivablesalesOld.mReceivingDetailId.ToString();
      oAudit.mNewValue = accountsreceivablesales.mReceivingDetailId.ToString();
      oAuditCollection.Add(oAudit);
      }
      return oAuditCollection;
    }
    /// <summary>
    /// Load accountsreceivablesales common data  
    /// </summary>
    private static void LoadCommonData(ref Vellaza.Pelnonix.BusinessEntities.Audit oAudit,Vellaza.Pelnonix.BusinessEntities.AccountsReceivableSales accountsreceivablesales){
      oAudit.mUserFullName= accountsreceivablesales.mUserFullName;
      oAudit.mTableId =(int)Vellaza.Pelnonix.Tables.ACCOUNTS_RECEIVABLE_SALES;
      oAudit.mRowId = accountsreceivablesales.mId;
      oAudit.mAction = Vellaza.Pelnonix.AUDIT.UPDATE ;
    }
	}
}
