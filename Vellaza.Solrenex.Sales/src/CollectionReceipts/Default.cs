/*
 * Lists collection receipts between two dates in the left grid and edits one receipt in the right
 * panel, where each detail line links one sales invoice with its amount, amount paid and balance.
 * Default_Load fills the permission flags, the combos and the current month's date range, then
 * clears the editor and loads the list. Double-clicking a list row loads that stored receipt into
 * the editor. Saving runs SaveRecords, then SaveCollectionReceipts, which rebuilds the entity from
 * the controls, validates it, saves it and reloads both the list and the editor. The hidden
 * Idlabel holds the edited receipt's id, 0 for a new one, and decides between insert and update,
 * while deleted_items gathers removed stored lines until the next save or reload.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Vellaza.Pelnonix.PluginInterface;
using Vellaza.Pelnonix.Utilities;
using Vellaza.Solrenex.Bll;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Utilities;
using Vellaza.Solrenex.Validation;
using ControlUtil = Vellaza.Solrenex.Utilities.ControlUtil;
using MessageUtil = Vellaza.Solrenex.Utilities.MessageUtil;
using SessionUtil = Vellaza.Pelnonix.Utilities.SessionUtil;

namespace Vellaza.Solrenex.Sales.CollectionReceipts
{
    /// <summary>
    /// Collection receipts: the list by date on the left; the receipt and the invoices it collects
    /// (one line each, with the amount paid) on the right.
    /// </summary>
    public partial class Default : Form, ICRUD
    {
        /// <summary>
        /// Permission flags filled by SessionUtil.UserValidate for the CollectionReceipts module in
        /// Default_Load; select, insert, update, delete and print gate the matching actions below,
        /// and until load runs they are false, so those actions are refused.
        /// </summary>
        private bool allow_select;
        private bool allow_insert;
        private bool allow_update;
        private bool allow_delete;
        private bool allow_print;
        private bool allow_approved;
        private bool allow_checked;
        private bool allow_noted;
        private bool allow_prepared;
        private bool allow_received;
        /// <summary>
        /// Stored detail lines (mId &gt; 0) the user removed from the grid, sent with the save as
        /// the deleted collection; null means none, and EndEditing and every load reset it so
        /// removals never carry over to another receipt.
        /// </summary>
        private CollectionReceiptsDetailCollection deleted_items;

        public Default()
        {
            InitializeComponent();
        }

        public IPluginHost PluginHost { get; set; }
        public IPlugin Plugin { get; set; }

        /// <summary>
        /// Id of the receipt in the list grid's active row, or 0 when there is no active row or it
        /// has no bound object; this can differ from Idlabel, which is the receipt open in the
        /// editor.
        /// </summary>
        private int _mId
        {
            get
            {
                return (ultraGrid1.ActiveRow == null || ultraGrid1.ActiveRow.ListObject == null) ? 0 : ((Vellaza.Solrenex.BusinessEntities.CollectionReceipts)ultraGrid1.ActiveRow.ListObject).mId;
            }
        }

        #region Load and Save

        private void Default_Load(object sender, EventArgs e)
        {
            SessionUtil.UserValidate(ref allow_select, ref allow_insert, ref allow_update, ref allow_delete, ref allow_print,
                ref allow_approved, ref allow_checked, ref allow_noted, ref allow_prepared, ref allow_received, (int)Modules.CollectionReceipts);
            Vellaza.Pelnonix.Utilities.UltraComboUtil.PaymentType(PaymentTypeultraCombo);
            Vellaza.Pelnonix.Utilities.UltraComboUtil.BankBranch(BankultraCombo);
            // Start is the 1st of the current month; adding a month and stepping back a day gives
            // the month's last day, so in February the range ends on the 28th or 29th.
            dateTimePicker1.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            dateTimePicker2.Value = dateTimePicker1.Value.AddMonths(1).AddDays(-1);
            Vellaza.Solrenex.Utilities.ThemeUtil.Controls(splitContainer1.Panel2);
            Vellaza.Solrenex.Utilities.ThemeUtil.PrimaryCustomButtonColorTheme(searchbutton);
            // Clearing first gives the detail grid a typed empty list, which CalculateTotalAmount
            // and the save cast without checks.
            EndEditing();
            LoadCollectionReceipts();
        }

        private void LoadCollectionReceipts()
        {
            if (!allow_select)
                return;
            // Taking .Date drops the time of day so both ends of the range are whole days.
            var criteria = new CollectionReceiptsCriteria { mStartDate = dateTimePicker1.Value.Date, mEndDate = dateTimePicker2.Value.Date };
            ultraGrid1.SetDataBinding(CollectionReceiptsManager.GetList(criteria), null, true);
        }

        private int SaveCollectionReceipts()
        {
            var myCollectionReceipts = new Vellaza.Solrenex.BusinessEntities.CollectionReceipts();
            myCollectionReceipts.mId = int.Parse(Idlabel.Text);
            // For an existing receipt the concurrency id and the signer ids come from the stored
            // row rather than the form, so saving keeps them; a new receipt is marked as prepared
            // by the current user.
            if (myCollectionReceipts.mId > 0)
            {
                var stored = CollectionReceiptsManager.GetItem(myCollectionReceipts.mId);
                myCollectionReceipts.mConcurrencyId = stored.mConcurrencyId;
                myCollectionReceipts.mCheckedById = stored.mCheckedById;
                myCollectionReceipts.mApprovedById = stored.mApprovedById;
                myCollectionReceipts.mPreparedById = stored.mPreparedById;
            }
            else
                myCollectionReceipts.mPreparedById = SessionUtil.mUser.mId;
            myCollectionReceipts.mNumber = CRNotextBox.Text;
            myCollectionReceipts.mDate = dateTimePicker.Value.Date;
            myCollectionReceipts.mPaymentTypeId = ControlUtil.UltraComboReturnValue(PaymentTypeultraCombo);
            myCollectionReceipts.mBankId = ControlUtil.UltraComboReturnValue(BankultraCombo);
            myCollectionReceipts.mCheckNo = CheckNotextBox.Text;
            myCollectionReceipts.mCheckDate = CheckDatedateTimePicker.Value.Date;
            myCollectionReceipts.mPaymentFor = PaymentFortextBox.Text;
            myCollectionReceipts.mRemarks = RemarkstextBox.Text;
            myCollectionReceipts.mPost = PostcheckBox.Checked;
            myCollectionReceipts.mUserId = SessionUtil.mUser.mId;
            myCollectionReceipts.mCollectionReceiptsDetailCollection = new CollectionReceiptsDetailCollection();
            // The grid's own line objects are added, with each balance recomputed as amount minus
            // amount paid, e.g. 1,500.00 - 1,000.00 = 500.00.
            foreach (CollectionReceiptsDetail item in (SortableBindingList<CollectionReceiptsDetail>)ItemsdataGridView.DataSource)
            {
                item.mBalance = item.mAmount - item.mAmountPaid;
                myCollectionReceipts.mCollectionReceiptsDetailCollection.Add(item);
            }
            myCollectionReceipts.mDeletedCollectionReceiptsDetailCollection = deleted_items;

            // A failed validation shows the broken rules and returns 0, which callers read as not
            // saved, so Save and Print skips printing.
            if (!myCollectionReceipts.Validate())
            {
                new ValidationListForm { mBrokenRules = myCollectionReceipts.BrokenRules }.ShowDialog();
                return 0;
            }
            int id = CollectionReceiptsManager.Save(myCollectionReceipts);
            // Reloading from the stored record puts the new id into Idlabel, so the next save
            // becomes an update, and clears deleted_items.
            if (id > 0)
            {
                LoadCollectionReceipts();
                LoadFormControlsFromCollectionReceipts(CollectionReceiptsManager.GetItem(id));
            }
            return id;
        }

        private void LoadFormControlsFromCollectionReceipts(Vellaza.Solrenex.BusinessEntities.CollectionReceipts myCollectionReceipts)
        {
            Idlabel.Text = myCollectionReceipts.mId.ToString();
            CRNotextBox.Text = myCollectionReceipts.mNumber;
            // The picker is only set when a date is present, since DateTimePicker rejects values
            // below its MinDate.
            if (myCollectionReceipts.mDate != DateTime.MinValue)
                dateTimePicker.Value = myCollectionReceipts.mDate;
            PaymentTypeultraCombo.Value = myCollectionReceipts.mPaymentTypeId;
            BankultraCombo.Value = myCollectionReceipts.mBankId;
            CheckNotextBox.Text = myCollectionReceipts.mCheckNo;
            if (myCollectionReceipts.mCheckDate != DateTime.MinValue)
                CheckDatedateTimePicker.Value = myCollectionReceipts.mCheckDate;
            PaymentFortextBox.Text = myCollectionReceipts.mPaymentFor;
            RemarkstextBox.Text = myCollectionReceipts.mRemarks;
            PostcheckBox.Checked = myCollectionReceipts.mPost;

            var list = new SortableBindingList<CollectionReceiptsDetail>();
            // Lines are read by receipt id and given invoice number, DR number and customer name
            // from the linked sales invoice; a line whose invoice is not found is kept without
            // those fields filled in.
            foreach (var item in CollectionReceiptsDetailManager.GetList(new CollectionReceiptsDetailCriteria { mCollectionReceiptsId = myCollectionReceipts.mId }))
            {
                var invoice = SalesInvoiceManager.GetItem(item.mAccountsReceivableId);
                if (invoice != null)
                {
                    item.mSiOrNo = invoice.mNumber;
                    item.mDrNo = invoice.mDRNo;
                    item.mCustomerName = invoice.mCustomerName;
                }
                list.Add(item);
            }
            ItemsdataGridView.DataSource = list;
            deleted_items = null;
            CalculateTotalAmount();
            // A cancelled receipt (mCancelledBy not empty) opens with the editor's content
            // disabled.
            ControlUtil.DisableControlContent(splitContainer1.Panel2, !string.IsNullOrEmpty(myCollectionReceipts.mCancelledBy));
        }

        private void EndEditing()
        {
            // Resets to a new-record state: Idlabel 0 makes the next save an insert, and Post
            // starts checked.
            Idlabel.Text = "0";
            CRNotextBox.Text = string.Empty;
            dateTimePicker.Value = DateTime.Today;
            PaymentTypeultraCombo.Value = 0;
            BankultraCombo.Value = 0;
            CheckNotextBox.Text = string.Empty;
            CheckDatedateTimePicker.Value = DateTime.Today;
            PaymentFortextBox.Text = string.Empty;
            RemarkstextBox.Text = string.Empty;
            PostcheckBox.Checked = true;
            ItemsdataGridView.AutoGenerateColumns = false;
            ItemsdataGridView.DataSource = new SortableBindingList<CollectionReceiptsDetail>();
            deleted_items = null;
            CalculateTotalAmount();
            ControlUtil.DisableControlContent(splitContainer1.Panel2, false);
        }

        private void CalculateTotalAmount()
        {
            // Sums amount paid over all lines with N2 formatting, so an empty list shows 0.00.
            var items = (SortableBindingList<CollectionReceiptsDetail>)ItemsdataGridView.DataSource;
            TotalAmountPaidlabel.Text = items.Sum(x => x.mAmountPaid).ToString("N2");
        }

        #endregion Load and Save

        #region Other Events

        private void searchbutton_Click(object sender, EventArgs e)
        {
            LoadCollectionReceipts();
        }

        private void customButton1_Click(object sender, EventArgs e)
        {
            NewRecord();
        }

        private void AddInvoicebutton_Click(object sender, EventArgs e)
        {
            // The sales invoice form is opened modally as a picker; the chosen invoice is read
            // back in BrowseSalesInvoice_FormClosing.
            var form = new Vellaza.Solrenex.Sales.SalesInvoice.Default();
            form.expandPanelControl1.Visible = false;
            form.mFromSalesInvoice = true;
            form.FormClosing += BrowseSalesInvoice_FormClosing;
            form.ShowDialog();
        }

        private void BrowseSalesInvoice_FormClosing(object sender, FormClosingEventArgs e)
        {
            var invoice = ((Vellaza.Solrenex.Sales.SalesInvoice.Default)sender).mSalesInvoice;
            // Nothing is added when no invoice was chosen or when it is already on this receipt,
            // so each invoice appears at most once.
            if (invoice == null)
                return;
            var items = (SortableBindingList<CollectionReceiptsDetail>)ItemsdataGridView.DataSource;
            if (items.Any(x => x.mAccountsReceivableId == invoice.mId))
                return;
            // Open amount is the invoice total minus every amount already paid on it in the
            // receipt history; e.g. 10,000 - 4,000 gives a line with amount 6,000, paid 6,000 and
            // balance 0, so a new line defaults to paying it in full.
            decimal open = invoice.mTotalAmount - Vellaza.Solrenex.Dal.CollectionReceiptsDetailDB.GetCollectionReceiptsDetailTransactionHitoryData(
                new CollectionReceiptsDetailCriteria { mAccountsReceivableId = invoice.mId }).Sum(x => x.mAmountPaidTransaction);
            items.Add(new CollectionReceiptsDetail
            {
                mAccountsReceivableId = invoice.mId,
                mSiOrNo = invoice.mNumber,
                mDrNo = invoice.mDRNo,
                mCustomerName = invoice.mCustomerName,
                mAmount = open,
                mAmountPaid = open,
                mBalance = 0
            });
            CalculateTotalAmount();
        }

        private void ItemsdataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Amount Paid is the only editable line column, so after an edit the balance is
            // recomputed, the grid repainted to show it and the total refreshed.
            var item = (CollectionReceiptsDetail)ItemsdataGridView.Rows[e.RowIndex].DataBoundItem;
            item.mBalance = item.mAmount - item.mAmountPaid;
            ItemsdataGridView.Refresh();
            CalculateTotalAmount();
        }

        private void ItemsdataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks come with index -1, so only clicks on a data row's delete image go on.
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || ItemsdataGridView.Columns[e.ColumnIndex].Name != "mDelete")
                return;
            var item = (CollectionReceiptsDetail)ItemsdataGridView.Rows[e.RowIndex].DataBoundItem;
            // Only stored lines are queued for deletion on save; lines added since the last load
            // just leave the list.
            if (item.mId > 0)
            {
                if (deleted_items == null)
                    deleted_items = new CollectionReceiptsDetailCollection();
                deleted_items.Add(item);
            }
            ((SortableBindingList<CollectionReceiptsDetail>)ItemsdataGridView.DataSource).Remove(item);
            CalculateTotalAmount();
        }

        private void ultraGrid1_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            var item = (Vellaza.Solrenex.BusinessEntities.CollectionReceipts)e.Row.ListObject;
            // Cancelled receipts are coloured OrangeRed ahead of the approved check, so a
            // cancelled and approved receipt still shows as cancelled.
            if (!string.IsNullOrEmpty(item.mCancelledBy))
                e.Row.Cells["mNumber"].Appearance.BackColor = System.Drawing.Color.OrangeRed;
            else if (item.mApprovedById > 0)
                e.Row.Cells["mNumber"].Appearance.BackColor = System.Drawing.Color.ForestGreen;
        }

        private void ultraGrid1_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            // Double-clicks without a bound receipt row do nothing.
            if (_mId == 0)
                return;
            ControlUtil.ExpandPanel(splitContainer1);
            LoadFormControlsFromCollectionReceipts(CollectionReceiptsManager.GetItem(_mId));
        }

        private void expandPanelControl1__ExpandPanel(object sender, EventArgs e)
        {
            ControlUtil.ExpandPanel(splitContainer1);
        }

        private void collapsePanelControl1__HidePanel(object sender, EventArgs e)
        {
            ControlUtil.HidePanel(splitContainer1);
        }

        private void icrudButton1__SaveRecord(object sender, EventArgs e)
        {
            SaveRecords();
        }

        private void icrudButton1__SaveAndPrint(object sender, EventArgs e)
        {
            // Prints only when the save returned a positive id.
            if (SaveRecords() > 0)
                PrintRecords();
        }

        private void icrudButton1__SavePostRecord(object sender, EventArgs e)
        {
            // Post is checked before saving so the record is stored as posted.
            PostcheckBox.Checked = true;
            SaveRecords();
        }

        private void icrudButton1__CancelTransaction(object sender, EventArgs e)
        {
            CancelTransaction();
        }

        #endregion Other Events

        #region ICRUD

        public void NewRecord()
        {
            if (!allow_insert)
                MessageUtil.NotAllowedInsertAccess();
            else
            {
                EndEditing();
                ControlUtil.ExpandPanel(splitContainer1);
                dateTimePicker.Value = Bll.AuditManager.GetDateToday().Date;
            }
        }

        public int SaveRecords()
        {
            // An existing id needs update permission, a new record needs insert permission.
            if (int.Parse(Idlabel.Text) > 0 ? !allow_update : !allow_insert)
            {
                if (int.Parse(Idlabel.Text) > 0) MessageUtil.NotAllowedUpdateAccess(); else MessageUtil.NotAllowedInsertAccess();
                return 0;
            }
            var brokenRulesCollection = new BrokenRulesCollection();
            // At least one invoice line is required before the entity's own validation runs.
            if (ItemsdataGridView.RowCount == 0)
                brokenRulesCollection.Add(new BrokenRule("", "      •  Invoices"));
            if (brokenRulesCollection.Count > 0)
            {
                new ValidationListForm { mBrokenRules = brokenRulesCollection }.ShowDialog();
                return 0;
            }
            return SaveCollectionReceipts();
        }

        public void CancelTransaction()
        {
            if (MessageUtil.AskCancelEdit())
                EndEditing();
        }

        public void DeleteRecords()
        {
            if (!allow_delete)
                MessageUtil.NotAllowedDeleteAccess();
            else if (_mId > 0)
            {
                // Cancels rather than deletes: it acts on the list's active row, not the editor,
                // refuses a receipt already cancelled, and stores who cancelled it, when and why,
                // unless the user backs out at the question or the remarks dialog.
                var item = CollectionReceiptsManager.GetItem(_mId);
                if (!string.IsNullOrEmpty(item.mCancelledBy))
                    MessageUtil.Message("You are not allowed to cancel this record because it's already cancelled.");
                else if (MessageUtil.MessageQuestion($"Do you want to proceed with cancelling {item.mNumber}?"))
                {
                    var remarks = new RemarksCancelled();
                    remarks.ShowDialog();
                    if (!remarks.m_Confirm)
                        return;
                    item.mCancelledBy = SessionUtil.user_full_name;
                    item.mCancelledDate = Vellaza.Pelnonix.Bll.UserManager.GetServerDateTime();
                    item.mCancelledRemarks = remarks.mMessage;
                    item.mUserId = SessionUtil.mUser.mId;
                    CollectionReceiptsManager.Save(item);
                    LoadCollectionReceipts();
                }
            }
        }

        public void PrintRecords()
        {
            if (!allow_print)
                MessageUtil.NotAllowedPrintAccess();
            else if (int.Parse(Idlabel.Text) > 0 || _mId > 0)
            {
                var viewer = new Viewer();
                viewer.mId = int.Parse(Idlabel.Text) > 0 ? int.Parse(Idlabel.Text) : _mId;
                viewer.m_TableId = (int)Modules.CollectionReceipts;
                viewer.m_RowId = viewer.mId;
                viewer.ShowDialog();
            }
        }

        #endregion ICRUD
    }
}
