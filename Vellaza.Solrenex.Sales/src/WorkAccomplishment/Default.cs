/*
 * Lists work accomplishment reports in a grid and edits one report at a time in a side panel that
 * opens and closes, saving through WorkAccomplishmentManager. Default_Load reads the user's
 * rights, fills the customer and project combos, sets the search range to the current month,
 * clears the panel, loads the list, and opens a notified report if one is set. Idlabel is the
 * state the edit methods share: EndEditing sets it to "0", loading a report sets that report's id,
 * and SaveRecords reads "0" as an insert and any other id as an update. In picker mode, Select
 * gathers reports into SelectedItems and closes the form for the caller to read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Vellaza.Pelnonix.PluginInterface;
using Vellaza.Solrenex.Bll;
using Vellaza.Solrenex.Utilities;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Validation;
using SessionUtil = Vellaza.Pelnonix.Utilities.SessionUtil;

namespace Vellaza.Solrenex.Sales.WorkAccomplishment
{
    // Work accomplishment reports: the list by date and the entry of one report. The main window
    // opens it from a notification; the service invoice opens it to pick reports (mFromServiceInvoice).
    public partial class Default : Form, ICRUD, IComboSelection, IRowCountUpdater
    {
        /// <summary>
        /// All false until UserValidate fills them in Default_Load, so any insert, update or delete
        /// attempted before then is refused.
        /// </summary>
        private bool allow_select, allow_insert, allow_update, allow_delete, allow_print;
        private bool allow_approved, allow_checked, allow_noted, allow_prepared, allow_received;
        /// <summary>
        /// True only while SavePostRecord's call to SaveRecords runs, and read there to mark the
        /// saved report as posted.
        /// </summary>
        private bool post;

        public Default()
        {
            InitializeComponent();
        }

        public IPluginHost PluginHost { get; set; }
        public IPlugin Plugin { get; set; }
        public bool mICRUDToServerNotification { get; set; }
        public int mICRUDToServerTransactionIdNotification { get; set; }
        public bool mFromServiceInvoice { get; set; }
        public List<Vellaza.Solrenex.BusinessEntities.WorkAccomplishment> SelectedItems { get; set; }

        /// <summary>
        /// Id of the grid's active report, or 0 when no row is active or the row has no bound
        /// object; callers treat 0 as nothing selected.
        /// </summary>
        int _mId
        {
            get { return (ultraGrid1.ActiveRow == null || ultraGrid1.ActiveRow.ListObject == null) ? 0 : ((Vellaza.Solrenex.BusinessEntities.WorkAccomplishment)ultraGrid1.ActiveRow.ListObject).mId; }
        }

        private void Default_Load(object sender, EventArgs e)
        {
            SessionUtil.UserValidate(ref allow_select, ref allow_insert, ref allow_update, ref allow_delete, ref allow_print,
                ref allow_approved, ref allow_checked, ref allow_noted, ref allow_prepared, ref allow_received,
                (int)Modules.WorkAccomplishment);
            RefreshAllSelection();
            // In any month this gives day 1, and the next line takes day 1 of the following month
            // minus one day, which is the month's last day (28 or 29 for February).
            DateTime first = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            dateTimePicker1.Value = first;
            dateTimePicker2.Value = first.AddMonths(1).AddDays(-1);
            Selectbutton.Visible = mFromServiceInvoice;
            if (mFromServiceInvoice)
            {
                // The picker's reports are ticked in their mConfirm cells.
                ultraGrid1.DisplayLayout.Override.CellClickAction = CellClickAction.CellSelect;
                ultraGrid1.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
            }
            // Resets the fields and hides the panel before the list loads; RefreshTransaction
            // below may open it again for a notified report.
            EndEditing();
            LoadWorkAccomplishment();
            if (mICRUDToServerNotification)
                RefreshTransaction(mICRUDToServerTransactionIdNotification);
        }

        void LoadWorkAccomplishment()
        {
            WorkAccomplishmentCriteria criteria = new WorkAccomplishmentCriteria { mForSi = mFromServiceInvoice };
            // The picker lists every report; the module itself lists the date range.
            if (!mFromServiceInvoice)
            {
                criteria.mStartDate = dateTimePicker1.Value.Date;
                criteria.mEndDate = dateTimePicker2.Value.Date;
            }
            ultraGrid1.SetDataBinding(WorkAccomplishmentManager.GetList(criteria), null, true, true);
            // Only the count of rows just bound is published; it is not filtered further.
            UpdateRowCount(ultraGrid1.Rows.Count);
        }

        // Opens one report, e.g. the one a notification names.
        public void RefreshTransaction(int transaction_id)
        {
            // Records the id and raises the flag, so the form's state matches an open from a
            // notification whoever calls it.
            mICRUDToServerTransactionIdNotification = transaction_id;
            mICRUDToServerNotification = true;
            Vellaza.Solrenex.BusinessEntities.WorkAccomplishment item = WorkAccomplishmentManager.GetItem(transaction_id);
            // An id with no stored report leaves the panel and fields as they were.
            if (item == null) return;
            LoadFormControlsFromWorkAccomplishment(item);
            ControlUtil.ExpandPanel(splitContainer1);
        }

        void EndEditing()
        {
            // "0" is the value SaveRecords reads as a new record.
            Idlabel.Text = "0";
            NumbertextBox.Text = string.Empty;
            dateTimePicker.Value = DateTime.Today;
            CustomerultraCombo.Value = null;
            ProjectultraCombo.Value = null;
            DescriptiontextBox.Text = string.Empty;
            StartdateTimePicker.Value = DateTime.Today;
            EnddateTimePicker.Value = DateTime.Today;
            ProjectTitletextBox.Text = string.Empty;
            ContractDurationtextBox.Text = string.Empty;
            RemarkstextBox.Text = string.Empty;
            ControlUtil.HidePanel(splitContainer1);
        }

        void LoadFormControlsFromWorkAccomplishment(Vellaza.Solrenex.BusinessEntities.WorkAccomplishment item)
        {
            Idlabel.Text = item.mId.ToString();
            NumbertextBox.Text = item.mNumber;
            // A report with DateTime.MinValue keeps the picker's current value; the two period
            // pickers below follow the same rule.
            if (item.mDate != DateTime.MinValue) dateTimePicker.Value = item.mDate;
            CustomerultraCombo.Value = item.mCustomerId;
            ProjectultraCombo.Value = item.mProjectById;
            DescriptiontextBox.Text = item.mAccomplishmentDescription;
            if (item.mStartAccomplishmentPeriod != DateTime.MinValue) StartdateTimePicker.Value = item.mStartAccomplishmentPeriod;
            if (item.mEndAccomplishmentPeriod != DateTime.MinValue) EnddateTimePicker.Value = item.mEndAccomplishmentPeriod;
            ProjectTitletextBox.Text = item.mProjectTitle;
            ContractDurationtextBox.Text = item.mContractDuration;
            RemarkstextBox.Text = item.mRemarks;
        }

        void LoadWorkAccomplishmentFromFormControls(Vellaza.Solrenex.BusinessEntities.WorkAccomplishment item)
        {
            item.mId = int.Parse(Idlabel.Text);
            item.mNumber = NumbertextBox.Text;
            item.mDate = dateTimePicker.Value.Date;
            item.mCustomerId = ControlUtil.UltraComboReturnValue(CustomerultraCombo);
            item.mProjectById = ControlUtil.UltraComboReturnValue(ProjectultraCombo);
            item.mAccomplishmentDescription = DescriptiontextBox.Text;
            item.mStartAccomplishmentPeriod = StartdateTimePicker.Value.Date;
            item.mEndAccomplishmentPeriod = EnddateTimePicker.Value.Date;
            // The period text uses the abbreviated month name, the day without a leading zero and
            // a four-digit year, the start and end joined by " - ".
            item.mAccomplishmentPeriod = string.Format("{0:MMM d, yyyy} - {1:MMM d, yyyy}", item.mStartAccomplishmentPeriod, item.mEndAccomplishmentPeriod);
            item.mProjectTitle = ProjectTitletextBox.Text;
            item.mContractDuration = ContractDurationtextBox.Text;
            item.mRemarks = RemarkstextBox.Text;
            // Both the preparer and the user are set to the logged-in user on every save,
            // including updates of an existing report.
            item.mPreparedById = SessionUtil.mUser.mId;
            item.mUserId = SessionUtil.mUser.mId;
            item.mUserFullName = SessionUtil.user_full_name;
            // Only sets mPost to true; an ordinary save leaves whatever value the item already
            // had.
            if (post) item.mPost = true;
        }

        #region ICRUD
        public void NewRecord()
        {
            if (!allow_insert) { MessageUtil.NotAllowedInsertAccess(); return; }
            EndEditing();
            ControlUtil.ExpandPanel(splitContainer1);
        }

        public int SaveRecords()
        {
            bool isNew = int.Parse(Idlabel.Text) == 0;
            if (isNew && !allow_insert) { MessageUtil.NotAllowedInsertAccess(); return 0; }
            if (!isNew && !allow_update) { MessageUtil.NotAllowedUpdateAccess(); return 0; }

            // An existing report is reloaded and overwritten field by field, so properties the
            // form does not show keep their stored values.
            Vellaza.Solrenex.BusinessEntities.WorkAccomplishment item = isNew ? new Vellaza.Solrenex.BusinessEntities.WorkAccomplishment() : WorkAccomplishmentManager.GetItem(int.Parse(Idlabel.Text));
            LoadWorkAccomplishmentFromFormControls(item);
            // Validate fills BrokenRules first; the two checks below append to that list, and any
            // entry shows the list and stops the save.
            item.Validate();
            // A service invoice reads the report's customer and project, so neither may be missing.
            if (item.mCustomerId == 0) item.BrokenRules.Add(new BrokenRule("", "      •  Customer"));
            if (item.mProjectById == 0) item.BrokenRules.Add(new BrokenRule("", "      •  Project"));
            if (item.BrokenRules.Count > 0)
            {
                ValidationListForm validation_list_form = new ValidationListForm();
                validation_list_form.mBrokenRules = item.BrokenRules;
                validation_list_form.ShowDialog();
                // 0 means nothing was saved, the same result as a refused insert or update.
                return 0;
            }
            int id = WorkAccomplishmentManager.Save(item);
            // Clearing the panel and reloading the list makes the saved report appear in the grid
            // with its stored values.
            EndEditing();
            LoadWorkAccomplishment();
            return id;
        }

        public void CancelTransaction()
        {
            // The fields are cleared only when the user confirms the cancel.
            if (MessageUtil.AskCancelEdit()) EndEditing();
        }

        public void DeleteRecords()
        {
            if (!allow_delete) { MessageUtil.NotAllowedDeleteAccess(); return; }
            // With no active report, delete does nothing and shows no message.
            if (_mId == 0) return;
            Vellaza.Solrenex.BusinessEntities.WorkAccomplishment item = WorkAccomplishmentManager.GetItem(_mId);
            if (MessageUtil.MessageQuestion("Are you sure you want to delete " + item.mNumber + "?"))
            {
                WorkAccomplishmentManager.Delete(item);
                EndEditing();
                LoadWorkAccomplishment();
            }
        }

        public void PrintRecords()
        {
            if (!allow_print) MessageUtil.NotAllowedPrintAccess();
        }
        #endregion

        public void RefreshAllSelection()
        {
            // Runs once at load, before any report sets the combos' values, so those values
            // resolve against freshly filled lists.
            UltraComboUtil.Customer(CustomerultraCombo);
            UltraComboUtil.Project(ProjectultraCombo);
        }

        public void UpdateRowCount(int rowCount)
        {
            // N0 adds group separators and no decimals, so 1234 becomes "1,234" under a culture
            // using commas.
            SessionUtil.mDatarowsCount = rowCount.ToString("N0");
        }

        private void searchbutton_Click(object sender, EventArgs e)
        {
            LoadWorkAccomplishment();
        }

        private void ultraGrid1_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            // In picker mode a double-click selects reports instead of opening the edit panel.
            if (mFromServiceInvoice)
            {
                Selectbutton_Click(sender, e);
                return;
            }
            if (_mId == 0) return;
            LoadFormControlsFromWorkAccomplishment(WorkAccomplishmentManager.GetItem(_mId));
            ControlUtil.ExpandPanel(splitContainer1);
        }

        private void Selectbutton_Click(object sender, EventArgs e)
        {
            // Every ticked report; with none ticked, the active one.
            SelectedItems = ultraGrid1.Rows.Cast<UltraGridRow>().Select(r => (Vellaza.Solrenex.BusinessEntities.WorkAccomplishment)r.ListObject).Where(x => x.mConfirm).ToList();
            // When no report is ticked, the active row alone is taken.
            if (SelectedItems.Count == 0 && ultraGrid1.ActiveRow != null && ultraGrid1.ActiveRow.ListObject != null)
                SelectedItems.Add((Vellaza.Solrenex.BusinessEntities.WorkAccomplishment)ultraGrid1.ActiveRow.ListObject);
            // With nothing ticked and no active row the picker stays open and SelectedItems is
            // left empty.
            if (SelectedItems.Count == 0) return;
            Close();
        }

        private void icrudButton1__SaveRecord(object sender, EventArgs e)
        {
            SaveRecords();
        }

        private void icrudButton1__SavePostRecord(object sender, EventArgs e)
        {
            // The flag is raised only around this one save and lowered right after it returns.
            post = true;
            SaveRecords();
            post = false;
        }

        private void icrudButton1__CancelTransaction(object sender, EventArgs e)
        {
            CancelTransaction();
        }
    }
}
