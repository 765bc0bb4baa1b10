/*
 * Keeps an invoice's line-item grid calculated, records who noted and approved the invoice, fills
 * customer details, filters the invoice list by status colour, and opens the delivery receipt and
 * billing statement pickers. After a cell edit the row's amount and discount are recomputed. The
 * VAT checkbox methods then rewrite the VAT cells of every row, and each one ends by calling
 * CalculateTotalAmount. Approval needs an existing note. A non-admin signs through a
 * LoginCredentials dialog, and its closing handler uses the shared clickedTextBox field to decide
 * which sign-off to record before calling SaveRecords. Row counts go to a shared session value.
 */
using System;
using Vellaza.Pelnonix.PluginInterface;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;

using Vellaza.Pelnonix.Utilities;
using Vellaza.Pelnonix.BusinessEntities;

using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Bll;
using CurrencyManager = Vellaza.Solrenex.Bll.CurrencyManager;
using Vellaza.Solrenex.Dal;
using Vellaza.Solrenex.Utilities;
using Vellaza.Solrenex.Controls;
using Vellaza.Solrenex.Customer;
using Vellaza.Pelnonix.Bll;
using AuditManager = Vellaza.Solrenex.Bll.AuditManager;
using ControlUtil = Vellaza.Solrenex.Utilities.ControlUtil;
using MessageUtil = Vellaza.Solrenex.Utilities.MessageUtil;
using UltraComboUtil = Vellaza.Solrenex.Utilities.UltraComboUtil;

namespace Vellaza.Solrenex.Sales.SalesInvoice
{
    public partial class Default : Form, ICRUD, IComboSelection, IRowCountUpdater
    {
        #region CRUD RECORDS
        /// <summary>
        /// Only an edit to mQuantity or mUnitPrice on a row bound to a SalesInvoiceDetail
        /// recomputes mAmount. For example, 3 × 25.50 gives 76.50, and with a percentage discount
        /// of 10, mDiscountAmount becomes 7.65. The VAT recalculation below runs after an edit to
        /// any valid cell.
        /// </summary>
        private void ItemsdataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // A negative index means a header cell, which has no data to recompute.
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                if (ItemsdataGridView.Columns[e.ColumnIndex].Name == "mQuantity" || ItemsdataGridView.Columns[e.ColumnIndex].Name == "mUnitPrice")
                {
                    DataGridViewRow row = ItemsdataGridView.Rows[e.RowIndex];
                    if (row.DataBoundItem is Vellaza.Solrenex.BusinessEntities.SalesInvoiceDetail salesInvoiceDetail)
                    {
                        // Convert.ToDecimal turns a null cell into 0, so a row without a quantity
                        // or price gets an amount of 0. A non-numeric string would throw.
                        decimal quantity = Convert.ToDecimal(row.Cells["mQuantity"].Value);
                        decimal value = Convert.ToDecimal(row.Cells["mUnitPrice"].Value);
                        decimal amount = quantity * value;
                        row.Cells["mAmount"].Value = amount;
                        // The discount is recomputed only in percentage mode and only when the
                        // discount box parses. Otherwise the row keeps its typed discount.
                        if (PercentageradioButton.Checked && decimal.TryParse(DiscountValuetextBox.Text, out decimal discForAll))
                            row.Cells["mDiscountAmount"].Value = amount * discForAll / 100;
                    }
                }

                // These checks are independent, so more than one calculation can run.
                // ExemptcheckBox only decides whether CalculateExempt or CalculateTotalAmount runs
                // last, and every Calculate method below calls CalculateTotalAmount itself.
                if (VatPricecheckBox.Checked) { CalculateVATInclusive(); }
                if (VatcheckBox.Checked) { CalculateAddVat(); }
                if (ExemptcheckBox.Checked) { CalculateExempt(); }
                else { CalculateTotalAmount(); }
            }
        }
        /// <summary>
        /// Treats mAmount as a price that already includes VAT. With amount 112, discount 10 and an
        /// ATC percentage of 2, the method sets mNetAmountVat to 100, mVatOnPrices to 90, mVat to
        /// 10.8 and mWithholdingTax to 1.8. The discount is taken off after the amount is divided
        /// by 1.12.
        /// </summary>
        private void CalculateVATInclusive()
        {
            DataGridViewColumn previleges_grid = ItemsdataGridView.Columns["mNetAmountVat"];
            if (VatPricecheckBox.Checked)
            {
                foreach (DataGridViewRow row in ItemsdataGridView.Rows)
                {
                    // There is one lookup per row. A row with no ATC code converts to id 0.
                    AtcCode AtcCode = AtcCodeManager.GetItem(Convert.ToInt32(row.Cells["mAtcCodeId"].Value));
                    decimal se = Convert.ToDecimal(row.Cells["mAmount"].Value);
                    decimal disc = Convert.ToDecimal(row.Cells["mDiscountAmount"].Value);
                    decimal disc_value = (se - disc) / 1.12M;
                    row.Cells["mVatOnPrices"].Value = ((se / 1.12M) - disc);
                    row.Cells["mNetAmountVat"].Value = se / 1.12M;
                    row.Cells["mVat"].Value = ((se / 1.12M) - disc) * .12M;
                    // mPercentage is a double percentage, so it is divided by 100 as a double and
                    // then cast to decimal before it is applied to the discounted net amount.
                    if (AtcCode != null) { row.Cells["mWithholdingTax"].Value = ((se / 1.12M) - disc) * (decimal)(AtcCode.mPercentage / 100d); }
                    else { row.Cells["mWithholdingTax"].Value = decimal.Zero; }
                }
            }
            else
            {
                // When the box is unchecked, only mVat is cleared. The net and VAT-base cells keep
                // their last values until another calculation rewrites them.
                foreach (DataGridViewRow row in ItemsdataGridView.Rows)
                {
                    row.Cells["mVat"].Value = null;
                }
            }

            CalculateTotalAmount();
        }
        /// <summary>
        /// In percentage mode, every row's discount is rewritten from mAmount and the column is
        /// locked so users cannot type over it. In amount mode, all discounts are cleared and the
        /// column is unlocked for per-row entry. If the text does not parse, no row changes, but
        /// the totals are still recalculated.
        /// </summary>
        private void CalculateDiscount()
        {
            DataGridViewColumn previleges_grid = ItemsdataGridView.Columns["mDiscountAmount"];
            if (PercentageradioButton.Checked)
            {
                if (decimal.TryParse(DiscountValuetextBox.Text, out decimal discForAll))
                {
                    foreach (DataGridViewRow row in ItemsdataGridView.Rows)
                    {
                        decimal se = Convert.ToDecimal(row.Cells["mAmount"].Value);
                        decimal disc_value = se * discForAll / 100;
                        row.Cells["mDiscountAmount"].Value = disc_value;
                    }
                    // Columns[name] can return null when the grid has no such column, so the
                    // column settings are changed only when it exists.
                    if (previleges_grid != null)
                    {
                        previleges_grid.ReadOnly = true;
                        previleges_grid.DefaultCellStyle.Format = "N2";
                    }
                }
            }
            else
            {
                foreach (DataGridViewRow row in ItemsdataGridView.Rows)
                {
                    row.Cells["mDiscountAmount"].Value = null;
                }
                if (previleges_grid != null)
                {
                    previleges_grid.ReadOnly = false;
                }
            }
            CalculateTotalAmount();
        }
        /// <summary>
        /// Adds VAT on top of the price. mVatOnPrices becomes amount minus discount, mNetAmountVat
        /// becomes the amount, and mVat is that base times the rate. Amount 100, discount 10 and
        /// rate 12 give 90, 100 and 10.8. If the box is unchecked or the rate does not parse, the
        /// rows stay as they are.
        /// </summary>
        private void CalculateAddVat()
        {
            DataGridViewColumn previleges_grid = ItemsdataGridView.Columns["mVatOnPrices"];
            if (VatcheckBox.Checked)
            {
                if (decimal.TryParse(VATValuetextBox.Text, out decimal vatForAll))
                {
                    foreach (DataGridViewRow row in ItemsdataGridView.Rows)
                    {
                        decimal se = Convert.ToDecimal(row.Cells["mAmount"].Value);
                        decimal disc = Convert.ToDecimal(row.Cells["mDiscountAmount"].Value);
                        decimal VomP = Convert.ToDecimal(row.Cells["mVatOnPrices"].Value);
                        decimal NAVAT = Convert.ToDecimal(row.Cells["mNetAmountVat"].Value);
                        decimal vat_value = (se - disc) * vatForAll / 100;
                        row.Cells["mVatOnPrices"].Value = se - disc;
                        row.Cells["mNetAmountVat"].Value = se;
                        row.Cells["mVat"].Value = vat_value;
                    }
                }
            }
            CalculateTotalAmount();
        }
        /// <summary>
        /// Writes the same base cells as the add-VAT path but forces mVat to zero. It still needs
        /// VATValuetextBox to parse. When VatcheckBox is unchecked that box holds "0", which
        /// parses.
        /// </summary>
        private void CalculateExempt()
        {
            if (ExemptcheckBox.Checked)
            {
                if (decimal.TryParse(VATValuetextBox.Text, out decimal vatForAll))
                {
                    foreach (DataGridViewRow row in ItemsdataGridView.Rows)
                    {
                        decimal se = Convert.ToDecimal(row.Cells["mAmount"].Value);
                        decimal disc = Convert.ToDecimal(row.Cells["mDiscountAmount"].Value);
                        decimal VomP = Convert.ToDecimal(row.Cells["mVatOnPrices"].Value);
                        decimal vat_value = VomP * vatForAll / 100;
                        row.Cells["mVatOnPrices"].Value = se - disc;
                        row.Cells["mNetAmountVat"].Value = se;
                        row.Cells["mVat"].Value = decimal.Zero;
                    }
                }
            }
            CalculateTotalAmount();
        }
        private void VatPricecheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Runs in both directions. Unchecking clears mVat through the else branch of
            // CalculateVATInclusive.
            CalculateVATInclusive();
        }
        private void CWTcheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The CWT value can be edited only while the box is checked. Unchecking resets it to
            // "0". No row or total is recalculated here.
            CWTValuetextBox.ReadOnly = !CWTcheckBox.Checked;
            if (!CWTcheckBox.Checked) { CWTValuetextBox.Text = "0"; };
        }
        private void PercentageradioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Outside percentage mode the discount box is locked and reset to "0", and
            // CalculateDiscount then clears the per-row discounts.
            DiscountValuetextBox.ReadOnly = !PercentageradioButton.Checked;
            if (!PercentageradioButton.Checked) { DiscountValuetextBox.Text = "0"; };
            CalculateDiscount();
        }
        private void DiscountValuetextBox_TextChanged(object sender, EventArgs e)
        {
            // This runs on every text change. Partial input such as an empty box or a lone "."
            // fails to parse and leaves the discounts as they are.
            CalculateDiscount();
        }
        #endregion

        #region APPROVE AND NOTE SIGNING
        /// <summary>
        /// The checks run in order: approve permission, already approved, noted first, then sign.
        /// clickedTextBox is set before the credentials dialog opens, so that
        /// Credentials_FormClosing writes the approver and not the noter.
        /// </summary>
        private void ApprovedpictureBox_Click(object sender, EventArgs e)
        {
            // Retrieve the user from the database
            User UserDB = UserManager.GetItem(Vellaza.Solrenex.Utilities.SessionUtil.mUser.mId);
            if (!allow_approved)
            {
                // Without approve permission only a message is shown, and nothing is recorded or
                // saved.
                MessageUtil.CredentialLoginSign(SalesInvoiceNotextBox.Text, "approve");
            }
            else
            {
                if (!string.IsNullOrEmpty(ApprovedBytextBox.Text))
                {
                    MessageUtil.Message($"{SalesInvoiceNotextBox.Text} is already approved by: " + ApprovedBytextBox.Text);
                }
                else if (string.IsNullOrEmpty(NotedBytextBox.Text))
                {
                    MessageUtil.Message("Cannot approved this transaction. \n Note the transaction first.");
                }
                else
                {
                    // This must be assigned before ShowDialog, because the closing handler
                    // compares it by reference to pick the sign-off to record.
                    clickedTextBox = ApprovedBytextBox;
                    // Check if user is Admin or Superadmin
                    if (UserDB.mCheckIfAdmin || UserDB.mCheckIfSuperadmin)
                    {
                        ApprovedBytextBox.Text = Vellaza.Solrenex.Utilities.SessionUtil.mUser.mUsername.ToString();
                        ApprovedByIdlabel.Text = Vellaza.Solrenex.Utilities.SessionUtil.mUser.mId.ToString();
                        MessageUtil.TransactApproved(SalesInvoiceNotextBox.Text);
                        // The approval is saved at once, so the sign-off does not wait for a
                        // manual save.
                        SaveRecords();
                    }
                    else
                    {
                        // Handle the login credentials and approval process
                        LoginCredentials login = new LoginCredentials();
                        // Each click creates a new dialog and subscribes the handler to that
                        // instance only.
                        login.FormClosing += Credentials_FormClosing;
                        login.ShowDialog();
                    }
                }
            }
        }
        /// <summary>
        /// Noting has no prerequisite besides permission and not being noted already. The flow
        /// otherwise mirrors approval, using NotedBytextBox as the target.
        /// </summary>
        private void CheckedpictureBox_Click(object sender, EventArgs e)
        {
            // Retrieve the user from the database
            User UserDB = UserManager.GetItem(Vellaza.Solrenex.Utilities.SessionUtil.mUser.mId);
            if (!allow_noted)
            {
                MessageUtil.CredentialLoginSign(SalesInvoiceNotextBox.Text, "note");
            }
            else
            {
                if (!string.IsNullOrEmpty(NotedBytextBox.Text))
                {
                    MessageUtil.Message($"{SalesInvoiceNotextBox.Text} is already noted by: " + NotedBytextBox.Text);
                }
                else
                {
                    clickedTextBox = NotedBytextBox;
                    // Check if user is Admin or Superadmin
                    if (UserDB.mCheckIfAdmin || UserDB.mCheckIfSuperadmin)
                    {
                        NotedBytextBox.Text = Vellaza.Solrenex.Utilities.SessionUtil.mUser.mUsername.ToString();
                        CheckedByIdlabel.Text = Vellaza.Solrenex.Utilities.SessionUtil.mUser.mId.ToString();
                        MessageUtil.TransactNoted(SalesInvoiceNotextBox.Text);
                        SaveRecords();
                    }
                    else
                    {
                        // Handle the login credentials and approval process
                        LoginCredentials login = new LoginCredentials();
                        login.FormClosing += Credentials_FormClosing;
                        login.ShowDialog();
                    }
                }
            }
        }
        /// <summary>
        /// Runs whenever the credentials dialog closes. If the user did not confirm (m_Confirm
        /// false), nothing is recorded. Otherwise it records the user entered in the dialog, not
        /// the session user, and then saves.
        /// </summary>
        private void Credentials_FormClosing(object sender, FormClosingEventArgs e)
        {
            LoginCredentials loginCredentials = (LoginCredentials)sender;
            if (!loginCredentials.m_Confirm) return;

            // This is a reference comparison against the box that the click handler stored in
            // clickedTextBox.
            if (clickedTextBox == ApprovedBytextBox)
            {
                ApprovedBytextBox.Text = loginCredentials.mUserName;
                ApprovedByIdlabel.Text = loginCredentials.mUserId.ToString();
                MessageUtil.TransactApproved(SalesInvoiceNotextBox.Text);
                SaveRecords();
            }
            else if (clickedTextBox == NotedBytextBox)
            {
                NotedBytextBox.Text = loginCredentials.mUserName;
                CheckedByIdlabel.Text = loginCredentials.mUserId.ToString();
                MessageUtil.TransactNoted(SalesInvoiceNotextBox.Text);
                SaveRecords();
            }
        }
        #endregion

        #region ROW COUNTER
        /// <summary>
        /// Publishes the count as grouped text, so 12345 becomes "12,345" under a culture that
        /// groups with commas.
        /// </summary>
        public void UpdateRowCount(int rowCount)
        {
            Vellaza.Pelnonix.Utilities.SessionUtil.mDatarowsCount = rowCount.ToString("N0");
        }
        private void DataTable_EnterFocused(object sender, EventArgs e)
        {
            // The counter shows the invoice list's row count while that grid has focus.
            UpdateRowCount(ultraGrid1.Rows.Count);
        }
        private void ItemsdataGridView_Enter(object sender, EventArgs e)
        {
            // Switching focus to the items grid makes the shared counter show line items instead.
            UpdateRowCount(ItemsdataGridView.Rows.Count);
        }
        #endregion

        #region CHECKBOX CHANGED
        private void VatcheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The rate can be edited only while VAT is added. Unchecking resets it to "0" before
            // the recalculation, so the rate that CalculateAddVat sees is the reset value.
            VATValuetextBox.ReadOnly = !VatcheckBox.Checked;
            if (!VatcheckBox.Checked) { VATValuetextBox.Text = "0"; };
            CalculateAddVat();
        }
        private void VATValuetextBox_TextChanged(object sender, EventArgs e)
        {
            // Each keystroke recalculates. Text that does not parse leaves the rows unchanged.
            CalculateAddVat();
        }
        private void ExemptcheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking only recalculates totals. The rows keep the zero VAT values from the
            // exempt calculation until another calculation rewrites them.
            CalculateExempt();
        }
        #endregion

        #region LOAD COMBO CONTROLS
        private void CustomerultraCombo_ValueChanged(object sender, EventArgs e)
        {
            // With a selected value, the customer is loaded and null fields become empty text.
            // Without one, all three boxes are cleared. The direct (int) cast requires Value to be
            // a boxed int.
            if (CustomerultraCombo.Value != null && CustomerultraCombo.Text != null)
            {
                Vellaza.Solrenex.BusinessEntities.Customer id = CustomerManager.GetItem((int)CustomerultraCombo.Value);
                AddresstextBox.Text = id.mAddress ?? string.Empty;
                TeltextBox.Text = id.mContactNo ?? string.Empty;
                TintextBox.Text = id.mTinNo ?? string.Empty;
            }
            else
            {
                AddresstextBox.Text = string.Empty;
                TeltextBox.Text = string.Empty;
                TintextBox.Text = string.Empty;
            }
        }
        private void CustomerultraCombo_EditorButtonClick(object sender, EditorButtonEventArgs e)
        {
            // The editor button's Key decides the action. "addcustomer" opens the customer form
            // for a new entry, and "searchcustomer" opens a search popup.
            if (e.Button.Key == "addcustomer")
            {
                Vellaza.Solrenex.Customer.Default form = new Vellaza.Solrenex.Customer.Default();
                // Default_Load is called directly, before the form is shown, and the form is then
                // restyled as a fixed tool window without navigation arrows or a cancel button.
                form.Default_Load(sender, e);
                form.MaximizeBox = false;
                form.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
                form.leftArrow1.Visible = false;
                form.rightArrow1.Visible = false;
                form.mICRUDToServer = true;
                form.icrudButton1.mCancelVisible = false;
                form.FormClosing += Customer_FormClosing;
                form.ShowDialog();
            }
            else if (e.Button.Key == "searchcustomer")
            {
                SearchCustomerUserControl searchCustomer = new SearchCustomerUserControl();
                // The callback copies the chosen customer's id into the combo and closes the
                // popup. It captures searchCustomer and reads the popupForm field when it fires.
                searchCustomer._GetCustomer += (s, args) =>
                {
                    if (searchCustomer.mCustomer != null)
                    {
                        CustomerultraCombo.Value = searchCustomer.mCustomer.mId;
                    }
                    // popupForm is a field that is reassigned on each search, so the callback
                    // closes the popup that is currently shown.
                    if (popupForm != null && popupForm.Visible == true)
                    {
                        popupForm.Close();
                    }
                };

                //FORM
                popupForm = new Form
                {
                    Text = "Select Customer",
                    Size = new Size(730, 400),
                    StartPosition = FormStartPosition.CenterParent,
                    FormBorderStyle = FormBorderStyle.FixedToolWindow,
                    MaximizeBox = false,
                    KeyPreview = true
                };

                // KeyPreview is set to true, which lets the form see Escape before the docked
                // search control does, so Escape closes the popup from any child control.
                popupForm.KeyDown += (popupSender, popupE) =>
                {
                    if (popupE.KeyCode == Keys.Escape)
                    {
                        popupForm.Close();
                    }
                };

                popupForm.Controls.Add(searchCustomer);
                searchCustomer.Dock = DockStyle.Fill;
                popupForm.ShowDialog();
            }
        }
        private void Customer_FormClosing(object sender, FormClosingEventArgs e)
        {
            Vellaza.Solrenex.Customer.Default form = (Vellaza.Solrenex.Customer.Default)sender;
            // An mCustomerId of 0 means no customer was saved. Otherwise the combo's list is
            // reloaded first, so that the new id exists in the list before it is selected.
            if (form.mCustomerId != 0)
            {
                UltraComboUtil.Customer(CustomerultraCombo);
                CustomerultraCombo.Value = form.mCustomerId;
                AddresstextBox.Focus();
            }
        }
        /// <summary>
        /// Builds a fresh list for the mAtcCodeId column, with a "None" entry of id 0 first. Each
        /// entry's name ends in its percentage as a fraction, so a percentage of 2 shows as "Name -
        /// 0.02". The new items carry only mId and mName, and the rates are looked up again by id
        /// when calculating.
        /// </summary>
        public void Fetch_AtCCode()
        {
            DataGridViewComboBoxColumn combobox = (DataGridViewComboBoxColumn)ItemsdataGridView.Columns["mAtcCodeId"];
            var result = new List<AtcCode>();
            AtcCodeCriteria criteria = new AtcCodeCriteria();
            AtcCodeCollection atc = AtcCodeManager.GetList(criteria);

            // Add the placeholder for "None"
            AtcCode none = new AtcCode
            {
                mId = 0,
                mName = "None"
            };
            // Id 0 gives rows with no ATC code a matching combo entry.
            result.Add(none);

            // Add the list of ATC codes from the collection
            foreach (AtcCode item in atc)
            {
                result.Add(new AtcCode
                {
                    mId = item.mId,
                    mName = item.mName + " - " + (item.mPercentage / 100d)
                });
            }

            // Add it to the combo box
            combobox.DataSource = result;

            // Set the display and value members
            combobox.DisplayMember = "mName";
            combobox.ValueMember = "mId";
        }
        /// <summary>
        /// Same pattern for currencies. The combo shows each currency's mCode rather than its name,
        /// and "None" has id 0.
        /// </summary>
        public void Fetch_CurrencyCode()
        {
            DataGridViewComboBoxColumn combobox = (DataGridViewComboBoxColumn)ItemsdataGridView.Columns["mCurrencyId"];
            var result = new List<Vellaza.Solrenex.BusinessEntities.Currency>();
            CurrencyCriteria criteria = new CurrencyCriteria();
            CurrencyCollection currency = CurrencyManager.GetList(criteria);

            // Add the placeholder for "None"
            Vellaza.Solrenex.BusinessEntities.Currency none = new Vellaza.Solrenex.BusinessEntities.Currency
            {
                mId = 0,
                mName = "None"
            };
            result.Add(none);

            // Add the list of currencies from the collection
            foreach (Vellaza.Solrenex.BusinessEntities.Currency item in currency)
            {
                result.Add(new Vellaza.Solrenex.BusinessEntities.Currency
                {
                    mId = item.mId,
                    mName = item.mCode
                });
            }

            // Add it to the combo box
            combobox.DataSource = result;

            // Set the display and value members
            combobox.DisplayMember = "mName";
            combobox.ValueMember = "mId";
        }
        /// <summary>
        /// Only a change to the ATC code of a data row recomputes that row's withholding tax. For
        /// example, mVatOnPrices 90 with a percentage of 2 gives 1.8. The direct casts require the
        /// cells to hold an int and a decimal.
        /// </summary>
        private void ItemsdataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && ItemsdataGridView.Columns[e.ColumnIndex].Name == "mAtcCodeId")
            {
                var selectedValue = ItemsdataGridView.Rows[e.RowIndex].Cells["mAtcCodeId"].Value;
                var atcCodeItem = AtcCodeManager.GetItem((int)selectedValue);
                if (atcCodeItem != null)
                {
                    decimal percentageRate = (decimal)atcCodeItem.mPercentage / 100;
                    decimal vatOnPrices = (decimal)ItemsdataGridView.Rows[e.RowIndex].Cells["mVatOnPrices"].Value;
                    ItemsdataGridView.Rows[e.RowIndex].Cells["mWithholdingTax"].Value = vatOnPrices * percentageRate;
                }
            }
        }
        /// <summary>
        /// When attached to DataError, the empty body stops the grid from showing its default error
        /// dialog for values it cannot display or parse.
        /// </summary>
        private void ItemsdataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }
        #endregion

        #region SEARCH AND FILTERED DATA
        /// <summary>
        /// Status filters match on the background colour of each row's mNumber cell, using the
        /// colour table below, and count the rows left visible. "All" unhides every row and reruns
        /// the search. An unknown filter shows every row. The count is then published through
        /// UpdateRowCount.
        /// </summary>
        private void FilteredData(string filter_by)
        {
            Dictionary<string, Color> colorMappings = new Dictionary<string, Color>
            {
                { "For Notation", Color.White },
                { "For Checking", Color.FromArgb(255, 204, 153) },
                { "For Approval", Color.Orange },
                { "Approved", Color.ForestGreen },
                { "Cancelled", Color.OrangeRed },
                { "Requested", Color.SteelBlue }
            };
            int rowCounter = 0;
            if (filter_by == "All")
            {
                // Unhide all rows if "All" is selected
                foreach (UltraGridRow row in ultraGrid1.Rows)
                {
                    row.Hidden = false;
                }
                // The search reloads the grid, so the count is read only after the click.
                searchbutton.PerformClick();
                rowCounter = ultraGrid1.Rows.Count;
            }
            else
            {
                if (colorMappings.ContainsKey(filter_by))
                {
                    Color selectedColor = colorMappings[filter_by];
                    foreach (UltraGridRow row in ultraGrid1.Rows)
                    {
                        // Color equality in System.Drawing also compares how a colour was made,
                        // such as a named colour or one built from ARGB, so cells must be coloured
                        // with the same kind of value as in the map.
                        if (row.Cells["mNumber"].Appearance.BackColor == selectedColor)
                        {
                            // Show rows that match the selected color criteria
                            row.Hidden = false;
                            rowCounter++;
                        }
                        else
                        {
                            // Hide rows that do not match the selected color criteria
                            row.Hidden = true;
                        }
                    }
                }
                else
                {
                    // Unhide all rows for an unknown filter
                    foreach (UltraGridRow row in ultraGrid1.Rows)
                    {
                        row.Hidden = false;
                        rowCounter++;
                    }
                }
            }
            UpdateRowCount(rowCounter);
        }
        private void filteredButton_Click(object sender, EventArgs e)
        {
            ToolStripButton clickedButton = sender as ToolStripButton;
            // Handle based on the button's Tag (FilterString)
            FilteredData(clickedButton.Tag.ToString());
        }
        private void refreshtoolStripButton_Click(object sender, EventArgs e)
        {
            RefreshAllSelection();
        }
        #endregion

        #region BUTTON SELECTION
        /// <summary>
        /// Needs insert permission. The invoice panel is ended and expanded and the date is set to
        /// today, and then a delivery receipt browser opens as a modal picker with its own panels
        /// and toolbar hidden. mFromSalesInvoice marks that it was opened from here, and
        /// BrowseDeliveryReceipts_FormClosing handles what is picked.
        /// </summary>
        private void customButton1_Click(object sender, EventArgs e)
        {
            if (!allow_insert)
            {
                MessageUtil.NotAllowedInsertAccess();
            }
            else
            {
                EndEditing();
                ControlUtil.ExpandPanel(splitContainer1);
                dateTimePicker.Value = AuditManager.GetDateToday().Date;

                Vellaza.Solrenex.Sales.DeliveryReceipts.Default form = new Vellaza.Solrenex.Sales.DeliveryReceipts.Default();
                form.expandPanelControl1.Visible = false;
                form.panel4.Visible = false;
                form.toolStrip1.Visible = false;
                SalesInvoiceNotextBox.Focus();
                // The date is set again after the other form is built, so the invoice still shows
                // today's date when the picker opens.
                dateTimePicker.Value = AuditManager.GetDateToday().Date;
                form.mFromSalesInvoice = true;
                form.FormClosing += BrowseDeliveryReceipts_FormClosing;
                form.ShowDialog();
            }
        }
        /// <summary>
        /// Mirrors the delivery receipt button for billing statements. mFromSalesBillingStatement
        /// marks the origin, and BrowseBillingStatement_FormClosing handles the pick.
        /// </summary>
        private void customButton2_Click(object sender, EventArgs e)
        {
            //GET THE BILLING STATEMENT
            if (!allow_insert)
            {
                MessageUtil.NotAllowedInsertAccess();
            }
            else
            {
                EndEditing();
                ControlUtil.ExpandPanel(splitContainer1);
                dateTimePicker.Value = AuditManager.GetDateToday().Date;

                Vellaza.Solrenex.Sales.BillingStatement.Default form = new Vellaza.Solrenex.Sales.BillingStatement.Default();
                form.expandPanelControl1.Visible = false;
                form.panel4.Visible = false;
                form.toolStrip1.Visible = false;
                SalesInvoiceNotextBox.Focus();
                form.mFromSalesBillingStatement = true;
                form.FormClosing += BrowseBillingStatement_FormClosing;
                form.ShowDialog();
            }
        }
        #endregion

        #region SAVE
        private void icrudButton1__CancelTransaction(object sender, EventArgs e)
        {
            CancelTransaction();
        }
        private void icrudButton1__SaveAndPrint(object sender, EventArgs e)
        {
            // The current id is kept before saving. int.Parse throws if Idlabel does not hold an
            // integer.
            lastrecordId = int.Parse(Idlabel.Text);
            int saveresult = SaveRecords();
            // Printing happens only when SaveRecords returns a positive result.
            if (saveresult > 0)
                PrintRecords();
        }
        private void icrudButton1__SaveRecord(object sender, EventArgs e)
        {
            SaveRecords();
        }
        #endregion

        /// <summary>
        /// For each added row whose unit price is missing or zero, a modal QuantityForm asks for
        /// the price. A positive answer is written to the row, and CellEndEdit is then called
        /// directly for the price column. That recomputes the amount, discount and VAT, so 2 units
        /// at an entered price of 50 give an mAmount of 100.
        /// </summary>
        private void ItemsdataGridView_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            for (int i = e.RowIndex; i < e.RowIndex + e.RowCount; i++)
            {
                DataGridViewRow row = ItemsdataGridView.Rows[i];

                // Check if the value is null or zero
                if (row.Cells["mUnitPrice"].Value == null || Convert.ToDecimal(row.Cells["mUnitPrice"].Value) == decimal.Zero)
                {
                    // Ask the user for the unit price of the product
                    QuantityForm qty = new QuantityForm
                    {
                        mIsPrice = true,
                        mProductName = row.Cells["mProductName"].Value?.ToString() ?? "Unknown Product"
                    };

                    qty.FormClosing += QtyForm_FormClosing;
                    qty.ShowDialog();

                    // Parse the value back to decimal
                    if (decimal.TryParse(qty.mQuantity.ToString(), out decimal value) && value > decimal.Zero)
                    {
                        row.Cells["mUnitPrice"].Value = value; // Set the correct decimal value
                        DataGridViewCellEventArgs cellEventArgs = new DataGridViewCellEventArgs(row.Cells["mUnitPrice"].ColumnIndex, i);
                        ItemsdataGridView_CellEndEdit(ItemsdataGridView, cellEventArgs);
                    }
                }
            }
        }
        private void QtyForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            QuantityForm form = (QuantityForm)sender;
            if (form.mAccept == false)
            {
            }
        }
        private void ItemsdataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Computed or display-only columns get a light grey background, and columns meant for
            // editing get white. Any other column keeps its default style.
            if (ItemsdataGridView.Columns[e.ColumnIndex].Name == "mUnitName" ||
                ItemsdataGridView.Columns[e.ColumnIndex].Name == "mProductName" ||
                ItemsdataGridView.Columns[e.ColumnIndex].Name == "mAmount" ||
                ItemsdataGridView.Columns[e.ColumnIndex].Name == "mNetAmountVat" ||
                ItemsdataGridView.Columns[e.ColumnIndex].Name == "mVat" ||
                ItemsdataGridView.Columns[e.ColumnIndex].Name == "mWithholdingTax" ||
                ItemsdataGridView.Columns[e.ColumnIndex].Name == "mVatOnPrices")
            {
                e.CellStyle.BackColor = ColorTranslator.FromHtml("#F0F0F0");
            }
            else if (ItemsdataGridView.Columns[e.ColumnIndex].Name == "mQuantity" ||
                ItemsdataGridView.Columns[e.ColumnIndex].Name == "mCurrencyId" ||
                ItemsdataGridView.Columns[e.ColumnIndex].Name == "mUnitPrice" ||
                ItemsdataGridView.Columns[e.ColumnIndex].Name == "mDiscountAmount" ||
                ItemsdataGridView.Columns[e.ColumnIndex].Name == "mRemarks")
            {
                e.CellStyle.BackColor = Color.White;
            }
        }
        #region WINDOWS FORM DESIGNER
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds the designer-created components, which are disposed only on an
            // explicit dispose before the base form cleans up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
