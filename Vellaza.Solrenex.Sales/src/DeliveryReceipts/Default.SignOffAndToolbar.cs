/*
 * Handles the delivery receipt form's sign-off, toolbar and grid events. Row counts are published
 * to a session-wide string. The checked-by and approved-by fields are filled either directly for
 * admin users or through a login dialog whose closing handler writes the signer back and saves.
 * Customer and customer PO dialogs hand their choices back through closing handlers. The receipt
 * grid is filtered by matching each row's number-cell back color against a status-to-color table.
 * The sign-off path relies on clickedTextBox being set before the login dialog opens, because the
 * closing handler uses it to pick which field to fill.
 */
using System;
using Vellaza.Pelnonix.PluginInterface;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using Vellaza.Solrenex.BusinessEntities;
using Bll = Vellaza.Solrenex.Bll;
using Utils = Vellaza.Solrenex.Utilities;
using Vellaza.Solrenex.Utilities;
using Validate = Vellaza.Solrenex.Validation;
using Customer = Vellaza.Solrenex.Customer;
using Maintenance = Vellaza.Solrenex.Maintenance;
using Procurement = Vellaza.Solrenex.Procurement;
using Vellaza.Solrenex.Controls;
using Vellaza.Solrenex.Sales.DeliveryReceipts;
using System.Drawing;
using Infragistics.Win.UltraWinGrid;

namespace Vellaza.Solrenex.Sales.DeliveryReceipts
{
    public partial class Default : Form, ICRUD, IComboSelection, IRowCountUpdater
    {
        /// <summary>
        /// Formats the count with thousand separators and no decimals into a shared session value,
        /// so 12345 becomes "12,345" under a culture that groups with commas; the value reflects
        /// whichever grid called this last.
        /// </summary>
        public void UpdateRowCount(int rowCount)
        {
            Vellaza.Pelnonix.Utilities.SessionUtil.mDatarowsCount = rowCount.ToString("N0");
        }
        private void DataTable_EnterFocused(object sender, EventArgs e)
        {
            // Reports the receipt grid's row count whenever it gains focus, so the shared count
            // follows the grid the user is in.
            UpdateRowCount(ultraGrid1.Rows.Count);
        }
        private void ItemsdataGridView_Enter(object sender, EventArgs e)
        {
            UpdateRowCount(ItemsdataGridView.Rows.Count);

        }
        private void CheckedpictureBox_Click(object sender, EventArgs e)
        {
            // Loaded up front but only consulted for the admin shortcut below.
            var user = Vellaza.Pelnonix.Bll.UserManager.GetItem(SessionUtil.mUser.mId);

            // Without check permission, the transaction number and the "check" action are passed
            // to MessageUtil.CredentialLoginSign, and the method returns without touching the
            // signature fields.
            if (!allow_checked)
            {
                MessageUtil.CredentialLoginSign(TransactionNotextBox.Text, "check");
                return;
            }
            else
            {
                // A non-empty checked-by name means the receipt is already signed, so the existing
                // signer is reported and nothing is overwritten.
                if (!string.IsNullOrEmpty(CheckedBytextBox.Text))
                {
                    MessageUtil.Message($"{TransactionNotextBox.Text} is already checked by: " + CheckedBytextBox.Text);
                    return;
                }
                else
                {
                    // Recorded before either branch so Credentials_FormClosing knows the login was
                    // opened for the checked-by field rather than the approved-by one.
                    clickedTextBox = CheckedBytextBox;
                    // Admins and superadmins sign as themselves without re-entering credentials:
                    // their session username and id are written directly, the check is announced
                    // and the record saved.
                    if(user.mCheckIfAdmin || user.mCheckIfSuperadmin)
                    {
                        CheckedBytextBox.Text = SessionUtil.mUser.mUsername.ToString();
                        CheckedByIdlabel.Text = SessionUtil.mUser.mId.ToString();
                        MessageUtil.TransactChecked(TransactionNotextBox.Text);
                        SaveRecords();
                    }
                    else
                    {
                        Vellaza.Pelnonix.Utilities.LoginCredentials Credentials = new Vellaza.Pelnonix.Utilities.LoginCredentials();
                        // The handler is attached before ShowDialog, so it runs when the modal
                        // login closes while this method is still blocked on that call.
                        Credentials.FormClosing += new FormClosingEventHandler(Credentials_FormClosing);
                        Credentials.ShowDialog();
                    }    
                }
            }
        }

        private void Credentials_FormClosing(object sender, FormClosingEventArgs e)
        {
            Vellaza.Pelnonix.Utilities.LoginCredentials Credentials = (Vellaza.Pelnonix.Utilities.LoginCredentials)sender;

            // A login closed without a signed-in user leaves both signature fields untouched.
            if (string.IsNullOrEmpty(Credentials.mUserName))
            {
                return;
            }

            // clickedTextBox selects the target field, and if it matches neither box a successful
            // login changes nothing; for example, a login opened from the check button fills
            // CheckedBytextBox and CheckedByIdlabel, announces the check and saves.
            if (clickedTextBox == ApprovedBytextBox)
            {
                ApprovedBytextBox.Text = Credentials.mUserName;
                ApprovedByIdlabel.Text = Credentials.mUserId.ToString();
                MessageUtil.TransactApproved(TransactionNotextBox.Text);
                SaveRecords();
            }
            else if (clickedTextBox == CheckedBytextBox)
            {
                CheckedBytextBox.Text = Credentials.mUserName;
                CheckedByIdlabel.Text = Credentials.mUserId.ToString();
                MessageUtil.TransactChecked(TransactionNotextBox.Text);
                SaveRecords();
            }
        }

        /// <summary>
        /// Switches between picking a saved customer address from the combo and typing one freely;
        /// exactly one of the two editors is visible at a time.
        /// </summary>
        private void CustomerAddresscheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (CustomerAddresscheckBox.Checked)
            {
                CustomerAddressultraCombo.Visible = true;
                AddresstextBox.Visible = false;
            }
            else
            {
                CustomerAddressultraCombo.Visible = false;
                AddresstextBox.Visible = true;
                // Setting the combo to 0 when switching to free text clears any previously chosen
                // address selection.
                CustomerAddressultraCombo.Value = 0;
            }
        }

        private void CustomerultraCombo_EditorButtonClick(object sender, Infragistics.Win.UltraWinEditors.EditorButtonEventArgs e)
        {

            // The editor button key picks the path: "addcustomer" opens the customer form as a
            // fixed dialog, "searchcustomer" opens a search pop-up, and any other key does
            // nothing.
            if (e.Button.Key == "addcustomer")
            {
                Customer.Default CustomerForm = new Customer.Default();
                // Default_Load is called by hand with this handler's arguments before showing, and
                // the arrows and cancel button are hidden so the dialog offers no record
                // navigation or cancel.
                CustomerForm.Default_Load(sender, e);
                CustomerForm.MaximizeBox = false;
                CustomerForm.FormBorderStyle = FormBorderStyle.FixedToolWindow;
                CustomerForm.leftArrow1.Visible = false;
                CustomerForm.rightArrow1.Visible = false;
                CustomerForm.mICRUDToServer = true;
                CustomerForm.icrudButton1.mCancelVisible = false;

                CustomerForm.FormClosing += new FormClosingEventHandler(Customer_FormClosing);
                CustomerForm.ShowDialog();
            }
            else if (e.Button.Key == "searchcustomer")
            {
                var searchCustomerControl = new Vellaza.Solrenex.Controls.SearchCustomerUserControl();

                // Handle the customer selection
                searchCustomerControl._GetCustomer += (s, args) =>
                {
                    // The selection event may fire without a customer; only a non-null one sets
                    // the combo value, while the pop-up is closed either way.
                    if (searchCustomerControl.mCustomer != null)
                    {
                        var customer = searchCustomerControl.mCustomer;
                        CustomerultraCombo.Value = customer.mId;
                    }

                    // Close the pop-up form after customer selection
                    if (popupForm != null && popupForm.Visible)
                    {
                        popupForm.Close();
                    }
                };

                // Create the pop-up form
                popupForm = new Form
                {
                    Text = "Select Customer",
                    Size = new Size(730, 400),
                    StartPosition = FormStartPosition.CenterParent,
                    FormBorderStyle = FormBorderStyle.FixedToolWindow,
                    MaximizeBox = false,
                    KeyPreview = true // Allows the form to capture key events
                };

                // Handle key events for closing the form
                popupForm.KeyDown += (popupSender, popupE) =>
                {
                    // KeyPreview lets the pop-up see Escape even while the search control has
                    // focus.
                    if (popupE.KeyCode == Keys.Escape)
                    {
                        popupForm.Close(); // Close the form when ESC is pressed
                    }
                };

                // Add the user control to the pop-up form
                popupForm.Controls.Add(searchCustomerControl);
                searchCustomerControl.Dock = DockStyle.Fill;

                // Show the pop-up form
                popupForm.ShowDialog();
            }


        }

        private void Customer_FormClosing(object sender, FormClosingEventArgs e)
        {
            Customer.Default CustomerForm = (Customer.Default)sender;

            // A customer id of 0 means no customer was saved, so the combo is left alone;
            // otherwise the combo list is reloaded first so the new id is among its items before
            // it is selected, and focus then moves to the SO number.
            if (CustomerForm.mCustomerId != 0)
            {
                UltraComboUtil.Customer(CustomerultraCombo);
                CustomerultraCombo.Value = CustomerForm.mCustomerId;
                SONotextBox.Focus();
            }
        }
        private void icrudButton1__CancelTransaction(object sender, EventArgs e)
        {
            CancelTransaction();
        }

        private void icrudButton1__SaveAndPrint(object sender, EventArgs e)
        {
             
            // Idlabel must hold an integer, or Int32.Parse throws before anything is saved.
            lastrecordId = Int32.Parse(Idlabel.Text);
            var issaved = SaveRecords();
            // Printing follows only when SaveRecords returns a positive result, so a save that
            // returns zero or less prints nothing.
            if (issaved > 0) PrintRecords();
        }

        private void icrudButton1__SaveRecord(object sender, EventArgs e)
        {
            
                SaveRecords();
        }

        private void filteredButton_Click(object sender, EventArgs e)
        {
            // Each filter button carries its status name in Tag, for example "Approved", which
            // FilteredData looks up in its color map.
            ToolStripButton clickedButton = sender as ToolStripButton;
            FilteredData(clickedButton.Tag.ToString());
        }

        private void FilteredData(string filter_by)
        {
            // Statuses are not read from the data: each row's status is recognized by the back
            // color already on its mNumber cell, so only rows carrying one of these exact colors
            // can match a status filter.
            Dictionary<string, Color> statusColorMap = new Dictionary<string, Color>
            {
                { "For Checking", Color.White },
                { "For Approval", Color.Orange },
                { "Approved", Color.ForestGreen },
                { "Cancelled", Color.OrangeRed },
                { "Invoiced", Color.SteelBlue },
                { "Billed", Color.FromArgb(102, 162, 216) }
            };

            int n = 0;

            // "All" unhides every row, then clicks the search button to reload, and counts the
            // rows only after that reload.
            if (filter_by == "All")
            {
                // Show all rows
                foreach (UltraGridRow row in ultraGrid1.Rows)
                {
                    row.Hidden = false;
                }
                searchbutton.PerformClick();
                n = ultraGrid1.Rows.Count;
            }
            else
            {
                if (statusColorMap.TryGetValue(filter_by, out Color filterColor))
                {
                    foreach (UltraGridRow row in ultraGrid1.Rows)
                    {
                        // For example, filtering "Cancelled" shows rows whose mNumber cell is
                        // OrangeRed, hides the rest, and n counts only the shown ones.
                        if (row.Cells["mNumber"].Appearance.BackColor == filterColor)
                        {
                            row.Hidden = false;
                            n++;
                        }
                        else
                        {
                            row.Hidden = true;
                        }
                    }
                }
                else
                {
                    // A name missing from the map behaves like "All" without the reload: every
                    // current row is shown and counted.
                    foreach (UltraGridRow row in ultraGrid1.Rows)
                    {
                        row.Hidden = false;
                        n++;
                    }
                }
            }

            UpdateRowCount(n);
        }


        private void customButton1_Click(object sender, EventArgs e)
        {
            // Without insert permission, the PO picker never opens.
            if (!allow_insert)
            {
                MessageUtil.NotAllowedInsertAccess();
            }
            else
            {
                // Pending edits are ended before the panel is expanded and the date is reset to
                // the audit manager's date with its time part dropped.
                EndEditing();

                ControlUtil.ExpandPanel(splitContainer1);

                dateTimePicker.Value = Bll.AuditManager.GetDateToday().Date;

                Vellaza.Solrenex.Sales.CustomerPO.Default CustomerPOForm = new Vellaza.Solrenex.Sales.CustomerPO.Default();
                // The customer PO form is reused as a picker with its panel, toolbar and expand
                // control hidden and mFromDeliveryReceipts set; BrowseCustomerPO_FormClosing takes
                // over when it closes.
                CustomerPOForm.panel4.Visible = false;
                CustomerPOForm.toolStrip1.Visible = false;
                CustomerPOForm.expandPanelControl1.Visible = false;
                CustomerPOForm.mFromDeliveryReceipts = true;
                CustomerPOForm.FormClosing += new FormClosingEventHandler(BrowseCustomerPO_FormClosing);
                CustomerPOForm.ShowDialog();
            }
        }

        private void refreshtoolStripButton_Click(object sender, EventArgs e)
        {
            RefreshAllSelection();
        }

        private void ItemsdataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Product, unit, currency and amount cells get one fixed background, while quantity,
            // unit price and remarks get white, visually separating the two groups; any other
            // column keeps its default style.
            if (ItemsdataGridView.Columns[e.ColumnIndex].Name == "mUnitName" ||
                ItemsdataGridView.Columns[e.ColumnIndex].Name == "mProductName" ||
                ItemsdataGridView.Columns[e.ColumnIndex].Name == "mCurrency" ||
                 ItemsdataGridView.Columns[e.ColumnIndex].Name == "mAmount")
            {
                // Set a specific background color for the cell
                e.CellStyle.BackColor = System.Drawing.ColorTranslator.FromHtml("#F0F0F0");
            }
            else if (ItemsdataGridView.Columns[e.ColumnIndex].Name == "mQuantity" ||
                 ItemsdataGridView.Columns[e.ColumnIndex].Name == "mUnitPrice" ||
                 ItemsdataGridView.Columns[e.ColumnIndex].Name == "mRemarks")
            {
                // Set a specific background color for the cell
                e.CellStyle.BackColor = System.Drawing.Color.White;
            }
        }

        /// <summary>
        /// Runs once per batch: e.RowIndex and e.RowCount cover the added range, so RowIndex 3 with
        /// RowCount 2 visits rows 3 and 4, and the total is recalculated once afterward even when
        /// no row needed a price.
        /// </summary>
        private void ItemsdataGridView_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // Iterate through the new rows
            for (int rowIndex = e.RowIndex; rowIndex < e.RowIndex + e.RowCount; rowIndex++)
            {
                DataGridViewRow row = ItemsdataGridView.Rows[rowIndex];

                // Check if mUnitPrice is zero or null
                if (row.Cells["mUnitPrice"].Value == null || Convert.ToDecimal(row.Cells["mUnitPrice"].Value) == 0)
                {
                    // Open the QuantityForm
                    QuantityForm qtyForm = new QuantityForm();
                    qtyForm.mIsPrice = true;
                    // The product name shown in the prompt falls back to "Unknown Product" when
                    // the cell is empty.
                    qtyForm.mProductName = row.Cells["mProductName"].Value?.ToString() ?? "Unknown Product";
                    qtyForm.FormClosing += new FormClosingEventHandler(QtyForm_FormClosing);
                    // The dialog is modal, so its value is read back through mQuantity right after
                    // it closes; only a value that parses and is above zero is written, so
                    // entering 0 leaves the row unpriced.
                    qtyForm.ShowDialog();

                    // Retrieve the price entered in the form
                    if (decimal.TryParse(qtyForm.mQuantity.ToString(), out decimal retrievedPrice) && retrievedPrice > 0)
                    {
                        // Set the retrieved value to the current row's mUnitPrice cell
                        row.Cells["mUnitPrice"].Value = retrievedPrice;

                        // Trigger CellEndEdit event manually
                        var cellEndEditEventArgs = new DataGridViewCellEventArgs(row.Cells["mUnitPrice"].ColumnIndex, rowIndex);
                        // Setting Value in code does not raise CellEndEdit, so the handler is
                        // invoked directly with the unit price column and this row to run its
                        // per-cell logic.
                        ItemsdataGridView_CellEndEdit(ItemsdataGridView, cellEndEditEventArgs);
                    }
                }
            }

            // Recalculate total amount after processing all new rows
            CalculateTotalAmount();
        }


        private void QtyForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            QuantityForm qtyForm = (QuantityForm)sender;

            if (!qtyForm.mAccept)
            {
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose, before the base form
            // does its own cleanup.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
