/*
 * Lists statements of account for a chosen date range and edits one statement at a time in the
 * right-hand panel. Default_Load reads the user's rights, fills the customer combo, sets the range
 * to the current month, clears the editor and loads the list. Double-clicking a row fills the
 * editor from the stored record, and picking a customer replaces the lines with that customer's
 * outstanding receivables. Stored lines removed from the editor collect in deleted_items, which is
 * sent with the remaining lines on save. After a save, both the list and the editor reload from
 * the saved record. Cancelling a record saves it with cancel details instead of removing it.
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
using UltraComboUtil = Vellaza.Solrenex.Utilities.UltraComboUtil;

namespace Vellaza.Solrenex.Sales.StatementOfAccounts
{
    /// <summary>
    /// Statements of account: the list by date on the left; the statement and its lines, taken
    /// from the customer's outstanding receivables, on the right.
    /// </summary>
    public partial class Default : Form, ICRUD
    {
        /// <summary>
        /// Filled by SessionUtil.UserValidate in Default_Load. The list load and the ICRUD actions
        /// each check one of these before acting.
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
        /// Holds stored lines (mId &gt; 0) taken out of the editor by the delete column or by a
        /// customer change. It is null when there are none, is reset whenever the editor is cleared
        /// or loaded, and goes into the save as the deleted-detail collection.
        /// </summary>
        private StatementOfAccountsDetailCollection deleted_items;

        public Default()
        {
            InitializeComponent();
        }

        public IPluginHost PluginHost { get; set; }
        public IPlugin Plugin { get; set; }

        /// <summary>
        /// Id of the statement under the grid's active row, or 0 when there is no active row or no
        /// bound object behind it.
        /// </summary>
        private int _mId
        {
            get
            {
                return (ultraGrid1.ActiveRow == null || ultraGrid1.ActiveRow.ListObject == null) ? 0 : ((Vellaza.Solrenex.BusinessEntities.StatementOfAccounts)ultraGrid1.ActiveRow.ListObject).mId;
            }
        }

        #region Load and Save

        private void Default_Load(object sender, EventArgs e)
        {
            SessionUtil.UserValidate(ref allow_select, ref allow_insert, ref allow_update, ref allow_delete, ref allow_print,
                ref allow_approved, ref allow_checked, ref allow_noted, ref allow_prepared, ref allow_received, (int)Modules.StatementOfAccounts);
            UltraComboUtil.Customer(CustomerultraCombo);
            dateTimePicker1.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            // Gives the last day of the same month. In a 30-day month, day 1 plus one month is day
            // 1 of the next month, and one day less is day 30.
            dateTimePicker2.Value = dateTimePicker1.Value.AddMonths(1).AddDays(-1);
            Vellaza.Solrenex.Utilities.ThemeUtil.Controls(splitContainer1.Panel2);
            Vellaza.Solrenex.Utilities.ThemeUtil.PrimaryCustomButtonColorTheme(searchbutton);
            // Runs before the list load so that the items grid already has a bound list, which
            // CalculateTotalAmount and the customer handler cast without a null check.
            EndEditing();
            LoadStatementOfAccounts();
        }

        private void LoadStatementOfAccounts()
        {
            // Without select rights the grid stays unbound.
            if (!allow_select)
                return;
            var criteria = new StatementOfAccountsCriteria { mStartDate = dateTimePicker1.Value.Date, mEndDate = dateTimePicker2.Value.Date };
            ultraGrid1.SetDataBinding(StatementOfAccountsManager.GetList(criteria), null, true);
        }

        private int SaveStatementOfAccounts()
        {
            var mySoa = new Vellaza.Solrenex.BusinessEntities.StatementOfAccounts();
            // Idlabel holds the id of the statement in the editor, where 0 means a new record.
            mySoa.mId = int.Parse(Idlabel.Text);
            if (mySoa.mId > 0)
            {
                // For an existing record, the concurrency id, preparer and approver are taken from
                // the stored copy, so the editor, which does not show them, cannot overwrite them.
                var stored = StatementOfAccountsManager.GetItem(mySoa.mId);
                mySoa.mConcurrencyId = stored.mConcurrencyId;
                mySoa.mPreparedById = stored.mPreparedById;
                mySoa.mApprovedById = stored.mApprovedById;
            }
            else
                mySoa.mPreparedById = SessionUtil.mUser.mId;
            mySoa.mNumber = SOANotextBox.Text;
            mySoa.mDate = dateTimePicker.Value.Date;
            mySoa.mCustomerId = ControlUtil.UltraComboReturnValue(CustomerultraCombo);
            mySoa.mAttention = AttentiontextBox.Text;
            mySoa.mSubjectForEmail = SubjecttextBox.Text;
            mySoa.mNotes = NotestextBox.Text;
            mySoa.mRemarks = RemarkstextBox.Text;
            mySoa.mRequiredType = RequiredTypetextBox.Text;
            // TryParse leaves downpayment at 0 when the text is not a whole number, so bad input
            // saves as 0 without an error.
            int.TryParse(DownpaymenttextBox.Text, out int downpayment);
            mySoa.mDownpaymentTypeValue = downpayment;
            mySoa.mIsVat = VatcheckBox.Checked;
            mySoa.mWithQuote = WithQuotecheckBox.Checked;
            mySoa.mPost = PostcheckBox.Checked;
            mySoa.mUserId = SessionUtil.mUser.mId;
            mySoa.mStatementOfAccountsDetailCollection = new StatementOfAccountsDetailCollection();
            // Copies every line in the grid, both stored lines and lines taken from receivables.
            foreach (StatementOfAccountsDetail item in (SortableBindingList<StatementOfAccountsDetail>)ItemsdataGridView.DataSource)
                mySoa.mStatementOfAccountsDetailCollection.Add(item);
            mySoa.mDeletedStatementOfAccountsDetailCollection = deleted_items;

            // On failure the broken rules are shown and 0 is returned, the same result as a
            // refused save, so callers such as SaveAndPrint do not go on.
            if (!mySoa.Validate())
            {
                new ValidationListForm { mBrokenRules = mySoa.BrokenRules }.ShowDialog();
                return 0;
            }
            int id = StatementOfAccountsManager.Save(mySoa);
            // A positive id means the save succeeded. The editor is then refilled from the stored
            // record, which also resets deleted_items.
            if (id > 0)
            {
                LoadStatementOfAccounts();
                LoadFormControlsFromStatementOfAccounts(StatementOfAccountsManager.GetItem(id));
            }
            return id;
        }

        private void LoadFormControlsFromStatementOfAccounts(Vellaza.Solrenex.BusinessEntities.StatementOfAccounts mySoa)
        {
            Idlabel.Text = mySoa.mId.ToString();
            SOANotextBox.Text = mySoa.mNumber;
            // An unset date leaves the picker unchanged, since DateTimePicker rejects values below
            // its MinDate.
            if (mySoa.mDate != DateTime.MinValue)
                dateTimePicker.Value = mySoa.mDate;
            // The handler is detached while the customer is set. Otherwise it would mark the
            // stored lines as deleted and replace them with outstanding receivables.
            CustomerultraCombo.ValueChanged -= CustomerultraCombo_ValueChanged;
            CustomerultraCombo.Value = mySoa.mCustomerId;
            CustomerultraCombo.ValueChanged += CustomerultraCombo_ValueChanged;
            AttentiontextBox.Text = mySoa.mAttention;
            SubjecttextBox.Text = mySoa.mSubjectForEmail;
            NotestextBox.Text = mySoa.mNotes;
            RemarkstextBox.Text = mySoa.mRemarks;
            RequiredTypetextBox.Text = mySoa.mRequiredType;
            DownpaymenttextBox.Text = mySoa.mDownpaymentTypeValue.ToString();
            VatcheckBox.Checked = mySoa.mIsVat;
            WithQuotecheckBox.Checked = mySoa.mWithQuote;
            PostcheckBox.Checked = mySoa.mPost;
            // An opened statement shows its own stored lines, not the customer's current
            // receivables.
            ItemsdataGridView.DataSource = new SortableBindingList<StatementOfAccountsDetail>(
                StatementOfAccountsDetailManager.GetList(new StatementOfAccountsDetailCriteria { mSoaId = mySoa.mId }));
            deleted_items = null;
            CalculateTotalAmount();
            // A statement with a non-empty mCancelledBy opens with the editor disabled.
            ControlUtil.DisableControlContent(splitContainer1.Panel2, !string.IsNullOrEmpty(mySoa.mCancelledBy));
        }

        private void EndEditing()
        {
            Idlabel.Text = "0";
            SOANotextBox.Text = string.Empty;
            dateTimePicker.Value = DateTime.Today;
            // Detached for the same reason as in LoadFormControlsFromStatementOfAccounts, so that
            // clearing the customer does not run the receivables reload.
            CustomerultraCombo.ValueChanged -= CustomerultraCombo_ValueChanged;
            CustomerultraCombo.Value = 0;
            CustomerultraCombo.ValueChanged += CustomerultraCombo_ValueChanged;
            AttentiontextBox.Text = string.Empty;
            SubjecttextBox.Text = string.Empty;
            NotestextBox.Text = string.Empty;
            RemarkstextBox.Text = string.Empty;
            RequiredTypetextBox.Text = string.Empty;
            DownpaymenttextBox.Text = "0";
            VatcheckBox.Checked = false;
            WithQuotecheckBox.Checked = false;
            // New statements start with posting checked.
            PostcheckBox.Checked = true;
            // Columns come from the designer, not from the properties of
            // StatementOfAccountsDetail.
            ItemsdataGridView.AutoGenerateColumns = false;
            ItemsdataGridView.DataSource = new SortableBindingList<StatementOfAccountsDetail>();
            deleted_items = null;
            CalculateTotalAmount();
            ControlUtil.DisableControlContent(splitContainer1.Panel2, false);
        }

        private void CalculateTotalAmount()
        {
            var items = (SortableBindingList<StatementOfAccountsDetail>)ItemsdataGridView.DataSource;
            // Sums amount plus VAT over every line. For lines of 100 + 12 and 50 + 6 the label
            // reads 168.00, and an empty list reads 0.00.
            TotalAmountlabel.Text = items.Sum(x => x.mAmount + x.mVat).ToString("N2");
        }

        #endregion Load and Save

        #region Other Events

        /// <summary>
        /// A customer picked on a statement brings in that customer's outstanding receivables as
        /// the lines; the lines held before are dropped.
        /// </summary>
        private void CustomerultraCombo_ValueChanged(object sender, EventArgs e)
        {
            var items = (SortableBindingList<StatementOfAccountsDetail>)ItemsdataGridView.DataSource;
            // Stored lines are queued for deletion before the grid list is replaced. Unsaved lines
            // (mId 0) are simply dropped.
            foreach (var item in items.Where(x => x.mId > 0))
            {
                if (deleted_items == null)
                    deleted_items = new StatementOfAccountsDetailCollection();
                deleted_items.Add(item);
            }
            int customerId = ControlUtil.UltraComboReturnValue(CustomerultraCombo);
            // No customer (0) leaves an empty list. Otherwise the receivables are read straight
            // from the data layer with is_filter set.
            ItemsdataGridView.DataSource = customerId == 0 ? new SortableBindingList<StatementOfAccountsDetail>()
                : new SortableBindingList<StatementOfAccountsDetail>(Vellaza.Solrenex.Dal.StatementOfAccountsDetailDB.GetArOutstandingBalanceList(
                    new StatementOfAccountsDetailCriteria { mCustomerId = customerId, is_filter = true }));
            CalculateTotalAmount();
        }

        private void searchbutton_Click(object sender, EventArgs e)
        {
            LoadStatementOfAccounts();
        }

        private void customButton1_Click(object sender, EventArgs e)
        {
            NewRecord();
        }

        private void ItemsdataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells report -1 indices, so only data cells in the mDelete column go on.
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || ItemsdataGridView.Columns[e.ColumnIndex].Name != "mDelete")
                return;
            var item = (StatementOfAccountsDetail)ItemsdataGridView.Rows[e.RowIndex].DataBoundItem;
            // Unsaved lines only leave the grid; stored ones are also queued for deletion on save.
            if (item.mId > 0)
            {
                if (deleted_items == null)
                    deleted_items = new StatementOfAccountsDetailCollection();
                deleted_items.Add(item);
            }
            ((SortableBindingList<StatementOfAccountsDetail>)ItemsdataGridView.DataSource).Remove(item);
            CalculateTotalAmount();
        }

        private void ultraGrid1_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            var item = (Vellaza.Solrenex.BusinessEntities.StatementOfAccounts)e.Row.ListObject;
            // Cancelled takes precedence over approved: red for cancelled, green for approved, and
            // the default colour otherwise.
            if (!string.IsNullOrEmpty(item.mCancelledBy))
                e.Row.Cells["mNumber"].Appearance.BackColor = System.Drawing.Color.OrangeRed;
            else if (item.mApprovedById > 0)
                e.Row.Cells["mNumber"].Appearance.BackColor = System.Drawing.Color.ForestGreen;
        }

        private void ultraGrid1_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            // A row with no bound statement opens nothing.
            if (_mId == 0)
                return;
            ControlUtil.ExpandPanel(splitContainer1);
            LoadFormControlsFromStatementOfAccounts(StatementOfAccountsManager.GetItem(_mId));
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
            // SaveRecords returns 0 when the save is refused or fails validation, so printing
            // happens only after a successful save.
            if (SaveRecords() > 0)
                PrintRecords();
        }

        private void icrudButton1__SavePostRecord(object sender, EventArgs e)
        {
            // The checkbox is set before saving so that the saved record is posted.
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
                // Replaces the local date that EndEditing set with the date from AuditManager.
                dateTimePicker.Value = Bll.AuditManager.GetDateToday().Date;
            }
        }

        public int SaveRecords()
        {
            // An existing record (id > 0) needs update rights, and a new one needs insert rights.
            if (int.Parse(Idlabel.Text) > 0 ? !allow_update : !allow_insert)
            {
                if (int.Parse(Idlabel.Text) > 0) MessageUtil.NotAllowedUpdateAccess(); else MessageUtil.NotAllowedInsertAccess();
                return 0;
            }
            var brokenRulesCollection = new BrokenRulesCollection();
            // The customer is required and is checked here, before the entity's own validation in
            // SaveStatementOfAccounts.
            if (ControlUtil.UltraComboReturnValue(CustomerultraCombo) == 0)
                brokenRulesCollection.Add(new BrokenRule("", "      •  Customer"));
            if (brokenRulesCollection.Count > 0)
            {
                new ValidationListForm { mBrokenRules = brokenRulesCollection }.ShowDialog();
                return 0;
            }
            return SaveStatementOfAccounts();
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
                var item = StatementOfAccountsManager.GetItem(_mId);
                // A record that is already cancelled is refused.
                if (!string.IsNullOrEmpty(item.mCancelledBy))
                    MessageUtil.Message("You are not allowed to cancel this record because it's already cancelled.");
                else if (MessageUtil.MessageQuestion($"Do you want to proceed with cancelling {item.mNumber}?"))
                {
                    var remarks = new RemarksCancelled();
                    remarks.ShowDialog();
                    // Closing the remarks dialog without confirming leaves the record unchanged.
                    if (!remarks.m_Confirm)
                        return;
                    // Cancelling saves the stored record with the cancel fields filled in. The
                    // list then reloads so that InitializeRow colours the row red.
                    item.mCancelledBy = SessionUtil.user_full_name;
                    item.mCancelledDate = Vellaza.Pelnonix.Bll.UserManager.GetServerDateTime();
                    item.mCancelledRemarks = remarks.mMessage;
                    item.mUserId = SessionUtil.mUser.mId;
                    StatementOfAccountsManager.Save(item);
                    LoadStatementOfAccounts();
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
                // The editor's id takes precedence over the grid's active row. With the editor at
                // 0 and the active row at 7, statement 7 prints.
                viewer.mId = int.Parse(Idlabel.Text) > 0 ? int.Parse(Idlabel.Text) : _mId;
                viewer.m_TableId = (int)Modules.StatementOfAccounts;
                // The table and row ids are passed to Viewer, which stores them with its
                // print-history entry.
                viewer.m_RowId = viewer.mId;
                viewer.ShowDialog();
            }
        }

        #endregion ICRUD
    }
}
