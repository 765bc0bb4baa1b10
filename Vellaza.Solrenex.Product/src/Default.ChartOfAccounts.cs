/*
 * Part of the Default product form. It clears input controls, switches which fields can be edited
 * for the chosen item type, filters the product list in ultraGrid1, and keeps four account grids
 * (ultraGrid2 to ultraGrid5) whose rows each carry one chart-of-account entry. A radio button's
 * text goes into _SelectedItemType and then to module_type, which sets read-only, enabled and
 * visible flags. Four search controls each append one account row to their own grid, and dock over
 * or under that grid while their result list is open. Leaving the purchases or sales book combo
 * replaces that grid's rows with the chosen book's detail lines and moves the old rows into a
 * deleted collection; mLoadedPurchasesBookId and mLoadedSalesBookId record which book is shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Vellaza.Pelnonix.PluginInterface;
using Vellaza.Solrenex.Utilities;

namespace Vellaza.Solrenex.Product
{
    public partial class Default : Form, ICRUD, Vellaza.Solrenex.Utilities.IComboSelection, IRowCountUpdater
    {
        #region Class Methods
        /// <summary>
        /// Returns each recognised input under parent to an empty state, and recurses into the six
        /// listed container kinds so nested fields are cleared at any depth. Any other control
        /// type, such as a label, button or UserControl, is skipped along with all of its children.
        /// </summary>
        private void ResetControls(Control parent)
        {
            // Only parent's direct children are looped over; deeper levels are reached through the
            // recursive call. TabPage and SplitterPanel both derive from Panel, so going into a
            // TabControl or SplitContainer reaches its pages or panels and then the fields inside
            // them.
            foreach (Control control in parent.Controls)
            {
                // The type checks run in order and the first match wins. MaskedTextBox and TextBox
                // both derive from TextBoxBase, not from each other, so each needs its own branch.
                // An UltraCombo gets both its Value and its Text cleared, so neither a bound value
                // nor typed text is left. A DateTimePicker is set to the current time and
                // unchecked.
                if (control is TextBox)
                    ((TextBox)control).Text = string.Empty;

                else if (control is MaskedTextBox)
                    ((MaskedTextBox)control).Text = string.Empty;

                else if (control is CheckBox)
                    ((CheckBox)control).Checked = false;

                else if (control is ComboBox)
                    ((ComboBox)control).SelectedIndex = -1;

                else if (control is Infragistics.Win.UltraWinGrid.UltraCombo)
                {
                    ((Infragistics.Win.UltraWinGrid.UltraCombo)control).Value = null;
                    ((Infragistics.Win.UltraWinGrid.UltraCombo)control).Text = string.Empty;
                }

                else if (control is DateTimePicker)
                {
                    ((DateTimePicker)control).Value = DateTime.Now;
                    ((DateTimePicker)control).Checked = false;
                }

                else if (control is Panel || control is GroupBox
                    || control is TabControl || control is FlowLayoutPanel
                    || control is TableLayoutPanel || control is SplitContainer)
                    ResetControls(control);
            }
        }

        /// <summary>
        /// Each of the three branches writes the same set of controls, so switching between types
        /// in any order leaves no flag over from the previous type. The match is an exact,
        /// case-sensitive string comparison. Any other text, including null, matches no branch and
        /// leaves every control as it was.
        /// </summary>
        private void module_type(string type)
        {
            // With General, the category, code and inventory-related fields are editable, the
            // three project combos are read-only, and the conversion check box and its group are
            // enabled.
            if (type == "General")
            {
                CategoryultraCombo.ReadOnly = false;
                CodetextBox.ReadOnly = false;
                ProjectultraCombo.ReadOnly = true;
                ProjectDescriptionultraCombo.ReadOnly = true;
                ProjectPhaseultraCombo.ReadOnly = true;
                categorylabel.Visible = true;
                projectlabel.Visible = false;
                phaselabel.Visible = false;
                descriptionlabel.Visible = false;
                label33.Visible = true;
                InventoryultraCombo.ReadOnly = false;
                DiscrepancyRatetextBox.ReadOnly = false;
                ReorderLeveltextBox.ReadOnly = false;
                PercentagetextBox.ReadOnly = false;
                ConversioncheckBox.Enabled = true;
                conversiongroupBox.Enabled = true;
                // Only Fixed Asset changes this caption, so General and Project Related must set
                // it back, or "Asset Name:" would stay after a switch.
                namelabel.Text = "Description:";
            }
            else if (type == "Project Related")
            {
                // With Project Related, the category combo is locked and the project, description
                // and phase combos are opened. The inventory, discrepancy, reorder and percentage
                // fields are read-only and the conversion controls are disabled.
                CategoryultraCombo.ReadOnly = true;
                CodetextBox.ReadOnly = false;
                ProjectultraCombo.ReadOnly = false;
                ProjectDescriptionultraCombo.ReadOnly = false;
                ProjectPhaseultraCombo.ReadOnly = false;
                categorylabel.Visible = false;
                projectlabel.Visible = true;
                phaselabel.Visible = true;
                descriptionlabel.Visible = true;
                label33.Visible = false;
                InventoryultraCombo.ReadOnly = true;
                DiscrepancyRatetextBox.ReadOnly = true;
                ReorderLeveltextBox.ReadOnly = true;
                PercentagetextBox.ReadOnly = true;
                ConversioncheckBox.Enabled = false;
                conversiongroupBox.Enabled = false;
                namelabel.Text = "Description:";
            }
            else if (type == "Fixed Asset")
            {
                // With Fixed Asset, every combo and text box in this set is read-only and every
                // label in this set is hidden.
                CategoryultraCombo.ReadOnly = true;
                // Fixed Asset is the only type in which the code box is read-only.
                CodetextBox.ReadOnly = true;
                ProjectultraCombo.ReadOnly = true;
                ProjectDescriptionultraCombo.ReadOnly = true;
                ProjectPhaseultraCombo.ReadOnly = true;
                categorylabel.Visible = false;
                projectlabel.Visible = false;
                phaselabel.Visible = false;
                descriptionlabel.Visible = false;
                label33.Visible = false;
                InventoryultraCombo.ReadOnly = true;
                DiscrepancyRatetextBox.ReadOnly = true;
                ReorderLeveltextBox.ReadOnly = true;
                PercentagetextBox.ReadOnly = true;
                ConversioncheckBox.Enabled = false;
                conversiongroupBox.Enabled = false;
                namelabel.Text = "Asset Name:";
            }
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// CheckedChanged fires both for the button that loses the check and for the one that gains
        /// it. Only a checked button updates _SelectedItemType, but module_type runs on every call,
        /// so on the losing button's call it applies whatever value is currently stored.
        /// </summary>
        private void ItemradioButton_CheckedChanged(object sender, EventArgs e)
        {
            System.Windows.Forms.RadioButton mRadioButton = sender as System.Windows.Forms.RadioButton;

            // A sender that is not a RadioButton leaves _SelectedItemType and the layout
            // untouched.
            if (mRadioButton == null)
                return;

            // The stored value is the button's caption, so for module_type to act it must read
            // exactly "General", "Project Related" or "Fixed Asset".
            if (mRadioButton.Checked)
                _SelectedItemType = mRadioButton.Text;

            module_type(_SelectedItemType);
        }

        private void importlinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ImportProduct mImportProduct = new ImportProduct();

            // ShowDialog blocks this handler until the import window closes. Its DialogResult is
            // not read, and nothing here reloads ultraGrid1 afterwards.
            mImportProduct.ShowDialog();
        }

        /// <summary>
        /// Keeps the products that match filter_by, which is a toolbar button's caption, and binds
        /// them to ultraGrid1. A caption that matches no branch binds the empty mList, so the grid
        /// shows no rows and the count becomes 0.
        /// </summary>
        private void FilteredData(string filter_by)
        {
            List<Vellaza.Solrenex.BusinessEntities.Product> mList = new List<Vellaza.Solrenex.BusinessEntities.Product>();
            // The whole product list is fetched on every filter, and the filtering is done in
            // memory with LINQ.
            List<Vellaza.Solrenex.BusinessEntities.Product> mFromMasterList = Vellaza.Solrenex.Bll.ProductManager.GetList().ToList<Vellaza.Solrenex.BusinessEntities.Product>();

            if (filter_by == "All")
            {
                mList = mFromMasterList;
            }
            else if (filter_by == "New Item(s)")
            {
                // DateTime.Today is midnight, so if today is day 10 the cutoff is 00:00 on day 3.
                // The strict > keeps items stamped after that moment and drops an item stamped
                // exactly at that midnight.
                DateTime sevenDaysAgo = DateTime.Today.AddDays(-7);
                mList = mFromMasterList.Where(item => item.mDate > sevenDaysAgo).ToList<Vellaza.Solrenex.BusinessEntities.Product>();
            }
            else if (filter_by == "For Approval")
            {
                // An approver id of 0 means not approved. An item with a disapprover set but no
                // approver therefore appears under both For Approval and Disapproved Item(s).
                mList = mFromMasterList.Where(item => item.mApprovedById == 0).ToList<Vellaza.Solrenex.BusinessEntities.Product>();
            }
            else if (filter_by == "Approved Item(s)")
            {
                mList = mFromMasterList.Where(item => item.mApprovedById > 0).ToList<Vellaza.Solrenex.BusinessEntities.Product>();
            }
            else if (filter_by == "Disapproved Item(s)")
            {
                mList = mFromMasterList.Where(item => item.mDisapprovedById > 0).ToList<Vellaza.Solrenex.BusinessEntities.Product>();
            }
            else if (filter_by == "For Reorder")
            {
                // The two conditions together mean on-hand <= minimum. With a minimum of 5, an
                // on-hand of 5 or 3 is listed and 6 is not.
                mList = mFromMasterList.Where(item => item.mOnhandQty == item.mMinimumQty || item.mOnhandQty < item.mMinimumQty).ToList<Vellaza.Solrenex.BusinessEntities.Product>();
            }


            ultraGrid1.SetDataBinding(mList, null, true);
            ultraGrid1.Refresh();
            // The row count is read after the new binding, so it matches the filtered list.
            UpdateRowCount(ultraGrid1.Rows.Count);
            RefreshAllSelection();
        }

        private void filteredButton_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.ToolStripButton mToolStripButton = sender as System.Windows.Forms.ToolStripButton;
            // The clicked button's Text is the filter key, so toolbar captions must match the
            // strings in FilteredData exactly.
            FilteredData(mToolStripButton.Text.ToString());
        }

        private void refreshtoolStripButton_Click(object sender, EventArgs e)
        {
            // This only calls RefreshAllSelection; it does not rerun the current filter or reload
            // products.
            RefreshAllSelection();
        }

        private void searchbutton_Click(object sender, EventArgs e)
        {
            // The search button goes through LoadProduct instead of FilteredData.
            LoadProduct();
        }
        #endregion

        #region Chart of Accounts

        /// <summary>
        /// Runs when the purchases search control reports a pick. The control first returns to its
        /// top strip with ultraGrid2 in front. If an account was chosen, one purchase row for it is
        /// appended.
        /// </summary>
        private void searchAccountsControl11__GetChartOfAccount(object sender, EventArgs e)
        {
            searchAccountsControl11.Dock = DockStyle.Top;
            ultraGrid2.BringToFront();

            if (searchAccountsControl11.mChartOfAccount != null)
            {
                Vellaza.Pelnonix.BusinessEntities.ProductItemPurchaseCollection mProductItemPurchaseCollection = new Vellaza.Pelnonix.BusinessEntities.ProductItemPurchaseCollection();

                // With rows present, the grid's current DataSource is cast back and appended to,
                // so existing rows are kept. With zero rows, the fresh collection is used instead
                // and the new row starts a new list.
                if (ultraGrid2.Rows.Count > 0)
                    mProductItemPurchaseCollection = (Vellaza.Pelnonix.BusinessEntities.ProductItemPurchaseCollection)ultraGrid2.DataSource;

                Vellaza.Pelnonix.BusinessEntities.ProductItemPurchase mPurchase = new Vellaza.Pelnonix.BusinessEntities.ProductItemPurchase();
                // Only the account fields come from the pick. The id and sequence start at 0, and
                // remarks and formula start empty.
                mPurchase.mId = 0;
                mPurchase.mChartOfAccountId = searchAccountsControl11.mChartOfAccount.mId;
                mPurchase.mChartOfAccountIdCode = searchAccountsControl11.mChartOfAccount.mCode;
                mPurchase.mChartOfAccountIdName = searchAccountsControl11.mChartOfAccount.mName;
                mPurchase.mNormalBalance = searchAccountsControl11.mChartOfAccount.mNormalBalance;
                mPurchase.mIsPayable = searchAccountsControl11.mChartOfAccount.mIsPayable;
                mPurchase.mRemarks = string.Empty;
                mPurchase.mNoSequence = 0;
                mPurchase.mFormulaString = string.Empty;
                mProductItemPurchaseCollection.Add(mPurchase);

                // The grid is rebound to the collection after the add, so the appended row is
                // displayed.
                ultraGrid2.SetDataBinding(mProductItemPurchaseCollection, null, true);
                ultraGrid2.Refresh();
            }
        }

        /// <summary>
        /// While the search control's result grid is visible, the control fills the area and sits
        /// in front. Once that grid is hidden, the control shrinks to its top strip and ultraGrid2
        /// comes forward again.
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

        /// <summary>
        /// Same steps as the purchases pick, but for searchAccountsControl12, ultraGrid3 and
        /// ProductItemSales rows.
        /// </summary>
        private void searchAccountsControl12__GetChartOfAccount(object sender, EventArgs e)
        {
            searchAccountsControl12.Dock = DockStyle.Top;
            ultraGrid3.BringToFront();

            if (searchAccountsControl12.mChartOfAccount != null)
            {
                Vellaza.Pelnonix.BusinessEntities.ProductItemSalesCollection mProductItemSalesCollection = new Vellaza.Pelnonix.BusinessEntities.ProductItemSalesCollection();

                // An existing sales list is reused when ultraGrid3 has rows; otherwise the new row
                // starts a fresh collection.
                if (ultraGrid3.Rows.Count > 0)
                    mProductItemSalesCollection = (Vellaza.Pelnonix.BusinessEntities.ProductItemSalesCollection)ultraGrid3.DataSource;

                Vellaza.Pelnonix.BusinessEntities.ProductItemSales mSales = new Vellaza.Pelnonix.BusinessEntities.ProductItemSales();
                mSales.mId = 0;
                mSales.mChartOfAccountId = searchAccountsControl12.mChartOfAccount.mId;
                mSales.mChartOfAccountIdCode = searchAccountsControl12.mChartOfAccount.mCode;
                mSales.mChartOfAccountIdName = searchAccountsControl12.mChartOfAccount.mName;
                mSales.mNormalBalance = searchAccountsControl12.mChartOfAccount.mNormalBalance;
                mSales.mIsPayable = searchAccountsControl12.mChartOfAccount.mIsPayable;
                mSales.mRemarks = string.Empty;
                mSales.mNoSequence = 0;
                mSales.mFormulaString = string.Empty;
                mProductItemSalesCollection.Add(mSales);

                ultraGrid3.SetDataBinding(mProductItemSalesCollection, null, true);
                ultraGrid3.Refresh();
            }
        }

        /// <summary>
        /// Same docking switch as the purchases search, with ultraGrid3 brought forward when the
        /// result list closes.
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

        /// <summary>
        /// Same steps as the purchases pick, but for searchAccountsControl13, ultraGrid4 and
        /// ProductItemCashDisbursement rows.
        /// </summary>
        private void searchAccountsControl13__GetChartOfAccount(object sender, EventArgs e)
        {
            searchAccountsControl13.Dock = DockStyle.Top;
            ultraGrid4.BringToFront();

            if (searchAccountsControl13.mChartOfAccount != null)
            {
                Vellaza.Pelnonix.BusinessEntities.ProductItemCashDisbursementCollection mProductItemCashDisbursementCollection = new Vellaza.Pelnonix.BusinessEntities.ProductItemCashDisbursementCollection();

                if (ultraGrid4.Rows.Count > 0)
                    mProductItemCashDisbursementCollection = (Vellaza.Pelnonix.BusinessEntities.ProductItemCashDisbursementCollection)ultraGrid4.DataSource;

                Vellaza.Pelnonix.BusinessEntities.ProductItemCashDisbursement mCashDisbursement = new Vellaza.Pelnonix.BusinessEntities.ProductItemCashDisbursement();
                mCashDisbursement.mId = 0;
                mCashDisbursement.mChartOfAccountId = searchAccountsControl13.mChartOfAccount.mId;
                mCashDisbursement.mChartOfAccountIdCode = searchAccountsControl13.mChartOfAccount.mCode;
                mCashDisbursement.mChartOfAccountIdName = searchAccountsControl13.mChartOfAccount.mName;
                mCashDisbursement.mNormalBalance = searchAccountsControl13.mChartOfAccount.mNormalBalance;
                mCashDisbursement.mIsPayable = searchAccountsControl13.mChartOfAccount.mIsPayable;
                mCashDisbursement.mRemarks = string.Empty;
                mCashDisbursement.mNoSequence = 0;
                mCashDisbursement.mFormulaString = string.Empty;
                mProductItemCashDisbursementCollection.Add(mCashDisbursement);

                ultraGrid4.SetDataBinding(mProductItemCashDisbursementCollection, null, true);
                ultraGrid4.Refresh();
            }
        }

        /// <summary>
        /// Same docking switch as the purchases search, with ultraGrid4 as the grid brought
        /// forward.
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

        /// <summary>
        /// Same steps as the purchases pick, but for searchAccountsControl14, ultraGrid5 and
        /// ProductItemCashReceipts rows.
        /// </summary>
        private void searchAccountsControl14__GetChartOfAccount(object sender, EventArgs e)
        {
            searchAccountsControl14.Dock = DockStyle.Top;
            ultraGrid5.BringToFront();

            if (searchAccountsControl14.mChartOfAccount != null)
            {
                Vellaza.Pelnonix.BusinessEntities.ProductItemCashReceiptsCollection mProductItemCashReceiptsCollection = new Vellaza.Pelnonix.BusinessEntities.ProductItemCashReceiptsCollection();

                if (ultraGrid5.Rows.Count > 0)
                    mProductItemCashReceiptsCollection = (Vellaza.Pelnonix.BusinessEntities.ProductItemCashReceiptsCollection)ultraGrid5.DataSource;

                Vellaza.Pelnonix.BusinessEntities.ProductItemCashReceipts mCashReceipts = new Vellaza.Pelnonix.BusinessEntities.ProductItemCashReceipts();
                mCashReceipts.mId = 0;
                mCashReceipts.mChartOfAccountId = searchAccountsControl14.mChartOfAccount.mId;
                mCashReceipts.mChartOfAccountIdCode = searchAccountsControl14.mChartOfAccount.mCode;
                mCashReceipts.mChartOfAccountIdName = searchAccountsControl14.mChartOfAccount.mName;
                mCashReceipts.mNormalBalance = searchAccountsControl14.mChartOfAccount.mNormalBalance;
                mCashReceipts.mIsPayable = searchAccountsControl14.mChartOfAccount.mIsPayable;
                mCashReceipts.mRemarks = string.Empty;
                mCashReceipts.mNoSequence = 0;
                mCashReceipts.mFormulaString = string.Empty;
                mProductItemCashReceiptsCollection.Add(mCashReceipts);

                ultraGrid5.SetDataBinding(mProductItemCashReceiptsCollection, null, true);
                ultraGrid5.Refresh();
            }
        }

        /// <summary>
        /// Same docking switch as the purchases search, with ultraGrid5 as the grid brought
        /// forward.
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

        /// <summary>
        /// Runs when focus leaves the purchases book combo. With no book chosen, or with the book
        /// whose lines are shown, the existing purchase lines are left untouched.
        /// </summary>
        private void PurchasesTransactionBookultraCombo_Leave(object sender, EventArgs e)
        {
            if (PurchasesTransactionBookultraCombo.Value == null)
                return;
            // object.Equals compares the boxed combo values, so two separate boxes of the same id
            // count as equal. An empty grid always reloads, even for the remembered book.
            if (ultraGrid2.Rows.Count > 0 && object.Equals(PurchasesTransactionBookultraCombo.Value, mLoadedPurchasesBookId)) return;
            // The book is recorded before its details are read, so a book with no detail lines is
            // still remembered. Because the grid is then empty, the next leave reloads it anyway.
            mLoadedPurchasesBookId = PurchasesTransactionBookultraCombo.Value;

            if (ultraGrid2.Rows.Count > 0)
            {
                // Every current row, including rows just added from the search control with id 0,
                // is moved to deleted_ProductItemPurchaseCollection before the grid is emptied.
                foreach (Vellaza.Pelnonix.BusinessEntities.ProductItemPurchase mItem in (Vellaza.Pelnonix.BusinessEntities.ProductItemPurchaseCollection)ultraGrid2.DataSource)
                    deleted_ProductItemPurchaseCollection.Add(mItem);

                ultraGrid2.SetDataBinding(new Vellaza.Pelnonix.BusinessEntities.ProductItemPurchaseCollection(), null, true, true);
                ultraGrid2.Refresh();
            }

            Vellaza.Pelnonix.BusinessEntities.TransactionBookDetailsCriteria mTransactionBookDetailsCriteria = new Vellaza.Pelnonix.BusinessEntities.TransactionBookDetailsCriteria();
            // The cast requires the combo value to be a boxed int; a value of any other type
            // throws InvalidCastException here.
            mTransactionBookDetailsCriteria.mTransactionBookId = (int)PurchasesTransactionBookultraCombo.Value;
            Vellaza.Pelnonix.BusinessEntities.TransactionBookDetailsCollection mTransactionBookDetailsCollection = Vellaza.Pelnonix.Bll.TransactionBookDetailsManager.GetList(mTransactionBookDetailsCriteria);

            // A book with no detail lines leaves the grid as it was just cleared, with no rows.
            if (mTransactionBookDetailsCollection.Count == 0)
                return;

            Vellaza.Pelnonix.BusinessEntities.ProductItemPurchaseCollection mCollection = new Vellaza.Pelnonix.BusinessEntities.ProductItemPurchaseCollection();

            foreach (Vellaza.Pelnonix.BusinessEntities.TransactionBookDetails row in mTransactionBookDetailsCollection)
            {
                // Each detail line becomes a new purchase row with id and product item 0. Account,
                // balance, payable flag, net, VAT, discount, sequence and formula are copied from
                // the line.
                Vellaza.Pelnonix.BusinessEntities.ProductItemPurchase mItem = new Vellaza.Pelnonix.BusinessEntities.ProductItemPurchase();
                mItem.mId = 0;
                mItem.mProductItem = 0;
                mItem.mNormalBalance = row.mNormalBalance;
                mItem.mRemarks = row.mRemarks;
                mItem.mIsPayable = row.mIsPayable;
                mItem.mNetPurchasesSales = row.mNetPurchasesSales;
                mItem.mVat = row.mVat;
                mItem.mDiscount = row.mDiscount;
                mItem.mNoSequence = row.mNoSequence;
                mItem.mFormulaString = row.mFormulaString;
                mItem.mChartOfAccountId = row.mChartOfAccountId;
                mItem.mChartOfAccountIdCode = row.mChartOfAccountIdCode;
                mItem.mChartOfAccountIdName = row.mChartOfAccountIdName;
                mCollection.Add(mItem);
            }

            ultraGrid2.SetDataBinding(mCollection, null, true, true);
            ultraGrid2.Refresh();
        }

        private void ultraGrid2_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
        {
            // The theme is applied first, so the two overrides that follow take effect even if the
            // theme sets those same options. A cell click then selects the whole row, and updates
            // are allowed.
            Vellaza.Solrenex.Utilities.ThemeUtil.UltraGridThemeColor(sender, e);
            e.Layout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            e.Layout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
        }

        /// <summary>
        /// Same steps as the purchases book combo, but for ultraGrid3, mLoadedSalesBookId and
        /// deleted_ProductItemSalesCollection. With no book chosen, nothing happens.
        /// </summary>
        private void SalesTransactionBookultraCombo_Leave(object sender, EventArgs e)
        {
            if (SalesTransactionBookultraCombo.Value == null)
                return;
            // A grid with rows whose book equals the one remembered is left as it is; an empty
            // grid always reloads.
            if (ultraGrid3.Rows.Count > 0 && object.Equals(SalesTransactionBookultraCombo.Value, mLoadedSalesBookId)) return;
            mLoadedSalesBookId = SalesTransactionBookultraCombo.Value;

            if (ultraGrid3.Rows.Count > 0)
            {
                // Every current sales row goes to deleted_ProductItemSalesCollection before
                // ultraGrid3 is cleared.
                foreach (Vellaza.Pelnonix.BusinessEntities.ProductItemSales mItem in (Vellaza.Pelnonix.BusinessEntities.ProductItemSalesCollection)ultraGrid3.DataSource)
                    deleted_ProductItemSalesCollection.Add(mItem);

                ultraGrid3.SetDataBinding(new Vellaza.Pelnonix.BusinessEntities.ProductItemSalesCollection(), null, true, true);
                ultraGrid3.Refresh();
            }

            Vellaza.Pelnonix.BusinessEntities.TransactionBookDetailsCriteria mTransactionBookDetailsCriteria = new Vellaza.Pelnonix.BusinessEntities.TransactionBookDetailsCriteria();
            // As with purchases, the combo value must be a boxed int or the cast throws.
            mTransactionBookDetailsCriteria.mTransactionBookId = (int)SalesTransactionBookultraCombo.Value;
            Vellaza.Pelnonix.BusinessEntities.TransactionBookDetailsCollection mTransactionBookDetailsCollection = Vellaza.Pelnonix.Bll.TransactionBookDetailsManager.GetList(mTransactionBookDetailsCriteria);

            // With no detail lines, ultraGrid3 stays empty after the clear above.
            if (mTransactionBookDetailsCollection.Count == 0)
                return;

            Vellaza.Pelnonix.BusinessEntities.ProductItemSalesCollection mCollection = new Vellaza.Pelnonix.BusinessEntities.ProductItemSalesCollection();

            foreach (Vellaza.Pelnonix.BusinessEntities.TransactionBookDetails row in mTransactionBookDetailsCollection)
            {
                // Each detail line becomes a new sales row with id and product item 0, copying the
                // same fields as the purchases copy.
                Vellaza.Pelnonix.BusinessEntities.ProductItemSales mItem = new Vellaza.Pelnonix.BusinessEntities.ProductItemSales();
                mItem.mId = 0;
                mItem.mProductItem = 0;
                mItem.mNormalBalance = row.mNormalBalance;
                mItem.mRemarks = row.mRemarks;
                mItem.mIsPayable = row.mIsPayable;
                mItem.mNetPurchasesSales = row.mNetPurchasesSales;
                mItem.mVat = row.mVat;
                mItem.mDiscount = row.mDiscount;
                mItem.mNoSequence = row.mNoSequence;
                mItem.mFormulaString = row.mFormulaString;
                mItem.mChartOfAccountId = row.mChartOfAccountId;
                mItem.mChartOfAccountIdCode = row.mChartOfAccountIdCode;
                mItem.mChartOfAccountIdName = row.mChartOfAccountIdName;
                mCollection.Add(mItem);
            }

            ultraGrid3.SetDataBinding(mCollection, null, true, true);
            ultraGrid3.Refresh();
        }
        #endregion
    }
}
