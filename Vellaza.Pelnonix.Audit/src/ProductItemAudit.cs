/*
 * Produces the audit entries for an edit to a product item by comparing the new and old copies
 * member by member. Audit checks eleven members in a fixed order. For each one whose values
 * differ, it creates an entry and lets LoadCommonData fill in the user, table, row and action
 * shared by all entries of the call. It then stores the column label and both values as text.
 * Unchanged members contribute nothing, so an edit that changes no checked member returns an empty
 * collection.
 */
namespace Vellaza.Pelnonix.Audit
{
  public class ProductItemAudit
  {

    /// <summary>
    /// Pass the edited item first and the stored item second; the order decides which side is
    /// logged as new and whose user name and row id stamp the entries.
    /// </summary>
    public static Vellaza.Pelnonix.BusinessEntities.AuditCollection Audit(
        Vellaza.Pelnonix.BusinessEntities.ProductItem productitem, 
        Vellaza.Pelnonix.BusinessEntities.ProductItem productitemOld)
    {

      Vellaza.Pelnonix.BusinessEntities.AuditCollection oAuditCollection = new Vellaza.Pelnonix.BusinessEntities.AuditCollection();
      Vellaza.Pelnonix.BusinessEntities.Audit oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();

      if (productitem.mCode != productitemOld.mCode)
      {
        oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
        LoadCommonData(ref oAudit, productitem);
        oAudit.mField = "code";
        oAudit.mOldValue = productitemOld.mCode.ToString();
        oAudit.mNewValue = productitem.mCode.ToString();
        oAuditCollection.Add(oAudit);
      }
      if (productitem.mName != productitemOld.mName)
      {
        oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
        LoadCommonData(ref oAudit, productitem);
        oAudit.mField = "name";
        oAudit.mOldValue = productitemOld.mName.ToString();
        oAudit.mNewValue = productitem.mName.ToString();
        oAuditCollection.Add(oAudit);
      }
      if (productitem.mRemarks != productitemOld.mRemarks)
      {
        oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
        LoadCommonData(ref oAudit, productitem);
        oAudit.mField = "remarks";
        oAudit.mOldValue = productitemOld.mRemarks.ToString();
        oAudit.mNewValue = productitem.mRemarks.ToString();
        oAuditCollection.Add(oAudit);
      }
      // Example: changing cost from 10 to 12 adds one entry labelled cost with both values as
      // text; since cost and price are checked separately, changing both adds two entries.
      if (productitem.mCost != productitemOld.mCost)
      {
        oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
        LoadCommonData(ref oAudit, productitem);
        oAudit.mField = "cost";
        oAudit.mOldValue = productitemOld.mCost.ToString();
        oAudit.mNewValue = productitem.mCost.ToString();
        oAuditCollection.Add(oAudit);
      }
      if (productitem.mPrice != productitemOld.mPrice)
      {
        oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
        LoadCommonData(ref oAudit, productitem);
        oAudit.mField = "price";
        oAudit.mOldValue = productitemOld.mPrice.ToString();
        oAudit.mNewValue = productitem.mPrice.ToString();
        oAuditCollection.Add(oAudit);
      }
      // The three chart of account members are audited one by one under their own labels, so the
      // entries show which of the payable, sales or return accounts changed.
      if (productitem.mChartOfAccountIdPayable != productitemOld.mChartOfAccountIdPayable)
      {
        oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
        LoadCommonData(ref oAudit, productitem);
        oAudit.mField = "chart_of_account_id_payable";
        oAudit.mOldValue = productitemOld.mChartOfAccountIdPayable.ToString();
        oAudit.mNewValue = productitem.mChartOfAccountIdPayable.ToString();
        oAuditCollection.Add(oAudit);
      }
      if (productitem.mChartOfAccountIdSales != productitemOld.mChartOfAccountIdSales)
      {
        oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
        LoadCommonData(ref oAudit, productitem);
        oAudit.mField = "chart_of_account_id_sales";
        oAudit.mOldValue = productitemOld.mChartOfAccountIdSales.ToString();
        oAudit.mNewValue = productitem.mChartOfAccountIdSales.ToString();
        oAuditCollection.Add(oAudit);
      }
      if (productitem.mChartOfAccountIdReturn != productitemOld.mChartOfAccountIdReturn)
      {
        oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
        LoadCommonData(ref oAudit, productitem);
        oAudit.mField = "chart_of_account_id_return";
        oAudit.mOldValue = productitemOld.mChartOfAccountIdReturn.ToString();
        oAudit.mNewValue = productitem.mChartOfAccountIdReturn.ToString();
        oAuditCollection.Add(oAudit);
      }
      if (productitem.mAtcCodeId != productitemOld.mAtcCodeId)
      {
        oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
        LoadCommonData(ref oAudit, productitem);
        oAudit.mField = "atc_code_id";
        oAudit.mOldValue = productitemOld.mAtcCodeId.ToString();
        oAudit.mNewValue = productitem.mAtcCodeId.ToString();
        oAuditCollection.Add(oAudit);
      }
      // ref_id and ref_table are compared independently; pointing the item at another row of
      // another table yields two entries, one per member.
      if (productitem.mRefId != productitemOld.mRefId)
      {
        oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
        LoadCommonData(ref oAudit, productitem);
        oAudit.mField = "ref_id";
        oAudit.mOldValue = productitemOld.mRefId.ToString();
        oAudit.mNewValue = productitem.mRefId.ToString();
        oAuditCollection.Add(oAudit);
      }
      if (productitem.mRefTable != productitemOld.mRefTable)
      {
        oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
        LoadCommonData(ref oAudit, productitem);
        oAudit.mField = "ref_table";
        oAudit.mOldValue = productitemOld.mRefTable.ToString();
        oAudit.mNewValue = productitem.mRefTable.ToString();
        oAuditCollection.Add(oAudit);
      }



      // Entries follow the check order above, from code through ref_table.
      return oAuditCollection;

    }


    /// <summary>
    /// Called once per detected change. It reads only the edited item, so the old copy's user name
    /// and id never reach an entry.
    /// </summary>
    private static void LoadCommonData(ref Vellaza.Pelnonix.BusinessEntities.Audit audit, Vellaza.Pelnonix.BusinessEntities.ProductItem productitem)
    {
      audit.mUserFullName = productitem.mUserFullName;
      // The table id is qaQt_ProductItem as an integer, which separates these entries from those
      // logged for other tables.
      audit.mTableId = (int)BusinessEntities.Tables.qaQt_ProductItem;
      audit.mRowId = productitem.mId;
      // Each entry is marked as an update, whichever members changed.
      audit.mAction = (int)BusinessEntities.Enums.Action.Update;

    }
  }
}
