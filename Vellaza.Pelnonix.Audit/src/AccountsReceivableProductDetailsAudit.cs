/*
 * Produces the per-column change log for an accounts receivable product line by comparing a new
 * copy with an old one. Audit walks eight columns in a fixed order: the receivable and product
 * ids, quantity, unit price, amount, discount, discount amount and total amount. It adds one entry
 * per column whose values differ. Each entry is created fresh, labelled with row-level data by
 * LoadCommonData, and filled with the column name and the old and new values as text. The returned
 * AuditCollection is empty when nothing differs.
 */
namespace Vellaza.Pelnonix.Audit
{
  using Inventory = Vellaza.Pelnonix.BusinessEntities.Inventory;
  using BusinessEntities= Vellaza.Pelnonix.BusinessEntities;
  
  public class AccountsReceivableProductDetailsAudit
  {
    /// <summary>
    /// Compare accountsreceivableproductdetails from accountsreceivableproductdetailsOld and returns their difference
    /// </summary>
    public static Vellaza.Pelnonix.BusinessEntities.AuditCollection Audit(Vellaza.Pelnonix.BusinessEntities.AccountsReceivableProductDetails accountsreceivableproductdetails,   Vellaza.Pelnonix.BusinessEntities.AccountsReceivableProductDetails accountsreceivableproductdetailsOld  ) {
      Vellaza.Pelnonix.BusinessEntities.AuditCollection oAuditCollection = new Vellaza.Pelnonix.BusinessEntities.AuditCollection();
      Vellaza.Pelnonix.BusinessEntities.Audit oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
       if(accountsreceivableproductdetails.mAccountsReceivableId!= accountsreceivableproductdetailsOld.mAccountsReceivableId ){
      oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
      LoadCommonData(ref oAudit,accountsreceivableproductdetails);
      oAudit.mField = "accounts_receivable_id";
      oAudit.mOldValue = accountsreceivableproductdetailsOld.mAccountsReceivableId.ToString();
      oAudit.mNewValue = accountsreceivableproductdetails.mAccountsReceivableId.ToString();
      oAuditCollection.Add(oAudit);
      }
       if(accountsreceivableproductdetails.mProductId!= accountsreceivableproductdetailsOld.mProductId ){
      oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
      LoadCommonData(ref oAudit,accountsreceivableproductdetails);
      oAudit.mField = "product_id";
      oAudit.mOldValue = accountsreceivableproductdetailsOld.mProductId.ToString();
      oAudit.mNewValue = accountsreceivableproductdetails.mProductId.ToString();
      oAuditCollection.Add(oAudit);
      }
       // The recorded text comes from each value's ToString. For example, a quantity moving from 2
       // to 5 is stored as old "2" and new "5".
       if(accountsreceivableproductdetails.mQuantity!= accountsreceivableproductdetailsOld.mQuantity ){
      oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
      LoadCommonData(ref oAudit,accountsreceivableproductdetails);
      oAudit.mField = "quantity";
      oAudit.mOldValue = accountsreceivableproductdetailsOld.mQuantity.ToString();
      oAudit.mNewValue = accountsreceivableproductdetails.mQuantity.ToString();
      oAuditCollection.Add(oAudit);
      }
       if(accountsreceivableproductdetails.mUnitPrice!= accountsreceivableproductdetailsOld.mUnitPrice ){
      oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
      LoadCommonData(ref oAudit,accountsreceivableproductdetails);
      oAudit.mField = "unit_price";
      oAudit.mOldValue = accountsreceivableproductdetailsOld.mUnitPrice.ToString();
      oAudit.mNewValue = accountsreceivableproductdetails.mUnitPrice.ToString();
      oAuditCollection.Add(oAudit);
      }
       if(accountsreceivableproductdetails.mAmount!= accountsreceivableproductdetailsOld.mAmount ){
      oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
      LoadCommonData(ref oAudit,accountsreceivableproductdetails);
      oAudit.mField = "amount";
      oAudit.mOldValue = accountsreceivableproductdetailsOld.mAmount.ToString();
      oAudit.mNewValue = accountsreceivableproductdetails.mAmount.ToString();
      oAuditCollection.Add(oAudit);
      }
       // discount and discount_amount are separate columns with separate checks. Changing the
       // discount while leaving the stored discount amount untouched logs only "discount".
       if(accountsreceivableproductdetails.mDiscount!= accountsreceivableproductdetailsOld.mDiscount ){
      oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
      LoadCommonData(ref oAudit,accountsreceivableproductdetails);
      oAudit.mField = "discount";
      oAudit.mOldValue = accountsreceivableproductdetailsOld.mDiscount.ToString();
      oAudit.mNewValue = accountsreceivableproductdetails.mDiscount.ToString();
      oAuditCollection.Add(oAudit);
      }
       if(accountsreceivableproductdetails.mDiscountAmount!= accountsreceivableproductdetailsOld.mDiscountAmount ){
      oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
      LoadCommonData(ref oAudit,accountsreceivableproductdetails);
      oAudit.mField = "discount_amount";
      oAudit.mOldValue = accountsreceivableproductdetailsOld.mDiscountAmount.ToString();
      oAudit.mNewValue = accountsreceivableproductdetails.mDiscountAmount.ToString();
      oAuditCollection.Add(oAudit);
      }
       // This is the last check, so when total_amount changes its entry is always last in the
       // returned collection.
       if(accountsreceivableproductdetails.mTotalAmount!= accountsreceivableproductdetailsOld.mTotalAmount ){
      oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
      LoadCommonData(ref oAudit,accountsreceivableproductdetails);
      oAudit.mField = "total_amount";
      oAudit.mOldValue = accountsreceivableproductdetailsOld.mTotalAmount.ToString();
      oAudit.mNewValue = accountsreceivableproductdetails.mTotalAmount.ToString();
      oAuditCollection.Add(oAudit);
      }
      return oAuditCollection;
    }
    /// <summary>
    /// Load accountsreceivableproductdetails common data  
    /// </summary>
    private static void LoadCommonData(ref Vellaza.Pelnonix.BusinessEntities.Audit oAudit,Vellaza.Pelnonix.BusinessEntities.AccountsReceivableProductDetails accountsreceivableproductdetails){
      oAudit.mUserFullName= accountsreceivableproductdetails.mUserFullName;
      oAudit.mTableId =(int)Vellaza.Pelnonix.Tables.ACCOUNTS_RECEIVABLE_PRODUCT_DETAILS;
      oAudit.mRowId = accountsreceivableproductdetails.mId;
      oAudit.mAction = Vellaza.Pelnonix.AUDIT.UPDATE ;
    }
	}
}
