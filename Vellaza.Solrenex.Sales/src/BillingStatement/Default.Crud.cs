/*
 * Drives the billing statement form: it lists statements in an Infragistics grid, builds a
 * statement's item lines in a DataGridView, and saves, cancels or prints statements through
 * SalesBillingStatementManager. Opening a record is gated by the allow_* flags that Default_Load
 * fills, by the user's admin flags, and by the status colour that ultraGrid1_InitializeRow paints
 * on each row's number cell, which DeleteRecords and ultraGrid1_DoubleClickRow read back. Item
 * lines come from the product search control or a chosen delivery receipt. Cell edits and the VAT
 * and discount routines rewrite the per-line amount, discount, VAT and net columns, then each ends
 * in CalculateTotalAmount so the totals follow. SaveRecords runs its validation, the BS series
 * check and the confirmation before SaveSalesBillingStatement does the write.
 */
using Infragistics.Documents.Excel;
using Infragistics.Win.UltraWinGrid;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Utilities;
using System;
using Vellaza.Pelnonix.PluginInterface;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Vellaza.Pelnonix.Utilities;
using CrystalDecisions.CrystalReports.Engine;
using Vellaza.Solrenex.Dal;
using Vellaza.Pelnonix.Bll;
using Vellaza.Solrenex.Bll;
using Vellaza.Solrenex.Validation;
using MessageUtil = Vellaza.Solrenex.Utilities.MessageUtil;
using SessionUtil = Vellaza.Solrenex.Utilities.SessionUtil;
using UltraComboUtil = Vellaza.Solrenex.Utilities.UltraComboUtil;
using CurrencyManager = Vellaza.Solrenex.Bll.CurrencyManager;
using AuditManager = Vellaza.Solrenex.Bll.AuditManager;
using ControlUtil = Vellaza.Solrenex.Utilities.ControlUtil;
using ThemeUtil = Vellaza.Solrenex.Utilities.ThemeUtil;


namespace Vellaza.Solrenex.Sales.BillingStatement
{
    public partial class Default : Form, ICRUD, IComboSelection, IRowCountUpdater
    {
        /// <summary>
        /// Handles the closing of the delivery receipts browser. A null mDeliveryReceipts means the
        /// user closed it without choosing one, so nothing changes.
        /// </summary>
        void BrowseDeliveryReceipts_FormClosing(object sender, FormClosingEventArgs e)
        {
            DeliveryReceipts.Default frm = (DeliveryReceipts.Default)sender;

            if (frm.mDeliveryReceipts == null)
                return;

            Vellaza.Solrenex.BusinessEntities.DeliveryReceipts delviery = frm.mDeliveryReceipts;
            // A receipt must be both approved and posted before its lines are copied. Each failing
            // case only shows its message and leaves the form as it was.
            if (delviery.mApprovedById == 0)
            {
                MessageUtil.RecordNotApprove();
            }
            else if (!delviery.mPost)
            {
                MessageUtil.RecordNotPosted();
            }
            else
            {

                // The chosen receipt's id goes into DeliveryReceiptsIdlabel before the controls
                // are loaded from it. VAT-inclusive figures are worked out first so that the total
                // that follows uses them.
                DeliveryReceiptsIdlabel.Text = frm.mDeliveryReceipts.mId.ToString();
                LoadFormControlsDeliveryReceipts(delviery);
                if (VatPricecheckBox.Checked)
                    CalculateVATInclusive();
                CalculateTotalAmount();
            }

        }

        #region ICRUD

        /// <summary>
        /// Opens the editing panel for a new statement, but only for users with insert permission,
        /// and sets the document date from AuditManager rather than from the local clock.
        /// </summary>
        public void NewRecord()
        {
            if (!allow_insert)
            {
                MessageUtil.NotAllowedInsertAccess();
                return;
            }
            EndEditing();
            ControlUtil.ExpandPanel(splitContainer1);

            dateTimePicker.Value = AuditManager.GetDateToday().Date;
        }

        public int SaveRecords()
        {
            // An id above zero in Idlabel means an existing record, so update permission is
            // checked. A new record (id 0) passes straight to validation here.
            if (int.Parse(Idlabel.Text) > 0)
            {
                if (!allow_update)
                {
                    MessageUtil.NotAllowedUpdateAccess();
                    return 0;
                }
            }

            // Broken rules are collected first and shown together in ValidationListForm. Any
            // broken rule aborts the save with a return of 0.
            BrokenRulesCollection brokenRules = new BrokenRulesCollection();

            SortableBindingList<SalesBillingStatementDetail> items = (SortableBindingList<SalesBillingStatementDetail>)ItemsdataGridView.DataSource;
        
            if (ItemsdataGridView.RowCount == 0)
            {
                brokenRules.Add(new BrokenRule("", "      •  Items"));
                searchProductUserControl1.Focus();
            }


            // Any line with zero quantity is reported once. The grid then moves the current cell
            // to the first such row, skipping the new-row placeholder, and scrolls it into view so
            // the user lands on it.
            if (items.Where(x => x.mQuantity == 0).Count() > 0)
            {
                brokenRules.Add(new BrokenRule("", "      •  Quantity"));
                foreach (DataGridViewRow row in ItemsdataGridView.Rows)
                {

                    if (row.IsNewRow)
                    {
                        continue;
                    }

                    if (Convert.ToInt32(row.Cells["mQuantity"].Value) == 0)
                    {
                        ItemsdataGridView.CurrentCell = row.Cells["mQuantity"];
                        ItemsdataGridView.FirstDisplayedScrollingRowIndex = row.Index;
                        break;
                    }
                }
            }

            if (brokenRules.Count > 0)
            {
                ValidationListForm frm = new ValidationListForm();
                frm.mBrokenRules = brokenRules;
                frm.ShowDialog();
                return 0;
            }

            // A save needs at least one BIR prefix entry whose module prefix is "BS", whose state
            // is true and whose document type is true. Without one the user is told to set the
            // series up, and 0 is returned.
            var dg = Pelnonix.Bll.BIRPrefixNoManager.GetList().Where(x => x.mModulePrefix == "BS"
                                                                                   && x.mState
                                                                                   && x.mDocType == true);
            
            // check if there is no BIR Prefix Series
            if (dg.Count() == 0)
            {
                MessageUtil.Message("Set first the series of BS in BIR Prefix No Module. Thank you");
                return 0;
            }

       

            // check if the user would like to insert the transaction.
            if (int.Parse(Idlabel.Text) == 0)
            {
                // Only a new record asks for confirmation. Declining returns 0, the same value as
                // a failed validation.
                if (!Pelnonix.Utilities.MessageUtil.TransactionMessageQuestion("this billing statement"))
                {
                    return 0;
                }
            }

            // The return value of SaveRecords is whatever SaveSalesBillingStatement returns once
            // every check has passed.
            return SaveSalesBillingStatement();


        }

        public void CancelTransaction()
        {
            // Editing is ended only when the user confirms the cancel prompt. Otherwise the form
            // stays as it is.
            if (MessageUtil.AskCancelEdit())
                EndEditing();

        }

        /// <summary>
        /// Cancels the statement in _mId by marking it rather than removing it. The checks run in
        /// order: delete permission, not already cancelled, checked, approved, and not painted
        /// SteelBlue (processed into a Sales Invoice).
        /// </summary>
        public void DeleteRecords()
        {
            if (!allow_delete)
            {
                MessageUtil.NotAllowedDeleteAccess();
                return;
            }

            SalesBillingStatement x = SalesBillingStatementManager.GetItem(_mId);

            if(!String.IsNullOrEmpty(x.mCancelledBy))
            {
                MessageUtil.Message("You are not allowed to cancel this record because it's already cancelled.");
                return;
            }
            if (x.mCheckedById == 0)
            {
                MessageUtil.Message(string.Format("{0} cannot be cancelled as it is still in the checking stage and can be modified.", x.mNumber));
                return;

            }

            if (x.mApprovedById == 0)
            {
                MessageUtil.Message(string.Format("{0} cannot be cancelled as it is still in the approve stage and can be modified.", x.mNumber));
                return;
            }

            if (ultraGrid1.ActiveRow != null && ((AppearanceBase)ultraGrid1.ActiveRow.Cells["mNumber"].Appearance).BackColor == Color.SteelBlue)
            {
                MessageUtil.Message(string.Format("{0} cannot be cancelled as it has already been processed into a Sales Invoice.", x.mNumber));
                return;
            }

            // The cancel is written only after the question is confirmed and RemarksCancelled
            // returns m_Confirm. The record is then stamped with the session user, the server time
            // and the typed remarks, saved, and the list reloaded.
            if (x.mApprovedById > 0 && MessageUtil.MessageQuestion(string.Format("Do you want to proceed with cancelling {0}?", x.mNumber)))
            {
                RemarksCancelled frm = new RemarksCancelled();
                frm.ShowDialog();

                if (!frm.m_Confirm)
                    return;

                x.mCancelledBy = Pelnonix.Utilities.SessionUtil.user_full_name;
                x.mCancelledDate = UserManager.GetServerDateTime();
                x.mCancelledRemarks = frm.mMessage;
                x.mUserFullName = Pelnonix.Utilities.SessionUtil.user_name;

                SalesBillingStatementManager.Save(x);
                LoadSalesBillingStatement();
            }
        }

        /// <summary>
        /// Prints the statement in _mId. When the form was opened to pick a statement, the record
        /// is handed back through mSalesBillingStatement and the form is closed.
        /// </summary>
        public void PrintRecords()
        {
            if (!allow_print)
            {
                MessageUtil.NotAllowedPrintAccess();
                return;
            }

            SalesBillingStatement x = SalesBillingStatementManager.GetItem(_mId);
            if (mFromSalesBillingStatement)
            {
                mSalesBillingStatement = x;
                this.Close();
            }

            LoadFormControlsFromSalesBillingStatement(x);


              SalesBillingStatement y = SalesBillingStatementManager.GetItem(lastrecordId);

              var frm = new Viewer();
              frm.m_RowId = _mId;
              frm.m_TableId = (int)Vellaza.Solrenex.BusinessEntities.Modules.SalesBillingStatement;
              // A positive lastrecordId takes priority over the selected row as the record the
              // Viewer shows. Resetting it to 0 after the dialog makes later prints fall back to
              // _mId.
              frm.mId = lastrecordId > 0 ? lastrecordId : _mId;
              frm.ShowDialog();

              
              lastrecordId = 0;
        }

        #endregion

        private void ultraGrid1_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            ThemeUtil.UltraGridThemeColor(sender, e);
        }

        /// <summary>
        /// Opens a statement on double-click. Header rows (index -1) are ignored, and in pick mode
        /// the record is returned to the caller instead of being opened.
        /// </summary>
        private void ultraGrid1_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            if (e.Row.Index == -1)
                return;

            SalesBillingStatement x = SalesBillingStatementManager.GetItem(_mId);
            LoginCredentials credentials = new LoginCredentials();
            Pelnonix.BusinessEntities.User y = UserManager.GetItem(SessionUtil.mUser.mId);

            if (mFromSalesBillingStatement || mFromSalesInvoice)
            {
                mSalesBillingStatement = x;
                this.Close();
                return;
            }

            // The user is read again from UserManager, so the admin flags reflect stored data.
            // Admin is tested before SuperAdmin, so a user with both flags follows the admin
            // branch.
            bool CheckIfAdmin = y.mCheckIfAdmin;
            bool CheckIfSuperAdmin = y.mCheckIfSuperadmin;

            // The row's status comes from the colour on its mNumber cell, not from the record.
            // SteelBlue is what InitializeRow gives invoiced rows, and ForestGreen is what it
            // gives rows that are checked and approved but neither invoiced nor cancelled.
            bool ApprovedProcess = ultraGrid1.ActiveRow != null && ((AppearanceBase)ultraGrid1.ActiveRow.Cells["mNumber"].Appearance).BackColor == Color.SteelBlue
                                || ultraGrid1.ActiveRow != null && ((AppearanceBase)ultraGrid1.ActiveRow.Cells["mNumber"].Appearance).BackColor == Color.FromArgb(102, 162, 216);

            bool PreparedProcess = ultraGrid1.ActiveRow != null && ((AppearanceBase)ultraGrid1.ActiveRow.Cells["mNumber"].Appearance).BackColor == Color.ForestGreen;

            bool cancellerd = !String.IsNullOrEmpty(x.mCancelledBy);

            // Admins see approved or cancelled records read-only. ForestGreen rows ask for
            // credentials first, and everything else opens editable.
            if (CheckIfAdmin)
            {
                if (ApprovedProcess || cancellerd)
                {
                    LoadFormControlsFromSalesBillingStatement(x);
                    ControlUtil.ExpandPanel(splitContainer1);
                    ControlUtil.DisableControlContent(this.splitContainer1.Panel2, true);
                }
                else if (PreparedProcess && !cancellerd)
                {
                    // The record loads only if the credentials dialog confirms, through
                    // CredentialsConfirmation_FormClosing. The panel contents are enabled after
                    // the dialog closes either way.
                    credentials.FormClosing += CredentialsConfirmation_FormClosing;
                    credentials.ShowDialog();

                    ControlUtil.DisableControlContent(this.splitContainer1.Panel2, false);
                }
                else
                {
                    LoadFormControlsFromSalesBillingStatement(x);
                    ControlUtil.ExpandPanel(splitContainer1);
                    ControlUtil.DisableControlContent(this.splitContainer1.Panel2, false);
                }
            }
            else if (CheckIfSuperAdmin)
            {
                // SuperAdmins must re-enter credentials to open approved or cancelled records,
                // which then become editable. Other records open editable directly.
                if (ApprovedProcess || cancellerd)
                {
                    credentials.FormClosing += CredentialsConfirmation_FormClosing;
                    credentials.ShowDialog();
                    ControlUtil.DisableControlContent(this.splitContainer1.Panel2, false);
                }
                else
                {
                    LoadFormControlsFromSalesBillingStatement(x);
                    ControlUtil.ExpandPanel(splitContainer1);
                    ControlUtil.DisableControlContent(this.splitContainer1.Panel2, false);
                }
            }
            else
            {
                // Other users can never open cancelled records. Any coloured approved or
                // ForestGreen row opens read-only, and the rest open editable.
                if (cancellerd)
                {
                    MessageUtil.Message("You are not allowed to edit this record because it's already cancelled.");
                    return;
                }

                if (ApprovedProcess || cancellerd || PreparedProcess)
                {
                    LoadFormControlsFromSalesBillingStatement(x);
                    ControlUtil.ExpandPanel(splitContainer1);
                    ControlUtil.DisableControlContent(this.splitContainer1.Panel2, true);
                }
                else
                {
                    LoadFormControlsFromSalesBillingStatement(x);
                    ControlUtil.ExpandPanel(splitContainer1);
                    ControlUtil.DisableControlContent(this.splitContainer1.Panel2, false);
                }
            }
        }

        /// <summary>
        /// Runs when the credentials dialog closes. Only a confirmed login reloads the record from
        /// _mId and expands the panel.
        /// </summary>
        void CredentialsConfirmation_FormClosing(object sender, FormClosingEventArgs e)
        {
            LoginCredentials frm = (LoginCredentials)sender;

            if (frm.m_Confirm)
            {
                SalesBillingStatement x = SalesBillingStatementManager.GetItem(_mId);

                LoadFormControlsFromSalesBillingStatement(x);
                ControlUtil.ExpandPanel(splitContainer1);
            }
        }

        /// <summary>
        /// The grid's own row removal is always cancelled. A permitted delete goes through
        /// DeleteRecords, which marks the statement as cancelled and does not remove the row.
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
        /// Paints the mNumber cell by status. The checks run in sequence and later matches
        /// overwrite earlier ones, so cancelled (OrangeRed) beats invoiced (SteelBlue), which beats
        /// approved (ForestGreen), which beats checked (Orange) and prepared (White).
        /// </summary>
        private void ultraGrid1_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            SalesBillingStatement x = (SalesBillingStatement)e.Row.ListObject;
            // The list of invoiced statement ids is fetched from the database each time a row is
            // initialized.
            List<int> processedInInvoice = SalesBillingStatementDB.GetProcessedInInvoiceIds();

            if (x.mPreparedById > 0 && x.mCheckedById == 0 && String.IsNullOrEmpty(x.mCancelledBy))
            {
                e.Row.Cells["mNumber"].Appearance.BackColor = Color.White;
                e.Row.Cells["mNumber"].Appearance.ForeColor = Color.Black;
            }
            if (x.mPreparedById > 0 && x.mCheckedById > 0 && x.mApprovedById == 0 && String.IsNullOrEmpty(x.mCancelledBy))
            {
                e.Row.Cells["mNumber"].Appearance.BackColor = Color.Orange;
                e.Row.Cells["mNumber"].Appearance.ForeColor = Color.Black;
            }
            if (x.mApprovedById > 0 && x.mCheckedById > 0 && String.IsNullOrEmpty(x.mCancelledBy))
            {
                e.Row.Cells["mNumber"].Appearance.BackColor = Color.ForestGreen;
                e.Row.Cells["mNumber"].Appearance.ForeColor = Color.White;
            }
            if (processedInInvoice.Contains(x.mId) && String.IsNullOrEmpty(x.mCancelledBy))
            {
                e.Row.Cells["mNumber"].Appearance.BackColor = Color.SteelBlue;
                e.Row.Cells["mNumber"].Appearance.ForeColor = Color.White;
            }
            if (!String.IsNullOrEmpty(x.mCancelledBy))
            {
                e.Row.Cells["mNumber"].Appearance.BackColor = Color.OrangeRed;
                e.Row.Cells["mNumber"].Appearance.ForeColor = Color.White;
            }
        }

        /// <summary>
        /// While the search control's result grid is visible, the control fills the area and sits
        /// on top. Once the results hide, it returns to the top strip and the items grid is brought
        /// forward again.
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
        /// After a product is picked, the layout is restored and the product is appended only if
        /// the control actually holds one.
        /// </summary>
        private void searchProductControl1__GetProduct(object sender, EventArgs e)
        {
            searchProductUserControl1.Dock = DockStyle.Top;
            ItemsdataGridView.BringToFront();

            if (searchProductUserControl1.mProduct != null)
                AddProduct(searchProductUserControl1.mProduct);
        }

        /// <summary>
        /// Appends a product as a new line. If the grid has no source yet, a fresh list is created
        /// and bound.
        /// </summary>
        private void AddProduct(Vellaza.Solrenex.BusinessEntities.Product myProduct)
        {
            SortableBindingList<SalesBillingStatementDetail> items = new SortableBindingList<SalesBillingStatementDetail>();

            if (ItemsdataGridView.DataSource != null)
                items = (SortableBindingList<SalesBillingStatementDetail>)ItemsdataGridView.DataSource;

            // The line currency is the currency of the first company in CompanyNamesManager's
            // list. First() throws InvalidOperationException when that list is empty.
            Currency x = CurrencyManager.GetItem(CompanyNamesManager.GetList().First().mCurrencyId);

            // A product already on the statement is not added again. Picking it twice leaves the
            // lines unchanged.
            if (items.Where(t => t.mProductId == myProduct.mId).ToList().Count > 0)
                return;

            SalesBillingStatementDetail item = new SalesBillingStatementDetail();
            item.mProductId = myProduct.mId;
            item.mProductName = myProduct.mName;
            item.mCurrency = x.mCode;
            item.mPrice = myProduct.mUnitPrice;
            item.mUnitName = myProduct.mUnitName;

            items.Add(item);
            ItemsdataGridView.AutoGenerateColumns = false;
            ItemsdataGridView.DataSource = items;
            ItemsdataGridView.Refresh();
        }

        /// <summary>
        /// Handles clicks in the mDelete column, ignoring header clicks. The line is removed from
        /// the bound list and kept in deleted_items, which is created on the first delete.
        /// </summary>
        private void ProductdataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == -1 || e.RowIndex == -1)
                return;

            if (ItemsdataGridView.Columns[e.ColumnIndex].Name == "mDelete")
            {
                SalesBillingStatementDetail x = (SalesBillingStatementDetail)ItemsdataGridView.CurrentRow.DataBoundItem;

                if (deleted_items == null)
                    deleted_items = new SalesBillingStatementDetailCollection();

                deleted_items.Add(x);
                ((SortableBindingList<SalesBillingStatementDetail>)ItemsdataGridView.DataSource).Remove(x);
            }
        }

        /// <summary>
        /// The panel expands only when the matching permission is held: insert for a new record
        /// ("0" in Idlabel), update for an existing one.
        /// </summary>
        private void expandPanelControl1__ExpandPanel(object sender, EventArgs e)
        {
            if ((Idlabel.Text == "0") && allow_insert)
                ControlUtil.ExpandPanel(splitContainer1);
            else if ((Idlabel.Text != "0") && allow_update)
                ControlUtil.ExpandPanel(splitContainer1);
        }

        private void collapsePanelControl1__HidePanel(object sender, EventArgs e)
        {
            ControlUtil.HidePanel(splitContainer1);
        }

        private void Default_Load(object sender, EventArgs e)
        {
            // UserValidate fills every allow_* flag by reference for the billing statement module.
            // It runs first because the later loading and every permission check read these flags.
            SessionUtil.UserValidate(ref allow_select, ref allow_insert, ref allow_update, ref allow_delete, ref allow_print, ref allow_approved, ref allow_checked, ref allow_noted, ref allow_prepared, ref allow_received, (int)Vellaza.Solrenex.BusinessEntities.Modules.SalesBillingStatement);
            EndEditing();
            ThemeUtil.Controls(splitContainer1.Panel2);
            ThemeUtil.PrimaryCustomButtonColorTheme(searchbutton);
            ThemeUtil.TertiaryCustomButtonColorTheme(customButton1);
            ControlUtil.TextBoxEnterLeaveEventHandler(splitContainer1.Panel2);
            
            // The list filter defaults to the current month. For example, on any day in April
            // startDate is April 1, and adding one month and subtracting one day gives April 30.
            DateTime startDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            DateTime endDate = startDate.AddMonths(1).AddDays(-1);


            dateTimePicker1.Value = startDate;
            dateTimePicker2.Value = endDate;

            LoadSalesBillingStatement();
            RefreshAllSelection();
        }

        /// <summary>
        /// Fills the mode-of-payment combo with filtered AR chart-of-accounts entries, plus the
        /// shipping method and currency combos.
        /// </summary>
        public void RefreshAllSelection()
        {
            Pelnonix.Utilities.UltraComboUtil.ChartOfAccountFilteredAR(ModeOfPaymentultraCombo);
            UltraComboUtil.ShippingMethod(ShippingMethodultraCombo);
            UltraComboUtil.Currency(CurrencyultraCombo);   
        }

        private void button1_Click(object sender, EventArgs e)
        {
            LoadSalesBillingStatement();
        }

        #region dataGridView

        /// <summary>
        /// Validates quantity edits. Column 0 is skipped, and a line whose bound quantity is still
        /// 0 is left alone.
        /// </summary>
        private void ItemsdataGridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (e.ColumnIndex == 0)
                return;

            SalesBillingStatementDetail item = (SalesBillingStatementDetail)((DataGridView)sender).Rows[e.RowIndex].DataBoundItem;
            Vellaza.Solrenex.BusinessEntities.Product myProduct = ProductManager.GetItem(item.mProductId);

            string headerText = ((DataGridView)sender).Columns[e.ColumnIndex].Name;
     
            if (headerText == "mQuantity")
            {
                if (item.mQuantity == 0)
                    return;

                Int32 enteredCase;

                // The entered text must parse as a whole number. For example, "2.5" shows the
                // error and e.Cancel keeps the cell in edit mode, while "4" replacing 3 writes 4
                // to the line's mQuantity.
                if (!Int32.TryParse(e.FormattedValue.ToString(), out enteredCase))
                {
                    MessageUtil.Message("Invalid input. Please try again");
                    e.Cancel = true;
                }
                else
                {
                    if (enteredCase != item.mQuantity)
                    {
                        item.mQuantity = (decimal)(enteredCase);
                    }
                }
            }
        }


        /// <summary>
        /// Recomputes one line after an edit. A price or quantity change gives amount = quantity ×
        /// price, for example 3 × 50 = 150.
        /// </summary>
        private void ItemsdataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dg = (DataGridView)sender;
            string headerText = dg.Columns[e.ColumnIndex].Name;

            int rowIndex = e.RowIndex;
            var item = (SalesBillingStatementDetail)dg.Rows[rowIndex].DataBoundItem;

            if (headerText == "mPrice" || headerText == "mQuantity")
            {
                item.mAmount = item.mQuantity * item.mPrice;
                dg.Rows[rowIndex].Cells["mAmount"].Value = item.mAmount;
            }
            // A discount edit sets net of discount = mNetAmountVat − discount, for example 1000 −
            // 50 = 950.
            if (headerText == "mDiscountAmount")
            {
                item.mNetOfDiscount = item.mNetAmountVat - item.mDiscountAmount;
                dg.Rows[rowIndex].Cells["mNetOfDiscount"].Value = item.mNetOfDiscount;
            }
            // The line total is net of discount plus VAT plus sales charge. It is computed for
            // every edited column, then the VAT routines refresh the whole grid, and both of them
            // end in CalculateTotalAmount.
            decimal summary = item.mNetOfDiscount + item.mVat + item.mSalesChargeAmount;
            dg.Rows[rowIndex].Cells["mTotalAmount"].Value = summary;

            if (VatPricecheckBox.Checked == true)
                CalculateVATInclusive();

            if (VatcheckBox.Checked == true)
                CalculateAddVat();
            else
                CalculateTotalAmount();
        }

        /// <summary>
        /// With VAT-inclusive pricing, each amount is divided by 1.12 to get mNetAmountVat and VAT
        /// is 0.12 of that. For example, amount 1120 with discount 50 gives 1000 net, 120 VAT and
        /// 950 net of discount.
        /// </summary>
        private void CalculateVATInclusive()
        {
            DataGridViewColumn mDiscountAmount = ItemsdataGridView.Columns["mNetAmountVat"];

            if (VatPricecheckBox.Checked == true)
            {
                foreach (DataGridViewRow row in ItemsdataGridView.Rows)
                {
                    decimal mAmount = Convert.ToDecimal(row.Cells["mAmount"].Value);
                    decimal mDiscount = Convert.ToDecimal(row.Cells["mDiscountAmount"].Value);
                    decimal mSummary = (mAmount - mDiscount) / 1.12M;

                    row.Cells["mNetOfDiscount"].Value = (mAmount / 1.12M) - mDiscount;
                    row.Cells["mNetAmountVat"].Value = mAmount / 1.12M;
                    row.Cells["mVat"].Value = (mAmount / 1.12M) * 0.12M;
                }
            }
            else
            {
                // When the box is unchecked, only the VAT cells are cleared to null. The other
                // derived columns keep their last values.
                foreach (DataGridViewRow row in ItemsdataGridView.Rows)
                {
                    row.Cells["mVat"].Value = null;
                }
            }
            CalculateTotalAmount();
        }

        /// <summary>
        /// In percentage mode each discount is amount × percentage ÷ 100, for example 200 at 5
        /// gives 10. The column is then locked and shown as N2.
        /// </summary>
        private void CalculateDiscount()
        {
            DataGridViewColumn mDiscountAmount = ItemsdataGridView.Columns["mDiscountAmount"];

            if (PercentageradioButton.Checked == true)
            {
                // If the percentage text does not parse, the rows are not touched and only the
                // totals are recalculated.
                if (decimal.TryParse(DiscountValuetextBox.Text, out var result))
                {
                    foreach (DataGridViewRow row in ItemsdataGridView.Rows)
                    {
                        decimal mAmount = Convert.ToDecimal(row.Cells["mAmount"].Value);
                        decimal mSummary = mAmount * result / 100;
                        row.Cells["mDiscountAmount"].Value = mSummary;
                    }

                    if (mDiscountAmount != null)
                    {
                        mDiscountAmount.ReadOnly = true;
                        mDiscountAmount.DefaultCellStyle.Format = "N2";
                    }
                }
            }
            else
            {
                // Outside percentage mode the discounts are cleared and the column becomes
                // editable again, so discounts can be typed per line.
                foreach (DataGridViewRow row in ItemsdataGridView.Rows)
                {
                    row.Cells["mDiscountAmount"].Value = null;
                }

                if (mDiscountAmount != null)
                {
                    mDiscountAmount.ReadOnly = false;
                }
            }
            CalculateTotalAmount();
        }

        /// <summary>
        /// Adds VAT on top of the price. For example, amount 1000, discount 100 and rate 12 give
        /// 900 net of discount and 108 VAT, and mNetAmountVat takes the gross 1000.
        /// </summary>
        private void CalculateAddVat()
        {
            DataGridViewColumn mNetOfDiscountColumn = ItemsdataGridView.Columns["mNetOfDiscount"];

            if (VatcheckBox.Checked == true)
            {
                // An unparseable VAT rate leaves every row unchanged, and the totals are still
                // recalculated.
                if (decimal.TryParse(VATValuetextBox.Text, out var result))
                {
                    foreach (DataGridViewRow row in ItemsdataGridView.Rows)
                    {
                        decimal mAmount = Convert.ToDecimal(row.Cells["mAmount"].Value);
                        decimal mDiscount = Convert.ToDecimal(row.Cells["mDiscountAmount"].Value);
                        decimal mNetOfDiscount = Convert.ToDecimal(row.Cells["mNetOfDiscount"].Value);
                        decimal mNetAmountVat = Convert.ToDecimal(row.Cells["mNetAmountVat"].Value);

                        // VAT is added on the amount net of discount.
                        decimal mSummary = ((mAmount - mDiscount) * result / 100);

                        row.Cells["mNetOfDiscount"].Value = mAmount - mDiscount;
                        row.Cells["mNetAmountVat"].Value = mAmount;
                        row.Cells["mVat"].Value = mSummary;

                    }
                }
            }
            else
            {
                foreach (DataGridViewRow row in ItemsdataGridView.Rows)
                {

                }

            }
            CalculateTotalAmount();
        }

        /// <summary>
        /// For exempt sales the rate text box must still parse. Each line then gets net of discount
        /// = amount − discount, mNetAmountVat = amount and VAT 0, so 1000 with 100 off gives 900
        /// and 0.
        /// </summary>
        private void CalculateExempt()
        {

            if (ExemptcheckBox.Checked == true)
            {
                if (decimal.TryParse(VATValuetextBox.Text, out var result))
                {
                    foreach (DataGridViewRow row in ItemsdataGridView.Rows)
                    {
                        decimal mAmount = Convert.ToDecimal(row.Cells["mAmount"].Value);
                        decimal mDiscount = Convert.ToDecimal(row.Cells["mDiscountAmount"].Value);
                        decimal mNetOfDiscount = Convert.ToDecimal(row.Cells["mNetOfDiscount"].Value);

                        decimal mSummary = (mNetOfDiscount * result / 100);

                        row.Cells["mNetOfDiscount"].Value = mAmount - mDiscount;
                        row.Cells["mNetAmountVat"].Value = mAmount;
                        row.Cells["mVat"].Value = 0M;

                    }
                }
            }
            else
            {

            }
            CalculateTotalAmount();
        }

        #endregion

        #region CheckBox

        /// <summary>
        /// Every toggle of the VAT-inclusive box reruns the calculation. The unchecked path clears
        /// the VAT cells and recalculates the totals.
        /// </summary>
        private void VatPricecheckBox_CheckedChanged(object sender, EventArgs e)
        {
            CalculateVATInclusive();
        }

        /// <summary>
        /// The withholding value can be typed only while its box is checked. Unchecking it resets
        /// the value to "0" so a stale rate does not remain.
        /// </summary>
        private void CWTcheckBox_CheckedChanged(object sender, EventArgs e)
        {
            CWTValuetextBox.ReadOnly = !CWTcheckBox.Checked;

            if (!CWTcheckBox.Checked)
                CWTValuetextBox.Text = "0";
        }
        #endregion
    }
}
