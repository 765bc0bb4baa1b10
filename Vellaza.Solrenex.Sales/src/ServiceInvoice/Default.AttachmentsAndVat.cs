/*
 * Runs the service invoice form's sign-off, attachment and VAT handling on its items grid.
 * Checking an invoice either signs it with the current admin session or opens a credentials
 * dialog, whose closing handler fills in the signer and saves. Work accomplishments chosen in a
 * browse form become one invoice detail row each, and the header is filled from the first
 * selection. The VAT-inclusive, add-VAT and exempt calculations rewrite per-row amount cells in
 * the items grid and then call CalculateTotalAmount. Attachments picked from disk are read into
 * memory, and replaced or removed rows are kept in deleted_attached_files.
 */
using System;
using Vellaza.Pelnonix.PluginInterface;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Bll;
using CurrencyManager = Vellaza.Solrenex.Bll.CurrencyManager;
using Vellaza.Solrenex.Controls;
using Vellaza.Solrenex.Utilities;
using Vellaza.Solrenex.Validation;
using Vellaza.Pelnonix.BusinessEntities;

namespace Vellaza.Solrenex.Sales.ServiceInvoice
{
    public partial class Default : Form, ICRUD, IComboSelection, IRowCountUpdater
    {
        /// <summary>
        /// Three outcomes: without the allow_checked right the user is sent to the credential
        /// sign-in message, an invoice that already has a checker only reports who it is, and
        /// otherwise the checker is recorded.
        /// </summary>
        private void CheckedpictureBox_Click(object sender, EventArgs e)
        {
            var user = Pelnonix.Bll.UserManager.GetItem(SessionUtil.mUser.mId);
            if (!allow_checked)
            {
                MessageUtil.CredentialLoginSign(ServiceInvoiceNotextBox.Text, "check");
            }
            else
            {
                if (!string.IsNullOrEmpty(CheckedBytextBox.Text))
                {
                    MessageUtil.Message(string.Format("{0} is already checked by: ", ServiceInvoiceNotextBox.Text) + CheckedBytextBox.Text);
                }
                else
                {
                    // clickedTextBox tells Credentials_FormClosing which signature field the
                    // dialog result belongs to, so it must be set before the dialog opens.
                    clickedTextBox = CheckedBytextBox;
                    // Admins and superadmins sign with their own session identity and the record
                    // is saved at once. Other users must enter credentials in a modal dialog, and
                    // the record is filled in from that dialog when it closes.
                    if (user.mCheckIfAdmin || user.mCheckIfSuperadmin)
                    {
                        CheckedBytextBox.Text = SessionUtil.mUser.mUsername.ToString();
                        CheckedByIdlabel.Text = SessionUtil.mUser.mId.ToString();
                        MessageUtil.TransactChecked(ServiceInvoiceNotextBox.Text);
                        SaveRecords();
                    }
                    else
                    {
                        var credentials = new Vellaza.Pelnonix.Utilities.LoginCredentials();
                        credentials.FormClosing += Credentials_FormClosing;
                        credentials.ShowDialog();
                    }
                }
            }
        }

        /// <summary>
        /// Serves both the approve and the check flows by comparing clickedTextBox with each
        /// signature box. Nothing is written or saved unless the dialog reports m_Confirm, so
        /// cancelling the dialog leaves the form unchanged.
        /// </summary>
        private void Credentials_FormClosing(object sender, FormClosingEventArgs e)
        {
            var userCredentials = (Vellaza.Pelnonix.Utilities.LoginCredentials)sender;
            if (userCredentials.m_Confirm && clickedTextBox == ApprovedBytextBox)
            {
                ApprovedBytextBox.Text = userCredentials.mUserName;
                ApprovedByIdlabel.Text = userCredentials.mUserId.ToString();
                MessageUtil.TransactApproved(ServiceInvoiceNotextBox.Text);
                SaveRecords();
            }
            else if (userCredentials.m_Confirm && clickedTextBox == CheckedBytextBox)
            {
                CheckedBytextBox.Text = userCredentials.mUserName;
                CheckedByIdlabel.Text = userCredentials.mUserId.ToString();
                MessageUtil.TransactChecked(ServiceInvoiceNotextBox.Text);
                SaveRecords();
            }
        }
        /// <summary>
        /// Stores the count in a session-wide string with thousands separators, so 1234 becomes
        /// "1,234" under a culture that uses commas.
        /// </summary>
        public void UpdateRowCount(int rowCount)
        {
            Vellaza.Pelnonix.Utilities.SessionUtil.mDatarowsCount = rowCount.ToString("N0");
        }
        private void DataTable_EnterFocused(object sender, System.EventArgs e) { UpdateRowCount(ultraGrid1.Rows.Count); }
        private void ItemsdataGridView_Enter(object sender, EventArgs e)
        {
            UpdateRowCount(ItemsdataGridView.Rows.Count);
        }

        /// <summary>
        /// Fills the ATC combo column with a "None" entry of id 0 first, then one entry per ATC
        /// code whose label appends its percentage divided by 100. The id is the bound value and
        /// the label is what the user sees.
        /// </summary>
        public void Fetch_AtCCode()
        {
            var column = (DataGridViewComboBoxColumn)ItemsdataGridView.Columns["mAtcCodeId"];

            var AtCList = new List<AtcCode>();
            var criteria = new AtcCodeCriteria();
            var list = Pelnonix.Bll.AtcCodeManager.GetList(criteria);

            AtcCode _noneAtC;
            _noneAtC = new AtcCode { mId = 0, mName = "None" };
            AtCList.Add(_noneAtC);
            foreach (var item in list)
            {
                AtCList.Add(new AtcCode { mId = item.mId, mName = item.mName + " - " + (item.mPercentage / 100) });
            }


            column.DataSource = AtCList;
            column.DisplayMember = "mName";
            column.ValueMember = "mId";
        }
        /// <summary>
        /// Fills the currency combo column the same way: a "None" entry of id 0 first, then each
        /// currency with its code used as the display name.
        /// </summary>
        public void Fetch_CurrencyCode()
        {
            var column = (DataGridViewComboBoxColumn)ItemsdataGridView.Columns["mCurrencyId"];

            var CurrencyList = new List<Currency>();
            var criteria = new CurrencyCriteria();
            var list = CurrencyManager.GetList(criteria);

            Currency _noneCurrency;
            _noneCurrency = new Currency { mId = 0, mName = "None" };
            CurrencyList.Add(_noneCurrency);
            foreach (var item in list)
            {
                CurrencyList.Add(new Currency { mId = item.mId, mName = item.mCode });
            }


            column.DataSource = CurrencyList;
            column.DisplayMember = "mName";
            column.ValueMember = "mId";
        }
        /// <summary>
        /// When a row's ATC code changes, EWT is recomputed as net of discount times percentage
        /// over 100. For example, a percentage of 2 on 10,000 gives 200.
        /// </summary>
        private void ItemsdataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && ItemsdataGridView.Columns[e.ColumnIndex].Name == "mAtcCodeId")
            {
                var selectedValueObj = ItemsdataGridView.Rows[e.RowIndex].Cells["mAtcCodeId"].Value;
                // The cell value is unboxed to int. If the lookup returns null, the EWT cell keeps
                // its previous value.
                AtcCode atcCodeObj = Pelnonix.Bll.AtcCodeManager.GetItem((int)selectedValueObj);

                if (atcCodeObj != null)
                {
                    decimal atcPercent = (decimal)atcCodeObj.mPercentage / 100;
                    decimal netofdiscount = (decimal)ItemsdataGridView.Rows[e.RowIndex].Cells["mNetOfDiscount"].Value;
                    ItemsdataGridView.Rows[e.RowIndex].Cells["mEwt"].Value = netofdiscount * atcPercent;
                }
            }
        }
        /// <summary>
        /// Because the event has a handler, the grid does not show its default error dialog for
        /// cell data errors such as a combo value missing from its list.
        /// </summary>
        private void ItemsdataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }
        /// <summary>
        /// Reads the selections from the closing work-accomplishment browse form. A null or empty
        /// selection leaves the invoice untouched.
        /// </summary>
        private void BrowseWorkAccomplishment_FormClosing(object sender, FormClosingEventArgs ea)
        {
            var sender_form = (Solrenex.Sales.WorkAccomplishment.Default)sender;
            if (sender_form.SelectedItems == null || sender_form.SelectedItems.Count == 0)
                return;

            LoadFormControlsWorkAccomplishment(sender_form.SelectedItems);

            CalculateTotalAmount();
        }
        /// <summary>
        /// Builds one detail per selected accomplishment. Number, description and period are
        /// re-read from the manager, while remarks come from the passed item.
        /// </summary>
        private void LoadFormControlsWorkAccomplishment(List<Solrenex.BusinessEntities.WorkAccomplishment> selectedItems)
        {
            var detail_list = new ServiceInvoiceDetailCollection();
            foreach (var ii in selectedItems)
            {
                var selected = Solrenex.Bll.WorkAccomplishmentManager.GetItem(ii.mId);

                var detail = new ServiceInvoiceDetail();
                detail.mWorkAccomplishmentId = ii.mId;
                detail.mWacNumber = selected.mNumber;
                detail.mAccomplishmentDescription = selected.mAccomplishmentDescription;
                detail.mAccomplishmentPeriod = selected.mAccomplishmentPeriod;
                detail.mRemarks = ii.mRemarks;
                detail_list.Add(detail);
            }

            // Project, customer, title and duration come from the first selection only, so the
            // header reflects that item. The caller guarantees the list is not empty.
            var project = ProjectManager.GetItem(selectedItems.First().mProjectById);
            var customer = CustomerManager.GetItem(selectedItems.First().mCustomerId);

            // Selects the first company row, which assumes the combo has at least one row.
            CompanyultraCombo.SelectedRow = CompanyultraCombo.Rows[0];
            projectNametextBox.Text = project.mName;
            customerNametextBox.Text = customer.mName;
            customerIdlabel.Text = customer.mId.ToString();
            projectTitletextBox.Text = selectedItems.First().mProjectTitle;
            contractDurationtextBox.Text = selectedItems.First().mContractDuration;
            ModeOfPaymentultraCombo.Focus();
            ItemsdataGridView.AutoGenerateColumns = false;
            ItemsdataGridView.DataSource = detail_list;
            ItemsdataGridView.Refresh();

            // Reads the customer again through the id just written to the label to load payment
            // terms. For example, terms of 30 show "30 Days". When no customer is found, the terms
            // are cleared and the payment mode is set to 0.
            var selected_customer = int.Parse(customerIdlabel.Text);
            var customer_type = Solrenex.Bll.CustomerManager.GetItem(selected_customer);
            if (customer_type != null)
            {
                PaymentTermstextBox.Text = customer_type.mTerms.ToString() + " Days";
                ModeOfPaymentultraCombo.Value = customer_type.mPaymentType;
            }
            else
            {
                PaymentTermstextBox.Text = string.Empty;
                ModeOfPaymentultraCombo.Value = 0;
            }

            // Newly loaded rows are only recomputed as VAT-inclusive if that box is already
            // ticked. Totals are refreshed in either case.
            if (VatInclusivecheckBox.Checked)
            {
                CalculateVATInclusive();
            }

            CalculateTotalAmount();
        }
        private void DiscountValuetextBox_TextChanged(object sender, EventArgs e)
        {
            CalculateDiscount();
        }
        /// <summary>
        /// Picking files replaces the current attachment set.
        /// </summary>
        private void Viewbutton_Click(object sender, EventArgs e)
        {
            var file = new Solrenex.BusinessEntities.ServiceInvoice();

            using (OpenFileDialog openFileDialog1 = new OpenFileDialog())
            {
                openFileDialog1.InitialDirectory = @"c:\";
                openFileDialog1.Filter = "All files (*.*)|*.*";
                openFileDialog1.FilterIndex = 1;
                openFileDialog1.Multiselect = true;

                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    // Every bound row in the attachment grid is queued in deleted_attached_files
                    // before the new files are listed, so the earlier attachments are treated as
                    // removed.
                    if (AttachmentdataGridView.CurrentRow != null)
                    {
                        foreach (DataGridViewRow sng in AttachmentdataGridView.Rows)
                        {
                            if (sng != null && sng.DataBoundItem != null)
                            {
                                if (deleted_attached_files == null)
                                    deleted_attached_files = new AttachedFilesCollection();

                                deleted_attached_files.Add((AttachedFiles)sng.DataBoundItem);
                            }
                        }
                    }

                    attachmentFiles.Clear();
                    foreach (string file_path in openFileDialog1.FileNames)
                    {
                        var fi = new FileInfo(file_path);
                        var bytes = fi.Length;
                        // Integer division truncates, so any file under 26 times 1,048,576 bytes
                        // counts as at most 25 MB and is accepted.
                        var megabytes = bytes / 1048576;

                        if (megabytes <= 25)
                        {
                            var fileName = Path.GetFileName(file_path);
                            var extension = Path.GetExtension(file_path);

                            // These fields keep only the last accepted file's name and extension.
                            filename = fileName;
                            extension_name = extension;

                            // The whole file is read into memory and linked to the invoice through
                            // the id parsed from Idlabel and the service invoice module value. An
                            // oversized file is skipped with a message while the other chosen
                            // files are still added.
                            var fileData = File.ReadAllBytes(file_path);
                            attachmentFiles.Add(new AttachedFiles
                            {
                                mRowId = int.Parse(Idlabel.Text),
                                mFileName = file_path,
                                mFileAttached = fileData,
                                mFileType = extension,
                                mTableId = (int)Vellaza.Solrenex.BusinessEntities.Modules.ServiceInvoice,
                                mUserFullName = Vellaza.Pelnonix.Utilities.SessionUtil.user_full_name
                            });
                        }
                        else
                        {
                            MessageUtil.Message("The selected file exceeds the maximum allowed size of 25MB.");
                        }
                    }
                    AttachmentdataGridView.AutoGenerateColumns = false;
                    AttachmentdataGridView.DataSource = attachmentFiles;
                    AttachmentdataGridView.Refresh();
                }
            }
        }
        /// <summary>
        /// Only clicks on the remove column act. After confirmation, the current row's attachment
        /// is queued for deletion and the row is taken out of the grid.
        /// </summary>
        private void AttachmentdataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && AttachmentdataGridView.Columns[e.ColumnIndex].Name == "mRemove")
            {
                var selectedrow = AttachmentdataGridView.Rows[e.RowIndex];
                var filename = selectedrow.Cells["mFileName"].Value.ToString();

                if (MessageUtil.MessageQuestion(string.Format("Do you want to delete this file: {0}?", filename)))
                {
                    AttachedFiles attachmentFiles1 = (AttachedFiles)AttachmentdataGridView.CurrentRow.DataBoundItem;
                    if (deleted_attached_files == null)
                        deleted_attached_files = new AttachedFilesCollection();

                    deleted_attached_files.Add(attachmentFiles1);
                    AttachmentdataGridView.Rows.Remove(AttachmentdataGridView.CurrentRow);
                }
            }
        }
        /// <summary>
        /// Queues every bound attachment for deletion, then unbinds the grid so that it shows
        /// nothing.
        /// </summary>
        private void clearAttachmentlinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (deleted_attached_files == null)
                deleted_attached_files = new AttachedFilesCollection();

            foreach (DataGridViewRow sng in AttachmentdataGridView.Rows)
            {
                if (sng.DataBoundItem == null) continue;

                AttachedFiles attachedFile = (AttachedFiles)sng.DataBoundItem;
                deleted_attached_files.Add(attachedFile);
            }
            AttachmentdataGridView.DataSource = null;
            AttachmentdataGridView.Refresh();
        }

        private void VatInclusivecheckBox_CheckedChanged(object sender, EventArgs e)
        {
            CalculateVATInclusive();
        }

        /// <summary>
        /// Unchecking makes the rate read-only and resets it to "0". CalculateAddVat only rewrites
        /// rows while the box is checked, so unchecking recomputes totals without touching the row
        /// cells.
        /// </summary>
        private void VatcheckBox_CheckedChanged(object sender, EventArgs e)
        {
            VATValuetextBox.ReadOnly = !VatcheckBox.Checked;
            if (!VatcheckBox.Checked)
                VATValuetextBox.Text = "0";
            CalculateAddVat();
        }

        private void ExemptcheckBox_CheckedChanged(object sender, EventArgs e)
        {
            CalculateExempt();
        }
        /// <summary>
        /// Checked means each row's net of recoupment already includes VAT. Net of discount is net
        /// of recoupment divided by 1.12 minus the discount, and VAT is 0.12 of that. For example,
        /// 11,200 with no discount gives 10,000 and 1,200.
        /// </summary>
        private void CalculateVATInclusive()
        {
            var colNetAmountVat = ItemsdataGridView.Columns["mNetAmountVat"];
            if (VatInclusivecheckBox.Checked)
            {
                foreach (DataGridViewRow sng in ItemsdataGridView.Rows)
                {

                    AtcCode atccode = Pelnonix.Bll.AtcCodeManager.GetItem(Convert.ToInt32(sng.Cells["mAtcCodeId"].Value));
                    var mNetOfRecoupment = Convert.ToDecimal(sng.Cells["mNetOfRecoupment"].Value);
                    var mDiscount = Convert.ToDecimal(sng.Cells["mDiscount"].Value);
                    var mNetOfDiscount = (mNetOfRecoupment - mDiscount) / 1.12m;

                    sng.Cells["mNetOfDiscount"].Value = (mNetOfRecoupment / 1.12m) - mDiscount;
                    sng.Cells["mVat"].Value = ((mNetOfRecoupment / 1.12m) - mDiscount) * 0.12m;
                    var mGrossAmount = Convert.ToDecimal(sng.Cells["mGrossAmount"].Value);
                    var mRetention = Convert.ToDecimal(sng.Cells["mRetention"].Value);
                    // Rows without an ATC code get zero EWT.
                    var mEwt_KEY = atccode != null ? ((mNetOfRecoupment / 1.12m) - mDiscount) * (decimal)(atccode.mPercentage / 100) : 0.0M;
                    var mRecoupment = Convert.ToDecimal(sng.Cells["mRecoupment"].Value);

                    // mNetAmount uses the EWT computed above, which is the same value this pass
                    // writes to mEwt below.
                    sng.Cells["mNetAmount"].Value = mGrossAmount - mRecoupment - mDiscount - mRetention - mEwt_KEY;

                    sng.Cells["mEwt"].Value = mEwt_KEY;
                }
            }
            else
            {
                // Unchecking only clears the VAT cells. The other cells keep the values from the
                // last inclusive pass.
                foreach (DataGridViewRow sng in ItemsdataGridView.Rows)
                {
                    sng.Cells["mVat"].Value = null;
                }
            }
            CalculateTotalAmount();
        }
        /// <summary>
        /// Applies the typed rate to each row. Text that does not parse leaves the rows unchanged,
        /// but totals are still recomputed.
        /// </summary>
        private void CalculateAddVat()
        {
            var colPercentage = ItemsdataGridView.Columns["mNetOfDiscount"];
            if (VatcheckBox.Checked)
            {
                decimal vatValue;
                if (decimal.TryParse(VATValuetextBox.Text, out vatValue))
                {
                    foreach (DataGridViewRow sng in ItemsdataGridView.Rows)
                    {
                        // Convert.ToDecimal turns a null cell into 0, so empty cells count as zero
                        // in these sums.
                        var mNetOfRecoupment = Convert.ToDecimal(sng.Cells["mNetOfRecoupment"].Value);
                        var mDiscount = Convert.ToDecimal(sng.Cells["mDiscount"].Value);
                        var mNetOfDiscount = mNetOfRecoupment - mDiscount;
                        var mNetAmount = Convert.ToDecimal(sng.Cells["mNetAmount"].Value);
                        // VAT is taken from the net of discount that is written to that cell
                        // below. A rate of 12 on 10,000 gives 1,200.
                        var vatamount = (mNetOfDiscount * vatValue) / 100;
                        sng.Cells["mNetOfDiscount"].Value = mNetOfRecoupment - mDiscount;
                        sng.Cells["mVat"].Value = vatamount;
                        // Net of VAT grows net of recoupment by the rate, so 10,000 at 12 becomes
                        // 11,200.
                        sng.Cells["mNetOfVat"].Value = mNetOfRecoupment * (1 + (vatValue / 100));

                        var mGrossAmount = Convert.ToDecimal(sng.Cells["mGrossAmount"].Value);
                        var mRetention = Convert.ToDecimal(sng.Cells["mRetention"].Value);
                        // Unlike the inclusive pass, EWT is read from the cell as it stands rather
                        // than recomputed from the ATC code.
                        var mEwt_KEY = Convert.ToDecimal(sng.Cells["mEwt"].Value);
                        var mRecoupment = Convert.ToDecimal(sng.Cells["mRecoupment"].Value);

                        sng.Cells["mNetAmount"].Value = mGrossAmount - mRecoupment - mDiscount - mRetention - mEwt_KEY;
                    }
                }
            }
            CalculateTotalAmount();
        }
        /// <summary>
        /// While exempt is checked and the rate parses, each row's VAT is set to zero and net of
        /// discount is rebuilt from the net of VAT cell. Unchecking only recomputes totals.
        /// </summary>
        private void CalculateExempt()
        {
            if (ExemptcheckBox.Checked)
            {
                decimal vatValue;
                if (decimal.TryParse(VATValuetextBox.Text, out vatValue))
                {
                    foreach (DataGridViewRow sng in ItemsdataGridView.Rows)
                    {
                        var mGrossAmount = Convert.ToDecimal(sng.Cells["mGrossAmount"].Value);
                        var mDiscount = Convert.ToDecimal(sng.Cells["mDiscount"].Value);
                        var mRetention = Convert.ToDecimal(sng.Cells["mRetention"].Value);
                        var mEwt_KEY = Convert.ToDecimal(sng.Cells["mEwt"].Value);
                        var mRecoupment = Convert.ToDecimal(sng.Cells["mRecoupment"].Value);
                        var mNetOfRecoupment = Convert.ToDecimal(sng.Cells["mNetOfVat"].Value);
                        var mNetOfDiscount = Convert.ToDecimal(sng.Cells["mNetOfDiscount"].Value);
                        var vatamount = (mNetOfDiscount * vatValue) / 100;
                        sng.Cells["mNetOfDiscount"].Value = mNetOfRecoupment - mDiscount;
                        sng.Cells["mNetOfVat"].Value = mNetOfRecoupment;
                        sng.Cells["mVat"].Value = 0.0M;
                        sng.Cells["mNetAmount"].Value = mGrossAmount - mRecoupment - mDiscount - mRetention - mEwt_KEY;
                    }
                }
            }
            CalculateTotalAmount();
        }

        private void VATValuetextBox_TextChanged(object sender, EventArgs e)
        {
            CalculateAddVat();
        }

        /// <summary>
        /// An Idlabel of 0 means the invoice is not saved yet, so no mailing preview is shown.
        /// Otherwise the saved details for _mId are loaded and passed to the mail viewer dialog.
        /// </summary>
        private void MailViewerlabel_Click(object sender, EventArgs e)
        {
            if (int.TryParse(Idlabel.Text, out int result) && result == 0)
            {
                MessageUtil.Message("Save the purchase order/budget request first to view the mailing format.");
            }
            else
            {
                var mailing_format = new MailViewer();
                mailing_format._mId = _mId;

                var criteria = new ServiceInvoiceDetailCriteria { mServiceInvoiceId = _mId };
                var list = Solrenex.Bll.ServiceInvoiceDetailManager.GetList(criteria);

                mailing_format.si_items = list;
                mailing_format.ShowDialog();
            }
        }
    }
}
