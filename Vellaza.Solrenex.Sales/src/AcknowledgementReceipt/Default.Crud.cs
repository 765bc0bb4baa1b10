/*
 * Runs the save, cancel, print and sign-off steps of the acknowledgement receipt form, and its
 * grid and panel event handlers. SaveRecords checks permissions and input and asks for
 * confirmation before handing off to SaveAcknowledgementReceipt. The checked and approved buttons
 * either sign the record with the current admin user or, through a LoginCredentials dialog, with
 * another user, and then save. Grid handlers colour each row's mNumber cell by workflow state, and
 * the double-click and notification paths read that colour back to decide whether the editor opens
 * read-only, editable or behind a credential prompt. Default_Load must fill the allow_* permission
 * flags before any of these run.
 */
using System;
using Vellaza.Pelnonix.PluginInterface;
using System.Windows.Forms;
using Vellaza.Solrenex.Utilities;
using Vellaza.Solrenex.Bll;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Utilities;
using Vellaza.Pelnonix.Bll;
using Vellaza.Solrenex.Controls;
using Vellaza.Solrenex.Validation;
using Infragistics.Win.UltraWinGrid;
using System.Drawing;
using System.Data;
using System.Linq;
using Infragistics.Win;
using MessageUtil = Vellaza.Solrenex.Utilities.MessageUtil;
using SessionUtil = Vellaza.Solrenex.Utilities.SessionUtil;
using UltraComboUtil = Vellaza.Solrenex.Utilities.UltraComboUtil;
using User = Vellaza.Pelnonix.BusinessEntities.User;
using UserManager = Vellaza.Pelnonix.Bll.UserManager;
using ControlUtil = Vellaza.Solrenex.Utilities.ControlUtil;
using ThemeUtil = Vellaza.Solrenex.Utilities.ThemeUtil;

namespace Vellaza.Solrenex.Sales.AcknowledgementReceipt
{
    public partial class Default : Form, ICRUD, IComboSelection, IRowCountUpdater
    {
        /// <summary>
        /// Returns 0 whenever it stops early (no update right, a broken rule, no ACR series, or a
        /// declined confirmation); otherwise it returns whatever SaveAcknowledgementReceipt
        /// returns. A positive Idlabel means an existing record, and 0 means a new one.
        /// </summary>
        public int SaveRecords()
        {
            if (int.Parse(Idlabel.Text) > 0)
            {
                // Only edits of existing records need the update right here; new records pass
                // straight to validation.
                if (!allow_update)
                {
                    MessageUtil.NotAllowedUpdateAccess();
                    return 0;
                }
            }

            #region DATA_VALIDATION
            // All field problems are gathered first, so the user sees them in one list instead of
            // one at a time.
            BrokenRulesCollection brokenrules = new BrokenRulesCollection();

            if (ItemsdataGridView.Rows.Count == 0)
                brokenrules.Add(new BrokenRule("", "      •  Items"));

            // Convert.ToInt32 turns a null combo value into 0, so an empty selection counts as a
            // missing company.
            if (Convert.ToInt32(CompanyultraCombo.Value) == 0)
            {
                brokenrules.Add(new BrokenRule("", "      •  Company"));
                // When several checks fail, each Focus call replaces the previous one, so the last
                // failing combo ends up focused.
                CompanyultraCombo.Focus();
            }

            // Validate the Company input
            string selectedCompany = CompanyultraCombo.Text?.Trim();
            // The check matches the displayed text against company names, so typed text that names
            // no listed company is rejected even when the combo value is set.
            if (!string.IsNullOrEmpty(selectedCompany) && selectedCompany != "0")
            {
                bool companyExists = CompanyNamesManager.GetList().Any(x => x.mName == selectedCompany);
                if (!companyExists)
                {
                    brokenrules.Add(new BrokenRule("", "      •  Company does not exist."));
                    CompanyultraCombo.Focus();
                }
            }

            // Validate the Customer input
            string selectedCustomer = CustomerultraCombo.Text?.Trim();
            if (!string.IsNullOrEmpty(selectedCustomer) && selectedCustomer != "0")
            {
                // Customer names must match exactly after trimming; a case difference counts as
                // not existing.
                bool customerExists = CustomerManager.GetList().Any(x => x.mName == selectedCustomer);
                if (!customerExists)
                {
                    brokenrules.Add(new BrokenRule("", "      •  Customer does not exist."));
                    CustomerultraCombo.Focus();
                }
            }
            // This check runs before the broken-rule list is shown, so a missing active ACR series
            // is reported alone and hides any field errors.
            if (BIRPrefixNoManager.GetList().Where(x => x.mModulePrefix == "ACR" && x.mState == true && x.mDocType == true).Count() == 0)
            {
                MessageUtil.Message("Set first the series of ACR in BIR Prefix No Module. Thank you");
                return 0;
            }
            if (brokenrules.Count > 0)
            {
                ValidationListForm vlf = new ValidationListForm();
                vlf.mBrokenRules = brokenrules;
                vlf.ShowDialog();
                return 0;
            }
            #endregion

            // Only new records ask for confirmation; saving an existing one goes ahead without a
            // prompt.
            if (int.Parse(Idlabel.Text) == 0)
            { if (Vellaza.Pelnonix.Utilities.MessageUtil.TransactionMessageQuestion("this acknowledgement receipt") == false)
                { return 0; } }

            return SaveAcknowledgementReceipt();
        }
        /// <summary>
        /// The edit is discarded only when the user confirms; otherwise the form keeps its
        /// contents.
        /// </summary>
        public void CancelTransaction()
        {
            if (MessageUtil.AskCancelEdit())
                this.EndEditing();
        }
        /// <summary>
        /// Does not remove the record: it marks the receipt cancelled with user, server time and
        /// remarks, then reloads the list. The checks run in order, so an already cancelled record
        /// is reported before its checking or approval state is looked at.
        /// </summary>
        public void DeleteRecords()
        {
            if (!allow_delete)
            {
                MessageUtil.NotAllowedDeleteAccess();
            }
            else
            {
                // The record is fetched fresh by _mId, so the cancel state comes from storage and
                // not from the form fields.
                Vellaza.Solrenex.BusinessEntities.AcknowledgementReceipt ar = AcknowledgementReceiptManager.GetItem(_mId);

                if (!string.IsNullOrEmpty(ar.mCancelledBy))
                {
                    MessageUtil.Message("You are not allowed to cancel this record because it's already cancelled.");
                }
                else if (ar.mCheckedById == 0)
                {
                    MessageUtil.Message(ar.mNumber + " cannot be cancelled as it is still in the checking" +
                        " stage and can be modified.");
                }
                else if (ar.mApprovedById == 0)
                {
                    MessageUtil.Message(ar.mNumber + " cannot be cancelled as it is still in the approval" +
                        " stage and can be modified.");
                }

                else if (ultraGrid1.ActiveRow != null &&
                    ultraGrid1.ActiveRow.Cells["mNumber"].Appearance.BackColor ==
                    Color.SteelBlue
                    )
                {
                    MessageUtil.Message(ar.mNumber + " cannot be cancelled as it has already been journalized.");

                }

                else if (ar.mApprovedById > 0 && MessageUtil.MessageQuestion(
                    "Do you want to proceed with cancelling " + ar.mNumber + "?"))
                {
                    RemarksCancelled rc = new RemarksCancelled();
                    rc.ShowDialog();

                    // Closing the remarks dialog without confirming leaves the record untouched.
                    if (!rc.m_Confirm) return;

                    ar.mCancelledBy = Vellaza.Pelnonix.Utilities.SessionUtil.user_full_name;
                    // The server clock is used so the cancellation time does not depend on the
                    // client machine's clock.
                    ar.mCancelledDate = UserManager.GetServerDateTime();
                    ar.mCancelledRemarks = rc.mMessage;
                    ar.mUserFullName = Vellaza.Pelnonix.Utilities.SessionUtil.user_name;
                    ar.mUserId = Vellaza.Pelnonix.Utilities.SessionUtil.mUser.mId;
                    AcknowledgementReceiptManager.Save(ar);
                    // Reloading repaints the grid, so the row shows its cancelled colour.
                    LoadAcknowledgementReceipt();
                }

            }
        }
        /// <summary>
        /// Prints lastrecordId when it is set and _mId otherwise, then clears lastrecordId so the
        /// next print falls back to the current record.
        /// </summary>
        public void PrintRecords()
        {
            if (!allow_print)
            {
                MessageUtil.NotAllowedPrintAccess();
            }
            else
            {
                int row_id = 0;

                if (lastrecordId > 0)
                    row_id = lastrecordId;
                else
                    row_id = _mId;

                Viewer o = new Viewer();
                o.mId = row_id;
                o.m_RowId = _mId;
                o.mIsShootable = true;
                o.m_TableId = (int)Vellaza.Solrenex.BusinessEntities.Modules.AcknowledgementReceipt;
                o.ShowDialog();

                lastrecordId = 0;
            }
        }
        private void ultraGrid1_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            ThemeUtil.UltraGridThemeColor(sender, e);
        }
        /// <summary>
        /// In lookup mode (mFromAcknowledgementReceipt) the record is handed back through
        /// mAcknowledgementReceipt and the form closes. Otherwise the user's role and the row
        /// colour decide how the editor opens. The admin test comes first, so a user flagged both
        /// admin and superadmin takes the admin path.
        /// </summary>
        private void ultraGrid1_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            if (e.Row.Index == -1) return;

            // The record is loaded by _mId, while the closed and posted flags below come from the
            // active grid row's colour.
            Vellaza.Solrenex.BusinessEntities.AcknowledgementReceipt ar = AcknowledgementReceiptManager.GetItem(_mId);
            LoginCredentials lf = new LoginCredentials();
            User var = UserManager.GetItem(SessionUtil.mUser.mId);
            if (mFromAcknowledgementReceipt)
            {
                mAcknowledgementReceipt = ar;
                this.Close();
            }
            else
            {
                bool isAdmin = var.mCheckIfAdmin; bool isSuperadmin = var.mCheckIfSuperadmin;
                // SteelBlue marks a closed or journalized row and ForestGreen a posted one. With
                // no active row, both flags are false.
                bool isClosedTransaction = ultraGrid1.ActiveRow != null &&
                        ultraGrid1.ActiveRow.Cells["mNumber"].Appearance.BackColor == Color.SteelBlue;
                bool isPostedTransaction = ultraGrid1.ActiveRow != null &&
                        ultraGrid1.ActiveRow.Cells["mNumber"].Appearance.BackColor == Color.ForestGreen;
                bool isCancelledTransaction = !string.IsNullOrEmpty(ar.mCancelledBy);

                if (isAdmin)
                {
                    // Admins can view closed or cancelled receipts but get the panel with its
                    // controls disabled.
                    if (isClosedTransaction || isCancelledTransaction)
                    {
                        LoadFormControlsFromAcknowledgementReceipt(ar);
                        ControlUtil.ExpandPanel(splitContainer1);
                        ControlUtil.DisableControlContent(splitContainer1.Panel2, true);
                    }
                    else if (isPostedTransaction && !isCancelledTransaction)
                    {
                        lf.FormClosing += new FormClosingEventHandler(CredentialsConfirmation_FormClosing);
                        lf.ShowDialog();
                        ControlUtil.DisableControlContent(splitContainer1.Panel2, false);
                    }
                    else
                    {
                        LoadFormControlsFromAcknowledgementReceipt(ar);
                        ControlUtil.ExpandPanel(splitContainer1);
                        ControlUtil.DisableControlContent(splitContainer1.Panel2, false);
                    }
                }
                else if (isSuperadmin)
                {
                    // Superadmins can edit closed or cancelled receipts, but only after confirming
                    // credentials.
                    if (isClosedTransaction || isCancelledTransaction)
                    {
                        lf.FormClosing += new FormClosingEventHandler(CredentialsConfirmation_FormClosing);
                        lf.ShowDialog();
                        ControlUtil.DisableControlContent(splitContainer1.Panel2, false);
                    }
                    else
                    {
                        LoadFormControlsFromAcknowledgementReceipt(ar);
                        ControlUtil.ExpandPanel(splitContainer1);
                        ControlUtil.DisableControlContent(splitContainer1.Panel2, false);
                    }
                }
                else
                {
                    // Other users are refused outright on cancelled receipts and get read-only
                    // views of closed or posted ones.
                    if(isCancelledTransaction) 
                    {
                        MessageUtil.Message("You are not allowed to edit this record because it's already cancelled.");
                        return;
                    }

                    if (isClosedTransaction || isCancelledTransaction || isPostedTransaction)
                    {
                        LoadFormControlsFromAcknowledgementReceipt(ar);
                        ControlUtil.ExpandPanel(splitContainer1);
                        ControlUtil.DisableControlContent(splitContainer1.Panel2, true);
                    }
                    else
                    {
                        LoadFormControlsFromAcknowledgementReceipt(ar);
                        ControlUtil.ExpandPanel(splitContainer1);
                        ControlUtil.DisableControlContent(splitContainer1.Panel2, false);
                    }
                }
            }
        }
        /// <summary>
        /// Runs as the credential dialog closes. On confirmation it loads the record by _mId into
        /// the editor and expands the panel; on refusal the editor is left as it was.
        /// </summary>
        private void CredentialsConfirmation_FormClosing(object sender, FormClosingEventArgs e)
        {
            LoginCredentials lf = (LoginCredentials)sender;

            if (lf.m_Confirm)
            {
                Vellaza.Solrenex.BusinessEntities.AcknowledgementReceipt ar = AcknowledgementReceiptManager.GetItem(_mId);
                LoadFormControlsFromAcknowledgementReceipt(ar);
                ControlUtil.ExpandPanel(splitContainer1);
            }
        }
        /// <summary>
        /// The grid's own delete is always cancelled; with delete rights, the request goes to
        /// DeleteRecords, which cancels the receipt instead of deleting the row.
        /// </summary>
        private void ultraGrid1_BeforeRowsDeleted(object sender, BeforeRowsDeletedEventArgs e)
        {
            // Delete action in grid deactivated
            if (!allow_delete)
                MessageUtil.NotAllowedDeleteAccess();
            else
                DeleteRecords();
            e.Cancel = true;
        }
        /// <summary>
        /// Each test overwrites the colour set by the ones before it, so later states win. A
        /// cancelled receipt ends OrangeRed even if checked and approved. Prepared-only is White,
        /// checked-not-approved is Orange, and checked-and-approved is ForestGreen. A row with an
        /// approver but no checker matches none of the tests.
        /// </summary>
        private void ultraGrid1_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            Vellaza.Solrenex.BusinessEntities.AcknowledgementReceipt ar = (Vellaza.Solrenex.BusinessEntities.AcknowledgementReceipt)e.Row.ListObject;
            if (ar.mPreparedById > 0 && ar.mCheckedById == 0 && ar.mApprovedById == 0)
            {   
                e.Row.Cells["mNumber"].Appearance.BackColor = Color.White;
                e.Row.Cells["mNumber"].Appearance.ForeColor = Color.Black;
            }

            if (ar.mApprovedById == 0 && ar.mCheckedById != 0)
            {
                e.Row.Cells["mNumber"].Appearance.BackColor = Color.Orange;
                e.Row.Cells["mNumber"].Appearance.ForeColor = Color.White;
            }

            if (ar.mCheckedById > 0 && ar.mApprovedById > 0 && string.IsNullOrEmpty(ar.mCancelledBy))
            {
                e.Row.Cells["mNumber"].Appearance.BackColor = Color.ForestGreen;
                e.Row.Cells["mNumber"].Appearance.ForeColor = Color.White;
            }

            if (!string.IsNullOrEmpty(ar.mCancelledBy))
            {
                e.Row.Cells["mNumber"].Appearance.BackColor = Color.OrangeRed;
                e.Row.Cells["mNumber"].Appearance.ForeColor = Color.White;
            }

        }
        /// <summary>
        /// Opening the editor needs the insert right for a new record (Idlabel "0") and the update
        /// right for an existing one; without it the click does nothing.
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
        /// <summary>
        /// UserValidate fills every allow_* flag by reference for this module, so it has to run
        /// before the permission checks below.
        /// </summary>
        private void Default_Load(object sender, EventArgs e)
        {
            SessionUtil.UserValidate(ref allow_select, ref allow_insert, ref allow_update, ref allow_delete, ref allow_print, ref allow_approved,
                 ref allow_checked, ref allow_noted, ref allow_prepared, ref allow_received, (int)Vellaza.Solrenex.BusinessEntities.Modules.AcknowledgementReceipt);

            EndEditing();
            ThemeUtil.Controls(splitContainer1.Panel2);
            ThemeUtil.PrimaryCustomButtonColorTheme(this.searchbutton);
            ThemeUtil.TertiaryCustomButtonColorTheme(this.customButton1);
            ControlUtil.TextBoxEnterLeaveEventHandler(splitContainer1.Panel2);



            // Sets the filter range to the current month: day 1 becomes the start, and adding a
            // month then subtracting a day gives the month's last day, for example the 30th in a
            // 30-day month.
            DateTime now = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            DateTime Lastday = now.AddMonths(1).AddDays(-1);
            dateTimePicker1.Value = now;
            dateTimePicker2.Value = Lastday;

            // When the form was opened from a server notification, the notified transaction opens
            // before the list loads.
            if (mICRUDToServerNotification)
            {
                RefreshTransaction(mICRUDToServerTransactionIdNotification);
            }
            LoadAcknowledgementReceipt();
            // The PostcheckBox follows the delete permission.
            this.PostcheckBox.Enabled = allow_delete;
        }
        /// <summary>
        /// Stores the id and sets the notification flag, then applies the same role-and-colour
        /// rules as a double-click, but for transaction_id. After a confirmed credential dialog,
        /// the closing handler loads the _mId record, and this method then loads ar again. The form
        /// therefore ends up showing the transaction_id record.
        /// </summary>
        public void RefreshTransaction(int transaction_id)
        {
            mICRUDToServerTransactionIdNotification = transaction_id;
            mICRUDToServerNotification = true;

            Vellaza.Solrenex.BusinessEntities.AcknowledgementReceipt ar = AcknowledgementReceiptManager.GetItem(transaction_id);
            LoginCredentials lf = new LoginCredentials();
            User var = UserManager.GetItem(SessionUtil.mUser.mId);
            bool isAdmin = var.mCheckIfAdmin; bool isSuperadmin = var.mCheckIfSuperadmin;
            bool isClosedTransaction = ultraGrid1.ActiveRow != null &&
                        ultraGrid1.ActiveRow.Cells["mNumber"].Appearance.BackColor == Color.SteelBlue;
            bool isPostedTransaction = ultraGrid1.ActiveRow != null &&
                        ultraGrid1.ActiveRow.Cells["mNumber"].Appearance.BackColor == Color.ForestGreen;
            bool isCancelledTransaction = !string.IsNullOrEmpty(ar.mCancelledBy);

            if (isAdmin)
            {
                if (isClosedTransaction || isCancelledTransaction)
                {
                    LoadFormControlsFromAcknowledgementReceipt(ar);
                    ControlUtil.ExpandPanel(splitContainer1);
                    ControlUtil.DisableControlContent(splitContainer1.Panel2, true);
                }
                else if (isPostedTransaction && !isCancelledTransaction)
                {
                    lf.FormClosing += new FormClosingEventHandler(CredentialsConfirmation_FormClosing);
                    lf.ShowDialog();
                    if (lf.m_Confirm)
                    {
                        LoadFormControlsFromAcknowledgementReceipt(ar);
                        ControlUtil.DisableControlContent(splitContainer1.Panel2, false);
                    }
                }
                else
                {
                    LoadFormControlsFromAcknowledgementReceipt(ar);
                    ControlUtil.ExpandPanel(splitContainer1);
                    ControlUtil.DisableControlContent(splitContainer1.Panel2, false);
                }
            }
            else if (isSuperadmin)
            {
                // Superadmins reach closed or cancelled receipts only through the credential
                // dialog; the panel is expanded by the closing handler, not here.
                if (isClosedTransaction || isCancelledTransaction)
                {
                    lf.FormClosing += new FormClosingEventHandler(CredentialsConfirmation_FormClosing);
                    lf.ShowDialog();
                    if (lf.m_Confirm)
                    {
                        LoadFormControlsFromAcknowledgementReceipt(ar);
                        ControlUtil.DisableControlContent(splitContainer1.Panel2, false);
                    }
                }
                else
                {
                    LoadFormControlsFromAcknowledgementReceipt(ar);
                    ControlUtil.ExpandPanel(splitContainer1);
                    ControlUtil.DisableControlContent(splitContainer1.Panel2, false);
                }
            }
            else
            {
                if (isCancelledTransaction)
                {
                    MessageUtil.Message("You are not allowed to edit this record because it's already cancelled.");
                }
                else if (isClosedTransaction || isCancelledTransaction || isPostedTransaction)
                {
                    LoadFormControlsFromAcknowledgementReceipt(ar);
                    ControlUtil.ExpandPanel(splitContainer1);
                    ControlUtil.DisableControlContent(splitContainer1.Panel2, true);
                }
                else
                {
                    LoadFormControlsFromAcknowledgementReceipt(ar);
                    ControlUtil.ExpandPanel(splitContainer1);
                    ControlUtil.DisableControlContent(splitContainer1.Panel2, false);
                }
            }

        }
        /// <summary>
        /// Reloads the company, payment type, bank branch and customer combos.
        /// </summary>
        public void RefreshAllSelection()
        {
            Vellaza.Pelnonix.Utilities.UltraComboUtil.CompanyNames(CompanyultraCombo);
            Vellaza.Pelnonix.Utilities.UltraComboUtil.PaymentType(ModeOfPaymentultraCombo);
            Vellaza.Pelnonix.Utilities.UltraComboUtil.BankBranch(BankultraCombo);
            UltraComboUtil.Customer(CustomerultraCombo);
        }
        private void button1_Click(object sender, EventArgs e)
        {
            LoadAcknowledgementReceipt();
        }
        /// <summary>
        /// Without the checked right, only a sign-in prompt message is shown. Admins and
        /// superadmins sign as themselves and save at once. Other users confirm through
        /// LoginCredentials, and Credentials_FormClosing then fills in the confirming user.
        /// </summary>
        private void CheckedpictureBox_Click(object sender, EventArgs e)
        {
            User us = UserManager.GetItem(SessionUtil.mUser.mId);
            if (!allow_checked)
            {
                MessageUtil.CredentialLoginSign(this.AcknowledgementReceiptNotextBox.Text, "check");
            }
            else
            {
                if (!String.IsNullOrEmpty(CheckedBytextBox.Text))
                { MessageUtil.Message(this.AcknowledgementReceiptNotextBox.Text + " is already checked by: " + CheckedBytextBox.Text); }
                else
                {
                    // clickedTextBox tells Credentials_FormClosing which sign-off, checked or
                    // approved, the dialog is for.
                    clickedTextBox = CheckedBytextBox;
                    if (us.mCheckIfAdmin == true || us.mCheckIfSuperadmin == true)
                    {
                        CheckedBytextBox.Text = SessionUtil.mUser.mUsername.ToString();
                        CheckedByIdlabel.Text = SessionUtil.mUser.mId.ToString();
                        MessageUtil.TransactChecked(this.AcknowledgementReceiptNotextBox.Text);
                        // SaveRecords can still stop at validation; the signer fields then stay
                        // filled in on the form.
                        this.SaveRecords();
                    }
                    else
                    {
                        LoginCredentials lf = new LoginCredentials();
                        lf.FormClosing += new FormClosingEventHandler(Credentials_FormClosing);
                        lf.ShowDialog();
                    }
                }
            }
        }
        /// <summary>
        /// Copies the confirmed user's name and id into whichever sign-off clickedTextBox points
        /// to, then saves. An unconfirmed dialog changes nothing.
        /// </summary>
        private void Credentials_FormClosing(object sender, FormClosingEventArgs e)
        {
            LoginCredentials lf = (LoginCredentials)sender;

            if (lf.m_Confirm == true && clickedTextBox == ApprovedBytextBox)
            {
                ApprovedBytextBox.Text = lf.mUserName;
                ApprovedByIdlabel.Text = lf.mUserId.ToString();
                MessageUtil.TransactApproved(this.AcknowledgementReceiptNotextBox.Text);
                this.SaveRecords();
            }
            else if (lf.m_Confirm == true && clickedTextBox == CheckedBytextBox)
            {
                CheckedBytextBox.Text = lf.mUserName;
                CheckedByIdlabel.Text = lf.mUserId.ToString();
                MessageUtil.TransactChecked(this.AcknowledgementReceiptNotextBox.Text);
                this.SaveRecords();
            }
        }
        /// <summary>
        /// Works like the checked button, but a receipt must already carry a checker before it can
        /// be approved.
        /// </summary>
        private void ApprovedpictureBox_Click(object sender, EventArgs e)
        {
            User us = UserManager.GetItem(SessionUtil.mUser.mId);
            if (!allow_approved)
            {
                MessageUtil.CredentialLoginSign(this.AcknowledgementReceiptNotextBox.Text, "approved");
            }
            else
            {
                if (!String.IsNullOrEmpty(ApprovedBytextBox.Text))
                { MessageUtil.Message(this.AcknowledgementReceiptNotextBox.Text + " is already approved by: " + ApprovedBytextBox.Text); }

                else if (string.IsNullOrEmpty(CheckedBytextBox.Text))
                { MessageUtil.Message("Cannot approved this transaction. \n Check the transaction first."); }

                else
                {
                    clickedTextBox = ApprovedBytextBox;
                    if (us.mCheckIfAdmin == true || us.mCheckIfSuperadmin == true)
                    {
                        ApprovedBytextBox.Text = SessionUtil.mUser.mUsername.ToString();
                        ApprovedByIdlabel.Text = SessionUtil.mUser.mId.ToString();
                        MessageUtil.TransactApproved(this.AcknowledgementReceiptNotextBox.Text);
                        this.SaveRecords();
                    }
                    else
                    {
                        LoginCredentials lf = new LoginCredentials();
                        lf.FormClosing += new FormClosingEventHandler(Credentials_FormClosing);
                        lf.ShowDialog();
                    }
                }
            }
        }
        /// <summary>
        /// Reacts only to body cells in the mSiOrNo column; header clicks have negative indices and
        /// are skipped. It parses the row's mAccountsReceivableId.
        /// </summary>
        private void ItemsdataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                if (ItemsdataGridView.Columns[e.ColumnIndex].Name == "mSiOrNo")
                {
                    DataGridViewRow row = ItemsdataGridView.Rows[e.RowIndex];
                    string accountsReceivableId = row.Cells["mAccountsReceivableId"].Value.ToString();

                    if (int.TryParse(accountsReceivableId, out int arId))
                    {
                        AcknowledgementReceiptDetailCriteria Criteria = new AcknowledgementReceiptDetailCriteria();
                        Criteria.mAccountsReceivableId = arId;


                    }
                }
            }
        }
        /// <summary>
        /// Publishes the count to the session with thousands separators, for example 12345 becomes
        /// "12,345" in a culture that groups with commas.
        /// </summary>
        public void UpdateRowCount(int rowCount)
        {
            Vellaza.Pelnonix.Utilities.SessionUtil.mDatarowsCount = rowCount.ToString("N0");
        }
        /// <summary>
        /// Each grid's Enter handler reports its own row count, so the shared count follows
        /// whichever grid has focus.
        /// </summary>
        private void DataTable_EnterFocused(object sender, EventArgs e)
        {
            UpdateRowCount(this.ultraGrid1.Rows.Count);
        }
        private void ItemsdataGridView_Enter(object sender, EventArgs e)
        {
            UpdateRowCount(this.ItemsdataGridView.Rows.Count);
        }
        private void ARItemDetailsdataGridView_Enter(object sender, EventArgs e)
        {
            UpdateRowCount(this.ARItemDetailsdataGridView.Rows.Count);
        }
        /// <summary>
        /// Starts a new receipt from accounts receivable: it clears the editor, opens the panel,
        /// and shows BrowseAccountsReceivable in picker mode with panel1 hidden.
        /// BrowseAccountsReceivable_FormClosing runs when that dialog closes.
        /// </summary>
        private void customButton1_Click(object sender, EventArgs e)
        {
            if (!allow_insert)
            {
                MessageUtil.NotAllowedInsertAccess();
            }
            else
            {

                this.EndEditing();
                ControlUtil.ExpandPanel(splitContainer1);
                BrowseAccountsReceivable bar = new BrowseAccountsReceivable();
                bar.mFromAcknowledgementReceipt = true;
                bar.panel1.Visible = false;
                // Attach event handler
                bar.FormClosing += new FormClosingEventHandler(BrowseAccountsReceivable_FormClosing);
                bar.ShowDialog();

            }
        }
        /// <summary>
        /// Recomputes the row balance after the amount paid changes: invoice amount minus amount
        /// paid minus EWT. For example, 1000 invoiced, 600 paid and 50 EWT gives a balance of 350.
        /// </summary>
        private void ItemsdataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Edits outside the column range end here before any column lookup.
            if (e.ColumnIndex < 0 || e.ColumnIndex >= ItemsdataGridView.Columns.Count)
            {
                return;
            }

            if (e.ColumnIndex == ItemsdataGridView.Columns["mAmountPaid"].Index && !(e.RowIndex < 0))
            {
                if (!ItemsdataGridView.Columns.Contains("mInvoiceAmount") || !ItemsdataGridView.Columns.Contains("mBalance"))
                {
                    MessageUtil.Message("Required columns are missing.");
                    return;
                }

                if (e.RowIndex >= ItemsdataGridView.Rows.Count)
                {
                    MessageUtil.Message("Invalid row index.");
                    return;
                }

                DataGridViewRow rows = ItemsdataGridView.Rows[e.RowIndex];
                DataGridViewCell totalAmount = rows.Cells["mInvoiceAmount"];
                DataGridViewCell enteredAmount = rows.Cells["mAmountPaid"];
                DataGridViewCell ewtAmount = rows.Cells["mEwtAmount"];
                DataGridViewCell balance = rows.Cells["mBalance"];

                if (totalAmount == null || enteredAmount == null || balance == null || ewtAmount == null)
                {
                    MessageUtil.Message("One or more cells are null.");
                    return;
                }

                // ewtValue starts at 0 so a missing EWT cell subtracts nothing. TryParse also
                // leaves it 0 when the text does not parse.
                decimal totalAmountValue, enteredAmountValue, ewtValue = 0;

                bool isTotalParsed = decimal.TryParse(totalAmount.Value?.ToString(), out totalAmountValue);
                bool isEnteredParsed = decimal.TryParse(enteredAmount.Value?.ToString(), out enteredAmountValue);

                if (isTotalParsed && isEnteredParsed)
                {
                    if (ewtAmount.Value != null) { decimal.TryParse(ewtAmount.Value.ToString(), out ewtValue); }
                    // An overpayment is clamped back to the invoice amount, and the balance is not
                    // recomputed on that path. For example, entering 1200 against 1000 resets the
                    // cell to 1000.
                    if (enteredAmountValue > totalAmountValue)
                    {
                        MessageUtil.Message("Amount Paid cannot be greater than the total amount.");
                        ItemsdataGridView.Rows[e.RowIndex].Cells["mAmountPaid"].Value = totalAmountValue;
                    }
                    else
                    {
                        decimal newBalance = totalAmountValue - enteredAmountValue - ewtValue;

                        balance.Value = newBalance;
                    }
                }
                else
                {
                    // Both the invoice amount and the amount paid must parse; otherwise the
                    // balance keeps its old value.
                    MessageUtil.Message("Invalid decimal values in Amount Paid.");
                }
            }
        }
    }
}
