/*
 * Implements the delivery-receipt screen's save, cancel, print and grid handling, and the entry of
 * item lines and customer details. The list grid colours each receipt number by its workflow state
 * (prepared, checked, approved, invoiced, billed, cancelled). DeleteRecords and
 * ultraGrid1_DoubleClickRow later read those same colours back to decide what the user may do.
 * Item lines live in a SortableBindingList bound to ItemsdataGridView: products come in through
 * the search control and AddProduct, the quantity and unit price edits recompute each line amount,
 * and CalculateTotalAmount sums the lines. The allow_* permission flags are filled once in
 * Default_Load and checked by most actions.
 */
namespace Vellaza.Solrenex.Sales.DeliveryReceipts
{
    using System;
    using Vellaza.Pelnonix.PluginInterface;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using Infragistics.Win.UltraWinGrid;
    using Vellaza.Solrenex.Bll;
    using Vellaza.Solrenex.BusinessEntities;
    using Vellaza.Solrenex.Dal;
    using Vellaza.Solrenex.Utilities;
    using Vellaza.Solrenex.Validation;
    using Vellaza.Pelnonix.BusinessEntities;
    using Vellaza.Pelnonix.Utilities;
    using static Vellaza.Pelnonix.Bll.UserManager;
    using User = Vellaza.Pelnonix.BusinessEntities.User;
    using UserManager = Vellaza.Pelnonix.Bll.UserManager;
    using MessageUtil = Vellaza.Solrenex.Utilities.MessageUtil;
    using SessionUtil = Vellaza.Solrenex.Utilities.SessionUtil;
    using ControlUtil = Vellaza.Solrenex.Utilities.ControlUtil;
    using ThemeUtil = Vellaza.Solrenex.Utilities.ThemeUtil;
    using UltraComboUtil = Vellaza.Solrenex.Utilities.UltraComboUtil;

    public partial class Default : Form, ICRUD, IComboSelection, IRowCountUpdater
    {
        /// <summary>
        /// Returns 0 whenever the save is stopped and otherwise returns the result of
        /// SaveDeliveryReceipts. All validation failures are collected first and shown together in
        /// one dialog, so the user sees every missing field at once.
        /// </summary>
        public int SaveRecords()
        {
            // Idlabel holds the record id: a value above 0 means an existing receipt is being
            // edited, so update permission is required, while 0 means a new receipt.
            if (int.Parse(Idlabel.Text) > 0)
            {
                if (!allow_update)
                {
                    MessageUtil.NotAllowedUpdateAccess();
                    return 0;
                }
            }

            var brokenRulesCollection = new BrokenRulesCollection();
            var itemCollection = (SortableBindingList<DeliveryReceiptsDetail>)ItemsdataGridView.DataSource;

            // The checks that follow do not stop at the first failure. Each one adds a rule to the
            // collection, and the last failing control to call Focus keeps the focus.
            if (ItemsdataGridView.RowCount == 0)
            {
                brokenRulesCollection.Add(new BrokenRule("", "      •  Items"));
                searchProductUserControl1.Focus();
            }

            // Any line with quantity 0 fails the check. The loop then moves the current cell to
            // the first such row's quantity cell and scrolls that row into view.
            if (itemCollection.Where(x => x.mQuantity == 0).Count() > 0)
            {
                brokenRulesCollection.Add(new BrokenRule("", "      •  Quantity"));

                foreach (DataGridViewRow dataGridView in ItemsdataGridView.Rows)
                {
                    if (!dataGridView.IsNewRow)
                    {
                        var quantity = Convert.ToInt32(dataGridView.Cells["mQuantity"].Value);
                        if (quantity == 0)
                        {
                            ItemsdataGridView.CurrentCell = dataGridView.Cells["mQuantity"];
                            ItemsdataGridView.FirstDisplayedScrollingRowIndex = dataGridView.Index;
                            break;
                        }
                    }
                }
            }

            // A combo value of 0 counts as no customer selected.
            if (Convert.ToInt32(CustomerultraCombo.Value) == 0)
            {
                brokenRulesCollection.Add(new BrokenRule("", "      •  Customer"));
                CustomerultraCombo.Focus();
            }

            if (brokenRulesCollection.Count > 0)
            {
                var validationList = new ValidationListForm() { mBrokenRules = brokenRulesCollection };
                validationList.ShowDialog();
                return 0;
            }
            else if (Vellaza.Pelnonix.Bll.BIRPrefixNoManager.GetList().Where(x => x.mModulePrefix == "DR" && x.mState && x.mDocType).Count() == 0)
            {
                MessageUtil.Message("Set first the series of DR in BIR Prefix No Module. Thank you");
                return 0;
            }
            else if (int.Parse(Idlabel.Text) == 0 && Vellaza.Pelnonix.Utilities.MessageUtil.TransactionMessageQuestion("this deliver receipts") == false)
            {
                return 0;
            }
            else
            {
                return this.SaveDeliveryReceipts();
            }
        }

        public void CancelTransaction()
        {
            if (MessageUtil.AskCancelEdit())
                this.EndEditing();
        }

        /// <summary>
        /// A receipt is never removed here. It is marked as cancelled by stamping the canceller,
        /// the server time and the remarks, and then saved and the list reloaded. Drafts that are
        /// still unchecked or unapproved are refused because they can still be modified instead.
        /// </summary>
        public void DeleteRecords()
        {
            if (!allow_delete)
            {
                Vellaza.Solrenex.Utilities.MessageUtil.NotAllowedDeleteAccess();
            }
            else
            {
                Vellaza.Solrenex.BusinessEntities.DeliveryReceipts item = DeliveryReceiptsManager.GetItem(_mId);

                if (!string.IsNullOrEmpty(item.mCancelledBy))
                {
                    MessageUtil.Message("You are not allowed to cancel this record because it's already cancelled.");
                }
                else if (item.mCheckedById == 0)
                {
                    MessageUtil.Message($"{item.mNumber} cannot be cancelled as it is still in the checking stage and can be modified.");
                }
                else if (item.mApprovedById == 0)
                {
                    MessageUtil.Message($"{item.mNumber} cannot be cancelled as it is still in the approve stage and can be modified.");
                }
                else
                {
                    // Whether the receipt was processed is judged from the active row's
                    // number-cell colour set in ultraGrid1_InitializeRow: SteelBlue means it is in
                    // a sales invoice, and the FromArgb shade means it is in a billing statement.
                    UltraGridRow uGridRow = ultraGrid1.ActiveRow;

                    if (uGridRow != null && uGridRow.Cells["mNumber"].Appearance.BackColor == System.Drawing.Color.SteelBlue)
                    {
                        MessageUtil.Message($"{item.mNumber} cannot be cancelled as it has already been processed into a Sales Invoice.");
                    }
                    else if (uGridRow != null && uGridRow.Cells["mNumber"].Appearance.BackColor == System.Drawing.Color.FromArgb(102, 162, 216))
                    {
                        MessageUtil.Message($"{item.mNumber} cannot be cancelled as it has already been processed into a Billing Statement.");
                    }

                    else if (item.mApprovedById > 0 && MessageUtil.MessageQuestion($"Do you want to proceed with cancelling {item.mNumber}?"))
                    {
                        RemarksCancelled remarks = new RemarksCancelled();
                        // The remarks dialog must be confirmed; closing it without confirming
                        // leaves the receipt untouched.
                        remarks.ShowDialog();
                        if (!remarks.m_Confirm)
                            return;
                        item.mCancelledBy = Vellaza.Pelnonix.Utilities.SessionUtil.user_full_name;
                        item.mCancelledDate = UserManager.GetServerDateTime();
                        item.mCancelledRemarks = remarks.mMessage;
                        item.mUserFullName = Vellaza.Pelnonix.Utilities.SessionUtil.user_name;
                        DeliveryReceiptsManager.Save(item);
                        this.LoadDeliveryReceipts();
                    }
                }
            }
        }

        /// <summary>
        /// The viewer shows lastrecordId when it is set and _mId otherwise. lastrecordId is then
        /// reset to 0, so the next print falls back to the selected row.
        /// </summary>
        public void PrintRecords()
        {
            if (!allow_print)
            {
                Vellaza.Solrenex.Utilities.MessageUtil.NotAllowedPrintAccess();
            }
            else
            {
                Viewer viewer = new Viewer();
                viewer.mId = lastrecordId > 0 ? lastrecordId : _mId;
                viewer.m_RowId = _mId;
                viewer.m_TableId = (int)Vellaza.Solrenex.BusinessEntities.Modules.DeliveryReceipts;
                viewer.ShowDialog();
                lastrecordId = 0;
            }
        }

        private void ultraGrid1_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            ThemeUtil.UltraGridThemeColor(sender, e);
        }

        private void ultraGrid1_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            // An index of -1 is ignored here, so only real data rows open a record.
            if (e.Row.Index == -1)
                return;
            Vellaza.Solrenex.BusinessEntities.DeliveryReceipts deliveryReceipts = DeliveryReceiptsManager.GetItem(_mId);
            LoginCredentials credentialsConfirmation = new LoginCredentials();

            User getUser = UserManager.GetItem(SessionUtil.mUser.mId);

            // When the form was opened to pick a receipt for a billing statement or sales invoice,
            // double-clicking hands the receipt back in mDeliveryReceipts and closes the form
            // instead of opening it for editing.
            if (this.mFromSalesBillingStatement)
            {
                this.mDeliveryReceipts = deliveryReceipts;
                base.Close();
            }
            else if (this.mFromSalesInvoice)
            {
                this.mDeliveryReceipts = deliveryReceipts;
                base.Close();
            }
            else
            {
                var checkIfAdmin = getUser.mCheckIfAdmin;
                var checkIfSuperadmin = getUser.mCheckIfSuperadmin;
                // Hard-locked means the number cell has the sales-invoice or billing-statement
                // colour. checkIfOrange is true only for the ForestGreen colour that InitializeRow
                // gives to checked and approved rows.
                var checkIfHardLock = (ultraGrid1.ActiveRow != null && ultraGrid1.ActiveRow.Cells["mNumber"].Appearance.BackColor == System.Drawing.Color.SteelBlue) ||
                                      (ultraGrid1.ActiveRow != null && ultraGrid1.ActiveRow.Cells["mNumber"].Appearance.BackColor == System.Drawing.Color.FromArgb(102, 162, 216));
                var checkIfOrange = ultraGrid1.ActiveRow != null &&
                                  ultraGrid1.ActiveRow.Cells["mNumber"].Appearance.BackColor == System.Drawing.Color.ForestGreen;
                var checkIfCancelled = !string.IsNullOrEmpty(deliveryReceipts.mCancelledBy);


                // Admins open hard-locked or cancelled receipts with DisableControlContent(true).
                // Approved (ForestGreen) receipts first need the credentials dialog, whose closing
                // handler loads the record. Anything else opens with false.
                if (checkIfAdmin)
                {
                    if (checkIfHardLock || checkIfCancelled)
                    {
                        LoadFormControlsFromDeliveryReceipts(deliveryReceipts);
                        ControlUtil.ExpandPanel(splitContainer1);
                        ControlUtil.DisableControlContent(splitContainer1.Panel2, true);
                    }
                    else if (checkIfOrange && !checkIfCancelled)
                    {
                        credentialsConfirmation.FormClosing += CredentialsConfirmation_FormClosing;
                        credentialsConfirmation.ShowDialog();
                        ControlUtil.DisableControlContent(splitContainer1.Panel2, false);
                    }
                    else
                    {
                        LoadFormControlsFromDeliveryReceipts(deliveryReceipts);
                        ControlUtil.ExpandPanel(splitContainer1);
                        ControlUtil.DisableControlContent(splitContainer1.Panel2, false);
                    }
                }
                else if (checkIfSuperadmin)
                {
                    if (checkIfHardLock || checkIfCancelled)
                    {
                        credentialsConfirmation.FormClosing += CredentialsConfirmation_FormClosing;
                        credentialsConfirmation.ShowDialog();
                        ControlUtil.DisableControlContent(splitContainer1.Panel2, false);
                    }
                    else
                    {
                        LoadFormControlsFromDeliveryReceipts(deliveryReceipts);
                        ControlUtil.ExpandPanel(splitContainer1);
                        ControlUtil.DisableControlContent(splitContainer1.Panel2, false);
                    }
                }
                else
                {
                    // Other users cannot open cancelled receipts at all. Invoiced, billed or
                    // approved receipts open with DisableControlContent(true), and drafts open
                    // with false.
                    if (checkIfCancelled)
                    {
                        MessageUtil.Message($"You are not allowed to edit this record because it's already cancelled.");
                        return;
                    }

                    if (checkIfHardLock || checkIfCancelled || checkIfOrange)
                    {
                        LoadFormControlsFromDeliveryReceipts(deliveryReceipts);
                        ControlUtil.ExpandPanel(splitContainer1);
                        ControlUtil.DisableControlContent(splitContainer1.Panel2, true);
                    }
                    else
                    {
                        LoadFormControlsFromDeliveryReceipts(deliveryReceipts);
                        ControlUtil.ExpandPanel(splitContainer1);
                        ControlUtil.DisableControlContent(splitContainer1.Panel2, false);
                    }
                }
            }
        }

        /// <summary>
        /// Runs when the credentials dialog closes. Only a confirmed login reloads the receipt from
        /// _mId into the form and expands the edit panel.
        /// </summary>
        private void CredentialsConfirmation_FormClosing(object sender, FormClosingEventArgs e)
        {

            var getData = (LoginCredentials)sender;
            if (getData.m_Confirm)
            {
                var item = DeliveryReceiptsManager.GetItem(_mId);
                LoadFormControlsFromDeliveryReceipts(item);
                ControlUtil.ExpandPanel(splitContainer1);
            }

        }

        /// <summary>
        /// The grid's own row deletion is always cancelled. Deleting from the grid therefore goes
        /// through DeleteRecords, which marks the receipt cancelled instead of removing the row.
        /// </summary>
        private void ultraGrid1_BeforeRowsDeleted(object sender, BeforeRowsDeletedEventArgs e)
        {
            if (!allow_delete)
                Vellaza.Solrenex.Utilities.MessageUtil.NotAllowedDeleteAccess();
            else
                this.DeleteRecords();
            e.Cancel = true;
        }

        /// <summary>
        /// Each rule below can overwrite the colour set by an earlier one, so the last matching
        /// rule wins. For example, a checked and approved receipt listed in the invoice ids turns
        /// ForestGreen and then SteelBlue. A receipt in both the invoice and billing lists ends
        /// with the billing shade, and any cancelled receipt ends OrangeRed. A receipt with no
        /// preparer and no checker gets none of the first three colours.
        /// </summary>
        private void ultraGrid1_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            // Both id lists are read from the database each time a row is initialized.
            List<int> processedInSalesInvoice = DeliveryReceiptsDB.GetProcessedInInvoiceIds();
            List<int> processedInBillingStatement = DeliveryReceiptsDB.GetProcessedInBillingIds();
            Vellaza.Solrenex.BusinessEntities.DeliveryReceipts deliveryReceipts = (Vellaza.Solrenex.BusinessEntities.DeliveryReceipts)e.Row.ListObject;

            if (deliveryReceipts.mPreparedById > 0 && deliveryReceipts.mCheckedById == 0 && deliveryReceipts.mApprovedById == 0 && string.IsNullOrEmpty(deliveryReceipts.mCancelledBy))
            {
                e.Row.Cells["mNumber"].Appearance.BackColor = System.Drawing.Color.White;
                e.Row.Cells["mNumber"].Appearance.ForeColor = System.Drawing.Color.Black;
            }

            if (deliveryReceipts.mPreparedById > 0 && deliveryReceipts.mCheckedById > 0 && deliveryReceipts.mApprovedById == 0 && string.IsNullOrEmpty(deliveryReceipts.mCancelledBy))
            {
                e.Row.Cells["mNumber"].Appearance.BackColor = System.Drawing.Color.Orange;
                e.Row.Cells["mNumber"].Appearance.ForeColor = System.Drawing.Color.White;
            }

            if (deliveryReceipts.mCheckedById > 0 && deliveryReceipts.mApprovedById > 0 && string.IsNullOrEmpty(deliveryReceipts.mCancelledBy))
            {
                e.Row.Cells["mNumber"].Appearance.BackColor = System.Drawing.Color.ForestGreen;
                e.Row.Cells["mNumber"].Appearance.ForeColor = System.Drawing.Color.White;
            }

            if (processedInSalesInvoice.Contains(deliveryReceipts.mId) && string.IsNullOrEmpty(deliveryReceipts.mCancelledBy))
            {
                e.Row.Cells["mNumber"].Appearance.BackColor = System.Drawing.Color.SteelBlue;
                e.Row.Cells["mNumber"].Appearance.ForeColor = System.Drawing.Color.White;
            }

            if (processedInBillingStatement.Contains(deliveryReceipts.mId) && string.IsNullOrEmpty(deliveryReceipts.mCancelledBy))
            {
                e.Row.Cells["mNumber"].Appearance.BackColor = System.Drawing.Color.FromArgb(102, 162, 216);
                e.Row.Cells["mNumber"].Appearance.ForeColor = System.Drawing.Color.White;
            }

            if (!string.IsNullOrEmpty(deliveryReceipts.mCancelledBy))
            {
                e.Row.Cells["mNumber"].Appearance.BackColor = System.Drawing.Color.OrangeRed;
                e.Row.Cells["mNumber"].Appearance.ForeColor = System.Drawing.Color.White;
            }

        }

        /// <summary>
        /// While the search result grid is visible, the search control fills the area and sits
        /// above the item grid. Once the results are hidden, it docks back to the top and the item
        /// grid comes to the front.
        /// </summary>
        private void searchProductControl1__SearchingProduct(object sender, System.EventArgs e)
        {
            if (searchProductUserControl1.mUltraGrid.Visible)
            {
                searchProductUserControl1.Dock = DockStyle.Fill;
                searchProductUserControl1.BringToFront();
            }
            else
            {
                searchProductUserControl1.Dock = DockStyle.Top;
                ItemsdataGridView.BringToFront();
            }
        }

        private void searchProductControl1__GetProduct(object sender, System.EventArgs e)
        {
            searchProductUserControl1.Dock = DockStyle.Top;
            ItemsdataGridView.BringToFront();

            // The quantity field carries the searched quantity into AddProduct, which copies it
            // into the new line and then resets it to 0. A product with a missing value or a
            // quantity of 0 is not added.
            quantity = searchProductUserControl1.mQuantity;
            if (searchProductUserControl1.mProduct != null && searchProductUserControl1.mQuantity > 0)
                AddProduct(searchProductUserControl1.mProduct);
        }

        /// <summary>
        /// A product already present in the list is ignored, so each product appears on at most one
        /// line. The currency code comes from the first company entry, so at least one company must
        /// exist.
        /// </summary>
        private void AddProduct(Product myProduct)
        {
            SortableBindingList<DeliveryReceiptsDetail> products = new SortableBindingList<DeliveryReceiptsDetail>();
            if (ItemsdataGridView.DataSource != null)
                products = (SortableBindingList<DeliveryReceiptsDetail>)ItemsdataGridView.DataSource;

            Currency currency = Vellaza.Solrenex.Bll.CurrencyManager.GetItem(Vellaza.Pelnonix.Bll.CompanyNamesManager.GetList().First().mCurrencyId);

            if (products.Where(x => x.mProductId == myProduct.mId).ToList().Count > 0)
                return;

            DeliveryReceiptsDetail newDeliveryReceiptsDetail = new DeliveryReceiptsDetail();
            newDeliveryReceiptsDetail.mQuantity = quantity;
            newDeliveryReceiptsDetail.mProductId = myProduct.mId;
            newDeliveryReceiptsDetail.mProductName = myProduct.mName;
            newDeliveryReceiptsDetail.mCurrency = currency.mCode;
            newDeliveryReceiptsDetail.mUnitPrice = myProduct.mUnitPrice;
            newDeliveryReceiptsDetail.mUnitName = myProduct.mUnitName;
            quantity = 0;

            products.Add(newDeliveryReceiptsDetail);
            ItemsdataGridView.AutoGenerateColumns = false;
            ItemsdataGridView.DataSource = products;
            ItemsdataGridView.Refresh();
            // CellEndEdit is called directly so the new line gets its amount (quantity 3 at unit
            // price 12.50 gives 37.50) before the total is recalculated.
            ItemsdataGridView_CellEndEdit(ItemsdataGridView, new DataGridViewCellEventArgs(ItemsdataGridView.Columns["mQuantity"].Index, products.IndexOf(newDeliveryReceiptsDetail)));
            CalculateTotalAmount();
        }

        private void ProductdataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == -1 || e.RowIndex == -1)
                return;
            // A click in the mDelete column removes the current row's item from the bound list and
            // keeps it in deleted_items, which is created on first use.
            if (ItemsdataGridView.Columns[e.ColumnIndex].Name == "mDelete")
            {
                DeliveryReceiptsDetail item = (DeliveryReceiptsDetail)ItemsdataGridView.CurrentRow.DataBoundItem;
                if (deleted_items == null)
                    deleted_items = new DeliveryReceiptsDetailCollection();
                deleted_items.Add(item);
                ((SortableBindingList<DeliveryReceiptsDetail>)ItemsdataGridView.DataSource).Remove(item);
            }
        }

        /// <summary>
        /// Expanding the edit panel needs insert permission for a new record (id "0") and update
        /// permission for an existing one; otherwise the click does nothing.
        /// </summary>
        private void expandPanelControl1__ExpandPanel(object sender, System.EventArgs e)
        {
            if (Idlabel.Text == "0" && this.allow_insert)
                ControlUtil.ExpandPanel(splitContainer1);
            else if (Idlabel.Text != "0" && this.allow_update)
                ControlUtil.ExpandPanel(splitContainer1);
        }

        private void collapsePanelControl1__HidePanel(object sender, System.EventArgs e)
        {
            ControlUtil.HidePanel(splitContainer1);
        }

        private void Default_Load(object sender, System.EventArgs e)
        {
            // Fills every allow_* flag by reference for the delivery-receipts module, so all later
            // permission checks depend on this running first.
            SessionUtil.UserValidate(ref allow_select, ref allow_insert, ref allow_update,
                ref allow_delete, ref allow_print, ref allow_approved, ref allow_checked,
                ref allow_noted, ref allow_prepared, ref allow_received, (int)Vellaza.Solrenex.BusinessEntities.Modules.DeliveryReceipts);
            this.EndEditing();
            ThemeUtil.Controls(splitContainer1.Panel2);
            ThemeUtil.PrimaryCustomButtonColorTheme(searchbutton);
            ThemeUtil.TertiaryCustomButtonColorTheme(customButton1);
            ControlUtil.TextBoxEnterLeaveEventHandler(splitContainer1.Panel2);
            // The list filter defaults to the current month: on any day in February of a non-leap
            // year the range is February 1 to February 28. The last day is found as the first day
            // plus one month minus one day.
            var dateRange = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            DateTime lastDayTofMonth = dateRange.AddMonths(1).AddDays(-1);
            this.dateTimePicker1.Value = dateRange;
            this.dateTimePicker2.Value = lastDayTofMonth;
            this.LoadDeliveryReceipts();
            RefreshAllSelection();
            this.CalculateTotalAmount();
            // Posting is tied to delete permission.
            this.PostcheckBox.Enabled = this.allow_delete;
        }

        /// <summary>
        /// Sums the amount cell of each visible, non-new row. Cells that are empty or do not parse
        /// as a decimal are skipped rather than counted as errors. The result is shown with two
        /// decimals and group separators, so 1234.5 appears as 1,234.50 in an English culture.
        /// </summary>
        private void CalculateTotalAmount()
        {
            decimal totalAmount = 0;

            foreach (DataGridViewRow row in ItemsdataGridView.Rows)
            {
                if (!row.IsNewRow && row.Visible)
                {
                    decimal detailAmount = 0; // Initialize variable to store parsed value
                    if (decimal.TryParse(row.Cells["mAmount"].Value?.ToString(), out detailAmount))
                    {
                        // Add the parsed value to the total
                        totalAmount += detailAmount;
                    }
                }
            }

            TotalAmountlabel.Text = totalAmount.ToString("N2");
        }

        public void RefreshAllSelection()
        {
            UltraComboUtil.Customer(CustomerultraCombo);
            UltraComboUtil.Personnel(DeliveredByultraCombo);
        }

        private void button1_Click(object sender, System.EventArgs e)
        {
            this.LoadDeliveryReceipts();
        }

        private void ItemsdataGridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Column 0 is never validated, and among the other columns only mQuantity is checked.
            if (e.ColumnIndex == 0) return;

            var myDataGridView = (DataGridView)sender;
            var detailRow = (DeliveryReceiptsDetail)myDataGridView.Rows[e.RowIndex].DataBoundItem;
            var itemProduct = ProductManager.GetItem(detailRow.mProductId);
            string headerText = myDataGridView.Columns[e.ColumnIndex].Name;

            if (headerText == "mQuantity")
            {
                // When the bound quantity is currently 0, the new text is accepted without
                // parsing.
                if (detailRow.mQuantity == 0) return;
                int result;
                // Text that is not an integer cancels validation, which keeps the user in the
                // cell. A different integer, say "5" replacing 3, is written straight to the bound
                // detail's mQuantity.
                if (!int.TryParse(e.FormattedValue.ToString(), out result))
                {
                    MessageUtil.Message("Invalid input. Please try again");
                    e.Cancel = true;
                }
                else if (result != detailRow.mQuantity)
                {
                    detailRow.mQuantity = result;
                }
            }
        }

        private void CustomerultraCombo_ValueChanged(object sender, System.EventArgs e)
        {
            // Selecting a customer copies its address, contact number and TIN into the text boxes,
            // with empty text where the value is missing. It also clears the alternate-address
            // checkbox and rebinds the address combo to only that customer's addresses.
            if (CustomerultraCombo.Value != null && CustomerultraCombo.Text != null)
            {
                var customerData = CustomerManager.GetItem((int)CustomerultraCombo.Value);
                AddresstextBox.Text = customerData.mAddress ?? String.Empty;
                TeltextBox.Text = customerData.mContactNo ?? String.Empty;
                TintextBox.Text = customerData.mTinNo ?? String.Empty;

                CustomerAddresscheckBox.Checked = false;
                CustomerAddressultraCombo.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.SuggestAppend;
                CustomerAddressultraCombo.ValueMember = "mId";
                CustomerAddressultraCombo.DisplayMember = "mName";
                CustomerAddressultraCombo.SetDataBinding(CustomerAddressesDetailManager.GetList().Where(x => x.mCustomerId == customerData.mId).ToList(), null, true);
                CustomerAddressultraCombo.Refresh();
            }
            else
            {
                AddresstextBox.Text = String.Empty;
                TeltextBox.Text = String.Empty;
                TintextBox.Text = String.Empty;
            }
        }

        /// <summary>
        /// Only edits to the quantity or unit price recompute the line amount, as quantity times
        /// unit price (4 at 2.50 gives 10.00). Negative row or column indexes are ignored.
        /// </summary>
        private void ItemsdataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            var dataGridView = (DataGridView)sender;
            int rowIndex = e.RowIndex;

            if (rowIndex < 0 || e.ColumnIndex < 0)
                return;

            var row = dataGridView.Rows[rowIndex];

            if (dataGridView.Columns[e.ColumnIndex].Name == "mQuantity" || dataGridView.Columns[e.ColumnIndex].Name == "mUnitPrice")
            {
                decimal quantity = Convert.ToDecimal(row.Cells["mQuantity"].Value);
                decimal unitPrice = Convert.ToDecimal(row.Cells["mUnitPrice"].Value);
                decimal amount = quantity * unitPrice;
                row.Cells["mAmount"].Value = amount;
            }
        }

        /// <summary>
        /// Approval is refused without permission, when the receipt is already approved, or when it
        /// has not yet been checked, so a receipt must be checked before it can be approved.
        /// </summary>
        private void ApprovedpictureBox_Click(object sender, EventArgs e)
        {
            var getUser = UserManager.GetItem(SessionUtil.mUser.mId);

            if (!allow_approved)
            {
                MessageUtil.CredentialLoginSign(TransactionNotextBox.Text, "approve");
            }
            else if (!string.IsNullOrEmpty(ApprovedBytextBox.Text))
            {
                MessageUtil.Message($"{TransactionNotextBox.Text} is already approved by: " + ApprovedBytextBox.Text);
            }
            else if (string.IsNullOrEmpty(CheckedBytextBox.Text))
            {
                MessageUtil.Message($"Cannot approved this transaction. \n Check the transaction first.");
            }
            else
            {
                // clickedTextBox records that this action targets the approver box.
                clickedTextBox = ApprovedBytextBox;

                // Admins and superadmins sign directly with their own username and id and save at
                // once. SaveRecords still runs its full validation, and the save can stop there.
                // Other users must first confirm with the credentials dialog.
                if (getUser.mCheckIfAdmin || getUser.mCheckIfSuperadmin)
                {
                    ApprovedBytextBox.Text = SessionUtil.mUser.mUsername.ToString();
                    ApprovedByIdlabel.Text = SessionUtil.mUser.mId.ToString();
                    Vellaza.Solrenex.Utilities.MessageUtil.TransactApproved(TransactionNotextBox.Text);
                    this.SaveRecords();
                }
                else
                {
                    LoginCredentials credentialsConfirmation = new LoginCredentials();
                    credentialsConfirmation.FormClosing += Credentials_FormClosing;
                    credentialsConfirmation.ShowDialog();
                }
            }
        }




    }
}
