/*
 * Event handlers and helpers for the acknowledgement receipt form cover payment-mode fields, grid
 * status filtering, the collapsible note panel, customer lookup and registration, file
 * attachments, and emailing a saved receipt. The mail path loads the current user, the receipt,
 * its customer and its detail lines. It stops at the first missing credential or address, offering
 * the matching maintenance form instead. Otherwise it sends the message on a background task while
 * a modal loading form blocks the UI. The task and the form share a cancellation source, a
 * cancelled flag and the itemsList field. The save buttons call SaveRecords first and only print
 * or mail when it returns a positive id.
 */
using Infragistics.Win.UltraWinGrid;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Utilities;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Bll;
using Vellaza.Pelnonix.Utilities;
using System;
using Vellaza.Pelnonix.PluginInterface;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Vellaza.Solrenex.Bll;
using CrystalDecisions.Shared;
using Vellaza.Pelnonix.Dal;
using Vellaza.Solrenex.Controls;
using PdfiumViewer;
using Vellaza.Solrenex.Maintenance.Personnel;
using Vellaza.Solrenex.Customer;
using ControlUtil = Vellaza.Solrenex.Utilities.ControlUtil;
using MessageUtil = Vellaza.Solrenex.Utilities.MessageUtil;
using UltraComboUtil = Vellaza.Solrenex.Utilities.UltraComboUtil;

namespace Vellaza.Solrenex.Sales.AcknowledgementReceipt
{
    public partial class Default : Form, ICRUD, IComboSelection, IRowCountUpdater
    {
        /// <summary>
        /// Turns the bank and check-number inputs on or off by matching "Check" anywhere in the
        /// payment mode text, ignoring case, so "check" and "Manager's Check" both enable them.
        /// </summary>
        private void ModeOfPaymentultraCombo_ValueChanged(object sender, EventArgs e)
        {
            if (ModeOfPaymentultraCombo.Text != null && !(ModeOfPaymentultraCombo.Text.ToString().IndexOf("Check", StringComparison.OrdinalIgnoreCase) < 0))
            {
                BankultraCombo.Enabled = true;
                CheckNotextBox.ReadOnly = false;
            }
            else
            {
                // For non-check modes, clearing the check number and resetting the bank value to 0
                // stops stale check details from staying on the form.
                BankultraCombo.Enabled = false;
                CheckNotextBox.ReadOnly = true;
                CheckNotextBox.Text = string.Empty;
                BankultraCombo.Value = 0;
            }
        }
        private void refreshtoolStripButton_Click(object sender, EventArgs e)
        {
            RefreshAllSelection();
        }
        /// <summary>
        /// Each filter toolbar button carries its filter label in Tag, so Tag must be set or
        /// ToString throws.
        /// </summary>
        private void filteredButton_Click(object sender, EventArgs e)
        {
            ToolStripButton button = sender as ToolStripButton;
            FilteredData(button.Tag.ToString());
        }
        /// <summary>
        /// Filters the receipt grid by status, which is read from the background colour of each
        /// row's mNumber cell. Every branch passes the number of rows left visible to
        /// UpdateRowCount.
        /// </summary>
        private void FilteredData(string filter_by)
        {
            // Maps a filter label to the mNumber cell colour for that status; "Approved", for
            // example, shows only rows whose cell is ForestGreen.
            Dictionary<string, Color> status = new Dictionary<string, Color>()
            {
                {"For Checking", Color.White},
                {"For Approval", Color.Orange},
                {"Approved", Color.ForestGreen},
                {"Cancelled", Color.OrangeRed}
            };
            int rowCount = 0;

            // "All" unhides every row and then clicks the search button. The count is read only
            // after that click returns, so it reflects whatever the grid holds at that point.
            if (filter_by == "All")
            {
                foreach (UltraGridRow row in this.ultraGrid1.Rows)
                {
                    row.Hidden = false;
                }
                searchbutton.PerformClick();
                rowCount = ultraGrid1.Rows.Count;
            }
            else if (status.ContainsKey(filter_by))
            {
                Color selectedStatus = status[filter_by];

                // A colour comparison decides visibility. A row whose mNumber colour matches none
                // of the four entries is hidden under every status filter.
                foreach (UltraGridRow row in this.ultraGrid1.Rows)
                {
                    if (row.Cells["mNumber"].Appearance.BackColor == selectedStatus)
                    {
                        row.Hidden = false;
                        rowCount++;
                    }
                    else
                    {
                        row.Hidden = true;
                    }
                }

            }
            else
            {
                // A tag that is neither "All" nor a known status shows all rows without re-running
                // the search.
                foreach (UltraGridRow row in this.ultraGrid1.Rows)
                {
                    row.Hidden = false;
                    rowCount++;
                }
            }

            UpdateRowCount(rowCount);
        }

        /// <summary>
        /// Resets the highlight colour each time the box is toggled, then resizes the note panel to
        /// match the checked state.
        /// </summary>
        private void emailCollapsecheckBox_CheckedChanged(object sender, EventArgs e)
        {
            emailCollapsecheckBox.BackColor = Color.Transparent;
            TogglePanelSize(emailCollapsecheckBox.Checked);
        }

        /// <summary>
        /// The checked state selects the expanded height of 192; unchecked collapses the panel to
        /// 33, enough for its header.
        /// </summary>
        private void TogglePanelSize(bool isExpanded)
        {
            if (isExpanded)
                notepanel.Size = new Size(0, 192);
            else
                notepanel.Size = new Size(0, 33);
        }

        private void emailCollapsecheckBox_Leave(object sender, EventArgs e)
        {
            emailCollapsecheckBox.BackColor = Color.Transparent;
        }
        /// <summary>
        /// Builds and sends the receipt email for transac_id from the current session user to the
        /// customer. It is async void, so callers cannot await it, and any exception thrown before
        /// the background task starts reaches the UI thread directly.
        /// </summary>
        private async void mail(int transac_id)
        {
            bool cancelled = false;
            cancellationTokenSource = new CancellationTokenSource();
            loadingForm = new LoadingGIFForm();
            // The loading form's cancel event sets the local flag and cancels the shared token
            // source. The background task reads both.
            loadingForm.CancellationRequested += (sender, e) =>
            {
                cancelled = true;
                cancellationTokenSource.Cancel();
            };

            User user = UserManager.GetListPersonnelWithUser(Vellaza.Solrenex.Utilities.SessionUtil.mUser.mId);

            Vellaza.Solrenex.BusinessEntities.AcknowledgementReceipt ar = AcknowledgementReceiptManager.GetItem(transac_id);
            Vellaza.Solrenex.BusinessEntities.Customer customer = CustomerManager.GetItem(ar.mCustomerId);

            AcknowledgementReceiptDetailCriteria criteria = new AcknowledgementReceiptDetailCriteria()
            {
                mAcknowledgementReceiptId = transac_id
            };

            var itemsCollection = AcknowledgementReceiptDetailManager.GetList(criteria);
            // The detail lines are stored in the itemsList field and later passed to the email
            // template to build the body.
            itemsList = itemsCollection.Cast<AcknowledgementReceiptDetail>().ToList();

            // Checks run in a fixed order: user app password, then user email, then customer
            // email. Only the first missing item is reported. Opening the edit form does not send
            // anything, so the user must trigger the mail again afterwards.
            if (string.IsNullOrEmpty(user.mAppPassword))
            {
                var boolres = MessageUtil.MessageQuestion("Unable to send the transaction via email as the is no app password setup to your account. Would you like to create app password for your account now?");
                if (boolres)
                {
                    // Opens personnel maintenance as a fixed tool window for the current user's
                    // personnel record, with the navigation panels hidden.
                    Vellaza.Solrenex.Maintenance.Personnel.Default fp = new Vellaza.Solrenex.Maintenance.Personnel.Default();
                    fp.MaximizeBox = false;
                    fp.FormBorderStyle = FormBorderStyle.FixedToolWindow;
                    fp.expandPanelControl1.Visible = false;
                    fp.collapsePanelControl1.Visible = false;
                    fp.mICRUDToServer = true;
                    fp.mPersonnelId = user.mPersonnelId;
                    fp.ShowDialog();
                }
            }
            else if (string.IsNullOrEmpty(user.mEmail))
            {
                var boolres = MessageUtil.MessageQuestion("Unable to send the transaction via email as there is no email address available for the user. Would you like to enter an email address now?");
                if (boolres)
                {
                    Vellaza.Solrenex.Maintenance.Personnel.Default fp = new Vellaza.Solrenex.Maintenance.Personnel.Default();
                    fp.MaximizeBox = false;
                    fp.FormBorderStyle = FormBorderStyle.FixedToolWindow;
                    fp.expandPanelControl1.Visible = false;
                    fp.collapsePanelControl1.Visible = false;
                    fp.mICRUDToServer = true;
                    fp.mPersonnelId = user.mPersonnelId;
                    fp.ShowDialog();
                }
            }
            else if (string.IsNullOrEmpty(customer.mEmailAddress))
            {
                var boolres = MessageUtil.MessageQuestion("Unable to send the transaction via email as there is no email address available for the customer. Would you like to enter an email address now?");
                if (boolres)
                {
                    // Opens customer maintenance on the receipt's customer so an email address can
                    // be added.
                    Vellaza.Solrenex.Customer.Default fp = new Vellaza.Solrenex.Customer.Default();
                    fp.MaximizeBox = false;
                    fp.FormBorderStyle = FormBorderStyle.FixedToolWindow;
                    fp.leftArrow1.Visible = false;
                    fp.rightArrow1.Visible = false;
                    fp.mICRUDToServer = true;
                    fp.mCustomerId = customer.mId;
                    fp.ShowDialog();
                }
            }
            else
            {
                // The send runs on a thread-pool task so the UI thread can stay in the loading
                // dialog. UI work from the task is posted back with BeginInvoke.
                var sendingTask = Task.Run(async () =>
                {
                    try
                    {
                        using (SmtpClient smtp = new SmtpClient())
                        {
                            smtp.Host = Vellaza.Solrenex.Utilities.Properties.Settings.Default.smtp_host;
                            smtp.Port = Vellaza.Solrenex.Utilities.Properties.Settings.Default.smtp_port;
                            smtp.EnableSsl = Vellaza.Solrenex.Utilities.Properties.Settings.Default.smtp_ssl;
                            smtp.UseDefaultCredentials = false;
                            // Authenticates with the user's own address and app password against
                            // the host, port and SSL setting from application settings.
                            smtp.Credentials = new NetworkCredential(user.mEmail, user.mAppPassword);

                            using (MailMessage message = new MailMessage())
                            {
                                message.From = new MailAddress(user.mEmail, user.mUserFullName);
                                message.To.Add(new MailAddress(customer.mEmailAddress));
                                message.Subject = ar.mSubjectForEmail;


                                // Files are attached only when the receipt's mWithQuote flag is
                                // set. Each grid row's mFileName is used as a file path on this
                                // machine, and the placeholder new row is skipped.
                                if (ar.mWithQuote)
                                {
                                    if (AttachmentdataGridView.Rows.Count > 0)
                                    {
                                        foreach (DataGridViewRow row in AttachmentdataGridView.Rows)
                                        {
                                            if (!row.IsNewRow)
                                            {
                                                string filePath = row.Cells["mFileName"].Value.ToString();
                                                Attachment attachment = new Attachment(filePath);
                                                message.Attachments.Add(attachment);
                                            }
                                        }
                                    }
                                }

                                var template = new AcknowledgementReceiptEmailTemplate()
                                {
                                    _mId = transac_id
                                };
                                // The HTML body comes from the template, built from the receipt id
                                // and the detail lines loaded above.
                                message.Body = template.GenerateAcknowledgementReceiptDetailEmail(transac_id, itemsList);
                                message.IsBodyHtml = true;

                                var cancellationToken = cancellationTokenSource.Token;
                                // The token is checked once, just before sending. A cancel made
                                // earlier throws here, and the outer catch reports that the email
                                // was not sent.
                                cancellationToken.ThrowIfCancellationRequested();
                                try
                                {
                                    await smtp.SendMailAsync(message);
                                }
                                catch (SmtpException ex) when (ex.Message.Contains("5.7.0 Authentication Required"))
                                {
                                    MessageUtil.Message("Email failed to send. Please check your app password and ensure it is correct.");
                                    // Setting cancelled in either catch suppresses the success
                                    // message further down.
                                    cancelled = true;
                                }
                                catch (Exception ex)
                                {
                                    MessageUtil.Message("An unexpected error occurred: " + ex.Message);
                                    cancelled = true;
                                }

                                // Success is reported only when nothing was cancelled and no send
                                // error was caught. Closing the loading form here releases the
                                // ShowDialog call on the UI thread.
                                if (!cancelled)
                                {
                                    this.BeginInvoke(new Action(() =>
                                    {
                                        loadingForm.Close();
                                        MessageUtil.Message("Email has been successfully sent...");
                                    }));
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        this.BeginInvoke(new Action(() =>
                        {
                            loadingForm.Close();
                            MessageUtil.Message("Email was not sent successfully.\n" + ex.Message);
                        }));
                    }
                    finally
                    {
                        // Also closes the loading form after a failure inside the inner catches,
                        // which do not close it themselves, so ShowDialog always returns.
                        if (loadingForm != null && !loadingForm.IsDisposed)
                            this.BeginInvoke(new Action(() => loadingForm.Close()));
                    }
                });

                // Blocks the UI thread modally until the task or the user closes the loading form.
                loadingForm.ShowDialog();

                // After a cancel, the method waits for the task to finish before returning.
                if (cancellationTokenSource.IsCancellationRequested)
                {

                    cancellationTokenSource.Cancel();
                    await sendingTask;
                }
            }
        }



        /// <summary>
        /// Opens a preview of the receipt email for the current _mId, passing the detail lines the
        /// template uses.
        /// </summary>
        private void MailViewerlabel_Click(object sender, EventArgs e)
        {
            int resultId;

            // The preview is refused only when Idlabel parses to 0, meaning the record has not
            // been saved yet.
            bool isEmptyOrInvalid = int.TryParse(Idlabel.Text, out resultId) && resultId == 0;
            MailViewer md = new MailViewer();
            md._mId = _mId;
            if (isEmptyOrInvalid)
            {
                MessageUtil.Message("Save the purchase order first to view the mailing format.");
            }
            else
            {
                AcknowledgementReceiptDetailCriteria criteria = new AcknowledgementReceiptDetailCriteria()
                {
                    mAcknowledgementReceiptId = _mId
                };

                var itemsCollection = AcknowledgementReceiptDetailManager.GetList(criteria);
                md.items = itemsCollection.Cast<AcknowledgementReceiptDetail>().ToList();
                md.ShowDialog();
            }
        }

        /// <summary>
        /// Shades the mServiceInvoiceNo, mInvoiceAmount, mTrxNo and mBalance columns light grey
        /// (#F0F0F0) and mAmountPaid white. Other columns keep their default style.
        /// </summary>
        private void ItemsdataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if ((ItemsdataGridView.Columns[e.ColumnIndex].Name == "mServiceInvoiceNo") ||
                (ItemsdataGridView.Columns[e.ColumnIndex].Name == "mInvoiceAmount") ||
                (ItemsdataGridView.Columns[e.ColumnIndex].Name == "mTrxNo") ||
                (ItemsdataGridView.Columns[e.ColumnIndex].Name == "mBalance"))
            {
                e.CellStyle.BackColor = ColorTranslator.FromHtml("#F0F0F0");
            }
            else if (ItemsdataGridView.Columns[e.ColumnIndex].Name == "mAmountPaid")
            {
                e.CellStyle.BackColor = Color.White;
            }
        }

        /// <summary>
        /// Runs when a customer form opened from this screen closes. A non-zero mCustomerId means a
        /// customer was chosen or saved there.
        /// </summary>
        private void Customer_FormClosing(object sender, FormClosingEventArgs e)
        {
            var form = (Vellaza.Solrenex.Customer.Default)sender;
            if (form.mCustomerId != 0)
            {
                // The combo list is reloaded before the value is set, so a customer created in the
                // dialog is in the list when it is selected.
                UltraComboUtil.Customer(CustomerultraCombo);
                CustomerultraCombo.Value = form.mCustomerId;

                ModeOfPaymentultraCombo.Focus();
            }
        }
        /// <summary>
        /// Opens customer maintenance as a modal tool window prefilled with the typed text.
        /// Default_Load is called directly before ShowDialog.
        /// </summary>
        private void CustomerultraCombo_EditorButtonClick(object sender, Infragistics.Win.UltraWinEditors.EditorButtonEventArgs e)
        {
            Vellaza.Solrenex.Customer.Default cus = new Vellaza.Solrenex.Customer.Default();
            cus.Default_Load(sender, e);
            cus.MaximizeBox = false;
            cus.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            cus.leftArrow1.Visible = false;
            cus.rightArrow1.Visible = false;
            cus.mICRUDToServer = true;
            cus.customer_name = CustomerultraCombo.Text;
            // Hooking FormClosing lets Customer_FormClosing select the resulting customer in this
            // combo.
            cus.FormClosing += new FormClosingEventHandler(Customer_FormClosing);
            cus.ShowDialog();

        }

        private void CustomerultraCombo_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter with text that resolves to no listed customer, where the return value is 0,
            // offers to register it.
            if (e.KeyCode == Keys.Enter &&
                ControlUtil.UltraComboReturnValue(CustomerultraCombo) == 0)
            {
                if (MessageUtil.MessageQuestion("The customer you entered is not on the list. Would you like to register this new supplier?"))
                {
                    Vellaza.Solrenex.Customer.Default cus = new Vellaza.Solrenex.Customer.Default();
                    cus.Default_Load(sender, e);
                    cus.MaximizeBox = false;
                    cus.FormBorderStyle = FormBorderStyle.FixedToolWindow;
                    cus.leftArrow1.Visible = false;
                    cus.rightArrow1.Visible = false;
                    cus.mICRUDToServer = true;
                    cus.customer_name = CustomerultraCombo.Text;
                    cus.FormClosing += new FormClosingEventHandler(Customer_FormClosing);
                    cus.ShowDialog();
                }
                else
                {
                    // Declining clears both value and text so an unmatched name is not kept.
                    CustomerultraCombo.Value = 0;
                    CustomerultraCombo.Text = string.Empty;
                }
            }
        }
        /// <summary>
        /// Replaces the attachment list with the files picked in the dialog, reading each file
        /// fully into memory.
        /// </summary>
        private void Viewbutton_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.InitialDirectory = @"c:\";
                ofd.Filter = "All files (*.*)|*.*";
                ofd.FilterIndex = 1;
                ofd.Multiselect = true; // Allow multiple selection

                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    // Clearing first means each pick replaces the earlier selection instead of
                    // adding to it.
                    attachmentFiles.Clear();

                    string filePath = string.Empty;

                    foreach (string file in ofd.FileNames)
                    {
                        FileInfo fileInfo = new FileInfo(file);
                        long fileSizeInBytes = fileInfo.Length;
                        // Integer division truncates the size to whole MB. For example, 27,262,975
                        // bytes gives 25 and is accepted, while 27,262,976 bytes gives 26 and is
                        // rejected with a message.
                        long fileSizeInMB = fileSizeInBytes / (1024 * 1024);

                        if (fileSizeInMB <= 25)
                        {

                            string fileName = Path.GetFileName(file);
                            string filetype = Path.GetExtension(file);
                            if (string.IsNullOrEmpty(filePath))
                            {
                                filePath = file;
                            }

                            byte[] arrayfile = File.ReadAllBytes(file);
                            // mRowId comes from int.Parse(Idlabel.Text), so Idlabel must hold an
                            // integer or this throws. The full path goes in mFileName, which the
                            // mail and double-click handlers later use.
                            attachmentFiles.Add(new AttachedFiles
                            {
                                mRowId = int.Parse(Idlabel.Text),
                                mFileName = file,
                                mFileAttached = arrayfile,
                                mFileType = filetype,
                                mTableId = (int)Vellaza.Solrenex.BusinessEntities.Modules.AcknowledgementReceipt,
                                mUserFullName = Vellaza.Pelnonix.Utilities.SessionUtil.user_full_name
                            });
                        }
                        else
                        {
                            MessageUtil.Message("The selected file exceeds the maximum allowed size of 25MB.");
                        }
                    }

                    // The grid is rebound to the replaced list. AutoGenerateColumns is off so only
                    // the designer columns show.
                    AttachmentdataGridView.AutoGenerateColumns = false;
                    AttachmentdataGridView.DataSource = attachmentFiles;
                    AttachmentdataGridView.Refresh();

                }
            }
        }
        /// <summary>
        /// A click in the mRemove column asks for confirmation, then moves the bound AttachedFiles
        /// item into deleted_attached_files and removes its grid row.
        /// </summary>
        private void AttachmentdataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && AttachmentdataGridView.Columns[e.ColumnIndex].Name == "mRemove")
            {
                DataGridViewRow row = AttachmentdataGridView.Rows[e.RowIndex];
                string fileName = row.Cells["mFileName"].Value.ToString();
                bool allow = MessageUtil.MessageQuestion(string.Format("Do you want to delete this file: {0}?", fileName));
                if (allow)
                {
                    AttachedFiles attachedFile = (AttachedFiles)this.AttachmentdataGridView.CurrentRow.DataBoundItem;

                    // The deleted-files collection is created on first use, so it stays null until
                    // something is removed.
                    if (deleted_attached_files == null) deleted_attached_files = new AttachedFilesCollection();

                    deleted_attached_files.Add(attachedFile);

                    this.AttachmentdataGridView.Rows.Remove(this.AttachmentdataGridView.CurrentRow);
                }
            }
        }
        /// <summary>
        /// Double-clicking a file name opens the local file if its path exists. Otherwise it offers
        /// to fetch the stored copy by its id.
        /// </summary>
        private void AttachmentdataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && AttachmentdataGridView.Columns[e.ColumnIndex].Name == "mFileName")
            {
                string operatingsystemfilepath = AttachmentdataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();

                if (File.Exists(operatingsystemfilepath)) // If the file exists on the operating system, open it directly.
                {
                    try
                    {
                        System.Diagnostics.Process.Start(operatingsystemfilepath);
                    }
                    catch (Exception ex)
                    {
                        MessageUtil.Message("Error opening file: " + ex.Message);
                    }
                }
                else
                {
                    MessageUtil.Message("File not found: " + operatingsystemfilepath);
                    if (AttachmentdataGridView.CurrentRow != null && MessageUtil.MessageQuestion("Do you want to download the selected file ?"))
                    {
                        // The stored attachment is looked up by the integer id in the
                        // dataGridViewTextBoxColumn1 cell of the current row.
                        AttachedFiles af = AttachedFilesManager.GetItem((int)AttachmentdataGridView.CurrentRow.Cells["dataGridViewTextBoxColumn1"].Value);

                        if (af == null)
                        {
                            MessageUtil.Message("404 Not Found.");
                            return;
                        }

                        byte[] fileByte = af.mFileAttached;

                        // GetTempFileName creates an empty .tmp file, which is renamed to the
                        // stored extension (for example ".pdf") before the bytes are written. The
                        // path is recomputed to point at the renamed file.
                        String path = Path.GetTempFileName();

                        File.Move(path, Path.ChangeExtension(path, af.mFileType));
                        path = Path.ChangeExtension(path, af.mFileType);

                        File.WriteAllBytes(path, fileByte);

                        Action<string> FindProcessDelegate = new Action<string>(OpenPDFFile);
                        // The delegate's BeginInvoke runs OpenPDFFile off the UI thread, so
                        // waiting for the viewer to exit does not freeze the form.
                        FindProcessDelegate.BeginInvoke(path, null, null);
                    }
                }
            }
        }
        /// <summary>
        /// Asks for confirmation through MessageCount, then opens the file with its associated
        /// program and waits for that process to exit before deleting the file. Any error along the
        /// way is shown as a message.
        /// </summary>
        private static void OpenPDFFile(string filePath)
        {
            try
            {
                MessageCount mc = new MessageCount();
                mc.ShowDialog();
                if (mc.m_Confirm == false) return;

                // Ensure the Process is disposed properly
                using (var process = new System.Diagnostics.Process())
                
                {
                    process.StartInfo = new System.Diagnostics.ProcessStartInfo(filePath);
                    process.Start();

                    // Deleting only after WaitForExit keeps the file in place while the viewer
                    // still has it open.
                    process.WaitForExit();
                }
                File.Delete(filePath);
            }
            catch (Exception ex)
            {
                MessageUtil.Message(string.Format("An error occurred: {0}", ex.Message));
            }
        }

        private void icrudButton1__CancelTransaction(object sender, EventArgs e)
        {
            CancelTransaction();
        }

        /// <summary>
        /// Stores the current id in lastrecordId before saving, then prints only when SaveRecords
        /// returns a positive id.
        /// </summary>
        private void icrudButton1__SaveAndPrint(object sender, EventArgs e)
        {
            lastrecordId = int.Parse(Idlabel.Text);
            int acknowledgementReceiptId = SaveRecords();
            if (acknowledgementReceiptId > 0) PrintRecords();
        }

        private void icrudButton1__SaveRecord(object sender, EventArgs e)
        {
            SaveRecords();
        }

        /// <summary>
        /// Saves, then reloads the saved receipt. The email goes out only when mApprovedById is
        /// non-zero; otherwise the user is told to approve first.
        /// </summary>
        private void icrudButton1__SavePostRecord(object sender, EventArgs e)
        {
            lastrecordId = int.Parse(Idlabel.Text);

            int acknowledgementReceiptId = SaveRecords();
            if (acknowledgementReceiptId <= 0) return;
            Vellaza.Solrenex.BusinessEntities.AcknowledgementReceipt ar = AcknowledgementReceiptManager.GetItem(acknowledgementReceiptId);
            if (ar.mApprovedById == 0)
            {
                MessageUtil.Message("The email was not successfully sent. Approve the transaction first.");
            }
            else
                if (acknowledgementReceiptId > 0) mail(acknowledgementReceiptId);
        }

        /// <summary>
        /// Designer-style disposal that releases the components container before the base form
        /// disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
