/*
 * Applies one set of transaction-book settings to every product item listed in ultraGrid1 in a
 * single confirm action. Leaving one of four book combos fills its grid with entries copied from
 * that book's details: ultraGrid2 for purchases, 3 for sales, 4 for cash disbursement and 5 for
 * cash receipts. On confirm, each listed item has its old settings deleted and is reloaded. The
 * combo selections and remark are then written onto it, the grids are copied into fresh
 * collections on it, and it is saved. The grids are the state shared between the Leave handlers
 * and confirm, so confirm saves whatever the grids hold at that moment rather than re-reading the
 * books.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Bll;
using Vellaza.Pelnonix.Utilities;
namespace Vellaza.Pelnonix.ProductItemLocal
{
    public partial class BulkSettings : Form
    {        
        

        /// <summary>
        /// Replaces the item's cash disbursement collection with copies of the rows now shown in
        /// ultraGrid4; an empty grid leaves the item with an empty collection, not its previous
        /// one.
        /// </summary>
        private void LoadProductItemCashDisbursementFromFromControls(ProductItem myProductItem)
        {

            // Built fresh on every call, so each product item in the confirm loop gets its own
            // instances and no two items share entry objects.
            ProductItemCashDisbursementCollection myProductItemCashDisbursementCollection = new ProductItemCashDisbursementCollection();

            foreach (UltraGridRow ultraGridRow in ultraGrid4.Rows)
            {
                // Each row must be bound to a ProductItemCashDisbursement, or this cast throws;
                // the Leave handler for this combo is what normally binds such objects.
                ProductItemCashDisbursement existingObj = (ProductItemCashDisbursement)ultraGridRow.ListObject;

                // A new object is filled instead of adding the grid's own object, so the grid's
                // bound list is never attached to a saved item.
                ProductItemCashDisbursement myProductItemCashDisbursement = new ProductItemCashDisbursement();


                // Id and owning item are zeroed rather than taken from the grid row; every other
                // field is copied unchanged from the row.
                myProductItemCashDisbursement.mId = 0;
                myProductItemCashDisbursement.mProductItem = 0;
                myProductItemCashDisbursement.mNormalBalance = existingObj.mNormalBalance;
                myProductItemCashDisbursement.mRemarks = existingObj.mRemarks;
                myProductItemCashDisbursement.mIsPayable = existingObj.mIsPayable;
                myProductItemCashDisbursement.mNetPurchasesSales = existingObj.mNetPurchasesSales;
                myProductItemCashDisbursement.mVat = existingObj.mVat;
                myProductItemCashDisbursement.mDiscount = existingObj.mDiscount;
                myProductItemCashDisbursement.mNoSequence = existingObj.mNoSequence;
                myProductItemCashDisbursement.mFormulaString = existingObj.mFormulaString;
                myProductItemCashDisbursement.mChartOfAccountId = existingObj.mChartOfAccountId;
                myProductItemCashDisbursement.mChartOfAccountIdCode = existingObj.mChartOfAccountIdCode;
                myProductItemCashDisbursement.mChartOfAccountIdName = existingObj.mChartOfAccountIdName;

                myProductItemCashDisbursementCollection.Add(myProductItemCashDisbursement);

            }

            // Assigned once after the loop, so the item holds either the complete rebuilt list or,
            // if a cast throws part way, is left unchanged.
            myProductItem.mProductItemCashDisbursementCollection = myProductItemCashDisbursementCollection;

        }

        /// <summary>
        /// Same copy as the cash disbursement loader, but reading ultraGrid5 and filling the item's
        /// cash receipts collection.
        /// </summary>
        private void LoadProductItemCashReceiptsFromFromControls(ProductItem myProductItem)
        {

            ProductItemCashReceiptsCollection myProductItemCashReceiptsCollection = new ProductItemCashReceiptsCollection();

            foreach (UltraGridRow ultraGridRow in ultraGrid5.Rows)
            {
                // Rows must be bound to ProductItemCashReceipts objects, as the cash receipts
                // Leave handler binds them.
                ProductItemCashReceipts existingObj = (ProductItemCashReceipts)ultraGridRow.ListObject;

                ProductItemCashReceipts myProductItemCashReceipts = new ProductItemCashReceipts();


                // Zeroed like the other loaders; the remaining fields are copied straight from the
                // grid row.
                myProductItemCashReceipts.mId = 0;
                myProductItemCashReceipts.mProductItem = 0;
                myProductItemCashReceipts.mNormalBalance = existingObj.mNormalBalance;
                myProductItemCashReceipts.mRemarks = existingObj.mRemarks;
                myProductItemCashReceipts.mIsPayable = existingObj.mIsPayable;
                myProductItemCashReceipts.mNetPurchasesSales = existingObj.mNetPurchasesSales;
                myProductItemCashReceipts.mVat = existingObj.mVat;
                myProductItemCashReceipts.mDiscount = existingObj.mDiscount;
                myProductItemCashReceipts.mNoSequence = existingObj.mNoSequence;
                myProductItemCashReceipts.mFormulaString = existingObj.mFormulaString;
                myProductItemCashReceipts.mChartOfAccountId = existingObj.mChartOfAccountId;
                myProductItemCashReceipts.mChartOfAccountIdCode = existingObj.mChartOfAccountIdCode;
                myProductItemCashReceipts.mChartOfAccountIdName = existingObj.mChartOfAccountIdName;

                myProductItemCashReceiptsCollection.Add(myProductItemCashReceipts);

            }

            // Overwrites any cash receipts collection the reloaded item already carried.
            myProductItem.mProductItemCashReceiptsCollection = myProductItemCashReceiptsCollection;

        }
                
        /// <summary>
        /// Validates the form, then rewrites the settings of every listed product item and closes;
        /// any failed check shows a message and keeps the form open with nothing changed.
        /// </summary>
        private void Confirmbutton_Click(object sender, EventArgs e)
        {
            if (ultraGrid1.Rows.Count == 0)
            {
                MessageUtil.Message("No product item selected");
                return;
            }

            // Only one of the purchase and sales grids needs rows; cash disbursement and cash
            // receipts grids may be empty.
            if (ultraGrid2.Rows.Count == 0 && ultraGrid3.Rows.Count == 0)
            {
                MessageUtil.Message("Please add settings for purchase or sales tab");
                return;            
            }
            
            // Likewise one purchases or sales book is enough; every other combo left empty is
            // stored as 0 below.
            if (PurchasesTransactionBookultraCombo.Value == null && SalesTransactionBookultraCombo.Value == null)
            {
                MessageUtil.Message("Select transaction book for purchases / sales tab");
                return;
            }
            
            
            

            // Items are processed one at a time, so if one throws, items earlier in the grid have
            // already been deleted and saved while later ones are untouched.
            foreach (UltraGridRow ultraGridRow in ultraGrid1.Rows)
            {

                //Remove old settings.
                ProductItemPurchaseManager.DeleteOld((int)ultraGridRow.Cells["mId"].Value, SessionUtil.user_name);
                // All four kinds of old settings are deleted before the item is reloaded and
                // saved, so a failure later in this iteration leaves the deletions for this item
                // already issued.
                ProductItemSalesManager.DeleteOld((int)ultraGridRow.Cells["mId"].Value, SessionUtil.user_name);
                ProductItemCashDisbursementManager.DeleteOld((int)ultraGridRow.Cells["mId"].Value, SessionUtil.user_name);
                ProductItemCashReceiptsManager.DeleteOld((int)ultraGridRow.Cells["mId"].Value, SessionUtil.user_name);

                // Reloaded after the deletes, so the object saved below starts from the stored
                // item rather than the row bound in ultraGrid1.
                ProductItem existingObj = ProductItemManager.GetItem((int)ultraGridRow.Cells["mId"].Value);

                ProductItem myProductItem = new ProductItem();

                // From here myProductItem refers to the same object as existingObj, so every
                // assignment below changes the object that Save receives.
                myProductItem = existingObj;                
                
                // A null combo becomes 0; a non-null Value is unboxed straight to int, so it must
                // hold an int. For example, with only a sales book chosen,
                // mChartOfAccountIdPayable is stored as 0.
                myProductItem.mChartOfAccountIdPayable = PurchasesTransactionBookultraCombo.Value == null ? 0 : (int)PurchasesTransactionBookultraCombo.Value;
                myProductItem.mChartOfAccountIdSales = SalesTransactionBookultraCombo.Value == null ? 0 : (int)SalesTransactionBookultraCombo.Value;
                myProductItem.mChartOfAccountIdReturn = ReturnultraCombo.Value == null ? 0 : (int)ReturnultraCombo.Value;
                myProductItem.mCashDisbursementId = CashDisbursementTransactionBookultraCombo.Value == null ? 0 : (int)CashDisbursementTransactionBookultraCombo.Value;
                myProductItem.mCashReceiptsId = CashReceiptsTransactionBookultraCombo.Value == null ? 0 : (int)CashReceiptsTransactionBookultraCombo.Value;
                myProductItem.mAtcCodeId = AtcCodeultraCombo.Value == null ? 0 : (int)AtcCodeultraCombo.Value;

                // The same remark text and user name are written to every item in the loop,
                // replacing what each item had.
                myProductItem.mRemarks = RemarktextBox.Text;
                myProductItem.mUserFullName = Vellaza.Pelnonix.Utilities.SessionUtil.user_full_name;

                // The four loaders replace the item's collections with copies of grids 2 to 5, so
                // every listed item receives identical entries.
                LoadProductItemPurchaseFromFromControls(myProductItem);
                LoadProductItemSalesFromFromControls(myProductItem);
                LoadProductItemCashDisbursementFromFromControls(myProductItem);
                LoadProductItemCashReceiptsFromFromControls(myProductItem);

                // Saves the reloaded item carrying the new book ids, remark and the four rebuilt
                // collections.
                ProductItemManager.Save(existingObj);
                
            }

            // Reached only after every row has been saved; the form closes without a summary
            // message.
            this.Close();
        }

        /// <summary>
        /// Rebinds ultraGrid2 to entries copied from the chosen purchases book whenever focus
        /// leaves the combo, discarding any edits already made in the grid.
        /// </summary>
        private void PurchasesTransactionBookultraCombo_Leave(object sender, EventArgs e)
        {

            // With no book chosen the grid is left as it is, so clearing the combo does not clear
            // the purchase entries.
            if (PurchasesTransactionBookultraCombo.Value == null)
                return;                        

            if (ultraGrid2.Rows.Count > 0)
            {
                // Cleared before the lookup, so if the book has no details the grid ends up empty
                // rather than still showing the previous book's entries.
                ultraGrid2.SetDataBinding(new ProductItemPurchaseCollection(), null, true, true);
                ultraGrid2.Refresh();
            }

            TransactionBookDetailsCriteria transactionBookDetailsCriteria = new TransactionBookDetailsCriteria();

            // Value is unboxed to int, so the combo must hold an int for the selected book.
            transactionBookDetailsCriteria.mTransactionBookId = (int)PurchasesTransactionBookultraCombo.Value;

            TransactionBookDetailsCollection transactionBookDetailsCollection = TransactionBookDetailsManager.GetList(transactionBookDetailsCriteria);

            // An empty book leaves the grid as it was after the clear above; nothing new is bound.
            if (transactionBookDetailsCollection.Count == 0)
                return;

            ProductItemPurchaseCollection myNewProductItemPurchaseCollection = new ProductItemPurchaseCollection();

            foreach (TransactionBookDetails myExistingTransactionBookDetails in transactionBookDetailsCollection)
            {
                ProductItemPurchase myNewProductItemPurchase = new ProductItemPurchase();

                // Each detail becomes one purchase entry with id and owning item zeroed; the other
                // fields are copied unchanged. For example, a book with three details gives three
                // rows in ultraGrid2.
                myNewProductItemPurchase.mId = 0;
                myNewProductItemPurchase.mProductItem = 0;
                myNewProductItemPurchase.mNormalBalance = myExistingTransactionBookDetails.mNormalBalance;
                myNewProductItemPurchase.mRemarks = myExistingTransactionBookDetails.mRemarks;
                myNewProductItemPurchase.mIsPayable = myExistingTransactionBookDetails.mIsPayable;
                myNewProductItemPurchase.mNetPurchasesSales = myExistingTransactionBookDetails.mNetPurchasesSales;
                myNewProductItemPurchase.mVat = myExistingTransactionBookDetails.mVat;
                myNewProductItemPurchase.mDiscount = myExistingTransactionBookDetails.mDiscount;
                myNewProductItemPurchase.mNoSequence = myExistingTransactionBookDetails.mNoSequence;
                myNewProductItemPurchase.mFormulaString = myExistingTransactionBookDetails.mFormulaString;
                myNewProductItemPurchase.mChartOfAccountId = myExistingTransactionBookDetails.mChartOfAccountId;
                myNewProductItemPurchase.mChartOfAccountIdCode = myExistingTransactionBookDetails.mChartOfAccountIdCode;
                myNewProductItemPurchase.mChartOfAccountIdName = myExistingTransactionBookDetails.mChartOfAccountIdName;

                myNewProductItemPurchaseCollection.Add(myNewProductItemPurchase);

            }
            

            // The grid now holds this new collection, which the purchase loader reads again when
            // the form is confirmed.
            ultraGrid2.SetDataBinding(myNewProductItemPurchaseCollection, null, true, true);
            ultraGrid2.Refresh();

        }

        /// <summary>
        /// Same flow as the purchases handler, applied to the sales book combo and ultraGrid3.
        /// </summary>
        private void SalesTransactionBookultraCombo_Leave(object sender, EventArgs e)
        {
            // A null selection leaves ultraGrid3 and its entries unchanged.
            if (SalesTransactionBookultraCombo.Value == null)
                return;

            if (ultraGrid3.Rows.Count > 0)
            {
                // Emptied first so that a book with no details leaves the sales grid blank.
                ultraGrid3.SetDataBinding(new ProductItemSalesCollection(), null, true, true);
                ultraGrid3.Refresh();
            }

            TransactionBookDetailsCriteria transactionBookDetailsCriteria = new TransactionBookDetailsCriteria();

            // Requires the combo's Value to be an int when a book is selected.
            transactionBookDetailsCriteria.mTransactionBookId = (int)SalesTransactionBookultraCombo.Value;

            TransactionBookDetailsCollection transactionBookDetailsCollection = TransactionBookDetailsManager.GetList(transactionBookDetailsCriteria);

            // Returns after clearing, so an empty book never rebinds the sales grid.
            if (transactionBookDetailsCollection.Count == 0)
                return;

            ProductItemSalesCollection myNewProductItemSalesCollection = new ProductItemSalesCollection();

            foreach (TransactionBookDetails myExistingTransactionBookDetails in transactionBookDetailsCollection)
            {
                ProductItemSales myNewProductItemSales = new ProductItemSales();

                // One sales entry per book detail, with id and owning item zeroed and the
                // remaining fields copied.
                myNewProductItemSales.mId = 0;
                myNewProductItemSales.mProductItem = 0;
                myNewProductItemSales.mNormalBalance = myExistingTransactionBookDetails.mNormalBalance;
                myNewProductItemSales.mRemarks = myExistingTransactionBookDetails.mRemarks;
                myNewProductItemSales.mIsPayable = myExistingTransactionBookDetails.mIsPayable;
                myNewProductItemSales.mNetPurchasesSales = myExistingTransactionBookDetails.mNetPurchasesSales;
                myNewProductItemSales.mVat = myExistingTransactionBookDetails.mVat;
                myNewProductItemSales.mDiscount = myExistingTransactionBookDetails.mDiscount;
                myNewProductItemSales.mNoSequence = myExistingTransactionBookDetails.mNoSequence;
                myNewProductItemSales.mFormulaString = myExistingTransactionBookDetails.mFormulaString;
                myNewProductItemSales.mChartOfAccountId = myExistingTransactionBookDetails.mChartOfAccountId;
                myNewProductItemSales.mChartOfAccountIdCode = myExistingTransactionBookDetails.mChartOfAccountIdCode;
                myNewProductItemSales.mChartOfAccountIdName = myExistingTransactionBookDetails.mChartOfAccountIdName;

                myNewProductItemSalesCollection.Add(myNewProductItemSales);

            }
            

            // What the sales loader copies onto each item at confirm time.
            ultraGrid3.SetDataBinding(myNewProductItemSalesCollection, null, true, true);
            ultraGrid3.Refresh();
        }

        /// <summary>
        /// Same flow for the cash disbursement combo; ultraGrid4 becomes the source read by the
        /// cash disbursement loader on confirm.
        /// </summary>
        private void CashDisbursementTransactionBookultraCombo_Leave(object sender, EventArgs e)
        {
            // A null selection leaves ultraGrid4 as it is.
            if (CashDisbursementTransactionBookultraCombo.Value == null)
                return;

            // Any rows already shown are dropped before the new book is read, so a book with no
            // details leaves the grid empty.
            if (ultraGrid4.Rows.Count > 0)
            {
                ultraGrid4.SetDataBinding(new ProductItemSalesCollection(), null, true, true);
                ultraGrid4.Refresh();
            }

            TransactionBookDetailsCriteria transactionBookDetailsCriteria = new TransactionBookDetailsCriteria();

            // The combo's Value is unboxed to int to select the book's details.
            transactionBookDetailsCriteria.mTransactionBookId = (int)CashDisbursementTransactionBookultraCombo.Value;

            TransactionBookDetailsCollection transactionBookDetailsCollection = TransactionBookDetailsManager.GetList(transactionBookDetailsCriteria);

            // When the book has no details, the grid stays as left by the clear above.
            if (transactionBookDetailsCollection.Count == 0)
                return;

            ProductItemCashDisbursementCollection myNewProductItemCashDisbursementCollection = new ProductItemCashDisbursementCollection();

            foreach (TransactionBookDetails myExistingTransactionBookDetails in transactionBookDetailsCollection)
            {
                ProductItemCashDisbursement myNewProductItemCashDisbursement = new ProductItemCashDisbursement();

                // Entries are built as ProductItemCashDisbursement, matching the cast the cash
                // disbursement loader applies to ultraGrid4 rows.
                myNewProductItemCashDisbursement.mId = 0;
                myNewProductItemCashDisbursement.mProductItem = 0;
                myNewProductItemCashDisbursement.mNormalBalance = myExistingTransactionBookDetails.mNormalBalance;
                myNewProductItemCashDisbursement.mRemarks = myExistingTransactionBookDetails.mRemarks;
                myNewProductItemCashDisbursement.mIsPayable = myExistingTransactionBookDetails.mIsPayable;
                myNewProductItemCashDisbursement.mNetPurchasesSales = myExistingTransactionBookDetails.mNetPurchasesSales;
                myNewProductItemCashDisbursement.mVat = myExistingTransactionBookDetails.mVat;
                myNewProductItemCashDisbursement.mDiscount = myExistingTransactionBookDetails.mDiscount;
                myNewProductItemCashDisbursement.mNoSequence = myExistingTransactionBookDetails.mNoSequence;
                myNewProductItemCashDisbursement.mFormulaString = myExistingTransactionBookDetails.mFormulaString;
                myNewProductItemCashDisbursement.mChartOfAccountId = myExistingTransactionBookDetails.mChartOfAccountId;
                myNewProductItemCashDisbursement.mChartOfAccountIdCode = myExistingTransactionBookDetails.mChartOfAccountIdCode;
                myNewProductItemCashDisbursement.mChartOfAccountIdName = myExistingTransactionBookDetails.mChartOfAccountIdName;

                myNewProductItemCashDisbursementCollection.Add(myNewProductItemCashDisbursement);

            }

            // Binding replaces whatever collection the grid held before.
            ultraGrid4.SetDataBinding(myNewProductItemCashDisbursementCollection, null, true, true);
            ultraGrid4.Refresh();
        }

        /// <summary>
        /// Same flow for the cash receipts combo, filling ultraGrid5 for the cash receipts loader.
        /// </summary>
        private void CashReceiptsTransactionBookultraCombo_Leave(object sender, EventArgs e)
        {
            // A null selection leaves ultraGrid5 unchanged.
            if (CashReceiptsTransactionBookultraCombo.Value == null)
                return;

            if (ultraGrid5.Rows.Count > 0)
            {
                // Cleared with an empty cash receipts collection before the new book is read.
                ultraGrid5.SetDataBinding(new ProductItemCashReceiptsCollection(), null, true, true);
                ultraGrid5.Refresh();
            }

            TransactionBookDetailsCriteria transactionBookDetailsCriteria = new TransactionBookDetailsCriteria();

            // Requires an int Value on the combo.
            transactionBookDetailsCriteria.mTransactionBookId = (int)CashReceiptsTransactionBookultraCombo.Value;

            TransactionBookDetailsCollection transactionBookDetailsCollection = TransactionBookDetailsManager.GetList(transactionBookDetailsCriteria);

            // An empty book leaves the grid blank after the clear.
            if (transactionBookDetailsCollection.Count == 0)
                return;

            ProductItemCashReceiptsCollection myNewProductItemCashReceiptsCollection = new ProductItemCashReceiptsCollection();

            foreach (TransactionBookDetails myExistingTransactionBookDetails in transactionBookDetailsCollection)
            {
                ProductItemCashReceipts myNewProductItemCashReceipts = new ProductItemCashReceipts();

                // One cash receipts entry per book detail, with id and owning item zeroed and the
                // remaining fields copied.
                myNewProductItemCashReceipts.mId = 0;
                myNewProductItemCashReceipts.mProductItem = 0;
                myNewProductItemCashReceipts.mNormalBalance = myExistingTransactionBookDetails.mNormalBalance;
                myNewProductItemCashReceipts.mRemarks = myExistingTransactionBookDetails.mRemarks;
                myNewProductItemCashReceipts.mIsPayable = myExistingTransactionBookDetails.mIsPayable;
                myNewProductItemCashReceipts.mNetPurchasesSales = myExistingTransactionBookDetails.mNetPurchasesSales;
                myNewProductItemCashReceipts.mVat = myExistingTransactionBookDetails.mVat;
                myNewProductItemCashReceipts.mDiscount = myExistingTransactionBookDetails.mDiscount;
                myNewProductItemCashReceipts.mNoSequence = myExistingTransactionBookDetails.mNoSequence;
                myNewProductItemCashReceipts.mFormulaString = myExistingTransactionBookDetails.mFormulaString;
                myNewProductItemCashReceipts.mChartOfAccountId = myExistingTransactionBookDetails.mChartOfAccountId;
                myNewProductItemCashReceipts.mChartOfAccountIdCode = myExistingTransactionBookDetails.mChartOfAccountIdCode;
                myNewProductItemCashReceipts.mChartOfAccountIdName = myExistingTransactionBookDetails.mChartOfAccountIdName;

                myNewProductItemCashReceiptsCollection.Add(myNewProductItemCashReceipts);

            }

            // These objects are what the cash receipts loader casts and copies on confirm.
            ultraGrid5.SetDataBinding(myNewProductItemCashReceiptsCollection, null, true, true);
            ultraGrid5.Refresh();
        }

        /// <summary>
        /// Disposes the form's component container when called with disposing true, then lets the
        /// base Form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container is only disposed on an explicit dispose, not during finalization, and
            // only when one exists.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
    }
}
