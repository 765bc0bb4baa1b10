/*
 * Extends the service invoice form with the handlers behind its toolbar, filter and detail grids,
 * and with mailing a saved invoice. The mail path checks the sender's and customer's email setup,
 * then builds an SMTP message with optional attachments and an HTML body and sends it on a pool
 * thread while a modal loading dialog waits. That dialog can cancel the send through the shared
 * cancellationTokenSource. Other handlers filter the search grid by the status colour of each
 * row's number cell, prompt for a price on newly added detail rows, and chain saving to printing
 * or mailing.
 */
using System;
using Vellaza.Pelnonix.PluginInterface;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Vellaza.Solrenex.Bll;
using Vellaza.Pelnonix.Bll;
using Vellaza.Pelnonix.Utilities.CustomControls;
using Infragistics.Win.UltraWinGrid;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Solrenex.Utilities;
using Vellaza.Solrenex.Controls;
using AuditManager = Vellaza.Solrenex.Bll.AuditManager;
using LoadingGIFForm = Vellaza.Pelnonix.Utilities.LoadingGIFForm;


namespace Vellaza.Solrenex.Sales.ServiceInvoice
{
    public partial class Default : Form, ICRUD, IComboSelection, IRowCountUpdater
    {
        /// <summary>
        /// Sends one invoice by email. The user's app password, then the user's email, then the
        /// customer's email are checked in that order, and only the first missing one is reported.
        /// Accepting the prompt opens the matching maintenance form, and the method then ends
        /// without sending, so the send has to be started again.
        /// </summary>
        private async void mail(int transac_id)
        {
            // Captured by both the cancel handler and the send lambda. A send failure also sets
            // it, which keeps the success message from showing.
            bool cancelled = false;
            // A new source is created on each call and stored in the field, replacing the previous
            // one.
            cancellationTokenSource = new CancellationTokenSource();
            loadingForm = new LoadingGIFForm();
            // The token is checked only once, just before SendMailAsync. A cancel after that point
            // does not stop a send already in progress, but it still suppresses the success
            // message through the flag.
            loadingForm.CancellationRequested += (sender, e) =>
            {
                cancelled = true;
                cancellationTokenSource.Cancel();
            };

            User user = UserManager.GetListPersonnelWithUser(SessionUtil.mUser.mId);
            Vellaza.Solrenex.BusinessEntities.ServiceInvoice po = ServiceInvoiceManager.GetItem(transac_id);
            // When no invoice is found, 0 is passed as the customer id.
            Vellaza.Solrenex.BusinessEntities.Customer customer = CustomerManager.GetItem(po?.mCustomerId ?? 0);
            Personnel personnel = PersonnelManager.GetItem(po?.mCustomerId ?? 0);
            if (string.IsNullOrEmpty(user.mAppPassword))
            {
                if (MessageUtil.MessageQuestion("Unable to send the transaction via email as the is no app password setup to your account. Would you like to create app password for your account now?"))
                {
                    //Open maintenance -> personnel -> 
                    Maintenance.Personnel.Default frm = new Maintenance.Personnel.Default();
                    frm.MaximizeBox = false;
                    frm.FormBorderStyle = FormBorderStyle.FixedToolWindow;
                    frm.expandPanelControl1.Visible = false;
                    frm.collapsePanelControl1.Visible = false;
                    frm.mICRUDToServer = true;
                    frm.mPersonnelId = user.mPersonnelId;
                    // The dialog blocks until closed, and nothing is sent afterwards on this path.
                    frm.ShowDialog();
                }
                else
                    return;
            }
            else if (string.IsNullOrEmpty(user.mEmail))
            {
                if (MessageUtil.MessageQuestion("Unable to send the transaction via email as there is no email address available for the user. Would you like to enter an email address now?"))
                {
                    //Open maintenance -> personnel -> 
                    Maintenance.Personnel.Default frm = new Maintenance.Personnel.Default();
                    frm.MaximizeBox = false;
                    frm.FormBorderStyle = FormBorderStyle.FixedToolWindow;
                    frm.expandPanelControl1.Visible = false;
                    frm.collapsePanelControl1.Visible = false;
                    frm.mICRUDToServer = true;
                    frm.mPersonnelId = user.mPersonnelId;
                    frm.ShowDialog();
                }
                else
                    return;
            }
            else if (string.IsNullOrEmpty(customer.mEmailAddress))
            {
                if (MessageUtil.MessageQuestion("Unable to send the transaction via email as there is no email address available for the customer. Would you like to enter an email address now?"))
                {
                    Customer.Default frm = new Customer.Default();
                    frm.MaximizeBox = false;
                    frm.FormBorderStyle = FormBorderStyle.FixedToolWindow;
                    frm.leftArrow1.Visible = false;
                    frm.rightArrow1.Visible = false;
                    frm.mICRUDToServer = true;
                    frm.mCustomerId = customer.mId;
                    frm.ShowDialog();
                }
                else
                    return;
            }
            else
            {
                // The send runs on a pool thread so the loading dialog shown below stays
                // responsive. Its success and failure messages are posted back through
                // this.BeginInvoke, each closing the loading window first.
                List<object> attachmentValues = AttachmentdataGridView.Rows.Cast<DataGridViewRow>()
                    .Where(r => !r.IsNewRow).Select(r => r.Cells["mFileName"].Value).ToList();
                // The task starts before loadingForm.ShowDialog below, so the send runs while the
                // dialog is modal on the UI thread.
                Task sendingTask = Task.Run(async () =>
                {
                    try
                    {
                        // Retrieve the invoice details based on the Transac Id
                        ServiceInvoiceDetailCriteria criteria = new ServiceInvoiceDetailCriteria
                        {
                            mServiceInvoiceId = transac_id
                        };

                        var itemsCollection = ServiceInvoiceDetailManager.GetList(criteria);
                        // The detail list is also stored in the si_itemsList field, written from
                        // the pool thread.
                        si_itemsList = itemsCollection;

                        // Setup the email message
                        var smtp = new System.Net.Mail.SmtpClient(Vellaza.Solrenex.Utilities.Properties.Settings.Default.smtp_host, Vellaza.Solrenex.Utilities.Properties.Settings.Default.smtp_port)
                        {
                            EnableSsl = Vellaza.Solrenex.Utilities.Properties.Settings.Default.smtp_ssl,
                            UseDefaultCredentials = false
                        };
                        // The sender authenticates with their own email address and the app
                        // password checked earlier.
                        smtp.Credentials = new System.Net.NetworkCredential(user.mEmail, user.mAppPassword);

                        System.Net.Mail.MailMessage message = new System.Net.Mail.MailMessage();
                        message.From = new System.Net.Mail.MailAddress(user.mEmail, user.mUserFullName);
                        message.To.Add(new System.Net.Mail.MailAddress(customer.mEmailAddress));
                        message.Subject = po.mSubjectForEmail;


                        // Attachments are added only for invoices flagged mWithQuote, and each
                        // grid value is used as a file path.
                        if (po.mWithQuote)
                        {
                            // The file names were read on the UI thread before the send
                            // started; the grid's new-entry placeholder row was skipped there.
                            foreach (object value in attachmentValues)
                            {
                                string filePath = value.ToString();
                                System.Net.Mail.Attachment attachment = new System.Net.Mail.Attachment(filePath);
                                message.Attachments.Add(attachment);
                            }
                        }


                        // Generate the email body with the invoice details
                        ServiceInvoiceEmailTemplate template = new ServiceInvoiceEmailTemplate
                        {
                            _mId = transac_id // Ensure _mId is set to the correct transac_id
                        };
                        // The HTML body is built from the invoice id and the detail rows fetched
                        // above.
                        string emailBody = template.GenerateServiceInvoiceDetailEmail(transac_id, si_itemsList);
                        message.Body = emailBody;
                        message.IsBodyHtml = true; // Set to true if the email body contains HTML

                        var cancellationToken = cancellationTokenSource.Token;
                        // If cancel was already requested, this throws into the outer catch, which
                        // reports that the email was not sent.
                        cancellationToken.ThrowIfCancellationRequested();

                        // The inner handlers report the failure themselves and set the flag, so no
                        // exception reaches the outer catch from the send itself.
                        try
                        {
                            await smtp.SendMailAsync(message);
                        }
                        catch (System.Net.Mail.SmtpException ex) when (ex.Message.Contains("5.7.0 Authentication Required"))
                        {
                            MessageUtil.Message("Email failed to send. Please check your app password and ensure it is correct.");
                            cancelled = true;
                        }
                        catch (Exception ex)
                        {
                            MessageUtil.Message("An unexpected error occurred: " + ex.Message);
                            cancelled = true;
                        }

                        // Reached with cancelled false only when the send succeeded and no cancel
                        // came in while it ran.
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
                        // The Close and the message are posted to the UI thread because the worker
                        // cannot touch the forms directly.
                        this.BeginInvoke(new Action(() =>
                        {
                            loadingForm.Close();
                            MessageUtil.Message("Email was not sent successfully.\n" + ex.Message.ToString());
                        }));
                    }
                    finally
                    {
                        // Every outcome also posts a close, so the modal dialog ends even on paths
                        // that post nothing else.
                        if (loadingForm != null && !loadingForm.IsDisposed)
                            this.BeginInvoke(new Action(() => loadingForm.Close()));
                    }
                }
                );
                // Blocks until the loading form is closed, either by a posted Close or by the user
                // cancelling.
                loadingForm.ShowDialog();
                try
                {
                    // Only after a cancel is the task awaited, and any exception it ends with is
                    // swallowed. Otherwise the method returns without awaiting it.
                    if (cancellationTokenSource.IsCancellationRequested)
                    {
                        cancellationTokenSource.Cancel();
                        await sendingTask;
                    }
                }
                catch
                {
                    // Suppress the exception as the operation was cancelled
                }
            }
        }

        private void ModeOfPaymentultraCombo_ValueChanged(object sender, EventArgs e)
        {

        }

        private void EditcheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The payment terms box is editable only while the Edit box is checked.
            PaymentTermstextBox.ReadOnly = EditcheckBox.Checked ? false : true;
        }

        private void PaymentTermstextBox_TextChanged(object sender, EventArgs e)
        {
            // A positive whole number such as "30" checks BrowseApcheckBox, while "0", "-5", an
            // empty box or "abc" clear it.
            if (int.TryParse(PaymentTermstextBox.Text, out int pterms))
            {
                if (pterms > 0)
                    BrowseApcheckBox.Checked = true;
                else
                    BrowseApcheckBox.Checked = false;
            }
            else
                BrowseApcheckBox.Checked = false;
        }

        private void filteredButton_Click(object sender, EventArgs e)
        {
            ToolStripButton strip = sender as ToolStripButton;

            // The button's Tag carries the filter name, either "All" or a status key.
            FilteredData(strip.Tag.ToString());
        }

        private void FilteredData(string filter_by)
        {
            // Status is not read from data. Each row's status is inferred from the background
            // colour of its mNumber cell, so these colours must match whatever paints that cell.
            Dictionary<string, Color> statusColors = new Dictionary<string, Color>
            {
                {"For Checking", Color.White},
                {"For Approval", Color.Orange},
                {"Ordered", Color.SteelBlue},
                {"Approved", Color.ForestGreen },
                {"Cancelled", Color.OrangeRed}
            };

            int counter = 0;
            // "All" unhides every row and reruns the search, then counts the reloaded rows.
            if (filter_by == "All")
            {
                foreach (UltraGridRow row in ultraGrid1.Rows)
                {
                    row.Hidden = false;
                }

                // Reruns the search so the grid is reloaded, and counts rows only after the
                // reload.
                searchbutton.PerformClick();
                counter = ultraGrid1.Rows.Count;
            }
            else
            {
                Color color;

                // A Tag that is not a known status unhides and counts every row.
                if (statusColors.ContainsKey(filter_by))
                {
                    color = statusColors[filter_by];

                    foreach (UltraGridRow row in ultraGrid1.Rows)
                    {
                        // Matching is exact on colour. For example, "Approved" shows only rows
                        // whose mNumber cell is ForestGreen and hides the rest, so three green
                        // rows give a count of 3.
                        if (row.Cells["mNumber"].Appearance.BackColor == color)
                        {
                            row.Hidden = false;
                            counter++;
                        }
                        else
                        {
                            row.Hidden = true;
                        }
                    }
                }
                else
                {
                    foreach (UltraGridRow row in ultraGrid1.Rows)
                    {
                        row.Hidden = false;
                        counter++;
                    }
                }
            }

            // Receives the number of rows left visible, or for "All" the count after the reload.
            UpdateRowCount(counter);
        }
        private void refreshtoolStripButton_Click(object sender, EventArgs e)
        {
            RefreshAllSelection();
        }

        private void emailCollapsecheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Resets the background colour whenever the box is toggled.
            emailCollapsecheckBox.BackColor = Color.Transparent;
            TogglePanelSize(emailCollapsecheckBox.Checked);
        }

        private void TogglePanelSize(bool isExpanded)
        {
            // Expanded shows the note panel at height 192, and collapsed leaves a 33-pixel strip.
            if (isExpanded)
                notepanel.Size = new Size(0, 192);
            else
                notepanel.Size = new Size(0, 33);
        }

        private void emailCollapsecheckBox_Leave(object sender, EventArgs e)
        {
            emailCollapsecheckBox.BackColor = Color.Transparent;
        }

        private void ItemsdataGridView_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // RowsAdded can report several rows at once, so each index in the added range is
            // visited.
            for (int i = e.RowIndex; i < e.RowIndex + e.RowCount; i++)
            {
                DataGridViewRow dataGridViewRow = ItemsdataGridView.Rows[i];
                // A null or zero gross amount triggers the price prompt. A non-numeric cell value
                // would make Convert.ToDecimal throw.
                if (dataGridViewRow.Cells["mGrossAmount"].Value == null || Convert.ToDecimal(dataGridViewRow.Cells["mGrossAmount"].Value) == 0)
                {
                    QuantityForm qtyForm = new QuantityForm();
                    qtyForm.mProductName = dataGridViewRow.Cells["mAccomplishmentDescription"].Value?.ToString() ?? "Unknown Product";
                    // Sets the quantity dialog to ask for a price instead of a quantity.
                    qtyForm.mIsPrice = true;
                    qtyForm.FormClosing += QtyForm_FormClosing;
                    qtyForm.ShowDialog();
                    // Only a positive entry is written back. For example, entering 1500 sets
                    // mGrossAmount to 1500, then calls CellEndEdit by hand with that column and
                    // row i, so the same handling as a typed edit runs.
                    if (decimal.TryParse(qtyForm.mQuantity.ToString(), out decimal quantity) && quantity > 0)
                    {
                        dataGridViewRow.Cells["mGrossAmount"].Value = quantity;

                        var cea = new DataGridViewCellEventArgs(dataGridViewRow.Cells["mGrossAmount"].ColumnIndex, i);
                        ItemsdataGridView_CellEndEdit(ItemsdataGridView, cea);
                    }
                }
            }
        }

        private void QtyForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The handler only casts the sender and does nothing with it.
            QuantityForm form = (QuantityForm)sender;
        }
        private void browsecustomButton_Click(object sender, EventArgs e)
        {
            // Users without insert permission get the standard refusal and nothing opens.
            if (allow_insert == false)
            {
                MessageUtil.NotAllowedInsertAccess();
                return;
            }
            else
            {
                // Pending grid edits are ended before the browse dialog takes over.
                EndEditing();
                ControlUtil.ExpandPanel(splitContainer1);
                // Sets the picker to the date from AuditManager.GetDateToday with the time part
                // dropped.
                dateTimePicker.Value = AuditManager.GetDateToday().Date;

                WorkAccomplishment.Default frm = new WorkAccomplishment.Default();

                dateTimePicker.Value = AuditManager.GetDateToday().Date;

                frm.panel4.Visible = false;
                // Marks the browser as opened from a service invoice. Results come back through
                // BrowseWorkAccomplishment_FormClosing when it closes.
                frm.mFromServiceInvoice = true;

                frm.FormClosing += BrowseWorkAccomplishment_FormClosing;
                frm.ShowDialog();
            }
        }

        private void ItemsdataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Columns in this first list are shaded grey, columns in the second list are white,
            // and all other columns keep their existing style.
            if (ItemsdataGridView.Columns[e.ColumnIndex].Name == "mWacNumber" ||
                        ItemsdataGridView.Columns[e.ColumnIndex].Name == "mAccomplishmentDescription" ||
                        ItemsdataGridView.Columns[e.ColumnIndex].Name == "mAccomplishmentPeriod" ||
                        ItemsdataGridView.Columns[e.ColumnIndex].Name == "mNetOfRecoupment" ||
                        ItemsdataGridView.Columns[e.ColumnIndex].Name == "mNetOfVat" ||
                        ItemsdataGridView.Columns[e.ColumnIndex].Name == "mNetOfDiscount" ||
                        ItemsdataGridView.Columns[e.ColumnIndex].Name == "mVat" ||
                        ItemsdataGridView.Columns[e.ColumnIndex].Name == "mRetention" ||
                        ItemsdataGridView.Columns[e.ColumnIndex].Name == "mRecoupment" ||
                        ItemsdataGridView.Columns[e.ColumnIndex].Name == "mEwt" ||
                        ItemsdataGridView.Columns[e.ColumnIndex].Name == "mNetAmount")
            {
                e.CellStyle.BackColor = ColorTranslator.FromHtml("#F0F0F0");
            }
            else
            if (ItemsdataGridView.Columns[e.ColumnIndex].Name == "mGrossAmount" ||
                ItemsdataGridView.Columns[e.ColumnIndex].Name == "mDiscount" ||
                ItemsdataGridView.Columns[e.ColumnIndex].Name == "mAtcCodeId" || ItemsdataGridView.Columns[e.ColumnIndex].Name == "mRemarks")
            {
                e.CellStyle.BackColor = System.Drawing.Color.White;
            }
        }

        private void customerIdlabel_TextChanged(object sender, EventArgs e)
        {

        }
        private void icrudButton1__CancelTransaction(object sender, EventArgs e)
        {
            CancelTransaction();
        }

        private void icrudButton1__SaveAndPrint(object sender, EventArgs e)
        {
            // int.Parse throws if the Id label does not hold a whole number. The id is remembered
            // before saving.
            lastrecordId = int.Parse(Idlabel.Text);
            int result = SaveRecords();
            // Printing runs only when SaveRecords returns a positive result.
            if(result > 0) PrintRecords();

        }

        private void icrudButton1__SavePostRecord(object sender, EventArgs e)
        {
            lastrecordId = int.Parse(Idlabel.Text);

            int result = SaveRecords();
            // A positive result is used below as the id of the saved invoice.
            if (result <= 0) return;

            Vellaza.Solrenex.BusinessEntities.ServiceInvoice record = ServiceInvoiceManager.GetItem(result);

            // An approver id of 0 blocks mailing. Only invoices that already have an approver are
            // emailed.
            if (record.mApprovedById == 0)
            {
                MessageUtil.Message("The email was not successfully sent. Approve the transaction first.");
                return;
            }

            if (result > 0) mail(result);
        }

        private void icrudButton1__SaveRecord(object sender, EventArgs e)
        {
            SaveRecords();
        }

        protected override void Dispose(bool disposing)
        {
            // The designer components are released only on an explicit dispose, not during
            // finalization.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
