/*
 * A form for giving a set of product items the same account settings in one step. On load, the top
 * grid is bound to the public items collection. The form fills the return-account, ATC-code and
 * four transaction-book combos and refreshes the shared chart-of-account list in SessionUtil. Four
 * tab regions (purchases, sales, cash disbursement, cash receipts) repeat one pattern: picking an
 * account in the tab's search control adds an editable line to that tab's grid, and the grid's
 * delete button removes a line after the user confirms. The grid's DataSource collection is the
 * only store of those lines, and the two Load…FromControls methods copy the purchase and sales
 * lines into a ProductItem passed in by the caller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Utilities;
using Vellaza.Pelnonix.Bll;

namespace Vellaza.Pelnonix.ProductItemLocal
{
    public partial class BulkSettings : Form
    {
        /// <summary>
        /// Controls are paired by tab in the handlers below: searchAccountsControl11 with
        /// ultraGrid2 (purchases), 12 with ultraGrid3 (sales), 13 with ultraGrid4 (cash
        /// disbursement) and 14 with ultraGrid5 (cash receipts); ultraGrid1 shows the items
        /// collection.
        /// </summary>
        private System.Windows.Forms.SplitContainer splitContainer1;
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGrid1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox RemarktextBox;
        /// <summary>
        /// Filled from UltraComboUtil.AtcCode in BulkSettings_Load; nothing else in this class
        /// reads it.
        /// </summary>
        private Infragistics.Win.UltraWinGrid.UltraCombo AtcCodeultraCombo;
        /// <summary>
        /// Filled with chart-of-account entries by UltraComboUtil.ChartOfAccount in
        /// BulkSettings_Load.
        /// </summary>
        private Infragistics.Win.UltraWinGrid.UltraCombo ReturnultraCombo;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGrid2;
        private Vellaza.Pelnonix.Controls.SearchAccountsControl searchAccountsControl11;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel TransactionBookpanel;
        /// <summary>
        /// Filled with transaction books for the "AP" code in BulkSettings_Load.
        /// </summary>
        private Infragistics.Win.UltraWinGrid.UltraCombo PurchasesTransactionBookultraCombo;
        private System.Windows.Forms.Label label27;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGrid3;
        private Vellaza.Pelnonix.Controls.SearchAccountsControl searchAccountsControl12;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Panel panel4;
        /// <summary>
        /// Filled with transaction books for the "AR" code in BulkSettings_Load.
        /// </summary>
        private Infragistics.Win.UltraWinGrid.UltraCombo SalesTransactionBookultraCombo;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button Confirmbutton;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl4;
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGrid4;
        private Vellaza.Pelnonix.Controls.SearchAccountsControl searchAccountsControl13;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Panel panel5;
        /// <summary>
        /// Filled with transaction books for the "PV" code in BulkSettings_Load.
        /// </summary>
        private Infragistics.Win.UltraWinGrid.UltraCombo CashDisbursementTransactionBookultraCombo;
        private System.Windows.Forms.Label label9;
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGrid5;
        private Vellaza.Pelnonix.Controls.SearchAccountsControl searchAccountsControl14;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Panel panel6;
        /// <summary>
        /// Filled with transaction books for the "CRV" code in BulkSettings_Load.
        /// </summary>
        private Infragistics.Win.UltraWinGrid.UltraCombo CashReceiptsTransactionBookultraCombo;
        private System.Windows.Forms.Label label15;

        /// <summary>
        /// Bound to ultraGrid1 once, in BulkSettings_Load. The caller must fill this collection, or
        /// assign a new one, before the form loads. A collection assigned later is not shown,
        /// because the grid keeps the reference it was given.
        /// </summary>
        public ProductItemCollection items = new ProductItemCollection();

        private System.ComponentModel.IContainer components = null;

        public BulkSettings()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Does all data loading for the form: binds the item grid, fills the combos, then reloads
        /// the shared account list. None of these steps depends on another, so their order does not
        /// matter.
        /// </summary>
        private void BulkSettings_Load(object sender, EventArgs e)
        {
            // The two true flags ask the grid to hide columns and bands that its layout does not
            // already define, so only the configured columns of the items appear.
            this.ultraGrid1.SetDataBinding(items, null, true, true);
            this.ultraGrid1.Refresh();

            UltraComboUtil.ChartOfAccount(this.ReturnultraCombo);
            UltraComboUtil.AtcCode(this.AtcCodeultraCombo);
            // The same helper fills each book combo, and the code string decides which books
            // appear. Each combo feeds its own tab, so swapping two codes would show the wrong
            // books without raising an error.
            UltraComboUtil.TransactionBook(PurchasesTransactionBookultraCombo, "AP");
            UltraComboUtil.TransactionBook(SalesTransactionBookultraCombo, "AR");
            UltraComboUtil.TransactionBook(CashDisbursementTransactionBookultraCombo, "PV");
            UltraComboUtil.TransactionBook(CashReceiptsTransactionBookultraCombo, "CRV");

            // Fetches the accounts matching a parent id of 1 and stores them in
            // SessionUtil.mChartOfAccountCollection, overwriting any list stored there before.
            ChartOfAccountCriteria criteria = new ChartOfAccountCriteria();
            criteria.mParentId = 1;
            SessionUtil.mChartOfAccountCollection = ChartOfAccountManager.GetList(criteria);
        }

        /// <summary>
        /// Applies only the shared theme. Unlike the line grids, the item grid is not made editable
        /// here.
        /// </summary>
        private void ultraGrid1_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
        {
            ThemeUtil.UltraGridThemeColor(sender, e);
        }

        #region Purchases

        /// <summary>
        /// Runs when the search control reports a chosen account. It first returns the search
        /// control to a top strip and brings the grid to the front, so the search results stop
        /// covering the lines. If no account is chosen (mChartOfAccount is null), the layout is
        /// still restored but no line is added. Choosing the same account twice adds two lines,
        /// because nothing checks for duplicates.
        /// </summary>
        private void searchAccountsControl11__GetChartOfAccount(object sender, EventArgs e)
        {
            this.searchAccountsControl11.Dock = DockStyle.Top;
            this.ultraGrid2.BringToFront();

            if (this.searchAccountsControl11.mChartOfAccount != null)
            {
                ProductItemPurchaseCollection objects = new ProductItemPurchaseCollection();
                // The first pick finds zero rows and starts a new collection. A second pick finds
                // one row and reuses the bound collection, so the grid then holds two lines. After
                // every row has been deleted, the count is zero again and a fresh collection
                // replaces the empty one.
                if (this.ultraGrid2.Rows.Count > 0)
                    objects = (ProductItemPurchaseCollection)this.ultraGrid2.DataSource;

                ProductItemPurchase obj = new ProductItemPurchase();
                // An id of 0 marks the line as not yet stored. Remarks, sequence and formula start
                // empty or zero for the user to fill in, since ultraGrid2_InitializeLayout allows
                // editing.
                obj.mId = 0;
                obj.mChartOfAccountId = this.searchAccountsControl11.mChartOfAccount.mId;
                obj.mChartOfAccountIdCode = this.searchAccountsControl11.mChartOfAccount.mCode;
                obj.mChartOfAccountIdName = this.searchAccountsControl11.mChartOfAccount.mName;
                obj.mNormalBalance = this.searchAccountsControl11.mChartOfAccount.mNormalBalance;
                obj.mIsPayable = this.searchAccountsControl11.mChartOfAccount.mIsPayable;
                obj.mRemarks = string.Empty;
                obj.mNoSequence = 0;
                obj.mFormulaString = string.Empty;

                objects.Add(obj);

                // Rebinding to the same collection is what makes the new line appear. The true
                // flag keeps hiding columns the layout does not define.
                this.ultraGrid2.SetDataBinding(objects, null, true);
                this.ultraGrid2.Refresh();
            }
        }

        /// <summary>
        /// Switches the layout while the user searches. When the control's result grid is visible,
        /// the control fills the tab and sits on top of the lines grid. When it is hidden, the
        /// control docks back to the top and the lines grid is brought in front. Z-order decides
        /// which docked control is laid out first, so this order lets the lines grid take the
        /// remaining space.
        /// </summary>
        private void searchAccountsControl11__SearchingChartOfAccount(object sender, EventArgs e)
        {
            if (this.searchAccountsControl11.mUltraGrid.Visible)
            {
                this.searchAccountsControl11.Dock = DockStyle.Fill;
                this.searchAccountsControl11.BringToFront();
            }
            else
            {
                this.searchAccountsControl11.Dock = DockStyle.Top;
                this.searchAccountsControl11.BringToFront();
                this.ultraGrid2.BringToFront();
            }
        }

        private void ultraGrid2_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
        {
            ThemeUtil.UltraGridThemeColor(sender, e);
            // A click puts the cell straight into edit mode with its text selected. AllowUpdate
            // must stay true, or the remarks, sequence and formula of new lines could not be typed
            // in.
            e.Layout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            e.Layout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
        }

        /// <summary>
        /// Any row that has an mDeleteButton column shows that cell as an enabled button. This is
        /// what lets ultraGrid2_ClickCellButton fire for the row. The Exists check skips rows whose
        /// type has no such column.
        /// </summary>
        private void ultraGrid2_InitializeRow(object sender, Infragistics.Win.UltraWinGrid.InitializeRowEventArgs e)
        {
            if (e.Row.Cells.Exists("mDeleteButton"))
            {
                e.Row.Cells["mDeleteButton"].Activation = Infragistics.Win.UltraWinGrid.Activation.AllowEdit;
                e.Row.Cells["mDeleteButton"].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Button;
            }
        }

        /// <summary>
        /// Deletes the line behind the active row, not necessarily the row whose button raised the
        /// event, and only after the user answers yes. It removes the object from the bound
        /// collection and rebinds so the grid drops the row. The removed line is gone from the
        /// collection that LoadProductItemPurchaseFromFromControls later reads.
        /// </summary>
        private void ultraGrid2_ClickCellButton(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
        {
            if (MessageUtil.MessageQuestion("Are you sure you want to delete this record?"))
            {
                ProductItemPurchaseCollection itemCollection = (ProductItemPurchaseCollection)this.ultraGrid2.DataSource;
                ProductItemPurchase item = (ProductItemPurchase)this.ultraGrid2.ActiveRow.ListObject;
                itemCollection.Remove(item);

                this.ultraGrid2.SetDataBinding(itemCollection, null, true);
                this.ultraGrid2.Refresh();
            }
        }

        /// <summary>
        /// Keyboard handling is passed to the shared ControlUtil helpers. Only the purchases grid
        /// has these handlers in this class.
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

        #region Sales

        /// <summary>
        /// Same flow as the purchases handler, but for the sales tab: it restores the layout, then
        /// appends a ProductItemSales built from the chosen account to ultraGrid3's collection.
        /// </summary>
        private void searchAccountsControl12__GetChartOfAccount(object sender, EventArgs e)
        {
            this.searchAccountsControl12.Dock = DockStyle.Top;
            this.ultraGrid3.BringToFront();

            if (this.searchAccountsControl12.mChartOfAccount != null)
            {
                ProductItemSalesCollection objects = new ProductItemSalesCollection();
                // The cast requires ultraGrid3 to be bound to a ProductItemSalesCollection. Only
                // this region binds that grid, so the type holds.
                if (this.ultraGrid3.Rows.Count > 0)
                    objects = (ProductItemSalesCollection)this.ultraGrid3.DataSource;

                ProductItemSales obj = new ProductItemSales();
                obj.mId = 0;
                obj.mChartOfAccountId = this.searchAccountsControl12.mChartOfAccount.mId;
                obj.mChartOfAccountIdCode = this.searchAccountsControl12.mChartOfAccount.mCode;
                obj.mChartOfAccountIdName = this.searchAccountsControl12.mChartOfAccount.mName;
                obj.mNormalBalance = this.searchAccountsControl12.mChartOfAccount.mNormalBalance;
                obj.mIsPayable = this.searchAccountsControl12.mChartOfAccount.mIsPayable;
                obj.mRemarks = string.Empty;
                obj.mNoSequence = 0;
                obj.mFormulaString = string.Empty;

                objects.Add(obj);

                this.ultraGrid3.SetDataBinding(objects, null, true);
                this.ultraGrid3.Refresh();
            }
        }

        /// <summary>
        /// Same layout switch as the purchases search: the control fills the tab while its results
        /// are visible, otherwise it docks to the top and ultraGrid3 comes to the front.
        /// </summary>
        private void searchAccountsControl12__SearchingChartOfAccount(object sender, EventArgs e)
        {
            if (this.searchAccountsControl12.mUltraGrid.Visible)
            {
                this.searchAccountsControl12.Dock = DockStyle.Fill;
                this.searchAccountsControl12.BringToFront();
            }
            else
            {
                this.searchAccountsControl12.Dock = DockStyle.Top;
                this.searchAccountsControl12.BringToFront();
                this.ultraGrid3.BringToFront();
            }
        }

        /// <summary>
        /// Makes sales lines editable on click, as for purchases.
        /// </summary>
        private void ultraGrid3_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
        {
            ThemeUtil.UltraGridThemeColor(sender, e);
            e.Layout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            e.Layout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
        }

        /// <summary>
        /// Turns the mDeleteButton cell into a clickable button for each sales row that has that
        /// column.
        /// </summary>
        private void ultraGrid3_InitializeRow(object sender, Infragistics.Win.UltraWinGrid.InitializeRowEventArgs e)
        {
            if (e.Row.Cells.Exists("mDeleteButton"))
            {
                e.Row.Cells["mDeleteButton"].Activation = Infragistics.Win.UltraWinGrid.Activation.AllowEdit;
                e.Row.Cells["mDeleteButton"].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Button;
            }
        }

        /// <summary>
        /// Removes the active sales row's object after the user confirms, then rebinds so the grid
        /// matches the collection.
        /// </summary>
        private void ultraGrid3_ClickCellButton(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
        {
            if (MessageUtil.MessageQuestion("Are you sure you want to delete this record?"))
            {
                ProductItemSalesCollection itemCollection = (ProductItemSalesCollection)this.ultraGrid3.DataSource;
                ProductItemSales item = (ProductItemSales)this.ultraGrid3.ActiveRow.ListObject;
                itemCollection.Remove(item);

                this.ultraGrid3.SetDataBinding(itemCollection, null, true);
                this.ultraGrid3.Refresh();
            }
        }

        #endregion

        #region Cash Disbursement

        /// <summary>
        /// Cash disbursement version of the add-line flow. It works on ultraGrid4 and
        /// ProductItemCashDisbursementCollection, with the same null, reuse and duplicate behavior
        /// as the purchases tab.
        /// </summary>
        private void searchAccountsControl13__GetChartOfAccount(object sender, EventArgs e)
        {
            this.searchAccountsControl13.Dock = DockStyle.Top;
            this.ultraGrid4.BringToFront();

            if (this.searchAccountsControl13.mChartOfAccount != null)
            {
                ProductItemCashDisbursementCollection objects = new ProductItemCashDisbursementCollection();
                // Same zero-row rule as the purchases tab: a fresh collection is used until the
                // grid shows at least one line.
                if (this.ultraGrid4.Rows.Count > 0)
                    objects = (ProductItemCashDisbursementCollection)this.ultraGrid4.DataSource;

                ProductItemCashDisbursement obj = new ProductItemCashDisbursement();
                obj.mId = 0;
                obj.mChartOfAccountId = this.searchAccountsControl13.mChartOfAccount.mId;
                obj.mChartOfAccountIdCode = this.searchAccountsControl13.mChartOfAccount.mCode;
                obj.mChartOfAccountIdName = this.searchAccountsControl13.mChartOfAccount.mName;
                obj.mNormalBalance = this.searchAccountsControl13.mChartOfAccount.mNormalBalance;
                obj.mIsPayable = this.searchAccountsControl13.mChartOfAccount.mIsPayable;
                obj.mRemarks = string.Empty;
                obj.mNoSequence = 0;
                obj.mFormulaString = string.Empty;

                objects.Add(obj);

                this.ultraGrid4.SetDataBinding(objects, null, true);
                this.ultraGrid4.Refresh();
            }
        }

        /// <summary>
        /// Cash disbursement version of the layout switch while searching accounts.
        /// </summary>
        private void searchAccountsControl13__SearchingChartOfAccount(object sender, EventArgs e)
        {
            if (this.searchAccountsControl13.mUltraGrid.Visible)
            {
                this.searchAccountsControl13.Dock = DockStyle.Fill;
                this.searchAccountsControl13.BringToFront();
            }
            else
            {
                this.searchAccountsControl13.Dock = DockStyle.Top;
                this.searchAccountsControl13.BringToFront();
                this.ultraGrid4.BringToFront();
            }
        }

        /// <summary>
        /// Makes cash disbursement lines editable on click, as for purchases.
        /// </summary>
        private void ultraGrid4_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
        {
            ThemeUtil.UltraGridThemeColor(sender, e);
            e.Layout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            e.Layout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
        }

        /// <summary>
        /// Gives each cash disbursement row a clickable delete button when the column exists.
        /// </summary>
        private void ultraGrid4_InitializeRow(object sender, Infragistics.Win.UltraWinGrid.InitializeRowEventArgs e)
        {
            if (e.Row.Cells.Exists("mDeleteButton"))
            {
                e.Row.Cells["mDeleteButton"].Activation = Infragistics.Win.UltraWinGrid.Activation.AllowEdit;
                e.Row.Cells["mDeleteButton"].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Button;
            }
        }

        /// <summary>
        /// Removes the active cash disbursement row's object after the user confirms, then rebinds.
        /// </summary>
        private void ultraGrid4_ClickCellButton(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
        {
            if (MessageUtil.MessageQuestion("Are you sure you want to delete this record?"))
            {
                ProductItemCashDisbursementCollection itemCollection = (ProductItemCashDisbursementCollection)this.ultraGrid4.DataSource;
                ProductItemCashDisbursement item = (ProductItemCashDisbursement)this.ultraGrid4.ActiveRow.ListObject;
                itemCollection.Remove(item);

                this.ultraGrid4.SetDataBinding(itemCollection, null, true);
                this.ultraGrid4.Refresh();
            }
        }

        #endregion

        #region Cash Receipts

        /// <summary>
        /// Cash receipts version of the add-line flow. It works on ultraGrid5 and
        /// ProductItemCashReceiptsCollection, with the same null, reuse and duplicate behavior as
        /// the other tabs.
        /// </summary>
        private void searchAccountsControl14__GetChartOfAccount(object sender, EventArgs e)
        {
            this.searchAccountsControl14.Dock = DockStyle.Top;
            this.ultraGrid5.BringToFront();

            if (this.searchAccountsControl14.mChartOfAccount != null)
            {
                ProductItemCashReceiptsCollection objects = new ProductItemCashReceiptsCollection();
                if (this.ultraGrid5.Rows.Count > 0)
                    objects = (ProductItemCashReceiptsCollection)this.ultraGrid5.DataSource;

                ProductItemCashReceipts obj = new ProductItemCashReceipts();
                obj.mId = 0;
                obj.mChartOfAccountId = this.searchAccountsControl14.mChartOfAccount.mId;
                obj.mChartOfAccountIdCode = this.searchAccountsControl14.mChartOfAccount.mCode;
                obj.mChartOfAccountIdName = this.searchAccountsControl14.mChartOfAccount.mName;
                obj.mNormalBalance = this.searchAccountsControl14.mChartOfAccount.mNormalBalance;
                obj.mIsPayable = this.searchAccountsControl14.mChartOfAccount.mIsPayable;
                obj.mRemarks = string.Empty;
                obj.mNoSequence = 0;
                obj.mFormulaString = string.Empty;

                objects.Add(obj);

                this.ultraGrid5.SetDataBinding(objects, null, true);
                this.ultraGrid5.Refresh();
            }
        }

        /// <summary>
        /// Cash receipts version of the layout switch while searching accounts.
        /// </summary>
        private void searchAccountsControl14__SearchingChartOfAccount(object sender, EventArgs e)
        {
            if (this.searchAccountsControl14.mUltraGrid.Visible)
            {
                this.searchAccountsControl14.Dock = DockStyle.Fill;
                this.searchAccountsControl14.BringToFront();
            }
            else
            {
                this.searchAccountsControl14.Dock = DockStyle.Top;
                this.searchAccountsControl14.BringToFront();
                this.ultraGrid5.BringToFront();
            }
        }

        /// <summary>
        /// Makes cash receipts lines editable on click, as for purchases.
        /// </summary>
        private void ultraGrid5_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
        {
            ThemeUtil.UltraGridThemeColor(sender, e);
            e.Layout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            e.Layout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
        }

        /// <summary>
        /// Gives each cash receipts row a clickable delete button when the column exists.
        /// </summary>
        private void ultraGrid5_InitializeRow(object sender, Infragistics.Win.UltraWinGrid.InitializeRowEventArgs e)
        {
            if (e.Row.Cells.Exists("mDeleteButton"))
            {
                e.Row.Cells["mDeleteButton"].Activation = Infragistics.Win.UltraWinGrid.Activation.AllowEdit;
                e.Row.Cells["mDeleteButton"].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Button;
            }
        }

        /// <summary>
        /// Removes the active cash receipts row's object after the user confirms, then rebinds.
        /// </summary>
        private void ultraGrid5_ClickCellButton(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
        {
            if (MessageUtil.MessageQuestion("Are you sure you want to delete this record?"))
            {
                ProductItemCashReceiptsCollection itemCollection = (ProductItemCashReceiptsCollection)this.ultraGrid5.DataSource;
                ProductItemCashReceipts item = (ProductItemCashReceipts)this.ultraGrid5.ActiveRow.ListObject;
                itemCollection.Remove(item);

                this.ultraGrid5.SetDataBinding(itemCollection, null, true);
                this.ultraGrid5.Refresh();
            }
        }

        #endregion

        /// <summary>
        /// Builds a new purchase line for each row in ultraGrid2 and replaces the given item's
        /// purchase collection with the result. Because fresh objects are made, calling this for
        /// several items gives each item its own lines instead of sharing the grid's objects. An
        /// empty grid assigns an empty collection, which clears any purchase lines the item had.
        /// </summary>
        private void LoadProductItemPurchaseFromFromControls(ProductItem myProductItem)
        {
            ProductItemPurchaseCollection myProductItemPurchaseCollection = new ProductItemPurchaseCollection();

            foreach (Infragistics.Win.UltraWinGrid.UltraGridRow rows in this.ultraGrid2.Rows)
            {
                ProductItemPurchase purchase = (ProductItemPurchase)rows.ListObject;
                ProductItemPurchase myProductItemPurchase = new ProductItemPurchase();
                // Both ids are reset to 0, so each copy counts as a new, unlinked line no matter
                // which row it came from.
                myProductItemPurchase.mId = 0;
                myProductItemPurchase.mProductItem = 0;
                myProductItemPurchase.mNormalBalance = purchase.mNormalBalance;
                myProductItemPurchase.mRemarks = purchase.mRemarks;
                myProductItemPurchase.mIsPayable = purchase.mIsPayable;
                // Net amount, VAT and discount are copied as they stand. The add-line handler
                // never sets them, so a line picked from the search control carries those fields'
                // defaults unless the grid edited them.
                myProductItemPurchase.mNetPurchasesSales = purchase.mNetPurchasesSales;
                myProductItemPurchase.mVat = purchase.mVat;
                myProductItemPurchase.mDiscount = purchase.mDiscount;
                myProductItemPurchase.mNoSequence = purchase.mNoSequence;
                myProductItemPurchase.mFormulaString = purchase.mFormulaString;
                myProductItemPurchase.mChartOfAccountId = purchase.mChartOfAccountId;
                myProductItemPurchase.mChartOfAccountIdCode = purchase.mChartOfAccountIdCode;
                myProductItemPurchase.mChartOfAccountIdName = purchase.mChartOfAccountIdName;
                myProductItemPurchaseCollection.Add(myProductItemPurchase);
            }

            myProductItem.mProductItemPurchaseCollection = myProductItemPurchaseCollection;
        }

        /// <summary>
        /// Sales version of the copy above. It reads ultraGrid3's rows, resets both ids to 0,
        /// copies every other field, and replaces the item's sales collection; an empty grid clears
        /// it.
        /// </summary>
        private void LoadProductItemSalesFromFromControls(ProductItem myProductItem)
        {
            ProductItemSalesCollection myProductItemSalesCollection = new ProductItemSalesCollection();

            foreach (Infragistics.Win.UltraWinGrid.UltraGridRow rows in this.ultraGrid3.Rows)
            {
                ProductItemSales sales = (ProductItemSales)rows.ListObject;
                ProductItemSales myProductItemSales = new ProductItemSales();
                myProductItemSales.mId = 0;
                myProductItemSales.mProductItem = 0;
                myProductItemSales.mNormalBalance = sales.mNormalBalance;
                myProductItemSales.mRemarks = sales.mRemarks;
                myProductItemSales.mIsPayable = sales.mIsPayable;
                myProductItemSales.mNetPurchasesSales = sales.mNetPurchasesSales;
                myProductItemSales.mVat = sales.mVat;
                myProductItemSales.mDiscount = sales.mDiscount;
                myProductItemSales.mNoSequence = sales.mNoSequence;
                myProductItemSales.mFormulaString = sales.mFormulaString;
                myProductItemSales.mChartOfAccountId = sales.mChartOfAccountId;
                myProductItemSales.mChartOfAccountIdCode = sales.mChartOfAccountIdCode;
                myProductItemSales.mChartOfAccountIdName = sales.mChartOfAccountIdName;
                myProductItemSalesCollection.Add(myProductItemSales);
            }

            // Replaces the collection rather than merging with it, so any sales lines the item
            // held before are dropped.
            myProductItem.mProductItemSalesCollection = myProductItemSalesCollection;
        }
    }
}
