/*
 * Saves, cancels and prints service invoices, colors the invoice list by workflow stage, and opens
 * a chosen invoice in the edit panel based on the user's role and the invoice's state.
 * InitializeRow writes a status color into each row's mNumber cell, and DoubleClickRow and
 * DeleteRecords later read that color back, so the color rules and those checks must change
 * together. _mId identifies the current invoice, and Idlabel.Text holds "0" for a new one.
 * CellEndEdit and CalculateDiscount use the same line-amount formula, and each is followed by a
 * totals recalculation.
 */
using System;
using Vellaza.Pelnonix.PluginInterface;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Bll;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Dal;
using Vellaza.Solrenex.Utilities;
using Vellaza.Solrenex.Dal;
using Vellaza.Pelnonix.Utilities;
using Vellaza.Pelnonix.Utilities.CustomControls;
using Vellaza.Solrenex.Validation;
using Vellaza.Pelnonix.Bll;
using MessageUtil = Vellaza.Solrenex.Utilities.MessageUtil;
using SessionUtil = Vellaza.Solrenex.Utilities.SessionUtil;
using ControlUtil = Vellaza.Solrenex.Utilities.ControlUtil;
using ThemeUtil = Vellaza.Solrenex.Utilities.ThemeUtil;
using UltraComboUtil = Vellaza.Pelnonix.Utilities.UltraComboUtil;

namespace Vellaza.Solrenex.Sales.ServiceInvoice
{
    public partial class Default : Form, ICRUD, IComboSelection, IRowCountUpdater
    {
        /// <summary>
        /// Returns 0 when nothing is saved: no update access, failed validation, no active SI
        /// series, or a declined confirmation. Otherwise it returns whatever SaveServiceInvoice
        /// returns. The checks run in that order, so the validation dialog appears before the
        /// series check, and the confirmation is asked only at the end.
        /// </summary>
        public int SaveRecords()
        {
            int ret_val;
            // A positive id means an existing invoice, which needs update rights; new invoices (id
            // 0) skip this check.
            if (Convert.ToInt32(Idlabel.Text) > 0 && !allow_update)
            {
                MessageUtil.NotAllowedUpdateAccess();
                ret_val = 0;
            }
            else
            {
                BrokenRulesCollection lBrokenRulesCollection = new BrokenRulesCollection();
                // The grid's DataSource is cast directly, so the grid must be bound to a
                // ServiceInvoiceDetailCollection before saving.
                ServiceInvoiceDetailCollection lServiceInvoiceDetailCollection =
                            (ServiceInvoiceDetailCollection)ItemsdataGridView.DataSource;
                if (ItemsdataGridView.RowCount == 0) lBrokenRulesCollection.Add(new BrokenRule(string.Empty, "      •  Items"));
                // Any detail line with a zero gross amount fails validation. The loop below moves
                // the grid's current cell to the first such row and scrolls it into view.
                if (lServiceInvoiceDetailCollection.Where(x => x.mGrossAmount == 0.00M).Count() > 0)
                {
                    lBrokenRulesCollection.Add(new BrokenRule(string.Empty, "      •  Gross Amount"));
                    foreach (DataGridViewRow row in ItemsdataGridView.Rows)
                    {
                        // The placeholder new row has no bound detail and is skipped.
                        if (!row.IsNewRow)
                        {
                            if (Convert.ToDecimal(row.Cells["mGrossAmount"].Value) == 0.00M)
                            {
                                ItemsdataGridView.CurrentCell = row.Cells["mGrossAmount"];
                                ItemsdataGridView.FirstDisplayedScrollingRowIndex = row.Index;
                                break;
                            }
                        }
                    }
                }
                // Focus moves here after the grid's current cell was set, so when both the company
                // and a gross amount fail, the company combo ends up focused.
                if (Convert.ToInt32(CompanyultraCombo.Value) == 0)
                {
                    lBrokenRulesCollection.Add(new BrokenRule(string.Empty, "      •  Company"));
                    CompanyultraCombo.Focus();
                }
                // All collected rules are shown together in one dialog rather than stopping at the
                // first failure.
                if (lBrokenRulesCollection.Count > 0)
                {
                    ValidationListForm ValidationListForm = new ValidationListForm();
                    ValidationListForm.mBrokenRules = lBrokenRulesCollection;
                    ValidationListForm.ShowDialog();
                    ret_val = 0;
                }
                else if (BIRPrefixNoManager.GetList().Where(x => x.mModulePrefix == "SI" && x.mState && x.mDocType).Count() == 0)
                {
                    MessageUtil.Message("Set first the series of SI in BIR Prefix No Module. Thank you");
                    ret_val = 0;
                }
                else if (Int32.Parse(Idlabel.Text) == 0 && !Vellaza.Pelnonix.Utilities.MessageUtil.TransactionMessageQuestion("this service invoice"))
                {
                    ret_val = 0;
                }
                else ret_val = SaveServiceInvoice();
            }
            return ret_val;  
        }

        /// <summary>
        /// EndEditing runs only when the user confirms abandoning the edit.
        /// </summary>
        public void CancelTransaction()
        {
            if (MessageUtil.AskCancelEdit()) EndEditing();
        }

        /// <summary>
        /// Cancels rather than deletes: the invoice identified by _mId is stamped with cancel
        /// details and saved again. It is refused if it is already cancelled, not yet checked, or
        /// not yet approved. It is also refused if the grid's active row shows the SteelBlue color
        /// that InitializeRow gives to ids from GetProcessedInARIds.
        /// </summary>
        public void DeleteRecords()
        {
            if (!allow_delete)
            {
                MessageUtil.NotAllowedDeleteAccess();
                return;
            }
            // The invoice is re-read by _mId so the checks below use stored values, not what the
            // edit panel shows.
            BusinessEntities.ServiceInvoice lServiceInvoice = ServiceInvoiceManager.GetItem(_mId);
            if (!string.IsNullOrEmpty(lServiceInvoice.mCancelledBy))
            {
                MessageUtil.Message("You are not allowed to cancel this record because it's already cancelled.");
                return;
            }
            if (lServiceInvoice.mCheckedById == 0)
            {
                MessageUtil.Message(string.Format("{0} cannot be cancelled as it is still in the checking stage and can be modified.", lServiceInvoice.mNumber));
                return;
            }
            if (lServiceInvoice.mApprovedById == 0)
            {
                MessageUtil.Message(string.Format("{0} cannot be cancelled as it is still in the approval stage and can be modified.", lServiceInvoice.mNumber));
                return;
            }
            // This test reads the active row's color, not the fetched invoice, so it depends on
            // InitializeRow having run for that row; with no active row the test is skipped.
            UltraGridRow activerow = ultraGrid1.ActiveRow;
            if (activerow != null) 
            {
                if (activerow.Cells["mNumber"].Appearance.BackColor == Color.SteelBlue)
                {
                    MessageUtil.Message(string.Format("{0} cannot be cancelled as it has already been journalized.", lServiceInvoice.mNumber));
                    return;
                }
            }
            // Both zero-id cases have already returned, so any positive approver id reaches the
            // confirmation.
            if (lServiceInvoice.mApprovedById > 0)
            {
                if (MessageUtil.MessageQuestion(string.Format("Do you want to proceed with cancelling {0}?", lServiceInvoice.mNumber)))
                {
                    RemarksCancelled lRemarksCancelled = new RemarksCancelled();
                    lRemarksCancelled.ShowDialog();
                    // Nothing changes if the remarks dialog closes without confirming.
                    if (!lRemarksCancelled.m_Confirm) return;
                    lServiceInvoice.mCancelledBy = Vellaza.Pelnonix.Utilities.SessionUtil.user_full_name;
                    // The cancel date comes from the server clock via UserManager, not the local
                    // machine.
                    lServiceInvoice.mCancelledDate = UserManager.GetServerDateTime();
                    lServiceInvoice.mCancelledRemarks = lRemarksCancelled.mMessage;
                    lServiceInvoice.mUserFullName = Vellaza.Pelnonix.Utilities.SessionUtil.user_name;
                    lServiceInvoice.mUserId = Vellaza.Pelnonix.Utilities.SessionUtil.mUser.mId;
                    ServiceInvoiceManager.Save(lServiceInvoice);
                    // Reloading the list lets InitializeRow repaint this row in OrangeRed.
                    LoadServiceInvoice();
                }
            }
        }

        public void PrintRecords()
        {
            if (!allow_print)
            {
                MessageUtil.NotAllowedPrintAccess();
                return;
            }
            Viewer viewer = new Viewer();
            // The viewer opens the last saved id when one is set, otherwise the current _mId.
            viewer.mId = lastrecordId > 0 ? lastrecordId : _mId;
            viewer.m_RowId = _mId;
            viewer.m_TableId = (int)Vellaza.Solrenex.BusinessEntities.Modules.ServiceInvoice;
            viewer.mIsShootable = true;
            viewer.ShowDialog();

            // Cleared after the viewer closes so the next print falls back to _mId.
            lastrecordId = 0;
        }

        private void ultraGrid1_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            ThemeUtil.UltraGridThemeColor(sender, e);
        }

        /// <summary>
        /// When the form was opened as a picker (mFromServiceInvoice), the invoice is handed back
        /// through mServiceInvoice and the form closes. Otherwise the invoice for _mId, not
        /// necessarily e.Row, is loaded. The user's admin flags and the active row's color then
        /// decide between a read-only view, an editable view, a credentials prompt, or a refusal.
        /// </summary>
        private void ultraGrid1_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            if (e.Row.Index == -1) return;
            BusinessEntities.ServiceInvoice lServiceInvoice = ServiceInvoiceManager.GetItem(_mId);
            LoginCredentials lCredentialsConfirmation = new LoginCredentials();
            Vellaza.Pelnonix.BusinessEntities.User user = UserManager.GetItem(SessionUtil.mUser.mId);
            if (mFromServiceInvoice)
            {
                mServiceInvoice = lServiceInvoice;
                Close();
            }
            else
            {
                bool checkifadmin = user.mCheckIfAdmin;
                bool checkifsuperadmin = user.mCheckIfSuperadmin;
                // Status is read from the colors InitializeRow set. Because SteelBlue is applied
                // last there, an invoice listed by GetProcessedInARIds counts as received even
                // when it is also approved.
                bool isreceived = ultraGrid1.ActiveRow != null ? ultraGrid1.ActiveRow.Cells["mNumber"].Appearance.BackColor == Color.SteelBlue : false;
                bool iscomplete = ultraGrid1.ActiveRow != null ? ultraGrid1.ActiveRow.Cells["mNumber"].Appearance.BackColor == Color.ForestGreen : false;
                bool iscancelled = !string.IsNullOrEmpty(lServiceInvoice.mCancelledBy);
                // Admin is tested before superadmin, so a user with both flags takes the admin
                // branches.
                if (checkifadmin)
                {
                    if (isreceived || iscancelled)
                    {
                        LoadFormControlsFromServiceInvoice(lServiceInvoice);
                        ControlUtil.ExpandPanel(splitContainer1);
                        ControlUtil.DisableControlContent(splitContainer1.Panel2, true);
                    }
                    else if (iscomplete && !iscancelled)
                    {
                        // The handler loads and expands the invoice only on confirmation; the
                        // panel content is enabled afterwards either way.
                        lCredentialsConfirmation.FormClosing += CredentialsConfirmation_FormClosing;
                        lCredentialsConfirmation.ShowDialog();
                        ControlUtil.DisableControlContent(splitContainer1.Panel2, false);
                    }
                    else
                    {
                        LoadFormControlsFromServiceInvoice(lServiceInvoice);
                        ControlUtil.ExpandPanel(splitContainer1);
                        ControlUtil.DisableControlContent(splitContainer1.Panel2, false);
                    }
                }
                else if (checkifsuperadmin)
                {
                    if (isreceived || iscancelled)
                    {
                        lCredentialsConfirmation.FormClosing += CredentialsConfirmation_FormClosing;
                        lCredentialsConfirmation.ShowDialog();
                        ControlUtil.DisableControlContent(splitContainer1.Panel2, false);
                    }
                    else
                    {
                        LoadFormControlsFromServiceInvoice(lServiceInvoice);
                        ControlUtil.ExpandPanel(splitContainer1);
                        ControlUtil.DisableControlContent(splitContainer1.Panel2, false);
                    }
                }
                else      
                {
                    // Ordinary users can only view received or completed invoices read-only, and
                    // cannot open cancelled ones at all.
                    if (iscancelled)
                    {
                        MessageUtil.Message("You are not allowed to edit this record because it's already cancelled.");
                    }
                    else if (isreceived || iscancelled || iscomplete)
                    {
                        
                        LoadFormControlsFromServiceInvoice(lServiceInvoice);
                        ControlUtil.ExpandPanel(splitContainer1);
                        ControlUtil.DisableControlContent(splitContainer1.Panel2, true);
                    }
                    else
                    {
                        LoadFormControlsFromServiceInvoice(lServiceInvoice);
                        ControlUtil.ExpandPanel(splitContainer1);
                        ControlUtil.DisableControlContent(splitContainer1.Panel2, false);
                    }
                }
            }

        }

        /// <summary>
        /// Runs while the credentials dialog closes, before the caller's code after ShowDialog. It
        /// reloads the invoice from _mId only when m_Confirm is set.
        /// </summary>
        private void CredentialsConfirmation_FormClosing(object sender, FormClosingEventArgs e)
        {
            LoginCredentials lCredentialsConfirmation = (LoginCredentials)sender;
            if (lCredentialsConfirmation.m_Confirm)
            {
                BusinessEntities.ServiceInvoice lServiceInvoice = ServiceInvoiceManager.GetItem(_mId);
                LoadFormControlsFromServiceInvoice(lServiceInvoice);
                ControlUtil.ExpandPanel(splitContainer1);
            }
        }

        /// <summary>
        /// The grid's own deletion is always cancelled. Deleting a row instead runs the
        /// cancellation flow in DeleteRecords, which removes nothing from the list.
        /// </summary>
        private void ultraGrid1_BeforeRowsDeleted(object sender, BeforeRowsDeletedEventArgs e)
        {
            if (!allow_delete) MessageUtil.NotAllowedDeleteAccess();
            else DeleteRecords();
            e.Cancel = true;
        }

        /// <summary>
        /// Colors the mNumber cell by stage, each later rule overriding the earlier: prepared only
        /// is white, checked but not approved is orange, checked and approved is green, cancelled
        /// is orange-red, and any id in GetProcessedInARIds is steel blue. A row matching none
        /// keeps its existing look. The processed-id list is fetched again for every row
        /// initialized. Example: an invoice with mCheckedById 5 and mApprovedById 7, not cancelled
        /// and present in that list, ends steel blue, not green.
        /// </summary>
        private void ultraGrid1_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            BusinessEntities.ServiceInvoice lServiceInvoice = (BusinessEntities.ServiceInvoice)e.Row.ListObject;
            List<int> lListProcessInAR = ServiceInvoiceDB.GetProcessedInARIds();
            if (lServiceInvoice.mPreparedById > 0 && lServiceInvoice.mCheckedById == 0 && lServiceInvoice.mApprovedById == 0)
            {
                e.Row.Cells["mNumber"].Appearance.BackColor = Color.White;
                e.Row.Cells["mNumber"].Appearance.ForeColor = Color.Black;
            }
            if (lServiceInvoice.mApprovedById == 0 && lServiceInvoice.mCheckedById != 0)
            {
                e.Row.Cells["mNumber"].Appearance.BackColor = Color.Orange;
                e.Row.Cells["mNumber"].Appearance.ForeColor = Color.White;
            }
            if (lServiceInvoice.mCheckedById > 0 && lServiceInvoice.mApprovedById > 0 && string.IsNullOrEmpty(lServiceInvoice.mCancelledBy))
            {
                e.Row.Cells["mNumber"].Appearance.BackColor = Color.ForestGreen;
                e.Row.Cells["mNumber"].Appearance.ForeColor = Color.White;
            }
            if (!string.IsNullOrEmpty(lServiceInvoice.mCancelledBy))
            {
                e.Row.Cells["mNumber"].Appearance.BackColor = Color.OrangeRed;
                e.Row.Cells["mNumber"].Appearance.ForeColor = Color.White;
            }
            if (lListProcessInAR.Contains(lServiceInvoice.mId))
            {
                e.Row.Cells["mNumber"].Appearance.BackColor = Color.SteelBlue;
                e.Row.Cells["mNumber"].Appearance.ForeColor = Color.White;
            }
        }

        /// <summary>
        /// Opening the panel needs insert rights for a new record and update rights for an existing
        /// one; otherwise the click does nothing.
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
            // Permission flags are filled first because later steps, including the Post checkbox
            // and the NewRecord path, read them.
            SessionUtil.UserValidate(ref allow_select, ref allow_insert, ref allow_update, ref allow_delete, ref allow_print, ref allow_approved, ref allow_checked, ref allow_noted, ref allow_prepared, ref allow_received, (short)Vellaza.Solrenex.BusinessEntities.Modules.ServiceInvoice);
            EndEditing();
            ThemeUtil.Controls(splitContainer1.Panel2);
            ThemeUtil.PrimaryCustomButtonColorTheme(searchbutton);
            ThemeUtil.TertiaryCustomButtonColorTheme(browsecustomButton);
            ControlUtil.TextBoxEnterLeaveEventHandler(splitContainer1.Panel2);
            // Defaults the list filter to the current local month. Adding one month to day 1 and
            // subtracting a day lands on the month's last day, so a 30-day month gives day 1 to
            // day 30.
            DateTime firstDayOfTheMonth = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            DateTime lastDayOfTheMonth = firstDayOfTheMonth.AddMonths(1).AddDays(-1);
            dateTimePicker1.Value = firstDayOfTheMonth;
            dateTimePicker2.Value = lastDayOfTheMonth;
            LoadServiceInvoice();
            PostcheckBox.Enabled = allow_delete;//ONLY AUTHORIZED USERS CAN POST
            Fetch_AtCCode();

            // When opened for a new server-side transaction, insert rights are forced on before
            // NewRecord, whatever rights UserValidate returned.
            if (mICRUDToServer)
            {
                allow_insert = true;
                NewRecord();
            }

            // Opens a specific transaction passed in from a notification, after the list has been
            // loaded.
            if (mICRUDToServerNotification)
            {
                RefreshTransaction(mICRUDToServerTransactionIdNotification);
            }
        }

        /// <summary>
        /// Mirrors the DoubleClickRow branches for an invoice given by id. It derives status from
        /// the invoice itself and GetProcessedInARIds instead of grid colors, so it works without a
        /// matching active row. The id and flag are stored on the form before loading.
        /// </summary>
        public void RefreshTransaction(int transaction_id)
        {
            mICRUDToServerTransactionIdNotification = transaction_id;
            mICRUDToServerNotification = true;
            BusinessEntities.ServiceInvoice lServiceInvoice = ServiceInvoiceManager.GetItem(transaction_id);
            LoginCredentials lCredentialsConfirmation = new LoginCredentials();
            Vellaza.Pelnonix.BusinessEntities.User user = UserManager.GetItem(SessionUtil.mUser.mId);
            List<int> lListProcessInAR = ServiceInvoiceDB.GetProcessedInARIds();
            bool checkifadmin = user.mCheckIfAdmin;
            bool checkifsuperadmin = user.mCheckIfSuperadmin;
            bool isreceived = lListProcessInAR.Contains(lServiceInvoice.mId);
            bool iscomplete = lServiceInvoice.mCheckedById > 0 && lServiceInvoice.mApprovedById > 0 && string.IsNullOrEmpty(lServiceInvoice.mCancelledBy);
            bool iscancelled = !string.IsNullOrEmpty(lServiceInvoice.mCancelledBy);
            if (checkifadmin)
            {
                if (isreceived || iscancelled)
                {
                    LoadFormControlsFromServiceInvoice(lServiceInvoice);
                    ControlUtil.ExpandPanel(splitContainer1);
                    ControlUtil.DisableControlContent(splitContainer1.Panel2, true);
                }
                else if (iscomplete && !iscancelled)
                {
                    // The shared handler first loads the _mId invoice on confirmation. The next
                    // line then replaces the fields with transaction_id's invoice, so the form
                    // ends on the requested transaction.
                    lCredentialsConfirmation.FormClosing += CredentialsConfirmation_FormClosing;
                    lCredentialsConfirmation.ShowDialog();
                    if (lCredentialsConfirmation.m_Confirm) LoadFormControlsFromServiceInvoice(lServiceInvoice);
                    ControlUtil.DisableControlContent(splitContainer1.Panel2, false);
                }
                else
                {
                    LoadFormControlsFromServiceInvoice(lServiceInvoice);
                    ControlUtil.ExpandPanel(splitContainer1);
                    ControlUtil.DisableControlContent(splitContainer1.Panel2, false);
                }
            }
            else if (checkifsuperadmin)
            {
                if (isreceived || iscancelled)
                {
                    lCredentialsConfirmation.FormClosing += CredentialsConfirmation_FormClosing;
                    // Same ordering as the admin branch: the handler expands the panel, and the
                    // line below overwrites its fields with the requested invoice.
                    lCredentialsConfirmation.ShowDialog();
                    
                    if (lCredentialsConfirmation.m_Confirm) LoadFormControlsFromServiceInvoice(lServiceInvoice);
                    ControlUtil.DisableControlContent(splitContainer1.Panel2, false);
                }
                else
                {
                    LoadFormControlsFromServiceInvoice(lServiceInvoice);
                    ControlUtil.ExpandPanel(splitContainer1);
                    ControlUtil.DisableControlContent(splitContainer1.Panel2, false);
                }
            }
            else
            {
                if (iscancelled)
                {
                    MessageUtil.Message("You are not allowed to edit this record because it's already cancelled.");
                }
                else if (isreceived || iscancelled || iscomplete)
                {

                    LoadFormControlsFromServiceInvoice(lServiceInvoice);
                    ControlUtil.ExpandPanel(splitContainer1);
                    ControlUtil.DisableControlContent(splitContainer1.Panel2, true);
                }
                else
                {
                    LoadFormControlsFromServiceInvoice(lServiceInvoice);
                    ControlUtil.ExpandPanel(splitContainer1);
                    ControlUtil.DisableControlContent(splitContainer1.Panel2, false);
                }
            }
        }

        /// <summary>
        /// Refills the company and payment-type combos.
        /// </summary>
        public void RefreshAllSelection()
        {
            UltraComboUtil.CompanyNames(CompanyultraCombo);
            UltraComboUtil.PaymentType(ModeOfPaymentultraCombo);
        }

        /// <summary>
        /// Reloads the invoice list.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            LoadServiceInvoice();
        }

        private void ItemsdataGridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
        }

        /// <summary>
        /// Only an edit of mGrossAmount on a bound detail row recomputes that row, but any edited
        /// cell triggers a totals recalculation. Example with gross 11,200, no discount and an EWT
        /// rate of 2: net of recoupment 9,520, net of VAT 8,500, VAT 1,020, retention 1,120,
        /// recoupment 1,680, EWT 170, and net amount 11,200 − 1,120 − 1,680 − 170 = 8,230.
        /// </summary>
        private void ItemsdataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                if (ItemsdataGridView.Columns[e.ColumnIndex].Name == "mGrossAmount") //amount
                {                    
                    DataGridViewRow row = ItemsdataGridView.Rows[e.RowIndex];
                    // The new-row placeholder has no ServiceInvoiceDetail bound, so it is skipped.
                    if (row.DataBoundItem is ServiceInvoiceDetail)
                    {
                        decimal GrossAmount = Convert.ToDecimal(row.Cells["mGrossAmount"].Value);
                        decimal discount = Convert.ToDecimal(row.Cells["mDiscount"].Value);
                        decimal percentageValue;
                        // In percentage mode the discount is replaced by gross times the
                        // percentage; otherwise the manually entered mDiscount is used. At 10
                        // percent of 11,200 the discount is 1,120, net of discount 7,380, VAT
                        // 885.60, EWT at 2 percent 147.60, and net amount 7,132.40.
                        if (PercentageradioButton.Checked &&
                            decimal.TryParse(DiscountValuetextBox.Text, out percentageValue))
                        {
                            discount = GrossAmount * percentageValue / 100;
                            row.Cells["mDiscount"].Value = discount;
                        }
                        // Recoupment (15%) and retention (10%) are taken from gross, while the VAT
                        // base is found by dividing the 85% remainder by 1.12.
                        decimal NetOfRecoupment = GrossAmount * 0.85M;
                        decimal NetOfVat = NetOfRecoupment / 1.12M;
                        decimal NetOfDiscount = discount == 0.00M ? NetOfVat : NetOfVat - discount;
                        decimal VatRate = NetOfDiscount * 0.12M;
                        decimal Retention = GrossAmount * 0.10M;
                        decimal Recoupment = GrossAmount * 0.15M;
                        decimal EwtRate = GetATCCodeRate(row);
                        decimal EwtAmount = NetOfDiscount * (EwtRate / 100);
                        // The net amount subtracts discount, retention, recoupment and EWT from
                        // gross, but not VAT.
                        decimal NetAmount = GrossAmount - discount - Retention - Recoupment - EwtAmount;
                        row.Cells["mNetOfRecoupment"].Value = NetOfRecoupment;
                        row.Cells["mNetOfVat"].Value = NetOfVat;
                        row.Cells["mNetOfDiscount"].Value = NetOfDiscount;
                        row.Cells["mVat"].Value = VatRate;
                        row.Cells["mRetention"].Value = Retention;
                        row.Cells["mRecoupment"].Value = Recoupment;
                        row.Cells["mEwt"].Value = EwtAmount;
                        row.Cells["mNetAmount"].Value = NetAmount;
                    }
                }
                // The else belongs only to the Exempt test, so CalculateTotalAmount runs whenever
                // Exempt is unchecked, even after one of the other two calculations.
                if (VatInclusivecheckBox.Checked) CalculateVATInclusive();
                if (VatcheckBox.Checked) CalculateAddVat();
                if (ExemptcheckBox.Checked) CalculateExempt();
                else CalculateTotalAmount();
            }
        }

        /// <summary>
        /// Returns the row's ATC code percentage as a whole-number percent, which callers divide by
        /// 100. It returns 0 when the row has no code, the code is not found, or its percentage is
        /// zero. The cell must hold a boxed int for the cast to succeed.
        /// </summary>
        private decimal GetATCCodeRate(DataGridViewRow row)
        {
            if (row.Cells["mAtcCodeId"].Value == null) return 0.00M;
            AtcCode atccode = AtcCodeManager.GetItem((int)row.Cells["mAtcCodeId"].Value);
            if (atccode == null) return 0.00M;
            if (atccode.mPercentage == 0) return 0.00M;
            return (decimal)atccode.mPercentage;
        }

        /// <summary>
        /// Fires on both checking and unchecking. Leaving percentage mode locks the textbox and
        /// resets it to "0" before recomputing.
        /// </summary>
        private void PercentageradioButton_CheckedChanged(object sender, EventArgs e)
        {
            DiscountValuetextBox.ReadOnly = !PercentageradioButton.Checked;
            if (!PercentageradioButton.Checked) DiscountValuetextBox.Text = "0";
            CalculateDiscount();
        }

        /// <summary>
        /// Recomputes every row with the same formula as CellEndEdit. In percentage mode with a
        /// parseable textbox, each discount becomes gross times the percentage, and the discount
        /// column is locked and shown with two decimals. Otherwise all discounts are reset to zero,
        /// discarding manual entries, and the column becomes editable again. Only
        /// CalculateTotalAmount follows, not the VAT-inclusive, add-VAT or exempt calculations.
        /// </summary>
        private void CalculateDiscount()
        {
            DataGridViewColumn dgvc = ItemsdataGridView.Columns["mDiscount"];
            decimal percentageValue;
            if (PercentageradioButton.Checked &&
                decimal.TryParse(DiscountValuetextBox.Text,out percentageValue))
            {
                foreach (DataGridViewRow row in ItemsdataGridView.Rows)
                {
                    decimal GrossAmount = Convert.ToDecimal(row.Cells["mGrossAmount"].Value);
                    decimal discount = GrossAmount * percentageValue / 100;
                    row.Cells["mDiscount"].Value = discount;
                    decimal NetOfRecoupment = GrossAmount * 0.85M;
                    row.Cells["mNetOfRecoupment"].Value = NetOfRecoupment;
                    decimal NetOfVat = NetOfRecoupment / 1.12M;
                    row.Cells["mNetOfVat"].Value = NetOfVat;
                    decimal NetOfDiscount = discount == 0.00M ? NetOfVat : NetOfVat - discount;
                    row.Cells["mNetOfDiscount"].Value = NetOfDiscount;
                    decimal VatRate = NetOfDiscount * 0.12M;
                    row.Cells["mVat"].Value = VatRate;
                    decimal Retention = GrossAmount * 0.10M;
                    row.Cells["mRetention"].Value = Retention;
                    decimal Recoupment = GrossAmount * 0.15M;
                    row.Cells["mRecoupment"].Value = Recoupment;
                    decimal EwtRate = GetATCCodeRate(row);
                    decimal EwtAmount = NetOfDiscount * (EwtRate / 100);
                    row.Cells["mEwt"].Value = EwtAmount;
                    decimal NetAmount = GrossAmount - discount - Retention - Recoupment - EwtAmount;
                    row.Cells["mNetAmount"].Value = NetAmount;                    
                }
                if (dgvc != null)
                {
                    dgvc.ReadOnly = true;
                    dgvc.DefaultCellStyle.Format = "N2";
                }
            }
            else
            {
                foreach (DataGridViewRow row in ItemsdataGridView.Rows)
                {                    
                    row.Cells["mDiscount"].Value = 0m;
                    decimal GrossAmount = Convert.ToDecimal(row.Cells["mGrossAmount"].Value);
                    decimal NetOfRecoupment = GrossAmount * 0.85M;
                    row.Cells["mNetOfRecoupment"].Value = NetOfRecoupment;
                    decimal NetOfVat = NetOfRecoupment / 1.12M;
                    row.Cells["mNetOfVat"].Value = NetOfVat;
                    decimal NetOfDiscount = NetOfVat;
                    row.Cells["mNetOfDiscount"].Value = NetOfDiscount;
                    decimal VatRate = NetOfDiscount * 0.12M;
                    row.Cells["mVat"].Value = VatRate;
                    decimal Retention = GrossAmount * 0.10M;
                    row.Cells["mRetention"].Value = Retention;
                    decimal Recoupment = GrossAmount * 0.15M;
                    row.Cells["mRecoupment"].Value = Recoupment;
                    decimal EwtRate = GetATCCodeRate(row);
                    decimal EwtAmount = NetOfDiscount * (EwtRate / 100);
                    row.Cells["mEwt"].Value = EwtAmount;
                    // The discount is zero in this branch, so it is left out of the net amount.
                    decimal NetAmount = GrossAmount - Retention - Recoupment - EwtAmount;
                    row.Cells["mNetAmount"].Value = NetAmount;
                    
                }
                if (dgvc != null)
                {
                    dgvc.ReadOnly = false;
                }
            }
            CalculateTotalAmount();
        }

        /// <summary>
        /// Approval requires approve rights, no existing approver, and a filled checker field,
        /// tested in that order. Admins and superadmins approve directly under their own username
        /// and id and save at once. Other users go through a credentials dialog handled by
        /// Credentials_FormClosing.
        /// </summary>
        private void ApprovedpictureBox_Click(object sender, EventArgs e)
        {
            Vellaza.Pelnonix.BusinessEntities.User user = UserManager.GetItem(SessionUtil.mUser.mId);
            if (!allow_approved)
            {
                MessageUtil.CredentialLoginSign(ServiceInvoiceNotextBox.Text, "approved");
            }
            else if (!string.IsNullOrEmpty(ApprovedBytextBox.Text))
            {
                MessageUtil.Message(string.Format("{0} is already approved by: ",
                                ServiceInvoiceNotextBox.Text) + ApprovedBytextBox.Text);
            }
            else if (string.IsNullOrEmpty(CheckedBytextBox.Text))
            {
                MessageUtil.Message("Cannot approved this transaction. \n Check the transaction first.");
            }
            else
            {
                clickedTextBox = ApprovedBytextBox;
                if (user.mCheckIfAdmin || user.mCheckIfSuperadmin)
                {
                    // The approver fields are filled before SaveRecords runs, so the save includes
                    // them.
                    ApprovedBytextBox.Text = SessionUtil.mUser.mUsername.ToString();
                    ApprovedByIdlabel.Text = SessionUtil.mUser.mId.ToString();
                    MessageUtil.TransactApproved(ServiceInvoiceNotextBox.Text);
                    SaveRecords();
                }
                else
                {
                    LoginCredentials lCredentialsConfirmation = new LoginCredentials();
                    lCredentialsConfirmation.FormClosing += Credentials_FormClosing;
                    lCredentialsConfirmation.ShowDialog();
                }
            }
        }
    }
}
