/*
 * Handles the sign-off, toolbar and grid events of the billing statement form. Discount and VAT
 * toggles switch their value boxes between editable and read-only and recompute totals. The check
 * and approve sign-offs are taken in that order: admins sign as the session user, and other users
 * sign through a login dialog whose closing handler uses clickedTextBox to pick the field to fill,
 * after which SaveRecords persists the record. The status toolbar filters ultraGrid1 rows by the
 * back color of each row's mNumber cell and publishes the visible count through UpdateRowCount.
 */
using System;
using Vellaza.Pelnonix.PluginInterface;
using System.Collections.Generic;
using System.Windows.Forms;
using Vellaza.Solrenex.Utilities;
using Vellaza.Solrenex.Bll;
using Vellaza.Solrenex.Controls;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Sales.Reports;
using Vellaza.Solrenex.Sales.DeliveryReceipts;
using Vellaza.Pelnonix.Bll;
using Infragistics.Win.UltraWinGrid;
using System.Drawing;
using System.Linq;
using System.Windows.Forms.VisualStyles;
using Vellaza.Solrenex.Sales.SalesReport;
using AuditManager = Vellaza.Solrenex.Bll.AuditManager;

namespace Vellaza.Solrenex.Sales.BillingStatement
{
    public partial class Default : Form, ICRUD, IComboSelection, IRowCountUpdater
    {
        /// <summary>
        /// Unchecking locks the discount box and resets it to "0" so the discount recomputes as
        /// none. Setting Text to a new value also raises DiscountValuetextBox_TextChanged, so
        /// CalculateDiscount can run twice here.
        /// </summary>
        private void PercentageradioButton_CheckedChanged(object sender, EventArgs e)
        {
            DiscountValuetextBox.ReadOnly = !PercentageradioButton.Checked;
            if (!PercentageradioButton.Checked)
            {
                DiscountValuetextBox.Text = "0";
            }

            CalculateDiscount();
        }

        private void DiscountValuetextBox_TextChanged(object sender, EventArgs e)
        {
            CalculateDiscount();
        }

        /// <summary>
        /// The guards run in order: the user must have approve rights, the record must not already
        /// be approved, and it must already be checked (NotedBy filled). Only then is a signer
        /// taken.
        /// </summary>
        private void ApprovedpictureBox_Click(object sender, EventArgs e)
        {
            // Fetched before the guards but used only once they pass, to test the admin and
            // superadmin flags.
            var user_login = Vellaza.Pelnonix.Bll.UserManager.GetItem(SessionUtil.mUser.mId);
            if (!allow_approved)
            {
                MessageUtil.CredentialLoginSign(SalesBillingStatementNotextBox.Text, "approve");
                return;
            }
            else if (!string.IsNullOrEmpty(ApprovedBytextBox.Text))
            {
                MessageUtil.Message($"{SalesBillingStatementNotextBox.Text} is already approved by: " + ApprovedBytextBox.Text);
                return;
            }
            else if (string.IsNullOrEmpty(NotedBytextBox.Text))
            {
                MessageUtil.Message("Cannot approved this transaction. \n Check the transaction first.");
                return;
            }
            // Set before both branches, so Credentials_FormClosing can tell that the login dialog
            // was opened for approval.
            clickedTextBox = ApprovedBytextBox;
            // Admins and superadmins sign directly as the session user. Everyone else must confirm
            // a login in the modal LoginCredentials dialog, and that user's name and id are
            // recorded.
            if (user_login.mCheckIfAdmin || user_login.mCheckIfSuperadmin)
            {
                ApprovedBytextBox.Text = SessionUtil.mUser.mUsername.ToString();
                ApprovedByIdlabel.Text = SessionUtil.mUser.mId.ToString();
                MessageUtil.TransactApproved(SalesBillingStatementNotextBox.Text);
                SaveRecords();
            }
            else
            {
                Pelnonix.Utilities.LoginCredentials credentials = new Pelnonix.Utilities.LoginCredentials();
                credentials.FormClosing += Credentials_FormClosing;
                credentials.ShowDialog();
            }
        }

        /// <summary>
        /// Works like the approve handler, but checking has no prerequisite sign-off. An
        /// already-checked record only shows a message.
        /// </summary>
        private void CheckedpictureBox_Click(object sender, EventArgs e)
        {
            var user_login = Vellaza.Pelnonix.Bll.UserManager.GetItem(SessionUtil.mUser.mId);
            if (!allow_checked)
            {
                MessageUtil.CredentialLoginSign(SalesBillingStatementNotextBox.Text, "check");
                return;
            }
            else if (!string.IsNullOrEmpty(NotedBytextBox.Text))
            {
                MessageUtil.Message($"{SalesBillingStatementNotextBox.Text} is already checked by: " + NotedBytextBox.Text);
            }
            else
            {
                // Marks the check field as the target for Credentials_FormClosing when the
                // non-admin path opens the login dialog.
                clickedTextBox = NotedBytextBox;

                // Check if the current user is an admin or superadmin
                if (user_login.mCheckIfAdmin || user_login.mCheckIfSuperadmin)
                {
                    NotedBytextBox.Text = SessionUtil.mUser.mUsername.ToString();
                    CheckedByIdlabel.Text = SessionUtil.mUser.mId.ToString();
                    MessageUtil.TransactChanged(SalesBillingStatementNotextBox.Text);
                    SaveRecords();
                }
                else
                {
                    Pelnonix.Utilities.LoginCredentials credentials = new Pelnonix.Utilities.LoginCredentials();
                    credentials.FormClosing += Credentials_FormClosing;
                    credentials.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Serves both sign-off dialogs. If the login was not confirmed (m_Confirm false), nothing
        /// is written or saved. Otherwise the dialog's user, not the session user, is stored in the
        /// field that clickedTextBox points to.
        /// </summary>
        private void Credentials_FormClosing(object sender, FormClosingEventArgs e)
        {
            var item = (Pelnonix.Utilities.LoginCredentials)sender;
            if (!item.m_Confirm)
                return;

            // Check which TextBox triggered the FormClosing event
            if (clickedTextBox == ApprovedBytextBox)
            {
                ApprovedBytextBox.Text = item.mUserName;
                ApprovedByIdlabel.Text = item.mUserId.ToString();
                MessageUtil.TransactApproved(SalesBillingStatementNotextBox.Text);
                SaveRecords();
            }
            else if (clickedTextBox == NotedBytextBox)
            {
                NotedBytextBox.Text = item.mUserName;
                CheckedByIdlabel.Text = item.mUserId.ToString();
                MessageUtil.TransactChecked(SalesBillingStatementNotextBox.Text);
                SaveRecords();
            }
        }

        /// <summary>
        /// Publishes the count to the session as a grouped string, for example 1234 becomes "1,234"
        /// with the current culture's group separator.
        /// </summary>
        public void UpdateRowCount(int rowCount)
        {
            Pelnonix.Utilities.SessionUtil.mDatarowsCount = rowCount.ToString("N0");
        }

        /// <summary>
        /// Whichever grid takes focus reports its own row count.
        /// </summary>
        private void DataTable_EnterFocused(object sender, EventArgs e)
        {
            UpdateRowCount(ultraGrid1.Rows.Count);
        }
        private void ItemsdataGridView_Enter(object sender, EventArgs e)
        {
            UpdateRowCount(ItemsdataGridView.Rows.Count);
        }

        /// <summary>
        /// Works like the percentage toggle: unchecking locks the VAT box at "0" before
        /// CalculateAddVat runs.
        /// </summary>
        private void VatcheckBox_CheckedChanged(object sender, EventArgs e)
        {
            VATValuetextBox.ReadOnly = !VatcheckBox.Checked;
            if (!VatcheckBox.Checked)
            {
                VATValuetextBox.Text = "0";
            }
            CalculateAddVat();
        }

        private void VATValuetextBox_TextChanged(object sender, EventArgs e)
        {
            CalculateAddVat();
        }

        private void ExemptcheckBox_CheckedChanged(object sender, EventArgs e)
        {
            CalculateExempt();
        }
        private void EditcheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Payment terms can be typed only while the edit box is checked.
            PaymentTermstextBox.ReadOnly = !EditcheckBox.Checked;
        }

        /// <summary>
        /// Acts only on real rows (RowIndex 0 or more excludes the header) in the charge column
        /// when the cell is a button. CalculateTotalAmount still runs after every click.
        /// </summary>
        private void ItemsdataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex == ItemsdataGridView.Columns["mSalesChargeAmount"].Index)
            {
                if (ItemsdataGridView[e.ColumnIndex, e.RowIndex] is DataGridViewButtonCell)
                {
                    using (var frm = new Procurement.PurchaseOrder.PurchaseChargeEntry())
                    {
                        frm.formTitle = "Sales Charges";
                        var result = frm.ShowDialog();
                        if (result == DialogResult.OK)
                        {
                            // The row's current charge is read before it is overwritten, so it can
                            // be compared with the newly entered amount.
                            decimal amount = Convert.ToDecimal(ItemsdataGridView["mSalesChargeAmount", e.RowIndex].Value);
                            int chargeId = frm.mId;
                            decimal salesChargeAmount = frm.EnteredAmount;
                            decimal difference = frm.Difference;
                            // Called before holdVatAmount is read below.
                            VatPricecheckBox_CheckedChanged(new object(), new EventArgs());
                            // If the charge changed, VAT becomes the dialog's difference plus
                            // holdVatAmount, for example 12 + 100 = 112. If the charge is
                            // unchanged and the service is not VAT-able, VAT becomes
                            // holdVatAmount. If it is unchanged and VAT-able, mVat is left as it
                            // is.
                            if (amount != salesChargeAmount)
                                ItemsdataGridView["mVat", e.RowIndex].Value = difference + holdVatAmount;
                            else
                                if (!frm.isServiceVatable)
                                ItemsdataGridView["mVat", e.RowIndex].Value = holdVatAmount;
                            ItemsdataGridView["mSalesChargeAmount", e.RowIndex].Value = salesChargeAmount;
                            ItemsdataGridView["mSalesChargeId", e.RowIndex].Value = chargeId;
                        }
                    }
                }
            }
            CalculateTotalAmount();
        }

        #region ICRUD Members
        private void icrudButton1__CancelTransaction(object sender, EventArgs e)
        {
            CancelTransaction();
        }

        private void icrudButton1__SaveAndPrint(object sender, EventArgs e)
        {
            // int.Parse throws if Idlabel does not hold an integer. Printing happens only when
            // SaveRecords returns a positive result.
            lastrecordId = int.Parse(Idlabel.Text);
            var result = SaveRecords();
            if (result > 0)
            {
                PrintRecords();
            }
        }

        private void icrudButton1__SaveRecord(object sender, EventArgs e)
        {
            SaveRecords();
        }

        #endregion

        /// <summary>
        /// Needs insert rights. The delivery receipts form is opened modally with its panel, side
        /// panel and toolbar hidden, and mFromSalesBillingStatement is set. Its result comes back
        /// through BrowseDeliveryReceipts_FormClosing.
        /// </summary>
        private void customButton1_Click(object sender, EventArgs e)
        {
            if (!allow_insert)
            {
                MessageUtil.NotAllowedInsertAccess();
                return;
            }
            EndEditing();
            ControlUtil.ExpandPanel(splitContainer1);
            // The statement date is reset to the date from AuditManager.GetDateToday, with the
            // time part dropped.
            dateTimePicker.Value = AuditManager.GetDateToday().Date;
            var drf = new DeliveryReceipts.Default();
            drf.expandPanelControl1.Visible = false;
            drf.panel4.Visible = false;
            drf.toolStrip1.Visible = false;
            SalesBillingStatementNotextBox.Focus();
            drf.mFromSalesBillingStatement = true;
            drf.FormClosing += BrowseDeliveryReceipts_FormClosing;
            drf.ShowDialog();
        }

        private void filteredButton_Click(object sender, EventArgs e)
        {
            var button = sender as ToolStripButton;

            // The button's Tag holds the filter key, either "All" or one of the status names in
            // FilteredData's map.
            FilteredData(button.Tag.ToString());
        }

        private void FilteredData(string filter_by)
        {
            // Each status is tied to the back color of a row's mNumber cell. Filtering compares
            // colors, not a status field, so a row is matched only if its cell is painted exactly
            // that color.
            Dictionary<string, Color> colorMap = new Dictionary<string, Color>
            {
            {  "For Checking", Color.White },
            { "For Approval", Color.Orange },
            { "Approved", Color.ForestGreen },
            { "Cancelled", Color.OrangeRed },
            { "Invoiced", Color.SteelBlue }
            };


            int recordCount = 0;

            // "All" unhides every row and then clicks search again. The count is read after the
            // search runs.
            if (filter_by == "All")
            {
                // Iterate through each row in ultraGrid1
                foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in ultraGrid1.Rows)
                {
                    row.Hidden = false;
                }
                searchbutton.PerformClick();
                recordCount = ultraGrid1.Rows.Count;
            }
            else
            {
                // For example, "Approved" maps to ForestGreen: rows whose mNumber cell is
                // ForestGreen are shown and counted, and all other rows are hidden.
                if (colorMap.ContainsKey(filter_by))
                {
                    Color filterColor = colorMap[filter_by];

                    // Iterate through each row in ultraGrid1
                    foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in ultraGrid1.Rows)
                    {
                        var columnValue = row.Cells["mNumber"].Appearance.BackColor;

                        if (columnValue == filterColor)
                        {
                            // Show the row
                            row.Hidden = false;
                            recordCount++;
                        }
                        else
                        {
                            // Hide the row
                            row.Hidden = true;
                        }
                    }
                }
                else
                {
                    // An unknown key hides nothing and counts every row.
                    foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in ultraGrid1.Rows)
                    {
                        row.Hidden = false;
                        recordCount++;
                    }
                }
            }
            UpdateRowCount(recordCount);
        }

        private void refreshtoolStripButton_Click(object sender, EventArgs e)
        {
            RefreshAllSelection();
        }

        /// <summary>
        /// Computed columns get a grey #F0F0F0 background and user-editable columns get white.
        /// Columns not named in either list keep their default style.
        /// </summary>
        private void ItemsdataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (ItemsdataGridView.Columns[e.ColumnIndex].Name == "mUnitName"
                || ItemsdataGridView.Columns[e.ColumnIndex].Name == "mProductName"
                || ItemsdataGridView.Columns[e.ColumnIndex].Name == "mCurrency"
                || ItemsdataGridView.Columns[e.ColumnIndex].Name == "mAmount"
                || ItemsdataGridView.Columns[e.ColumnIndex].Name == "mNetAmountVat"
                || ItemsdataGridView.Columns[e.ColumnIndex].Name == "mNetOfDiscount"
                || ItemsdataGridView.Columns[e.ColumnIndex].Name == "mVat"
                || ItemsdataGridView.Columns[e.ColumnIndex].Name == "mTotalAmount")
            {
                e.CellStyle.BackColor = System.Drawing.ColorTranslator.FromHtml("#F0F0F0");
            }
            else if (ItemsdataGridView.Columns[e.ColumnIndex].Name == "mQuantity"
                || ItemsdataGridView.Columns[e.ColumnIndex].Name == "mPrice"
                || ItemsdataGridView.Columns[e.ColumnIndex].Name == "mDiscountAmount"
                || ItemsdataGridView.Columns[e.ColumnIndex].Name == "mSalesChargeAmount"
                || ItemsdataGridView.Columns[e.ColumnIndex].Name == "mRemarks")
            {
                e.CellStyle.BackColor = Color.White;
            }
        }

        /// <summary>
        /// Covers every row in the added range, from e.RowIndex to e.RowIndex + e.RowCount - 1.
        /// </summary>
        private void ItemsdataGridView_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // Handle the event for each newly added row
            for (int rowIndex = e.RowIndex; rowIndex < e.RowIndex + e.RowCount; rowIndex++)
            {
                DataGridViewRow newRow = ItemsdataGridView.Rows[rowIndex];

                // A missing or zero price makes the user enter one through QuantityForm in price
                // mode. The product name falls back to "Unknown Product" when it is null.
                if (newRow.Cells["mPrice"].Value == null || Convert.ToDecimal(newRow.Cells["mPrice"].Value) == 0)
                {
                    decimal decprice;
                    var frm = new QuantityForm()
                    {
                        mIsPrice = true,
                        mProductName = newRow.Cells["mProductName"].Value?.ToString() ?? "Unknown Product"
                    };
                    frm.FormClosing += QtyForm_FormClosing;
                    frm.ShowDialog();
                    // The price comes back in mQuantity and is applied only if it parses as a
                    // value above zero. Otherwise the row keeps its missing or zero price.
                    if (decimal.TryParse(frm.mQuantity.ToString(), out decprice) && decprice > 0)
                    {
                        newRow.Cells["mPrice"].Value = decprice;
                        // CellEndEdit is called by hand on the price cell so the row recalculates
                        // as if the user had typed the price.
                        DataGridViewCellEventArgs ar = new DataGridViewCellEventArgs(newRow.Cells["mPrice"].ColumnIndex, rowIndex);
                        ItemsdataGridView_CellEndEdit(ItemsdataGridView, ar);
                    }
                }

            }
            // Totals are recomputed once, after all the added rows are handled.
            CalculateTotalAmount();
        }

        private void QtyForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            var item = (QuantityForm)sender;
            if (!item.mAccept)
            {
            }
        }
    }
}
