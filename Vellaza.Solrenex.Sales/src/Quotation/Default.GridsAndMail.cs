/*
 * Drives the sales quotation form's grids and mail sending: the quotation list, the line-item
 * grid, the attachment grid and the email send or preview. InitializeRow colours each row's
 * mNumber cell by status, and the double-click handler reads those colours back, together with the
 * user's role, to decide whether the edit panel opens editable, read-only or behind a credentials
 * prompt. Product search adds detail rows to a SortableBindingList bound to ItemsdataGridView.
 * Each add, edit or removal ends in CalculateTotalAmount, which writes the formatted total into
 * TotalAmountlabel, and the mail and preview paths parse that label back. Removed items and
 * attachments are collected in deleted_items and deleted_attached_files, and the quotation being
 * worked on is identified by the shared _mId field.
 */
#region

using System;
using Vellaza.Pelnonix.PluginInterface;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using Vellaza.Solrenex.Bll;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Controls;
using Vellaza.Solrenex.Utilities;
using Vellaza.Pelnonix.Bll;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Utilities;
using User = Vellaza.Pelnonix.BusinessEntities.User;
using ControlUtil = Vellaza.Solrenex.Utilities.ControlUtil;
using MessageUtil = Vellaza.Solrenex.Utilities.MessageUtil;
using ThemeUtil = Vellaza.Solrenex.Utilities.ThemeUtil;
using UltraComboUtil = Vellaza.Solrenex.Utilities.UltraComboUtil;

#endregion

namespace Vellaza.Solrenex.Sales.Quotation
{
    using Product = Vellaza.Solrenex.BusinessEntities.Product;
    public partial class Default : Form, ICRUD, IComboSelection, IRowCountUpdater
    {
        /// <summary>
        /// Loads the quotation identified by the _mId field, not by anything read from e.Row, so
        /// _mId must already hold the clicked record's id. The branch taken depends on the admin
        /// and superadmin flags and on the mNumber cell colour painted by ultraGrid1_InitializeRow.
        /// Changing those colours changes who may edit what.
        /// </summary>
        private void ultraGrid1_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            // Rows with index -1 are not data rows, so no quotation is loaded for them.
            if (e.Row.Index == -1)
                return;

            Vellaza.Solrenex.BusinessEntities.SalesQuotation mySalesQuotation = SalesQuotationManager.GetItem(_mId);
            // The credentials dialog is created up front but only shown in the protected branches;
            // its FormClosing handler does the actual loading when the user confirms.
            LoginCredentials cred = new LoginCredentials();
            User _user = UserManager.GetItem(Vellaza.Solrenex.Utilities.SessionUtil.mUser.mId);

            // In pick mode for delivery receipts, the selected quotation is handed back through
            // mSalesQuotation and the form closes before any role or status checks.
            if (mFromDeliveryReceipts)
            {
                mSalesQuotation = mySalesQuotation;
                Close();
                return;
            }

            bool isAdmin = _user.mCheckIfAdmin;
            bool isSuperAdmin = _user.mCheckIfSuperadmin;
            // SteelBlue is set for Invoiced rows. ForestGreen is set for Accepted rows, so "sent"
            // is true for an Accepted quotation, while a row with status Sent is painted white and
            // counts as neither.
            bool invoiced = (ultraGrid1.ActiveRow != null && ultraGrid1.ActiveRow.Cells["mNumber"].Appearance.BackColor == Color.SteelBlue);
            bool sent = (ultraGrid1.ActiveRow != null && ultraGrid1.ActiveRow.Cells["mNumber"].Appearance.BackColor == Color.ForestGreen);
            // Cancellation is read from the record itself rather than from the cell colour,
            // because a Declined row and a cancelled row share OrangeRed.
            bool cancelled = !string.IsNullOrEmpty(mySalesQuotation.mCancelledBy);
            // The admin check comes first, so a user flagged as both admin and superadmin follows
            // these rules. Invoiced or cancelled records open read-only, Accepted ones require
            // credential confirmation, and the rest open editable.
            if (isAdmin)
            {
                if (invoiced || cancelled)
                {
                    LoadFormControlsFromSalesQuotation(mySalesQuotation);
                    ControlUtil.ExpandPanel(splitContainer1);
                    ControlUtil.DisableControlContent(splitContainer1.Panel2, true);
                }
                else if (sent && !cancelled)
                {
                    cred.FormClosing += CredentialsConfirmation_FormClosing;
                    cred.ShowDialog();
                    // This runs as soon as the modal dialog returns, whatever the user chose. The
                    // panel is only loaded and expanded if CredentialsConfirmation_FormClosing saw
                    // a confirmation.
                    ControlUtil.DisableControlContent(splitContainer1.Panel2, false);
                }
                else
                {
                    LoadFormControlsFromSalesQuotation(mySalesQuotation);
                    ControlUtil.ExpandPanel(splitContainer1);
                    ControlUtil.DisableControlContent(splitContainer1.Panel2, false);
                }
            }
            else if (isSuperAdmin)
            {
                // For superadmins, invoiced or cancelled records require the credentials prompt
                // before they can be edited; all other records open editable directly.
                if (invoiced || cancelled)
                {
                    cred.FormClosing += CredentialsConfirmation_FormClosing;
                    cred.ShowDialog();
                    ControlUtil.DisableControlContent(splitContainer1.Panel2, false);
                }
                else
                {
                    LoadFormControlsFromSalesQuotation(mySalesQuotation);
                    ControlUtil.ExpandPanel(splitContainer1);
                    ControlUtil.DisableControlContent(splitContainer1.Panel2, false);
                }
            }
            else
            {
                // Other users cannot open a cancelled record at all, see invoiced or Accepted
                // records read-only, and edit the rest.
                if (cancelled)
                {
                    MessageUtil.Message("You are not allowed to edit this record because it's already cancelled.");
                    return;
                }

                if (invoiced || cancelled || sent)
                {
                    LoadFormControlsFromSalesQuotation(mySalesQuotation);
                    ControlUtil.ExpandPanel(splitContainer1);
                    ControlUtil.DisableControlContent(splitContainer1.Panel2, true);
                }
                else
                {
                    LoadFormControlsFromSalesQuotation(mySalesQuotation);
                    ControlUtil.ExpandPanel(splitContainer1);
                    ControlUtil.DisableControlContent(splitContainer1.Panel2, false);
                }
            }
        }


        /// <summary>
        /// Raised when the LoginCredentials dialog closes. Only a confirmed dialog reloads the
        /// quotation by _mId and expands the panel; enabling the controls is left to the caller
        /// after ShowDialog returns.
        /// </summary>
        private void CredentialsConfirmation_FormClosing(object sender, FormClosingEventArgs e)
        {
            LoginCredentials cred = (LoginCredentials)sender;
            if (cred.m_Confirm)
            {
                Vellaza.Solrenex.BusinessEntities.SalesQuotation mySalesQuotation = SalesQuotationManager.GetItem(_mId);
                LoadFormControlsFromSalesQuotation(mySalesQuotation);
                ControlUtil.ExpandPanel(splitContainer1);
            }
        }

        /// <summary>
        /// The grid's own row removal is always cancelled, whether or not the user has delete
        /// rights. Records are removed only through DeleteRecords, which keeps the grid and the
        /// stored data from drifting apart.
        /// </summary>
        private void ultraGrid1_BeforeRowsDeleted(object sender, BeforeRowsDeletedEventArgs e)
        {
            if (!allow_delete)
                MessageUtil.NotAllowedDeleteAccess();
            else
                DeleteRecords();
            e.Cancel = true;
        }

        /// <summary>
        /// Each status test is a separate if, so later matches override earlier ones. A cancelled
        /// record with status Accepted ends up OrangeRed, and an Invoiced record ends up SteelBlue
        /// even if mCancelledBy is set. Statuses matching none of the tests keep the grid's default
        /// appearance.
        /// </summary>
        private void ultraGrid1_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            Vellaza.Solrenex.BusinessEntities.SalesQuotation mySalesQuotation = (Vellaza.Solrenex.BusinessEntities.SalesQuotation)e.Row.ListObject;
            if (mySalesQuotation.mStatusByName == "Sent")
            {
                e.Row.Cells["mNumber"].Appearance.BackColor = Color.White;
                e.Row.Cells["mNumber"].Appearance.ForeColor = Color.Black;
            }

            if (mySalesQuotation.mStatusByName == "Accepted")
            {
                e.Row.Cells["mNumber"].Appearance.BackColor = Color.ForestGreen;
                e.Row.Cells["mNumber"].Appearance.ForeColor = Color.White;
            }

            if (mySalesQuotation.mStatusByName == "Declined" ||
                !string.IsNullOrEmpty(mySalesQuotation.mCancelledBy))
            {
                e.Row.Cells["mNumber"].Appearance.BackColor = Color.OrangeRed;
                e.Row.Cells["mNumber"].Appearance.ForeColor = Color.White;
            }
            if (mySalesQuotation.mStatusByName == "Invoiced")
            {
                e.Row.Cells["mNumber"].Appearance.BackColor = Color.SteelBlue;
                e.Row.Cells["mNumber"].Appearance.ForeColor = Color.White;
            }
        }

        /// <summary>
        /// Compares the row-level Appearance.BackColor of each top-level row, not the mNumber cell
        /// appearance that InitializeRow sets. For example, with three rows of which two carry the
        /// colour, it returns 2.
        /// </summary>
        private int CountRows(UltraGrid grid, Color colorToCount)
        {
            int count = 0;

            foreach (UltraGridRow row in grid.Rows)
                if (row.Appearance.BackColor == colorToCount)
                    count++;

            return count;
        }



        /// <summary>
        /// While the search results grid is visible, the search control fills the area and sits on
        /// top. Otherwise it shrinks back to the top strip and the items grid is shown again.
        /// </summary>
        private void searchProductControl1__SearchingProduct(object sender, EventArgs e)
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

        /// <summary>
        /// The chosen quantity is copied into the quantity field before AddProduct runs, because
        /// AddProduct reads it from there. A null product or a quantity of 0 or less adds nothing.
        /// </summary>
        private void searchProductControl1__GetProduct(object sender, EventArgs e)
        {
            searchProductUserControl1.Dock = DockStyle.Top;
            ItemsdataGridView.BringToFront();
            quantity = searchProductUserControl1.mQuantity;
            if (!(searchProductUserControl1.mProduct is null) && searchProductUserControl1.mQuantity > 0) AddProduct(searchProductUserControl1.mProduct);
        }

        /// <summary>
        /// Appends a detail line for the product to the list bound to ItemsdataGridView, creating
        /// that list on first use. The cast assumes the DataSource is always a
        /// SortableBindingList&lt;SalesQuotationDetail&gt;.
        /// </summary>
        private void AddProduct(Product myProduct)
        {
            SortableBindingList<SalesQuotationDetail> itemsCollection = new SortableBindingList<SalesQuotationDetail>();

            if (ItemsdataGridView.DataSource != null)
                itemsCollection = (SortableBindingList<SalesQuotationDetail>)ItemsdataGridView.DataSource;

            var ifExist = itemsCollection.Where(x => x.mProductId == myProduct.mId).ToList();
            // A product already in the list is ignored rather than merged. For example, adding
            // product 7 twice with quantities 2 and 3 keeps the single line of 2, and the quantity
            // field is not reset on this path.
            if (ifExist.Count > 0) return;

            SalesQuotationDetail myDetail = new SalesQuotationDetail
            {
                mQuantity = quantity,
                mProductId = myProduct.mId,
                mProductName = myProduct.mName,
                mPrice = myProduct.mUnitPrice
            };

            itemsCollection.Add(myDetail);
            // Resets the carried quantity so a later add cannot reuse it.
            quantity = 0;

            // Designer-defined columns are kept. Rebinding raises RowsAdded, where rows without a
            // price trigger the price prompt.
            ItemsdataGridView.AutoGenerateColumns = false;
            ItemsdataGridView.DataSource = itemsCollection;
            ItemsdataGridView.Refresh();
            CalculateTotalAmount();
        }

        /// <summary>
        /// Handles clicks in the mDelete column. After confirmation, the bound item is recorded in
        /// deleted_items, removed from the bound list and the total is recomputed. The item is
        /// taken from CurrentRow, while the prompt text comes from the row at e.RowIndex.
        /// </summary>
        private void ProductdataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;

            if (ItemsdataGridView.Columns[e.ColumnIndex].Name == "mDelete")
            {
                DataGridViewRow dgvRow = ItemsdataGridView.Rows[e.RowIndex];
                string productName = dgvRow.Cells["mProductName"].Value.ToString();
                if (MessageUtil.MessageQuestion(string.Format("Do you want to delete this Product Name: {0}?", productName)))
                {
                    SalesQuotationDetail mySelectedValue = (SalesQuotationDetail)ItemsdataGridView.CurrentRow.DataBoundItem;
                    if (deleted_items is null)
                        deleted_items = new SalesQuotationDetailCollection();

                    deleted_items.Add(mySelectedValue);
                    ((SortableBindingList<SalesQuotationDetail>)ItemsdataGridView.DataSource).Remove(mySelectedValue);

                    CalculateTotalAmount();
                }
            }
        }

        /// <summary>
        /// The edit panel opens for a new record (Idlabel "0") only with insert rights, and for an
        /// existing record only with update rights; otherwise the click does nothing.
        /// </summary>
        private void expandPanelControl1__ExpandPanel(object sender, EventArgs e)
        {
            if (Idlabel.Text == "0" && allow_insert)
                ControlUtil.ExpandPanel(splitContainer1);
            else if (Idlabel.Text != "0" && allow_update)
                ControlUtil.ExpandPanel(splitContainer1);
        }

        private void collapsePanelControl1__HidePanel(object sender, EventArgs e)
        {
            ControlUtil.HidePanel(splitContainer1);
        }

        private void Default_Load(object sender, EventArgs e)
        {
            // Fills every allow_* flag for the SalesQuotation module. This must run before
            // anything else, because those flags gate panel expansion, deletion and PostcheckBox.
            Vellaza.Solrenex.Utilities.SessionUtil.UserValidate(ref allow_select, ref allow_insert, ref allow_update, ref allow_delete,
                ref allow_print, ref allow_approved, ref allow_checked, ref allow_noted,
                ref allow_prepared, ref allow_received,
                (short)Vellaza.Solrenex.BusinessEntities.Modules.SalesQuotation);
            EndEditing();

            ThemeUtil.Controls(splitContainer1.Panel2);
            ThemeUtil.TertiaryButtonControls(panel4);
            ThemeUtil.SecondaryButtonControls(tableLayoutPanel1);
            ThemeUtil.PrimaryCustomButtonColorTheme(searchbutton);

            ControlUtil.TextBoxEnterLeaveEventHandler(splitContainer1.Panel2);

            // Sets the default filter range to the current month. For a 30-day month, day 1 plus
            // one month minus one day gives day 30.
            DateTime firstDayOfCurrentMonth = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            DateTime lastDayOfCurrentMonth = firstDayOfCurrentMonth.AddMonths(1).AddDays(-1);

            dateTimePicker1.Value = firstDayOfCurrentMonth;
            dateTimePicker2.Value = lastDayOfCurrentMonth;

            // The list is loaded before the total is calculated and the combos are filled.
            LoadSalesQuotation();
            CalculateTotalAmount();
            PostcheckBox.Enabled = allow_delete;
            RefreshAllSelection();
        }

        /// <summary>
        /// Recomputes every line's mAmount as quantity times price minus discount, and sums the
        /// lines into TotalAmountlabel. New and hidden rows are skipped.
        /// </summary>
        private void CalculateTotalAmount()
        {
            decimal price;
            decimal discount;
            decimal totalAmount = 0;

            foreach (DataGridViewRow row in ItemsdataGridView.Rows)
            {
                if (!row.IsNewRow && row.Visible)
                {
                    // A row counts only if all three cells parse; a null cell gives a null string
                    // that fails TryParse. A row with an empty discount therefore adds nothing,
                    // and its mAmount keeps its previous value.
                    if (decimal.TryParse(row.Cells["mQuantity"].Value?.ToString(), out decimal qty) &&
                        decimal.TryParse(row.Cells["mPrice"].Value?.ToString(), out price) &&
                        decimal.TryParse(row.Cells["mDiscount"].Value?.ToString(), out discount))
                    {
                        // Example: quantity 3, price 120.50 and discount 10 give 361.50 − 10 =
                        // 351.50.
                        decimal amount = (qty * price) - discount;
                        row.Cells["mAmount"].Value = amount;
                        totalAmount += amount;
                    }
                }
            }

            // The N2 text uses the current culture. The mail and preview paths parse it back with
            // decimal.Parse in the same culture, so "1,234.50" round-trips.
            TotalAmountlabel.Text = totalAmount.ToString("N2");
        }

        public void RefreshAllSelection()
        {
            UltraComboUtil.Customer(CustomerultraCombo);
            UltraComboUtil.Currency(CurrencyultraCombo);
            UltraComboUtil.Status(StatusultraCombo);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            LoadSalesQuotation();
        }

        /// <summary>
        /// Only mQuantity edits are checked; column 0 and the other columns pass unchecked. Text
        /// that is not numeric cancels the edit so the cell keeps focus, and a valid different
        /// value is written straight to the bound detail.
        /// </summary>
        private void ItemsdataGridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (e.ColumnIndex == 0)
                return;

            DataGridView dgv = (DataGridView)sender;
            SalesQuotationDetail mySalesQuotationDetail =
                (SalesQuotationDetail)dgv.Rows[e.RowIndex].DataBoundItem;
            Product myProduct = ProductManager.GetItem(mySalesQuotationDetail.mProductId);

            string columnName = dgv.Columns[e.ColumnIndex].Name;

            if (columnName == "mQuantity")
            {
                // A line whose bound quantity is 0 is not validated at all.
                if (mySalesQuotationDetail.mQuantity == 0) return;
                if (!decimal.TryParse(e.FormattedValue.ToString(), out decimal _quantity))
                {
                    MessageUtil.Message("Invalid input. Please try again");
                    e.Cancel = true;
                    return;
                }
                else if (_quantity != mySalesQuotationDetail.mQuantity)
                {
                    mySalesQuotationDetail.mQuantity = _quantity;
                }
            }
        }

        /// <summary>
        /// Sets the edited row's mAmount to quantity times price, then CalculateTotalAmount
        /// recomputes every parsable row with the discount. For example, quantity 2, price 50 and
        /// discount 5 first give 100, and the final value written is 95.
        /// </summary>
        private void ItemsdataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView grid = (DataGridView)sender;
            int row = e.RowIndex;
            if (row < 0 || e.ColumnIndex < 0)
                return;

            DataGridViewRow myItem = grid.Rows[row];
            if (grid.Columns[e.ColumnIndex].Name == "mQuantity" || grid.Columns[e.ColumnIndex].Name == "mPrice" ||
                grid.Columns[e.ColumnIndex].Name == "mDiscount")
            {
                // Convert.ToDecimal turns a null cell into 0, so an empty quantity or price gives
                // an amount of 0 here.
                decimal _quantity = Convert.ToDecimal(myItem.Cells["mQuantity"].Value);
                decimal _price = Convert.ToDecimal(myItem.Cells["mPrice"].Value);
                decimal _discount = Convert.ToDecimal(myItem.Cells["mDiscount"].Value);
                decimal _amount = _quantity * _price;
                myItem.Cells["mAmount"].Value = _amount;
            }

            CalculateTotalAmount();
        }

        public void UpdateRowCount(int rowCount)
        {
            // Publishes the count through the shared session value. In an English culture, for
            // example, 1234 becomes "1,234".
            Vellaza.Pelnonix.Utilities.SessionUtil.mDatarowsCount = rowCount.ToString("N0");
        }

        private void DataTable_EnterFocused(object sender, EventArgs e)
        {
            UpdateRowCount(ultraGrid1.Rows.Count);
        }

        private void ItemsdataGridView_Enter(object sender, EventArgs e)
        {
            UpdateRowCount(ItemsdataGridView.Rows.Count);
        }

        /// <summary>
        /// Each newly added row whose price is missing or zero prompts for a price through
        /// QuantityForm in price mode, and the value is read back from mQuantity. Rows already
        /// priced pass without a prompt.
        /// </summary>
        private void ItemsdataGridView_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            for (int i = e.RowIndex; i < e.RowIndex + e.RowCount; i++)
            {
                DataGridViewRow row = ItemsdataGridView.Rows[i];
                if (row.Cells["mPrice"].Value == null || Convert.ToDecimal(row.Cells["mPrice"].Value) == 0)
                {
                    QuantityForm qtyForm = new QuantityForm
                    {
                        mIsPrice = true, 
                        mProductName = row.Cells["mProductName"].Value?.ToString() ?? "Unknown Product"
                    };
                    qtyForm.FormClosing += QtyForm_FormClosing;
                    qtyForm.ShowDialog();

                    // Only a positive value is applied. The CellEndEdit handler is then called by
                    // hand so the amount and total are refreshed, as if the user had edited
                    // mPrice.
                    if (decimal.TryParse(qtyForm.mQuantity.ToString(), out decimal newPrice) && newPrice > 0)
                    {
                        row.Cells["mPrice"].Value = newPrice;

                        DataGridViewCellEventArgs args = new DataGridViewCellEventArgs(row.Cells["mPrice"].ColumnIndex, i);
                        ItemsdataGridView_CellEndEdit(ItemsdataGridView, args);
                    }
                }
            }
        }

        private void QtyForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            QuantityForm qtyForm = (QuantityForm)sender;
            if (!qtyForm.mAccept)
            {
            }
        }

        /// <summary>
        /// Sends the quotation to the customer by SMTP on a worker task while a modal loading
        /// dialog keeps the form blocked. The dialog's cancel event sets the local flag and cancels
        /// the token source.
        /// </summary>
        private async void mail()
        {
            bool cancelled = false;

            cancellationTokenSource = new CancellationTokenSource();
            loadingForm = new LoadingGIFForm();
            loadingForm.CancellationRequested += (sender, e) =>
            {
                cancelled = true;
                cancellationTokenSource.Cancel();
            };

            // The total text and the attachment paths are read from the controls here on the UI
            // thread, before Task.Run, so the worker never reads those controls.
            string totalAmountText = TotalAmountlabel.Text;
            List<object> attachmentValues = AttachmentdataGridView.Rows.Cast<DataGridViewRow>()
                .Where(r => !r.IsNewRow).Select(r => r.Cells["mFileName"].Value).ToList();

            Task sendingTask = Task.Run(async () =>
            {
                try
                {
                    User user = UserManager.GetListPersonnelWithUser(Vellaza.Solrenex.Utilities.SessionUtil.mUser.mId);
                    // The target is lastrecordId when it is positive, otherwise _mId; the same
                    // rule picks the detail lines below.
                    Vellaza.Solrenex.BusinessEntities.SalesQuotation quotation = SalesQuotationManager.GetItem(lastrecordId > 0 ? lastrecordId : _mId);
                    Vellaza.Solrenex.BusinessEntities.Customer customer = CustomerManager.GetItem(quotation.mCustomerId);
                    SalesQuotationDetailCriteria criteria = new SalesQuotationDetailCriteria
                    {
                        mSalesQuotationId = lastrecordId > 0 ? lastrecordId : _mId
                    };
                    SalesQuotationDetailCollection itemsCollection = SalesQuotationDetailManager.GetList(criteria);
                    var itemsList = itemsCollection.Cast<SalesQuotationDetail>().ToList();

                    // A missing app password, sender email or customer email stops the send after
                    // a message. The finally block still closes the loading dialog.
                    if (string.IsNullOrEmpty(user.mAppPassword))
                    {
                        MessageUtil.Message("Your app password is not set up. Please check the personnel module for requirements.");
                        return;
                    }

                    if (string.IsNullOrEmpty(user.mEmail))
                    {
                        MessageUtil.Message("Your account does not have an email. Please set a valid email address in the personnel module.");
                        return;
                    }

                    if (string.IsNullOrEmpty(customer.mEmailAddress))
                    {
                        MessageUtil.Message("Customer account does not have an email. Please set a valid email address in the customer module.");
                        return;
                    }

                    // Host, port and SSL come from application settings. The sender authenticates
                    // with their own email and app password, not the default credentials.
                    SmtpClient smtp = new SmtpClient(Vellaza.Solrenex.Utilities.Properties.Settings.Default.smtp_host, Vellaza.Solrenex.Utilities.Properties.Settings.Default.smtp_port)
                    {
                        EnableSsl = Vellaza.Solrenex.Utilities.Properties.Settings.Default.smtp_ssl,
                        UseDefaultCredentials = false,
                        Credentials = new NetworkCredential(user.mEmail, user.mAppPassword),
                    };

                    MailMessage message = new MailMessage
                    {
                        From = new MailAddress(user.mEmail, user.mUserFullName),
                        To = { new MailAddress(customer.mEmailAddress) },
                        Subject = quotation.mSubjectForEmail
                    };

                    // The template is given _mId even when lastrecordId chose the quotation above.
                    QuotationEmailTemplate template = new QuotationEmailTemplate
                    {
                        _mId = _mId
                    };

                    // Parses the N2 total captured from the label, which CalculateTotalAmount
                    // formatted in the same culture.
                    string emailBody = template.GenerateQuotationEmail(quotation.mNumber, decimal.Parse(totalAmountText), quotation.mNotes, itemsList);
                    message.Body = emailBody;
                    message.IsBodyHtml = true;

                    // Files are attached only when the quotation has mWithQuote set. For rows
                    // added through Viewbutton_Click, mFileName is the full path chosen there, so
                    // the file must still exist on disk at send time.
                    if (quotation.mWithQuote && attachmentValues.Count > 0)
                    {
                        foreach (object value in attachmentValues)
                        {
                            string filePath = value.ToString();
                            message.Attachments.Add(new Attachment(filePath));
                        }
                    }

                    // Cancellation is honoured only up to this point. SendMailAsync gets no token,
                    // so a cancel during sending cannot stop the mail, but the flag below
                    // suppresses the success message.
                    cancellationTokenSource.Token.ThrowIfCancellationRequested();
                    await smtp.SendMailAsync(message);

                    if (!cancelled)
                    {
                        this.BeginInvoke(new Action(() =>
                        {
                            loadingForm.Close();
                            MessageUtil.Message("Email has been successfully sent...");
                        }));

                    }
                }
                catch (Exception ex)
                {
                    // Any failure, including a cancellation raised just above, closes the dialog
                    // and shows the exception text.
                    this.BeginInvoke(new Action(() =>
                    {
                        loadingForm.Close();
                        MessageUtil.Message("Email was not sent successfully.\n" + ex.Message.ToString());
                    }));
                    
                }
                finally
                {
                    // Closing is queued through BeginInvoke because the form can only be touched
                    // on the UI thread.
                    if (loadingForm != null && !loadingForm.IsDisposed)
                        this.BeginInvoke(new Action(() => loadingForm.Close()));
                }
            });

            // Blocks until the worker or the cancel action closes the dialog.
            loadingForm.ShowDialog();

            try
            {
                // After a cancel, the task is awaited so it finishes. Any exception from it is
                // discarded here because the worker has already reported it.
                if (cancellationTokenSource.IsCancellationRequested)
                {
                    cancellationTokenSource.Cancel();
                    await sendingTask;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Previews the mail for the saved quotation. The lines come from the database by _mId,
        /// while the amount comes from the current label, which can include unsaved edits.
        /// </summary>
        private void MailViewerlabel_Click(object sender, EventArgs e)
        {
            int ID;

            // Only text that parses to 0 blocks the preview; text that does not parse continues.
            if (int.TryParse(Idlabel.Text, out ID) && ID == 0)
            {
                MessageUtil.Message("Save the quotation first to view the mailing format.");
                return;
            }

            SalesQuotationDetailCriteria criteria = new SalesQuotationDetailCriteria
            {
                mSalesQuotationId = _mId
            };

            SalesQuotationDetailCollection itemsCollection = SalesQuotationDetailManager.GetList(criteria);
            List<SalesQuotationDetail> itemsList = itemsCollection.Cast<SalesQuotationDetail>().ToList();

            MailViewer viewer = new MailViewer
            {
                _mId = _mId,
                items = itemsList,
                amount = decimal.Parse(TotalAmountlabel.Text)
            };
            viewer.ShowDialog();
        }


        /// <summary>
        /// Replaces the attachment list with newly chosen files. When the grid has a current row,
        /// every bound row is first queued in deleted_attached_files, and attachmentFiles is then
        /// cleared.
        /// </summary>
        private void Viewbutton_Click(object sender, EventArgs e)
        {
            Vellaza.Solrenex.BusinessEntities.SalesQuotation quotation = new Vellaza.Solrenex.BusinessEntities.SalesQuotation();
            int attachment_table_id = (int)Vellaza.Solrenex.BusinessEntities.Modules.SalesQuotation;

            using (OpenFileDialog opf = new OpenFileDialog())
            {
                opf.InitialDirectory = @"c:\";
                opf.Filter = "All files (*.*)|*.*";
                opf.FilterIndex = 1;
                opf.Multiselect = true;

                if (opf.ShowDialog() == DialogResult.OK)
                {
                    if (AttachmentdataGridView.CurrentRow != null)
                    {
                        foreach (DataGridViewRow row in AttachmentdataGridView.Rows)
                        {
                            if (row != null && row.DataBoundItem != null)
                            {
                                if (deleted_attached_files is null)
                                    deleted_attached_files = new AttachedFilesCollection();
                                deleted_attached_files.Add((AttachedFiles)row.DataBoundItem);
                            }
                        }
                    }

                    attachmentFiles.Clear();

                    foreach (string filePath in opf.FileNames)
                    {
                        FileInfo fileInfo = new FileInfo(filePath);
                        long fileSizeInBytes = fileInfo.Length;
                        // Integer division truncates the size. For example, 27,000,000 bytes /
                        // 1,048,576 = 25 (25.75), which passes the 25 MB limit, while anything
                        // from 26 MB up is rejected with a message.
                        long fileSizeInMB = fileSizeInBytes / (1024 * 1024);

                        if (fileSizeInMB <= 25)
                        {
                            string fileName = Path.GetFileName(filePath);
                            string fileExtension = Path.GetExtension(filePath);
                            // filename and extension_name end up holding the last accepted file.
                            filename = fileName;
                            extension_name = fileExtension;

                            // The whole file is read into memory and stored as bytes alongside its
                            // full path.
                            byte[] fileBytes = File.ReadAllBytes(filePath);

                            attachmentFiles.Add(new AttachedFiles
                            {
                                mRowId = int.Parse(Idlabel.Text),
                                mFileName = filePath,
                                mFileAttached = fileBytes,
                                mFileType = fileExtension,
                                mTableId = attachment_table_id,
                                mUserFullName = Vellaza.Pelnonix.Utilities.SessionUtil.user_full_name
                            });
                        }
                        else
                        {
                            MessageUtil.Message(
                                "The selected file exceeds the maximum allowed size of 25MB.");
                        }
                    }

                    AttachmentdataGridView.AutoGenerateColumns = false;
                    AttachmentdataGridView.DataSource = attachmentFiles;
                    AttachmentdataGridView.Refresh();
                }
            }
        }

        /// <summary>
        /// Handles clicks in the mRemove column. The clicked attachment is queued in
        /// deleted_attached_files before its row is removed from the grid; row-header clicks
        /// (column -1) and header rows are ignored.
        /// </summary>
        private void AttachmentdataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == -1 || e.RowIndex < 0)
                return;
            if (AttachmentdataGridView.Columns[e.ColumnIndex].Name == "mRemove")
            {
                AttachedFiles mySelectedValue = (AttachedFiles)AttachmentdataGridView.CurrentRow.DataBoundItem;

                if (deleted_attached_files is null)
                    deleted_attached_files = new AttachedFilesCollection();
                deleted_attached_files.Add(mySelectedValue);
                AttachmentdataGridView.Rows.Remove(AttachmentdataGridView.CurrentRow);
            }
        }
    }
}
