/*
 * Implements the add, save, cancel, print and browse actions of the sales invoice window, plus the
 * grid and product-search handlers that feed them. Invoices are listed in ultraGrid1, where each
 * row's number cell is coloured by its approval stage; a double-click reads that colour and the
 * user's admin flags to decide whether the invoice opens editable, read-only or behind a
 * credentials prompt. Detail lines live in a SortableBindingList bound to ItemsdataGridView, and
 * the footer labels computed from it are parsed again when printing. Default_Load must fill the
 * allow_* permission flags before any other action reads them.
 */
using System;
using Vellaza.Pelnonix.PluginInterface;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Utilities;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Bll;
using Vellaza.Solrenex.Sales.DeliveryReceipts;
using Vellaza.Solrenex.Utilities;
using Vellaza.Solrenex.Validation;
using Product = Vellaza.Solrenex.BusinessEntities.Product;
using MessageUtil = Vellaza.Solrenex.Utilities.MessageUtil;
using SessionUtil = Vellaza.Pelnonix.Utilities.SessionUtil;
using UltraComboUtil = Vellaza.Solrenex.Utilities.UltraComboUtil;
using Vellaza.Pelnonix.Bll;
using AuditManager = Vellaza.Solrenex.Bll.AuditManager;
using ControlUtil = Vellaza.Solrenex.Utilities.ControlUtil;
using ThemeUtil = Vellaza.Solrenex.Utilities.ThemeUtil;

namespace Vellaza.Solrenex.Sales.SalesInvoice
{
    public partial class Default : Form, ICRUD, IComboSelection, IRowCountUpdater
    {

       /// <summary>
       /// Sums every visible, non-new detail row into the footer labels. A row counts only if all
       /// five cells parse as decimals; a null cell becomes a null string, fails TryParse and
       /// leaves the whole row out. The "mNetAmountVat" and "mVatOnPrices" cells are both parsed
       /// into mNetAmountExVat, so the amount added to subTotal is the one read from
       /// "mVatOnPrices".
       /// </summary>
       private void CalculateTotalAmount()
        {
            decimal subTotal = 0, lessDiscount = 0, mVat = 0;

            foreach (DataGridViewRow row in ItemsdataGridView.Rows)
            {
                if (!row.IsNewRow)
                {
                    if (row.Visible)
                    {
                        var mAmount = 0.0m;
                        var mNetAmountExVat = 0.0m;
                        var mDiscountAmount = 0.0m;
                        var mVatAmount = 0.0m;

                        if (decimal.TryParse(row.Cells["mAmount"].Value?.ToString(), out mAmount)
                            && decimal.TryParse(row.Cells["mNetAmountVat"].Value?.ToString(), out mNetAmountExVat)
                            && decimal.TryParse(row.Cells["mVatOnPrices"].Value?.ToString(), out mNetAmountExVat)
                            && decimal.TryParse(row.Cells["mDiscountAmount"].Value?.ToString(), out mDiscountAmount)
                            && decimal.TryParse(row.Cells["mVat"].Value?.ToString(), out mVatAmount))
                        {
              
                            if (ExemptcheckBox.Checked == true)
                            {
                                subTotal = subTotal + mNetAmountExVat;
                            }

                            else
                            {
                                subTotal = subTotal + mNetAmountExVat;
                            }

                            lessDiscount = lessDiscount + mDiscountAmount;
                            mVat = mVat + mVatAmount;

                        }

                    }

                }
            }

            // Example: subTotal 1000, discount 50 and VAT 120 show 1,050.00 as the total amount
            // and 1,120.00 as the total amount due.
            var totalVat = (subTotal + mVat);
            var totalAmount = (subTotal + lessDiscount);

            Vatlabel.Text = mVat.ToString("N2");
            LessDiscountlabel.Text = lessDiscount.ToString("N2");

            TotalAmountlabel.Text = totalAmount.ToString("N2");
            TotalAmountDuelabel.Text = totalVat.ToString("N2");
        }

        /// <summary>
        /// Returns the form to a blank, editable new-record state. It hides the edit panel, zeroes
        /// the id and signer labels (SaveRecords reads Idlabel.Text == "0" as "new"), rebinds an
        /// empty detail list and drops any pending deleted lines.
        /// </summary>
        private void EndEditing()
        {
            ControlUtil.ClearConent(splitContainer1.Panel2);
            ControlUtil.HidePanel(splitContainer1);
            Idlabel.Text = "0";
            TotalAmountlabel.Text = @"0.00";
            Vatlabel.Text = @"0.00";
            TotalAmountDuelabel.Text = @"0.00";
            ApprovedByIdlabel.Text = "0";
            CheckedByIdlabel.Text = "0";
            PreparedBytextBox.Text = SessionUtil.mUser.mUserFullName;
            PostcheckBox.Checked = true;
            CustomerultraCombo.Visible = true;
            ItemsdataGridView.AutoGenerateColumns = false;
            // A new list is bound rather than the old one cleared, so AddProduct and SaveRecords
            // always find a SortableBindingList as the DataSource.
            ItemsdataGridView.DataSource = new SortableBindingList<SalesInvoiceDetail>();
            ItemsdataGridView.Refresh();
            deleted_items = null;
            ControlUtil.DisableControlContent(splitContainer1.Panel2, false);
        }

        /// <summary>
        /// Runs when the delivery receipt browser closes. It copies the picked receipt into the
        /// form only if that receipt is approved and posted, and shows a message for each of the
        /// other cases.
        /// </summary>
        private void BrowseDeliveryReceipts_FormClosing(object sender, FormClosingEventArgs e)
        {
            var frm = sender as DeliveryReceipts.Default;

            if (frm?.mDeliveryReceipts == null) return;

            var item = frm.mDeliveryReceipts;

            if (item.mApprovedById == 0)
            {
                MessageUtil.RecordNotApprove();
            }
            else if (item.mPost == false)
            {
                MessageUtil.RecordNotPosted();
            }
            else
            {        
                // This label holds the source document id; the billing statement handler below
                // writes to the same label.
                DeliveryReceiptsIdlabel.Text = frm.mDeliveryReceipts.mId.ToString();
                LoadFormControlsDeliveryReceipts(item);

                // VAT-inclusive prices are recomputed before totalling so the footer reflects the
                // converted amounts.
                if (VatPricecheckBox.Checked)
                    CalculateVATInclusive();

                CalculateTotalAmount();
                // The customer comes from the source document here, so the customer picker is
                // hidden.
                CustomerultraCombo.Visible = false;
                CompanyultraCombo.SelectedRow = CompanyultraCombo.Rows[0];

            }

            
        }

        /// <summary>
        /// Mirrors the delivery receipt handler for billing statements: same approval and posting
        /// checks, same recalculation order and same label for the source id.
        /// </summary>
        private void BrowseBillingStatement_FormClosing(object sender, FormClosingEventArgs e)
        {
            var frm = sender as BillingStatement.Default;

            if (frm?.mSalesBillingStatement == null) return;

            var item = frm.mSalesBillingStatement;

            if (item.mApprovedById == 0)
            {
                MessageUtil.RecordNotApprove();
            }
            else if (item.mPost == false)
            {
                MessageUtil.RecordNotPosted();
            }
            else
            {
                DeliveryReceiptsIdlabel.Text = frm.mSalesBillingStatement.mId.ToString();

                LoadFormControlsBillingStatement(item);

                if (VatPricecheckBox.Checked)
                    CalculateVATInclusive();

                CalculateTotalAmount();
                CustomerultraCombo.Visible = false;
                CompanyultraCombo.SelectedRow = CompanyultraCombo.Rows[0];

            }

        }

        /// <summary>
        /// Begins a new invoice after checking insert permission. The combos are refreshed before
        /// Rows[0] is selected, so that the first company row exists when it is picked.
        /// </summary>
        public void NewRecord()
        {
            if (allow_insert == false)
            {
                MessageUtil.NotAllowedInsertAccess();
                return;
            }

            EndEditing();
            ControlUtil.ExpandPanel(splitContainer1);

            // The date comes from AuditManager rather than the local clock, with the time part
            // dropped.
            dateTimePicker.Value = AuditManager.GetDateToday().Date;

            RefreshAllSelection();
            CompanyultraCombo.SelectedRow = CompanyultraCombo.Rows[0];

        }

        /// <summary>
        /// Validates the form and hands off to SaveSalesInvoice, returning 0 whenever nothing is
        /// saved. Update permission is checked only for an existing record (Id above 0); insert
        /// permission is checked in NewRecord instead.
        /// </summary>
        public int SaveRecords()
        {
            // int.Parse expects the numeric text that EndEditing or a loaded record puts into
            // Idlabel.
            if(int.Parse(Idlabel.Text) > 0)
            {
                if(allow_update == false)
                {
                    MessageUtil.NotAllowedUpdateAccess();
                    return 0;
                }
            }
            var allBrokenRules = new BrokenRulesCollection();
            // All problems are gathered into one collection so the user sees every missing field
            // in a single dialog.
            var list = (SortableBindingList<SalesInvoiceDetail>)ItemsdataGridView.DataSource;

            if (ItemsdataGridView.RowCount == 0)
            {
                allBrokenRules.Add(new BrokenRule("", "      •  Items"));
                searchProductUserControl1.Focus();
            }

            if (list.Where(x => x.mQuantity == 0).Count() > 0)
            {
                allBrokenRules.Add(new BrokenRule("", "      •  Quantity"));

                // Moves the current cell to the first line with zero quantity and scrolls it into
                // view, so the user lands on the line to fix.
                foreach (DataGridViewRow row in ItemsdataGridView.Rows)
                {
                    if (!row.IsNewRow)
                    {
                        if (Convert.ToInt32(row.Cells["mQuantity"].Value) == 0)
                        {
                            ItemsdataGridView.CurrentCell = row.Cells["mQuantity"];
                            ItemsdataGridView.FirstDisplayedScrollingRowIndex = row.Index;
                            break;
                        }
                    }
                }
            }

            if (Convert.ToInt32(CompanyultraCombo.Value) == 0)
            {
                allBrokenRules.Add(new BrokenRule("", "      •  Company"));
                CompanyultraCombo.Focus();
            }

            if (Convert.ToInt32(CustomerultraCombo.Value) == 0)
            {
                allBrokenRules.Add(new BrokenRule("", "      •  Customer"));
                // When both company and customer are missing, this later Focus call wins and the
                // cursor ends on the customer.
                CustomerultraCombo.Focus();
            }


            if (allBrokenRules.Count > 0)
            {
                var frm = new ValidationListForm { mBrokenRules = allBrokenRules };
                frm.ShowDialog();
                return 0;
            }

            // Saving needs an active SI series and an active OR series with mDocType set in the
            // BIR prefix list; either one missing stops the save with a message.
            if (BIRPrefixNoManager.GetList().Where(x => x.mModulePrefix == "SI" && x.mState == true && x.mDocType == true).Count() == 0)
            {
                MessageUtil.Message("Set first the series of SI in BIR Prefix No Module. Thank you");
                return 0;
            }

            if (BIRPrefixNoManager.GetList().Where(x => x.mModulePrefix == "OR" && x.mState == true && x.mDocType == true).Count() == 0)
            {
                MessageUtil.Message("Set first the series of OR in BIR Prefix No Module. Thank you");
                return 0;
            }


            // Only new invoices ask for confirmation; edits to an existing record save at once.
            if ((int.Parse(Idlabel.Text) == 0)) 
            {
                if (Vellaza.Pelnonix.Utilities.MessageUtil.TransactionMessageQuestion("this sales invoice") == false)
                    return 0;
            }
            return SaveSalesInvoice();
        }

        public void CancelTransaction()
        {
            if (MessageUtil.AskCancelEdit())
                EndEditing();

        }

        /// <summary>
        /// Cancels the selected invoice rather than removing it: the record is saved again with
        /// cancellation data and the list is reloaded. An invoice that is already cancelled, not
        /// yet noted, or not yet approved is refused with a message, and an approved one still
        /// needs a yes answer and confirmed remarks.
        /// </summary>
        public void DeleteRecords()
        {
            if (allow_delete == false)
            {
                MessageUtil.NotAllowedDeleteAccess();
                return;
            }
            var item = SalesInvoiceManager.GetItem(_mId);

            if (!string.IsNullOrEmpty(item.mCancelledBy))
            {
                MessageUtil.Message("You are not allowed to cancel this record because it's already cancelled.");
                return;
            }

            if (item.mNotedById == 0)
            {
                MessageUtil.Message(item.mNumber + " cannot be cancelled as it is still in the notation stage and can be modified.");
            }

            else if (item.mApprovedById == 0)
            {
                MessageUtil.Message(item.mNumber + " cannot be cancelled as it is still in the approve stage and can be modified.");
            }

            else if (item.mApprovedById > 0 && MessageUtil.MessageQuestion("Do you want to proceed with cancelling " + item.mNumber + "?"))
            {
                var frm = new RemarksCancelled();
                frm.ShowDialog();

                if (frm.m_Confirm == false)
                    return;

                //ADD AUDIT AND REMARKS
                item.mCancelledBy = SessionUtil.user_full_name;
                item.mCancelledDate = UserManager.GetServerDateTime();
                item.mCancelledRemarks = frm.mMessage;
                item.mUserFullName = SessionUtil.user_name;
                SalesInvoiceManager.Save(item);
                LoadSalesInvoice();
            }

        }
        /// <summary>
        /// When the form is opened as a picker (mFromSalesInvoice), it returns the invoice through
        /// mSalesInvoice and closes. Otherwise it loads the invoice into the form, so the footer
        /// labels hold its totals, and passes those totals to the report viewer.
        /// </summary>
        public void PrintRecords() {

            if (allow_print == false)
            {
                MessageUtil.NotAllowedPrintAccess();
                return;
            }
            var item = SalesInvoiceManager.GetItem(_mId);

            if (mFromSalesInvoice)
            {
                mSalesInvoice = item;
                this.Close();
                return;
            }

            LoadFormControlsFromSalesInvoice(item);
            Viewer _Viewer = new Viewer();
            // The receipt type comes from the document number; a number containing "SI" is checked
            // first and is treated as a sales invoice even if it also contains "OR".
            if(item.mNumber.Contains("SI"))
                _Viewer.is_official_receipts = false;
            else if (item.mNumber.Contains("OR"))
                _Viewer.is_official_receipts = true;

            _Viewer.m_RowId = _mId;
          _Viewer.m_TableId = (int)Vellaza.Solrenex.BusinessEntities.Modules.SalesInvoice;
         // A non-zero lastrecordId takes priority over the selected id and is reset to 0 after the
         // viewer closes.
         _Viewer.mId = lastrecordId > 0 ? lastrecordId : _mId;
          _Viewer.mVatAmount = decimal.Parse(Vatlabel.Text);
          _Viewer.mTotalDueAmount = decimal.Parse(TotalAmountDuelabel.Text);
          _Viewer.mTotalAmount = decimal.Parse(TotalAmountlabel.Text);
          // CWT is the total amount times the CWT percentage; for example, a total of 1,000.00
          // with 2 in the text box gives 20.00.
          _Viewer.mTotalCwtAmount = decimal.Parse(TotalAmountlabel.Text) * decimal.Parse(CWTValuetextBox.Text) / 100;
          _Viewer.ShowDialog();
          lastrecordId = 0;

            try
            {

            }
            catch (Exception e)
            {
                MessageUtil.Message(e.Message);
            }

        }

        private void ultraGrid1_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
        {
            ThemeUtil.UltraGridThemeColor(sender, e);
        }

        /// <summary>
        /// Opens the active invoice according to the user's role and the stage colour given by
        /// InitializeRow. A checker opens edit-coloured or cancelled rows read-only and needs
        /// credentials for approved rows. A superadmin needs credentials for edit-coloured or
        /// cancelled rows. Other users cannot open cancelled rows and see edit-coloured or approved
        /// rows read-only; every other row opens editable.
        /// </summary>
        private void ultraGrid1_DoubleClickRow(object sender, Infragistics.Win.UltraWinGrid.DoubleClickRowEventArgs e)
        {
            if (e.Row.Index == -1) return;

            // The invoice is read by _mId, not from the clicked row, and the picker-mode return
            // below uses that same item.
            var item = SalesInvoiceManager.GetItem(_mId);
            var myUser = UserManager.GetItem(Vellaza.Solrenex.Utilities.SessionUtil.mUser.mId);
            var frm = new LoginCredentials();

            if (mFromSalesInvoice)
            {
                mSalesInvoice = item;
                this.Close();
                return;
            }

                bool forUpdatingChecker = myUser.mCheckIfAdmin == true;
                bool forUpdatingAdmin = myUser.mCheckIfSuperadmin == true;
                var myActiveRow = ultraGrid1.ActiveRow;

                // Stage is read from the number cell's back colour, so these colours must match
                // the ones InitializeRow assigns.
                var editStatus = (ultraGrid1.ActiveRow != null && myActiveRow.Cells["mNumber"].Appearance.BackColor == System.Drawing.Color.SteelBlue) || (ultraGrid1.ActiveRow != null && myActiveRow.Cells["mNumber"].Appearance.BackColor == System.Drawing.Color.FromArgb(102, 162, 216));
                var approvedStatus = ultraGrid1.ActiveRow != null && myActiveRow.Cells["mNumber"].Appearance.BackColor == System.Drawing.Color.ForestGreen;
                var cancelledStatus = !string.IsNullOrEmpty(item.mCancelledBy);

                if (forUpdatingChecker)
                {
                    if (editStatus || cancelledStatus)
                    {
                        LoadFormControlsFromSalesInvoice(item);
                        ControlUtil.ExpandPanel(splitContainer1);
                        ControlUtil.DisableControlContent(splitContainer1.Panel2, true);
                    }
                    else if (approvedStatus && !cancelledStatus) {
                        frm.FormClosing += CredentialsConfirmation_FormClosing;
                        frm.ShowDialog();
                        // This runs after the credentials dialog closes whatever its result; the
                        // panel opens only if CredentialsConfirmation_FormClosing saw a
                        // confirmation.
                        ControlUtil.DisableControlContent(splitContainer1.Panel2, false);
                    } else {
                    LoadFormControlsFromSalesInvoice(item);
                    ControlUtil.ExpandPanel(splitContainer1);
                        ControlUtil.DisableControlContent(splitContainer1.Panel2, false);
                    }

                } else if (forUpdatingAdmin)
            {
                if (editStatus || cancelledStatus)
                {
                    frm.FormClosing += CredentialsConfirmation_FormClosing;
                    frm.ShowDialog();
                    ControlUtil.DisableControlContent(splitContainer1.Panel2, false);
                }
                else
                {
                    LoadFormControlsFromSalesInvoice(item);
                    ControlUtil.ExpandPanel(splitContainer1);
                    ControlUtil.DisableControlContent(splitContainer1.Panel2, false);
                }
            } else {
                    //not admin
                    if (cancelledStatus) {
                        MessageUtil.Message("You are not allowed to edit this record because it's already cancelled.");
                        return;
                    }

                    if ((editStatus ||  cancelledStatus || approvedStatus)) {
                        LoadFormControlsFromSalesInvoice(item);
                        ControlUtil.ExpandPanel(splitContainer1);
                        ControlUtil.DisableControlContent(splitContainer1.Panel2, true);
                    } else {
                     LoadFormControlsFromSalesInvoice(item);
                        ControlUtil.ExpandPanel(splitContainer1);
                        ControlUtil.DisableControlContent(splitContainer1.Panel2, false);
                    }

                }

        }

        /// <summary>
        /// Loads the invoice and opens the edit panel only when the credentials dialog reports
        /// m_Confirm.
        /// </summary>
        private void CredentialsConfirmation_FormClosing(object sender, FormClosingEventArgs e)
        {
            var frm = sender as LoginCredentials;

            if(frm.m_Confirm == true)
            {
                var item = SalesInvoiceManager.GetItem(_mId);
                LoadFormControlsFromSalesInvoice(item);
                ControlUtil.ExpandPanel(splitContainer1);
            }
        }

        /// <summary>
        /// Grid deletion is always cancelled; a permitted user is sent to DeleteRecords, which
        /// cancels the invoice and keeps the record.
        /// </summary>
        private void ultraGrid1_BeforeRowsDeleted(object sender, Infragistics.Win.UltraWinGrid.BeforeRowsDeletedEventArgs e)
        {

            if (allow_delete == false)
                MessageUtil.NotAllowedDeleteAccess();
            else
                DeleteRecords();

            e.Cancel = true;
        }

        /// <summary>
        /// Colours each invoice number by stage: white for prepared only, orange for noted, forest
        /// green for approved and orange-red for cancelled. A row that matches no branch, such as
        /// one with no preparer, keeps whatever colour it already had. The double-click handler
        /// depends on these colours.
        /// </summary>
        private void ultraGrid1_InitializeRow(object sender, Infragistics.Win.UltraWinGrid.InitializeRowEventArgs e)
        {
            var item = (Vellaza.Solrenex.BusinessEntities.SalesInvoice)e.Row.ListObject;

            //the invoice was prepared but not yet noted and approved/has not been cancelled
            if (item.mPreparedById > 0
                && item.mNotedById == 0
                && item.mApprovedById == 0
                && string.IsNullOrEmpty(item.mCancelledBy))
            {
                e.Row.Cells["mNumber"].Appearance.BackColor = System.Drawing.Color.White;
                e.Row.Cells["mNumber"].Appearance.ForeColor = System.Drawing.Color.Black;
            }
            //the invoice was prepared and noted but not yet approved and has not been cancelled
            else if (item.mApprovedById == 0
                && item.mPreparedById > 0 &&
                item.mNotedById > 0 &&
                string.IsNullOrEmpty(item.mCancelledBy))
            {
                e.Row.Cells["mNumber"].Appearance.BackColor = System.Drawing.Color.Orange;
                e.Row.Cells["mNumber"].Appearance.ForeColor = System.Drawing.Color.White;
            }

           //the invoice was approved and has not been cancelled
            else if (item.mApprovedById > 0 && string.IsNullOrEmpty(item.mCancelledBy))
            {
                e.Row.Cells["mNumber"].Appearance.BackColor = System.Drawing.Color.ForestGreen;
                e.Row.Cells["mNumber"].Appearance.ForeColor = System.Drawing.Color.White;
            }

            //the invoice has been cancelled
            else if (!string.IsNullOrEmpty(item.mCancelledBy))
            {
                e.Row.Cells["mNumber"].Appearance.BackColor = System.Drawing.Color.OrangeRed;
                e.Row.Cells["mNumber"].Appearance.ForeColor = System.Drawing.Color.White;
            }

            // Runs once for every row initialised, so the displayed count follows the grid as rows
            // load.
            UpdateRowCount(ultraGrid1.Rows.Count);
        }

        /// <summary>
        /// While search results are visible, the search control fills the area above the items
        /// grid; otherwise it docks back to the top and the items grid returns to the front.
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

        private void searchProductControl1__GetProduct(object sender, EventArgs e)
        {

           
            searchProductUserControl1.Dock = DockStyle.Top;
            ItemsdataGridView.BringToFront();           

            // The quantity is stored in the field before AddProduct runs, because AddProduct reads
            // it from there rather than from the search control.
            quantity = searchProductUserControl1.mQuantity;

            if (searchProductUserControl1.mProduct != null && searchProductUserControl1.mQuantity > 0)
                AddProduct(searchProductUserControl1.mProduct);

        }

        /// <summary>
        /// Appends one detail line for the product with the pending quantity. A product that is
        /// already in the list is ignored, so each product appears at most once. The list is bound
        /// again and the quantity end-edit handler is called by hand, so the new line gets the same
        /// handling as a typed quantity.
        /// </summary>
        private void AddProduct(Vellaza.Solrenex.BusinessEntities.Product myProduct)
        {
            SortableBindingList<SalesInvoiceDetail> list = new SortableBindingList<SalesInvoiceDetail>();

            if (ItemsdataGridView.DataSource != null)
                list = (SortableBindingList<SalesInvoiceDetail>)ItemsdataGridView.DataSource;

            // check for existing item
            if (list.Where(x => x.mProductId == myProduct.mId).ToList().Count > 0)
                return;


            //ADD SalesInvoiceDetail class
            SalesInvoiceDetail mSalesInvoiceDetail = new SalesInvoiceDetail();

            mSalesInvoiceDetail.mQuantity = quantity;
            mSalesInvoiceDetail.mProductId = myProduct.mId;
            mSalesInvoiceDetail.mProductName = myProduct.mName;
            mSalesInvoiceDetail.mCurrencyId = myProduct.mCurrencyId;
            mSalesInvoiceDetail.mUnitPrice = myProduct.mUnitPrice;
            mSalesInvoiceDetail.mUnitName = myProduct.mUnitName;
            mSalesInvoiceDetail.mAtcCodeId = myProduct.mAtcCodeId;

            // The pending quantity is reset so a later add starts from zero.
            quantity = 0;

            list.Add(mSalesInvoiceDetail);

            ItemsdataGridView.AutoGenerateColumns = false;
            ItemsdataGridView.DataSource = list;
            ItemsdataGridView.Refresh();
            ItemsdataGridView_CellEndEdit(ItemsdataGridView, new DataGridViewCellEventArgs(ItemsdataGridView.Columns["mQuantity"].Index, list.IndexOf(mSalesInvoiceDetail)));
        }

        /// <summary>
        /// A click in the delete column removes the current line from the bound list and keeps it
        /// in deleted_items, which EndEditing clears.
        /// </summary>
        private void ProductdataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == -1 || e.RowIndex < 0) return;

            if (ItemsdataGridView.Columns[e.ColumnIndex].Name == "mDelete")
            {

                var item = (SalesInvoiceDetail)ItemsdataGridView.CurrentRow.DataBoundItem;

                if (deleted_items == null)
                    deleted_items = new SalesInvoiceDetailCollection();

                deleted_items.Add(item);

                ((SortableBindingList<SalesInvoiceDetail>)ItemsdataGridView.DataSource).Remove(item);
            }
        }

        /// <summary>
        /// Opens the edit panel only with the matching permission: insert when no record is loaded
        /// (Id "0"), update otherwise.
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
        /// UserValidate fills all the allow_* flags by reference and must run first, since
        /// EndEditing, the list load and the checks below read them.
        /// </summary>
        private void Default_Load(object sender, EventArgs e)
        {

            Vellaza.Solrenex.Utilities.SessionUtil.UserValidate(ref allow_select, ref allow_insert, ref allow_update,
                  ref allow_delete, ref allow_print, ref allow_approved, ref allow_checked, ref allow_noted, ref allow_prepared, ref allow_received, (int)Vellaza.Solrenex.BusinessEntities.Modules.SalesInvoice);

            EndEditing();
            ControlUtil.TextBoxEnterLeaveEventHandler(splitContainer1.Panel2);
            ThemeUtil.Controls(splitContainer1.Panel2);
            LoadSalesInvoice();

            // Changing the post flag is tied to delete permission.
            PostcheckBox.Enabled = allow_delete;

            Fetch_AtCCode();
            Fetch_CurrencyCode();


            ThemeUtil.PrimaryCustomButtonColorTheme(searchbutton);
            ThemeUtil.TertiaryCustomButtonColorTheme(customButton1);
            ThemeUtil.TertiaryCustomButtonColorTheme(customButton2);

            // Sets the filter to the current month; for example, in February of a leap year it
            // runs from the 1st to the 29th.
            DateTime firstDayOfCurrentMonth = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            DateTime lastDayOfCurrentMonth = firstDayOfCurrentMonth.AddMonths(1).AddDays(-1);

            dateTimePicker1.Value = firstDayOfCurrentMonth;
            dateTimePicker2.Value = lastDayOfCurrentMonth;

            
            // Loads the list again now that the date range holds the current month.
            LoadSalesInvoice();

        }

        /// <summary>
        /// Repopulates the company and customer combos; NewRecord calls this before selecting the
        /// first company row.
        /// </summary>
        public void RefreshAllSelection()
        {
            Vellaza.Pelnonix.Utilities.UltraComboUtil.CompanyNames(CompanyultraCombo);
            UltraComboUtil.Customer(CustomerultraCombo);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            LoadSalesInvoice();
        }

        /// <summary>
        /// Checks typed quantities before the grid commits them. The first column and lines whose
        /// bound quantity is 0 are not checked. Text that is not an integer shows a message and
        /// sets e.Cancel, which keeps the cell in edit mode; a valid, different value is written to
        /// the bound detail at once.
        /// </summary>
        private void ItemsdataGridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (e.ColumnIndex == 0) return;
            var myJO = (SalesInvoiceDetail)((DataGridView)sender).Rows[e.RowIndex].DataBoundItem;

            var product = ProductManager.GetItem(myJO.mProductId);

            string headerText = ((DataGridView)sender).Columns[e.ColumnIndex].Name;

            if (headerText == "mQuantity") {
                if (myJO.mQuantity == 0)
                    return;

                int result = 0;
                if (int.TryParse(e.FormattedValue.ToString(), out result) == false) {
                    MessageBox.Show("Invalid input. Please try again", "System Message",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    e.Cancel = true;
                    return;
                }

                if ((decimal)result != myJO.mQuantity) {
                    myJO.mQuantity = result;


                }

                return;

            }
        }
    } 
}
