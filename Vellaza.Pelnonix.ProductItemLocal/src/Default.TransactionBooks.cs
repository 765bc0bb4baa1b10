/*
 * When the user leaves one of three transaction-book combo boxes (sales, cash disbursement, cash
 * receipts), the matching grid's rows are replaced with new rows built from that book's detail
 * lines. Each handler follows the same steps. It copies every row bound to its grid into the
 * form's matching deleted collection. It rebinds the grid to an empty collection, then loads the
 * book's details through TransactionBookDetailsManager.GetList filtered by the combo's id. Each
 * detail becomes a fresh item with zero id and product item, and the grid is bound to the new
 * collection. Dispose releases the designer's components.
 */
using System;
using System.Windows.Forms;

using Infragistics.Win.UltraWinGrid;

using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Bll;

namespace Vellaza.Pelnonix.ProductItemLocal
{
    public partial class Default : System.Windows.Forms.Form, Vellaza.Pelnonix.PluginInterface.ICRUD
    {

        #region ULTRA COMBO EVENTS METHODS

        /// <summary>
        /// Fires on leaving the sales book combo and rebuilds ultraGrid3. With no selection (null
        /// Value) it returns at once and the grid keeps its current rows. Example: the grid shows 2
        /// rows and the chosen book has 3 detail lines; afterwards both old rows are in
        /// deleted_ProductItemSalesCollection and the grid shows 3 new rows.
        /// </summary>
        private void SalesTransactionBookultraCombo_Leave(object sender, System.EventArgs e)
        {
            if (SalesTransactionBookultraCombo.Value == null) return;

            if (ultraGrid3.Rows.Count > 0)
            {
                // The cast needs DataSource to be a ProductItemSalesCollection; any other bound
                // object makes this throw InvalidCastException before anything is queued.
                foreach (ProductItemSales RemovedItem in (ProductItemSalesCollection)ultraGrid3.DataSource)
                {
                    deleted_ProductItemSalesCollection.Add(RemovedItem);
                }
                // set the data source to Nothing
                ultraGrid3.SetDataBinding(new ProductItemSalesCollection(), null, true, true);
                // The grid is cleared before the lookup, so if the lookup finds nothing the grid
                // stays empty rather than showing the old rows.
                ultraGrid3.Refresh();
            }

            TransactionBookDetailsCriteria appCriteria = new TransactionBookDetailsCriteria();
            // Unboxing requires Value to hold an int; any other boxed type throws
            // InvalidCastException here.
            appCriteria.mTransactionBookId = (int)SalesTransactionBookultraCombo.Value;

            TransactionBookDetailsCollection ColTransactionBookDetails =
                TransactionBookDetailsManager.GetList(appCriteria);

            // An empty book leaves the grid cleared; the old rows were already queued as deleted
            // above.
            if (ColTransactionBookDetails.Count == 0) return;

            ProductItemSalesCollection ProductItemSalesCollection = new ProductItemSalesCollection();

            foreach (TransactionBookDetails TransactionBookDetails in ColTransactionBookDetails)
            {
                ProductItemSales nlist = new ProductItemSales();
                // Every generated row starts with zero id and zero product item. The fields that
                // follow are copied one to one from the detail line, so the grid's rows keep the
                // book's own order.
                nlist.mId = 0;
                nlist.mProductItem = 0;
                nlist.mNormalBalance = TransactionBookDetails.mNormalBalance;
                nlist.mRemarks = TransactionBookDetails.mRemarks;
                nlist.mIsPayable = TransactionBookDetails.mIsPayable;
                nlist.mNetPurchasesSales = TransactionBookDetails.mNetPurchasesSales;
                nlist.mVat = TransactionBookDetails.mVat;
                nlist.mDiscount = TransactionBookDetails.mDiscount;
                nlist.mNoSequence = TransactionBookDetails.mNoSequence;
                nlist.mFormulaString = TransactionBookDetails.mFormulaString;
                nlist.mChartOfAccountId = TransactionBookDetails.mChartOfAccountId;
                nlist.mChartOfAccountIdCode = TransactionBookDetails.mChartOfAccountIdCode;
                nlist.mChartOfAccountIdName = TransactionBookDetails.mChartOfAccountIdName;
                ProductItemSalesCollection.Add(nlist);
            }

            // Binding the new collection replaces the empty one set earlier; Refresh redraws the
            // grid with the new rows.
            ultraGrid3.SetDataBinding(ProductItemSalesCollection, null, true, true);
            ultraGrid3.Refresh();
        }

        /// <summary>
        /// Same steps as the sales handler, applied to ultraGrid4, ProductItemCashDisbursement
        /// items and deleted_ProductItemCashDisbursementCollection. A null selection leaves the
        /// grid untouched.
        /// </summary>
        private void CashDisbursementTransactionBookultraCombo_Leave(object sender, System.EventArgs e)
        {
            if (CashDisbursementTransactionBookultraCombo.Value == null) return;

            if (ultraGrid4.Rows.Count > 0)
            {
                // Needs ultraGrid4's DataSource to be a ProductItemCashDisbursementCollection,
                // otherwise the cast throws.
                foreach (ProductItemCashDisbursement RemovedItem in (ProductItemCashDisbursementCollection)ultraGrid4.DataSource)
                {
                    deleted_ProductItemCashDisbursementCollection.Add(RemovedItem);
                }
                // set the data source to Nothing
                ultraGrid4.SetDataBinding(new ProductItemCashDisbursementCollection(), null, true, true);
                ultraGrid4.Refresh();
            }

            TransactionBookDetailsCriteria appCriteria = new TransactionBookDetailsCriteria();
            // Value must hold a boxed int, otherwise unboxing throws.
            appCriteria.mTransactionBookId = (int)CashDisbursementTransactionBookultraCombo.Value;

            TransactionBookDetailsCollection ColTransactionBookDetails =
                TransactionBookDetailsManager.GetList(appCriteria);

            // With no detail lines the grid stays empty after the clear above.
            if (ColTransactionBookDetails.Count == 0) return;

            ProductItemCashDisbursementCollection ProductItemCashDisbursementCollection = new ProductItemCashDisbursementCollection();

            foreach (TransactionBookDetails TransactionBookDetails in ColTransactionBookDetails)
            {
                ProductItemCashDisbursement nlist = new ProductItemCashDisbursement();
                nlist.mId = 0;
                nlist.mProductItem = 0;
                nlist.mNormalBalance = TransactionBookDetails.mNormalBalance;
                nlist.mRemarks = TransactionBookDetails.mRemarks;
                nlist.mIsPayable = TransactionBookDetails.mIsPayable;
                nlist.mNetPurchasesSales = TransactionBookDetails.mNetPurchasesSales;
                nlist.mVat = TransactionBookDetails.mVat;
                nlist.mDiscount = TransactionBookDetails.mDiscount;
                nlist.mNoSequence = TransactionBookDetails.mNoSequence;
                nlist.mFormulaString = TransactionBookDetails.mFormulaString;
                nlist.mChartOfAccountId = TransactionBookDetails.mChartOfAccountId;
                nlist.mChartOfAccountIdCode = TransactionBookDetails.mChartOfAccountIdCode;
                nlist.mChartOfAccountIdName = TransactionBookDetails.mChartOfAccountIdName;
                ProductItemCashDisbursementCollection.Add(nlist);
            }

            ultraGrid4.SetDataBinding(ProductItemCashDisbursementCollection, null, true, true);
            ultraGrid4.Refresh();
        }

        /// <summary>
        /// Same steps as the sales handler, applied to ultraGrid5, ProductItemCashReceipts items
        /// and deleted_ProductItemCashReceiptsCollection. A null selection leaves the grid
        /// untouched.
        /// </summary>
        private void CashReceiptsTransactionBookultraCombo_Leave(object sender, System.EventArgs e)
        {
            if (CashReceiptsTransactionBookultraCombo.Value == null) return;

            if (ultraGrid5.Rows.Count > 0)
            {
                // Needs ultraGrid5's DataSource to be a ProductItemCashReceiptsCollection,
                // otherwise the cast throws.
                foreach (ProductItemCashReceipts RemovedItem in (ProductItemCashReceiptsCollection)ultraGrid5.DataSource)
                {
                    deleted_ProductItemCashReceiptsCollection.Add(RemovedItem);
                }
                // set the data source to Nothing
                ultraGrid5.SetDataBinding(new ProductItemCashReceiptsCollection(), null, true, true);
                ultraGrid5.Refresh();
            }

            TransactionBookDetailsCriteria appCriteria = new TransactionBookDetailsCriteria();
            // Value must hold a boxed int, otherwise unboxing throws.
            appCriteria.mTransactionBookId = (int)CashReceiptsTransactionBookultraCombo.Value;

            TransactionBookDetailsCollection ColTransactionBookDetails =
                TransactionBookDetailsManager.GetList(appCriteria);

            // With no detail lines the grid stays empty after the clear above.
            if (ColTransactionBookDetails.Count == 0) return;

            ProductItemCashReceiptsCollection ProductItemCashReceiptsCollection = new ProductItemCashReceiptsCollection();

            foreach (TransactionBookDetails TransactionBookDetails in ColTransactionBookDetails)
            {
                ProductItemCashReceipts nlist = new ProductItemCashReceipts();
                nlist.mId = 0;
                nlist.mProductItem = 0;
                nlist.mNormalBalance = TransactionBookDetails.mNormalBalance;
                nlist.mRemarks = TransactionBookDetails.mRemarks;
                nlist.mIsPayable = TransactionBookDetails.mIsPayable;
                nlist.mNetPurchasesSales = TransactionBookDetails.mNetPurchasesSales;
                nlist.mVat = TransactionBookDetails.mVat;
                nlist.mDiscount = TransactionBookDetails.mDiscount;
                nlist.mNoSequence = TransactionBookDetails.mNoSequence;
                nlist.mFormulaString = TransactionBookDetails.mFormulaString;
                nlist.mChartOfAccountId = TransactionBookDetails.mChartOfAccountId;
                nlist.mChartOfAccountIdCode = TransactionBookDetails.mChartOfAccountIdCode;
                nlist.mChartOfAccountIdName = TransactionBookDetails.mChartOfAccountIdName;
                ProductItemCashReceiptsCollection.Add(nlist);
            }

            ultraGrid5.SetDataBinding(ProductItemCashReceiptsCollection, null, true, true);
            ultraGrid5.Refresh();
        }
        #endregion

        #region Windows Generated Code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is only disposed on an explicit dispose, and only when it is not null; on
            // a finalizer call (disposing false) it is left alone.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The base form's cleanup runs on every call, after the component container is
            // released.
            base.Dispose(disposing);
        }
        #endregion
    }
}
