/*
 * Provides list-and-detail behaviour for transaction forms: the left half lists the date range's
 * records from the subclass's GetList, and the right half shows one record, filled by LoadFields
 * and read back by ReadFields. On load, the user's rights for the module are fetched, the range is
 * set to the current month and the list is loaded. Double-clicking a row fetches that record by id
 * and opens it, with its content disabled when it is posted or cancelled. The ICRUD methods check
 * the rights flags, then call GetItem, Save or Delete and reload the list. Idlabel holds the open
 * record's id, 0 meaning new or none.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Vellaza.Pelnonix.PluginInterface;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Utilities;

namespace Vellaza.Solrenex.Procurement
{
    /// <summary>
    /// What the purchase request, order and receiving forms share: the list of the date range and the
    /// one opened (header and lines). Each form gives its manager calls, columns and own fields.
    /// </summary>
    public abstract partial class TransactionListForm<T> : Form, ICRUD, IRowCountUpdater where T : BusinessBase, new()
    {
        /// <summary>
        /// Module whose access rights Default_Load asks SessionUtil for.
        /// </summary>
        readonly Modules mModule;

        protected TransactionListForm(Modules module, string text, string listTitle, string[,] columns)
        {
            mModule = module;
            InitializeComponent(text, listTitle, columns);
        }

        public IPluginHost PluginHost { get; set; }
        public IPlugin Plugin { get; set; }

        /// <summary>
        /// Filled by SessionUtil.UserValidate in Default_Load; until then each is false, so
        /// NewRecord, SaveRecords, DeleteRecords and PrintRecords refuse.
        /// </summary>
        bool allow_select, allow_insert, allow_update, allow_delete, allow_print, allow_approved,
            allow_checked, allow_noted, allow_prepared, allow_received;

        /// <summary>
        /// When set before the form loads, Default_Load reopens the record whose id is in
        /// mICRUDToServerTransactionIdNotification after listing; RefreshTransaction sets both.
        /// </summary>
        public bool mICRUDToServerNotification { get; set; }
        public int mICRUDToServerTransactionIdNotification { get; set; }

        protected abstract object GetList(DateTime startDate, DateTime endDate);
        protected abstract T GetItem(int id);
        protected abstract int Save(T item);
        protected abstract void Delete(T item);
        /// <summary>Fills the form's own fields (number, date, post, lines too).</summary>
        protected abstract void LoadFields(T item);
        /// <summary>Copies the editable fields back; id is 0 for a new record.</summary>
        protected abstract void ReadFields(T item, int id);
        /// <summary>A form that hands the double-clicked row to its opener returns true.</summary>
        protected virtual bool RowPicked(T item) { return false; }

        int _mId
        {
            get
            {
                // No active row, or one without a bound object, yields 0, which DeleteRecords and
                // the double-click handler treat as nothing selected.
                if (ultraGrid1.ActiveRow == null || ultraGrid1.ActiveRow.ListObject == null) return 0;
                return ((T)ultraGrid1.ActiveRow.ListObject).mId;
            }
        }

        private void LoadTransactions()
        {
            // Both dates are cut to midnight, so the end day is passed as its start; whether later
            // records that day match is up to GetList.
            ultraGrid1.SetDataBinding(GetList(StartdateTimePicker.Value.Date, EnddateTimePicker.Value.Date), null, true);
            ultraGrid1.Refresh();
            UpdateRowCount(ultraGrid1.Rows.Count);
        }

        private void LoadFormControls(T item)
        {
            Idlabel.Text = item.mId.ToString();
            CancelledBytextBox.Text = item.mCancelledBy;
            LoadFields(item);
        }

        private void EndEditing()
        {
            // Clears and hides the detail side and resets the id to 0, so the next SaveRecords
            // inserts a new record.
            ControlUtil.ClearConent(splitContainer1.Panel2);
            ControlUtil.HidePanel(splitContainer1);
            Idlabel.Text = "0";
            ItemsdataGridView.DataSource = null;
        }

        public void RefreshTransaction(int transaction_id)
        {
            // Recording the id and flag here means a later Default_Load reopens this same record.
            mICRUDToServerTransactionIdNotification = transaction_id;
            mICRUDToServerNotification = true;
            LoadFormControls(GetItem(transaction_id));
            ControlUtil.DisableControlContent(splitContainer1.Panel2, true);
            ControlUtil.ExpandPanel(splitContainer1);
        }

        public void UpdateRowCount(int rowCount)
        {
            Vellaza.Pelnonix.Utilities.SessionUtil.mDatarowsCount = rowCount.ToString("N0");
        }

        #region ICRUD
        public void NewRecord()
        {
            if (!allow_insert) { MessageUtil.NotAllowedInsertAccess(); return; }
            EndEditing();
            ControlUtil.DisableControlContent(splitContainer1.Panel2, false);
            ControlUtil.ExpandPanel(splitContainer1);
        }

        public int SaveRecords()
        {
            int id = int.Parse(Idlabel.Text);
            if (id > 0 ? !allow_update : !allow_insert) { MessageUtil.NotAllowedUpdateAccess(); return 0; }
            // An existing record is fetched again, so fields ReadFields leaves alone keep their
            // stored values.
            var item = id > 0 ? GetItem(id) : new T();
            ReadFields(item, id);
            item.mUserId = SessionUtil.mUser.mId;
            // On broken rules nothing is saved, the entries stay on screen and 0 is returned.
            if (!item.Validate())
            {
                var f = new ValidationListForm();
                f.mBrokenRules = item.BrokenRules;
                f.ShowDialog();
                return 0;
            }
            int saved = Save(item);
            // After saving, the detail side is closed and the list reloaded; the id Save returned
            // is passed on to the caller.
            EndEditing();
            LoadTransactions();
            return saved;
        }

        public void CancelTransaction()
        {
            if (MessageUtil.AskCancelEdit()) EndEditing();
        }

        public void DeleteRecords()
        {
            if (!allow_delete) { MessageUtil.NotAllowedDeleteAccess(); return; }
            // Needs a selected row and confirmation; the record is fetched again by id and handed
            // to Delete.
            if (_mId == 0 || !MessageUtil.AskDelete()) return;
            Delete(GetItem(_mId));
            LoadTransactions();
        }

        public void PrintRecords()
        {
            if (!allow_print) { MessageUtil.NotAllowedPrintAccess(); return; }
        }
        #endregion

        private void Default_Load(object sender, EventArgs e)
        {
            SessionUtil.UserValidate(ref allow_select, ref allow_insert, ref allow_update, ref allow_delete, ref allow_print,
                ref allow_approved, ref allow_checked, ref allow_noted, ref allow_prepared, ref allow_received,
                Convert.ToInt32(mModule));
            // The detail side is reset before the access check, so a denied user gets a hidden,
            // empty detail side and no list.
            EndEditing();
            if (!allow_select)
            {
                Vellaza.Pelnonix.Utilities.MessageUtil.ModuleAccessDenied();
                return;
            }
            var today = DateTime.Today;
            // Defaults to the current month: on 15 March the range is 1 March to 31 March, because
            // adding a month to the 1st and stepping back a day lands on the month's last day.
            StartdateTimePicker.Value = new DateTime(today.Year, today.Month, 1);
            EnddateTimePicker.Value = StartdateTimePicker.Value.AddMonths(1).AddDays(-1);
            LoadTransactions();
            if (mICRUDToServerNotification)
                RefreshTransaction(mICRUDToServerTransactionIdNotification);
        }

        private void searchbutton_Click(object sender, EventArgs e)
        {
            LoadTransactions();
        }

        private void ultraGrid1_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            if (_mId == 0) return;
            var item = GetItem(_mId);
            // A subclass that returns true has taken the record, and the detail side is left
            // untouched.
            if (RowPicked(item)) return;
            LoadFormControls(item);
            // The post box and the cancelled-by box were just filled from the record.
            ControlUtil.DisableControlContent(splitContainer1.Panel2, PostcheckBox.Checked || !string.IsNullOrEmpty(CancelledBytextBox.Text));
            ControlUtil.ExpandPanel(splitContainer1);
        }

        private void expandPanelControl1__ExpandPanel(object sender, EventArgs e)
        {
            ControlUtil.ExpandPanel(splitContainer1);
        }

        private void collapsePanelControl1__HidePanel(object sender, EventArgs e)
        {
            ControlUtil.HidePanel(splitContainer1);
        }
    }
}
