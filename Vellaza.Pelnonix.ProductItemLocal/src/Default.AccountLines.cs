/*
 * Keeps the account lines of a product item in four grids, ultraGrid2 to ultraGrid5, holding the
 * purchase, sales, cash disbursement and cash receipts lines. Each grid is paired with
 * searchAccountsControl11 to 14. When a chart of account is picked in a search control, a new line
 * is built from it, appended to the grid's bound collection, and the grid is rebound. A delete
 * button on a row removes the line; lines that already have a nonzero mId are also added to the
 * matching deleted_ collection. The file also handles select, unselect and bulk-settings actions
 * on ultraGrid1, and fills the purchase lines from a transaction book's details when the purchase
 * book combo loses focus.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;


using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;

using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Bll;
using Vellaza.Pelnonix.Utilities;
using Vellaza.Pelnonix.Controls;
using Vellaza.Pelnonix.Validation;
using Vellaza.Pelnonix.PluginInterface;



namespace Vellaza.Pelnonix.ProductItemLocal
{
    public partial class Default : Form, ICRUD
    {
        #region searchAccountsControl11
        
        #region Events

        /// <summary>
        /// Runs when searchAccountsControl11 reports a chosen account. The control is first docked
        /// back to the top strip and ultraGrid2 brought forward, even when no account was chosen.
        /// When one was chosen, the grid's current collection is reused if it has rows; otherwise a
        /// fresh collection is started. Then one purchase line is appended. Example: with two lines
        /// showing, the grid ends with three, the new one last.
        /// </summary>
        private void searchAccountsControl11__GetChartOfAccount(object sender, EventArgs e)
        {
            searchAccountsControl11.Dock = DockStyle.Top;
            ultraGrid2.BringToFront();
            if (searchAccountsControl11.mChartOfAccount != null)
            {
                ProductItemPurchaseCollection lProductItemPurchases = new ProductItemPurchaseCollection();
                // The cast assumes that a grid with rows is always bound to a
                // ProductItemPurchaseCollection, as every binding in this file does.
                if (ultraGrid2.Rows.Count > 0)
                    lProductItemPurchases = (ProductItemPurchaseCollection)ultraGrid2.DataSource;

                ProductItemPurchase lProductItemPurchase = new ProductItemPurchase();
                // An mId of 0 marks a line that has not been stored yet. The delete handler uses
                // this to skip the deleted list.
                lProductItemPurchase.mId = 0;
                lProductItemPurchase.mChartOfAccountId = searchAccountsControl11.mChartOfAccount.mId;
                lProductItemPurchase.mChartOfAccountIdCode = searchAccountsControl11.mChartOfAccount.mCode;
                lProductItemPurchase.mChartOfAccountIdName = searchAccountsControl11.mChartOfAccount.mName;
                lProductItemPurchase.mNormalBalance = searchAccountsControl11.mChartOfAccount.mNormalBalance;
                lProductItemPurchase.mIsPayable = searchAccountsControl11.mChartOfAccount.mIsPayable;
                lProductItemPurchase.mRemarks = string.Empty;
                lProductItemPurchase.mNoSequence = 0;
                lProductItemPurchase.mFormulaString = string.Empty;

                lProductItemPurchases.Add(lProductItemPurchase);

                // Rebinding the same collection object makes the grid show the item just added to
                // it.
                ultraGrid2.SetDataBinding(lProductItemPurchases, null, true);
                ultraGrid2.Refresh();
            }
        }

        /// <summary>
        /// Switches the layout while the search control's own result list is shown or hidden. When
        /// its result grid is visible, the control fills the area and sits on top, so the results
        /// cover ultraGrid2. Otherwise it returns to a top strip and ultraGrid2 is brought forward
        /// last, so the lines grid is in front again.
        /// </summary>
        private void searchAccountsControl11__SearchingChartOfAccount(object sender, EventArgs e)
        {
            if (searchAccountsControl11.mUltraGrid.Visible)
            {
                searchAccountsControl11.Dock = DockStyle.Fill;
                searchAccountsControl11.BringToFront();
            }
            else
            {
                searchAccountsControl11.Dock = DockStyle.Top;
                searchAccountsControl11.BringToFront();
                ultraGrid2.BringToFront();
            }
        }

        #endregion

        #region UltraGrid

        /// <summary>
        /// Applies the shared grid theme, then sets a click to select the whole row while still
        /// letting cells be edited.
        /// </summary>
        private void ultraGrid2_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
        {
            ThemeUtil.UltraGridThemeColor(sender, e);

            e.Layout.Override.CellClickAction = CellClickAction.RowSelect;
            e.Layout.Override.AllowUpdate = DefaultableBoolean.True;
        }

        /// <summary>
        /// Runs for each row as it is set up. If the bound type exposes an mDeleteButton column,
        /// that cell is drawn as a button and set to AllowEdit, so clicking it raises
        /// ClickCellButton.
        /// </summary>
        private void ultraGrid2_InitializeRow(object sender, Infragistics.Win.UltraWinGrid.InitializeRowEventArgs e)
        {
            if (e.Row.Cells.Exists("mDeleteButton"))
            {
                e.Row.Cells["mDeleteButton"].Activation = Activation.AllowEdit;
                e.Row.Cells["mDeleteButton"].Style = ColumnStyle.Button;
            }

        }

        /// <summary>
        /// Deletes a purchase line after the user confirms. The line is taken from ActiveRow rather
        /// than from e; with whole-row selection, the clicked row is normally the active one. It is
        /// removed from the bound collection, and the grid is rebound so the row disappears. A line
        /// with mId 0 was never stored, so it is simply dropped. Any other line is kept in
        /// deleted_ProductItemPurchaseCollection.
        /// </summary>
        private void ultraGrid2_ClickCellButton(object sender, CellEventArgs e)
        {
            if (!MessageUtil.MessageQuestion("Are you sure you want to delete this record?"))
            {
                return;
            }

            // Answering no to the prompt leaves both the collection and the deleted list
            // unchanged.
            ProductItemPurchaseCollection lProductItemPurchases = (ProductItemPurchaseCollection)ultraGrid2.DataSource;
            ProductItemPurchase lProductItemPurchase = (ProductItemPurchase)ultraGrid2.ActiveRow.ListObject;

            lProductItemPurchases.Remove(lProductItemPurchase);
            ultraGrid2.SetDataBinding(lProductItemPurchases, null, true);
            ultraGrid2.Refresh();

            // This check comes after the removal, so unsaved lines vanish from the grid just the
            // same as stored ones.
            if (lProductItemPurchase.mId == 0)
            { return; }

            deleted_ProductItemPurchaseCollection.Add(lProductItemPurchase);
        }

        /// <summary>
        /// Key handling is delegated to ControlUtil, the same helper used for key presses below.
        /// </summary>
        private void ultraGrid2_KeyDown(object sender, KeyEventArgs e)
        {
            ControlUtil.ultraGrid_KeyDown(sender, e);
        }

        private void ultraGrid2_KeyPress(object sender, KeyPressEventArgs e)
        {
            ControlUtil.ultraGrid_KeyPress(sender, e);
        }

        #endregion

        #endregion

        #region searchAccountsControl12
        #region Events

        /// <summary>
        /// Same flow as the purchase handler above, for searchAccountsControl12 and ultraGrid3. The
        /// new line is a ProductItemSales with mId 0 and empty remarks and formula, appended to the
        /// grid's current collection, or to a new one when the grid has no rows.
        /// </summary>
        private void searchAccountsControl12__GetChartOfAccount(object sender, EventArgs e)
        {
            searchAccountsControl12.Dock = DockStyle.Top;
            ultraGrid3.BringToFront();
            if (searchAccountsControl12.mChartOfAccount != null)
            {
                ProductItemSalesCollection lProductItemSaless = new ProductItemSalesCollection();
                // The grid is assumed to be bound to a ProductItemSalesCollection whenever it has
                // rows.
                if (ultraGrid3.Rows.Count > 0)
                    lProductItemSaless = (ProductItemSalesCollection)ultraGrid3.DataSource;

                ProductItemSales lProductItemSales = new ProductItemSales();
                lProductItemSales.mId = 0;
                lProductItemSales.mChartOfAccountId = searchAccountsControl12.mChartOfAccount.mId;
                lProductItemSales.mChartOfAccountIdCode = searchAccountsControl12.mChartOfAccount.mCode;
                lProductItemSales.mChartOfAccountIdName = searchAccountsControl12.mChartOfAccount.mName;
                lProductItemSales.mNormalBalance = searchAccountsControl12.mChartOfAccount.mNormalBalance;
                lProductItemSales.mIsPayable = searchAccountsControl12.mChartOfAccount.mIsPayable;
                lProductItemSales.mRemarks = string.Empty;
                lProductItemSales.mNoSequence = 0;
                lProductItemSales.mFormulaString = string.Empty;

                lProductItemSaless.Add(lProductItemSales);

                ultraGrid3.SetDataBinding(lProductItemSaless, null, true);
                ultraGrid3.Refresh();
            }
        }

        /// <summary>
        /// While the search results are visible, searchAccountsControl12 fills the area. Otherwise
        /// ultraGrid3 is brought in front of the docked strip.
        /// </summary>
        private void searchAccountsControl12__SearchingChartOfAccount(object sender, EventArgs e)
        {
            if (searchAccountsControl12.mUltraGrid.Visible)
            {
                searchAccountsControl12.Dock = DockStyle.Fill;
                searchAccountsControl12.BringToFront();
            }
            else
            {
                searchAccountsControl12.Dock = DockStyle.Top;
                searchAccountsControl12.BringToFront();
                ultraGrid3.BringToFront();
            }
        }

        #endregion

        #region UltraGrid

        /// <summary>
        /// Same layout settings as the other account grids: theme colours, whole-row selection on
        /// click, and editing allowed.
        /// </summary>
        private void ultraGrid3_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
        {
            ThemeUtil.UltraGridThemeColor(sender, e);

            e.Layout.Override.CellClickAction = CellClickAction.RowSelect;
            e.Layout.Override.AllowUpdate = DefaultableBoolean.True;
        }

        /// <summary>
        /// Turns the mDeleteButton cell of each sales row into a clickable button, when that column
        /// exists.
        /// </summary>
        private void ultraGrid3_InitializeRow(object sender, Infragistics.Win.UltraWinGrid.InitializeRowEventArgs e)
        {
            if (e.Row.Cells.Exists("mDeleteButton"))
            {
                e.Row.Cells["mDeleteButton"].Activation = Activation.AllowEdit;
                e.Row.Cells["mDeleteButton"].Style = ColumnStyle.Button;
            }

        }

        /// <summary>
        /// Confirms, then removes the active sales line and rebinds ultraGrid3. Only lines with a
        /// nonzero mId reach deleted_ProductItemSalesCollection.
        /// </summary>
        private void ultraGrid3_ClickCellButton(object sender, CellEventArgs e)
        {
            if (!MessageUtil.MessageQuestion("Are you sure you want to delete this record?"))
            {
                return;
            }

            ProductItemSalesCollection lProductItemSaless = (ProductItemSalesCollection)ultraGrid3.DataSource;
            ProductItemSales lProductItemSales = (ProductItemSales)ultraGrid3.ActiveRow.ListObject;

            lProductItemSaless.Remove(lProductItemSales);
            ultraGrid3.SetDataBinding(lProductItemSaless, null, true);
            ultraGrid3.Refresh();

            if (lProductItemSales.mId == 0)
            { return; }

            deleted_ProductItemSalesCollection.Add(lProductItemSales);
        }

        #endregion

        #endregion

        #region searchAccountsControl13
        #region Events

        /// <summary>
        /// Adds a ProductItemCashDisbursement line to ultraGrid4 from the account chosen in
        /// searchAccountsControl13, following the same steps as the purchase and sales handlers.
        /// </summary>
        private void searchAccountsControl13__GetChartOfAccount(object sender, EventArgs e)
        {
            searchAccountsControl13.Dock = DockStyle.Top;
            ultraGrid4.BringToFront();
            if (searchAccountsControl13.mChartOfAccount != null)
            {
                ProductItemCashDisbursementCollection lProductItemCashDisbursements = new ProductItemCashDisbursementCollection();
                // When ultraGrid4 has no rows, the new collection replaces whatever was bound
                // before.
                if (ultraGrid4.Rows.Count > 0)
                    lProductItemCashDisbursements = (ProductItemCashDisbursementCollection)ultraGrid4.DataSource;

                ProductItemCashDisbursement lProductItemCashDisbursement = new ProductItemCashDisbursement();
                lProductItemCashDisbursement.mId = 0;
                lProductItemCashDisbursement.mChartOfAccountId = searchAccountsControl13.mChartOfAccount.mId;
                lProductItemCashDisbursement.mChartOfAccountIdCode = searchAccountsControl13.mChartOfAccount.mCode;
                lProductItemCashDisbursement.mChartOfAccountIdName = searchAccountsControl13.mChartOfAccount.mName;
                lProductItemCashDisbursement.mNormalBalance = searchAccountsControl13.mChartOfAccount.mNormalBalance;
                lProductItemCashDisbursement.mIsPayable = searchAccountsControl13.mChartOfAccount.mIsPayable;
                lProductItemCashDisbursement.mRemarks = string.Empty;
                lProductItemCashDisbursement.mNoSequence = 0;
                lProductItemCashDisbursement.mFormulaString = string.Empty;

                lProductItemCashDisbursements.Add(lProductItemCashDisbursement);

                ultraGrid4.SetDataBinding(lProductItemCashDisbursements, null, true);
                ultraGrid4.Refresh();
            }
        }

        /// <summary>
        /// Gives searchAccountsControl13 the whole area while its result grid is visible. Otherwise
        /// ultraGrid4 goes back in front.
        /// </summary>
        private void searchAccountsControl13__SearchingChartOfAccount(object sender, EventArgs e)
        {
            if (searchAccountsControl13.mUltraGrid.Visible)
            {
                searchAccountsControl13.Dock = DockStyle.Fill;
                searchAccountsControl13.BringToFront();
            }
            else
            {
                searchAccountsControl13.Dock = DockStyle.Top;
                searchAccountsControl13.BringToFront();
                ultraGrid4.BringToFront();
            }
        }

        #endregion

        #region UltraGrid

        /// <summary>
        /// Theme and row-select settings for the cash disbursement grid, matching the other three.
        /// </summary>
        private void ultraGrid4_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
        {
            ThemeUtil.UltraGridThemeColor(sender, e);

            e.Layout.Override.CellClickAction = CellClickAction.RowSelect;
            e.Layout.Override.AllowUpdate = DefaultableBoolean.True;
        }

        /// <summary>
        /// Makes the mDeleteButton cell of each cash disbursement row an editable button, when that
        /// column is present.
        /// </summary>
        private void ultraGrid4_InitializeRow(object sender, Infragistics.Win.UltraWinGrid.InitializeRowEventArgs e)
        {
            if (e.Row.Cells.Exists("mDeleteButton"))
            {
                e.Row.Cells["mDeleteButton"].Activation = Activation.AllowEdit;
                e.Row.Cells["mDeleteButton"].Style = ColumnStyle.Button;
            }

        }

        /// <summary>
        /// Removes the active cash disbursement line after confirmation. A stored line, with a
        /// nonzero mId, is kept in deleted_ProductItemCashDisbursementCollection.
        /// </summary>
        private void ultraGrid4_ClickCellButton(object sender, CellEventArgs e)
        {
            if (!MessageUtil.MessageQuestion("Are you sure you want to delete this record?"))
            {
                return;
            }

            ProductItemCashDisbursementCollection lProductItemCashDisbursements = (ProductItemCashDisbursementCollection)ultraGrid4.DataSource;
            ProductItemCashDisbursement lProductItemCashDisbursement = (ProductItemCashDisbursement)ultraGrid4.ActiveRow.ListObject;

            lProductItemCashDisbursements.Remove(lProductItemCashDisbursement);
            ultraGrid4.SetDataBinding(lProductItemCashDisbursements, null, true);
            ultraGrid4.Refresh();

            if (lProductItemCashDisbursement.mId == 0)
            { return; }

            deleted_ProductItemCashDisbursementCollection.Add(lProductItemCashDisbursement);
        }

        #endregion

        #endregion

        #region searchAccountsControl14
        #region Events

        /// <summary>
        /// Appends a ProductItemCashReceipts line to ultraGrid5 for the account picked in
        /// searchAccountsControl14. It is built with mId 0, mNoSequence 0 and empty strings, as in
        /// the other three grids.
        /// </summary>
        private void searchAccountsControl14__GetChartOfAccount(object sender, EventArgs e)
        {
            searchAccountsControl14.Dock = DockStyle.Top;
            ultraGrid5.BringToFront();
            if (searchAccountsControl14.mChartOfAccount != null)
            {
                ProductItemCashReceiptsCollection lProductItemCashReceiptss = new ProductItemCashReceiptsCollection();
                // The cast relies on ultraGrid5 being bound to a ProductItemCashReceiptsCollection
                // whenever it shows rows.
                if (ultraGrid5.Rows.Count > 0)
                    lProductItemCashReceiptss = (ProductItemCashReceiptsCollection)ultraGrid5.DataSource;

                ProductItemCashReceipts lProductItemCashReceipts = new ProductItemCashReceipts();
                lProductItemCashReceipts.mId = 0;
                lProductItemCashReceipts.mChartOfAccountId = searchAccountsControl14.mChartOfAccount.mId;
                lProductItemCashReceipts.mChartOfAccountIdCode = searchAccountsControl14.mChartOfAccount.mCode;
                lProductItemCashReceipts.mChartOfAccountIdName = searchAccountsControl14.mChartOfAccount.mName;
                lProductItemCashReceipts.mNormalBalance = searchAccountsControl14.mChartOfAccount.mNormalBalance;
                lProductItemCashReceipts.mIsPayable = searchAccountsControl14.mChartOfAccount.mIsPayable;
                lProductItemCashReceipts.mRemarks = string.Empty;
                lProductItemCashReceipts.mNoSequence = 0;
                lProductItemCashReceipts.mFormulaString = string.Empty;

                lProductItemCashReceiptss.Add(lProductItemCashReceipts);

                ultraGrid5.SetDataBinding(lProductItemCashReceiptss, null, true);
                ultraGrid5.Refresh();
            }
        }

        /// <summary>
        /// Fills the area with searchAccountsControl14 while its results are shown. Otherwise it
        /// shrinks to the top strip with ultraGrid5 in front.
        /// </summary>
        private void searchAccountsControl14__SearchingChartOfAccount(object sender, EventArgs e)
        {
            if (searchAccountsControl14.mUltraGrid.Visible)
            {
                searchAccountsControl14.Dock = DockStyle.Fill;
                searchAccountsControl14.BringToFront();
            }
            else
            {
                searchAccountsControl14.Dock = DockStyle.Top;
                searchAccountsControl14.BringToFront();
                ultraGrid5.BringToFront();
            }
        }

        #endregion

        #region UltraGrid

        /// <summary>
        /// Same grid setup as the other account grids: theme, row selection on click, and updates
        /// allowed.
        /// </summary>
        private void ultraGrid5_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
        {
            ThemeUtil.UltraGridThemeColor(sender, e);

            e.Layout.Override.CellClickAction = CellClickAction.RowSelect;
            e.Layout.Override.AllowUpdate = DefaultableBoolean.True;
        }

        /// <summary>
        /// Shows the mDeleteButton cell of each cash receipts row as a clickable button, when that
        /// column exists.
        /// </summary>
        private void ultraGrid5_InitializeRow(object sender, Infragistics.Win.UltraWinGrid.InitializeRowEventArgs e)
        {
            if (e.Row.Cells.Exists("mDeleteButton"))
            {
                e.Row.Cells["mDeleteButton"].Activation = Activation.AllowEdit;
                e.Row.Cells["mDeleteButton"].Style = ColumnStyle.Button;
            }

        }

        /// <summary>
        /// Confirms, removes the active cash receipts line, and rebinds ultraGrid5. Lines with a
        /// nonzero mId go to deleted_ProductItemCashReceiptsCollection.
        /// </summary>
        private void ultraGrid5_ClickCellButton(object sender, CellEventArgs e)
        {
            if (!MessageUtil.MessageQuestion("Are you sure you want to delete this record?"))
            {
                return;
            }

            ProductItemCashReceiptsCollection lProductItemCashReceiptss = (ProductItemCashReceiptsCollection)ultraGrid5.DataSource;
            ProductItemCashReceipts lProductItemCashReceipts = (ProductItemCashReceipts)ultraGrid5.ActiveRow.ListObject;

            lProductItemCashReceiptss.Remove(lProductItemCashReceipts);
            ultraGrid5.SetDataBinding(lProductItemCashReceiptss, null, true);
            ultraGrid5.Refresh();

            if (lProductItemCashReceipts.mId == 0)
            { return; }

            deleted_ProductItemCashReceiptsCollection.Add(lProductItemCashReceipts);
        }

        #endregion


        #endregion

        #region Select

        /// <summary>
        /// Ticks mSelect on each top-level row of ultraGrid1 that the current filter shows. Rows
        /// hidden by the filter keep their previous value.
        /// </summary>
        private void selectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (UltraGridRow lUltraGridRow in ultraGrid1.Rows)
            {
                if (lUltraGridRow.IsFilteredOut)
                { continue; }

                lUltraGridRow.Cells["mSelect"].Value = true;
            }
        }

        /// <summary>
        /// Clears mSelect on the rows the filter shows. Filtered-out rows keep whatever they held.
        /// </summary>
        private void unSelectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (UltraGridRow lUltraGridRow in ultraGrid1.Rows)
            {
                if (lUltraGridRow.IsFilteredOut)
                { continue; }

                lUltraGridRow.Cells["mSelect"].Value = false;
            }
        }

        /// <summary>
        /// Collects the product items that are both shown by the filter and ticked in mSelect, and
        /// passes them to a BulkSettings dialog. Example: with five rows, one filtered out and two
        /// of the rest ticked, the dialog gets two items. The unboxing cast expects each shown
        /// row's mSelect cell to hold a bool.
        /// </summary>
        private void bulkSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ProductItemCollection lProductItems = new ProductItemCollection();

            foreach (UltraGridRow lUltraGridRow in ultraGrid1.Rows)
            {
                if (lUltraGridRow.IsFilteredOut)
                { continue; }

                if (!(bool)lUltraGridRow.Cells["mSelect"].Value)
                { continue; }

                lProductItems.Add((ProductItem)lUltraGridRow.ListObject);
            }

            // The dialog receives the list even when it is empty, and ShowDialog blocks until it
            // is closed.
            BulkSettings frm = new BulkSettings();
            frm.items = lProductItems;
            frm.ShowDialog();
            
        }

        /// <summary>
        /// On leaving the purchase transaction book combo with a book chosen, the purchase lines
        /// are replaced by that book's details. Every current line is first added to
        /// deleted_ProductItemPurchaseCollection, including unsaved ones with mId 0, unlike the
        /// delete button. The grid is then rebound to an empty collection. This runs on every Leave
        /// while a value is set, even if the book did not change.
        /// </summary>
        private void PurchasesTransactionBookultraCombo_Leave(object sender, EventArgs e)
        {
            // With no book chosen, the existing lines are left as they are.
            if (PurchasesTransactionBookultraCombo.Value == null)
            { return; }

            if (ultraGrid2.Rows.Count > 0)
            {
                foreach (ProductItemPurchase item in (ProductItemPurchaseCollection)ultraGrid2.DataSource)
                    deleted_ProductItemPurchaseCollection.Add(item);

                ultraGrid2.SetDataBinding(new ProductItemPurchaseCollection(), null, true, true);
                ultraGrid2.Refresh();
            }

            TransactionBookDetailsCriteria lTransactionBookDetailsCriteria = new TransactionBookDetailsCriteria();
            // The cast assumes the combo's Value holds a boxed int book id.
            lTransactionBookDetailsCriteria.mTransactionBookId = (int)PurchasesTransactionBookultraCombo.Value;

            TransactionBookDetailsCollection lTransactionBookDetailss = TransactionBookDetailsManager.GetList(lTransactionBookDetailsCriteria);

            // If the book has no details, the method stops here and the grid stays empty, since
            // the old lines were already cleared above.
            if (lTransactionBookDetailss.Count == 0)
            { return; }

            ProductItemPurchaseCollection lProductItemPurchases = new ProductItemPurchaseCollection();

            // Each detail becomes one new purchase line in the same order. Example: a book with
            // three details yields three lines, each with mId 0, ready to be treated as new.
            foreach (TransactionBookDetails lTransactionBookDetails in lTransactionBookDetailss)
            {
                ProductItemPurchase lProductItemPurchase = new ProductItemPurchase();
                lProductItemPurchase.mId = 0;
                // mProductItem is set to 0 here, not to the item being edited.
                lProductItemPurchase.mProductItem = 0;
                lProductItemPurchase.mNormalBalance = lTransactionBookDetails.mNormalBalance;
                lProductItemPurchase.mRemarks = lTransactionBookDetails.mRemarks;
                lProductItemPurchase.mIsPayable = lTransactionBookDetails.mIsPayable;
                lProductItemPurchase.mNetPurchasesSales = lTransactionBookDetails.mNetPurchasesSales;
                lProductItemPurchase.mVat = lTransactionBookDetails.mVat;
                lProductItemPurchase.mDiscount = lTransactionBookDetails.mDiscount;
                lProductItemPurchase.mNoSequence = lTransactionBookDetails.mNoSequence;
                lProductItemPurchase.mFormulaString = lTransactionBookDetails.mFormulaString;
                lProductItemPurchase.mChartOfAccountId = lTransactionBookDetails.mChartOfAccountId;
                lProductItemPurchase.mChartOfAccountIdCode = lTransactionBookDetails.mChartOfAccountIdCode;
                lProductItemPurchase.mChartOfAccountIdName = lTransactionBookDetails.mChartOfAccountIdName;

                lProductItemPurchases.Add(lProductItemPurchase);
            }

            // The grid is rebound to the built collection, so later additions from
            // searchAccountsControl11 append to these lines.
            ultraGrid2.SetDataBinding(lProductItemPurchases, null, true, true);
            ultraGrid2.Refresh();
        }

        #endregion




        
        
    }
}
