/*
 * Shows account types in a paged, read-only grid with an editor panel beside it that stays
 * collapsed until a record is added or opened. On load, the permission flags are filled, then the
 * grid is counted and paged through LoadAccountType. Double-clicking a row copies a freshly
 * fetched entity into the editor controls and keeps its concurrency id. Saving reads the controls
 * back into a new entity, validates it, saves it, clears the editor and reloads the current page.
 * Idlabel holding "0" marks the editor as holding a new record.
 */
using System;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Bll;
using Vellaza.Pelnonix.PluginInterface;
using Vellaza.Pelnonix.Utilities;

namespace Vellaza.Pelnonix.AccountType
{
    /// <summary>
    /// Account types: the list on the left, the editor (name, normal balance, get previous month,
    /// sort, remarks) on the right.
    /// </summary>
    public partial class Default : Form, ICRUD
    {
        /// <summary>
        /// Set when a record is loaded into the editor, copied onto the entity on save and reset to
        /// null by EndEditing, so a new record always carries null.
        /// </summary>
        private byte[] concurrency_id = null;

        /// <summary>
        /// Paging state: a page size of 0 means every row on one page, and mintCurrentPage is
        /// zero-based.
        /// </summary>
        private int mintTotalRecords = 0;
        private int mintPageSize = 0;
        private int mintPageCount = 0;
        private int mintCurrentPage = 0;

        /// <summary>
        /// Filled by SessionUtil.UserValidate in Default_Load; this form reads only the insert,
        /// update, delete and print flags.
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

        public Default()
        {
            InitializeComponent();
        }

        #region Plugin
        public IPluginHost PluginHost { get; set; }
        public IPlugin Plugin { get; set; }
        #endregion

        #region ICRUD Members
        #region Properties
        /// <summary>
        /// Returns 0 when no row is active, which DeleteRecords treats as nothing to delete.
        /// </summary>
        private int _mAccountTypeId
        {
            get
            {
                if (ultraGrid1.ActiveRow == null) return 0;
                return (int)ultraGrid1.ActiveRow.Cells["mId"].Value;
            }
        }
        #endregion
        #region Methods
        private void LoadAccountType()
        {
            // Row offset of the page, e.g. page index 2 with size 20 gives 40 and the label "3 /
            // N"; with size 0 the offset is 0 and the page count is 1.
            int lintRow = mintCurrentPage * mintPageSize;
            pagingControl1._LabelPage = (mintCurrentPage + 1).ToString() + " / " + mintPageCount.ToString();

            AccountTypeCriteria criteria = new AccountTypeCriteria();
            AccountTypeCollection col = AccountTypeManager.GetList(criteria, string.Empty, lintRow, mintPageSize);

            ultraGrid1.SetDataBinding(col, null, true);
            ultraGrid1.Refresh();
        }

        /// <summary>
        /// Returns the saved id, or 0 when validation fails or a concurrency conflict is raised;
        /// only on success is the editor cleared and the page reloaded.
        /// </summary>
        private int SaveAccountType()
        {
            BusinessEntities.AccountType myAccountType = new BusinessEntities.AccountType();

            LoadAccountTypeFromFormControls(myAccountType);

            if (myAccountType.Validate())
            {
                try
                {
                    int id = AccountTypeManager.Save(myAccountType);
                    EndEditing();
                    LoadAccountType();

                    return id;
                }
                catch (System.Data.DBConcurrencyException ex)
                {
                    MessageBox.Show(ex.Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return 0;
                }
            }
            else
            {
                MessageUtil.Message("Record not saved");
                return 0;
            }
        }

        private void LoadAccountTypeFromFormControls(BusinessEntities.AccountType myAccountType)
        {
            // Always parses, because the code sets Idlabel only to "0" or to a loaded id.
            myAccountType.mId = int.Parse(Idlabel.Text);
            myAccountType.mName = NametextBox.Text;
            // True stands for Debit; Credit is stored as false, and SaveRecords ensures one of the
            // two is checked.
            myAccountType.mNormalBalance = DebitradioButton.Checked;
            myAccountType.mGetPreviousMonth = GetPreviousMonthcheckBox.Checked;
            // An empty box saves as 0; typed input is filtered by SortBytextBox_KeyPress.
            myAccountType.mSortBy = SortBytextBox.Text == string.Empty ? 0 : int.Parse(SortBytextBox.Text);
            myAccountType.mRemarks = RemarkstextBox.Text;

            myAccountType.mUserFullName = SessionUtil.user_full_name;
            myAccountType.mConcurrencyId = concurrency_id;
        }

        private void LoadFormControlsFromAccountType(BusinessEntities.AccountType myAccountType)
        {
            Idlabel.Text = myAccountType.mId.ToString();
            NametextBox.Text = myAccountType.mName;
            DebitradioButton.Checked = myAccountType.mNormalBalance;
            // Both buttons are set, so exactly one is checked after loading.
            CreditradioButton.Checked = !myAccountType.mNormalBalance;
            GetPreviousMonthcheckBox.Checked = myAccountType.mGetPreviousMonth;
            SortBytextBox.Text = myAccountType.mSortBy.ToString();
            RemarkstextBox.Text = myAccountType.mRemarks;

            concurrency_id = myAccountType.mConcurrencyId;
        }

        /// <summary>
        /// Idlabel is reset to "0" after the panel is cleared, so a later save parses it and treats
        /// the record as new.
        /// </summary>
        private void EndEditing()
        {
            ControlUtil.ClearConent(this.splitContainer1.Panel2);
            ControlUtil.HidePanel2(this.splitContainer1);
            Idlabel.Text = "0";
            concurrency_id = null;
        }
        #endregion
        #region Events
        private void pagingControl1__FillGrid(object sender, EventArgs e)
        {
            // "ALL" becomes 0, which turns paging off below.
            mintPageSize = pagingControl1._PageSize == "ALL" ? 0 : int.Parse(pagingControl1._PageSize);

            AccountTypeCriteria criteria = new AccountTypeCriteria();

            mintTotalRecords = AccountTypeManager.SelectCountForGetList(criteria);

            if (mintPageSize != 0)
            {
                // Rounds up, e.g. 45 records at 20 per page gives 45 / 20 = 2 with remainder 5, so
                // 3 pages.
                mintPageCount = mintTotalRecords / mintPageSize;
                if (mintTotalRecords % mintPageSize > 0) mintPageCount++;
            }
            else
                mintPageCount = 1;

            // Each refill starts again at the first page.
            mintCurrentPage = 0;
            LoadAccountType();
        }

        private void pagingControl1__FirstRecord(object sender, EventArgs e)
        {
            mintCurrentPage = 0;
            LoadAccountType();
        }

        private void pagingControl1__PreviousRecord(object sender, EventArgs e)
        {
            mintCurrentPage = mintCurrentPage - 1;
            // Clamped so Previous on the first page stays there.
            if (mintCurrentPage < 0) mintCurrentPage = 0;
            LoadAccountType();
        }

        private void pagingControl1__NextRecord(object sender, EventArgs e)
        {
            mintCurrentPage = mintCurrentPage + 1;
            // Clamped to the last page index, so Next on the last page reloads it.
            if (mintCurrentPage > mintPageCount - 1) mintCurrentPage = mintPageCount - 1;
            LoadAccountType();
        }

        private void pagingControl1__LastRecord(object sender, EventArgs e)
        {
            mintCurrentPage = mintPageCount - 1;
            LoadAccountType();
        }

        /// <summary>
        /// Clears the editor first, so an id or concurrency id from an earlier record does not
        /// carry into the new one.
        /// </summary>
        public void NewRecord()
        {
            if (!allow_insert)
            {
                MessageBox.Show(MessageUtil.add_exemption, SessionUtil.business_name + " - AccountType", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                EndEditing();
                ControlUtil.ExpandPanel2(splitContainer1);
                NametextBox.Focus();
            }
        }

        /// <summary>
        /// Checks the required fields before the entity's own validation; each failed check shows a
        /// message and returns 0.
        /// </summary>
        public int SaveRecords()
        {
            if (NametextBox.Text == string.Empty)
            {
                MessageUtil.Message("Enter name.");
                return 0;
            }
            if (!DebitradioButton.Checked && !CreditradioButton.Checked)
            {
                MessageUtil.Message("Select normal balance.");
                return 0;
            }

            return SaveAccountType();
        }

        public void CancelTransaction()
        {
            // On refusal the editor and its values stay as they were.
            if (MessageUtil.MessageQuestion("Cancel transaction?")) EndEditing();
        }

        public void DeleteRecords()
        {
            if (!allow_delete)
            {
                MessageBox.Show(MessageUtil.delete_exemption, SessionUtil.business_name + " - AccountType", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else if (_mAccountTypeId != 0)
            {
                if (MessageUtil.MessageQuestion("Are you sure you want to delete this record?"))
                {
                    // Fetches the entity by id instead of using the grid row's values, then stamps
                    // the current user before deleting.
                    BusinessEntities.AccountType myAccountType = AccountTypeManager.GetItem(_mAccountTypeId);
                    myAccountType.mUserFullName = SessionUtil.user_full_name;
                    AccountTypeManager.Delete(myAccountType);

                    // Closes the editor in case the deleted record was open, then reloads the
                    // current page.
                    EndEditing();
                    LoadAccountType();
                }
            }
        }

        public void PrintRecords()
        {
            if (!allow_print)
            {
                MessageBox.Show(MessageUtil.print_exemption, SessionUtil.business_name + " - AccountType", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        #region ultraGrid1
        private void ultraGrid1_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            ThemeUtil.UltraGridThemeColor(sender, e);
            // Clicks select whole rows and cells cannot be edited, so every change goes through
            // the editor panel.
            e.Layout.Override.CellClickAction = CellClickAction.RowSelect;
            e.Layout.Override.AllowUpdate = DefaultableBoolean.False;
        }

        private void ultraGrid1_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            // Rows with index -1 are ignored.
            if (e.Row.Index == -1) return;

            if (!allow_update)
            {
                MessageBox.Show(MessageUtil.edit_exemption, SessionUtil.business_name + " - AccountType", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                // Loads a fresh copy from the manager, so the stored concurrency id is the current
                // one.
                LoadFormControlsFromAccountType(AccountTypeManager.GetItem((int)e.Row.Cells["mId"].Value));

                ControlUtil.ExpandPanel2(splitContainer1);
                NametextBox.Focus();
            }
        }

        private void ultraGrid1_BeforeRowsDeleted(object sender, BeforeRowsDeletedEventArgs e)
        {
            // Cancels the grid's own deletion, so a record is removed only through the permission
            // check and confirmation in DeleteRecords, and the grid is changed only by the reload.
            e.Cancel = true;
            DeleteRecords();
        }
        #endregion
        #endregion
        #endregion

        private void leftArrow1__ExpandPanel(object sender, EventArgs e)
        {
            // Idlabel "0" means a new record, which needs insert permission; any other value is an
            // existing record, which needs update permission.
            if (Idlabel.Text == "0" && allow_insert)
                ControlUtil.ExpandPanel2(splitContainer1);
            else if (Idlabel.Text != "0" && allow_update)
                ControlUtil.ExpandPanel2(splitContainer1);
        }

        private void rightArrow1__HidePanel(object sender, EventArgs e)
        {
            ControlUtil.HidePanel2(splitContainer1);
        }

        private void icrudButton1__SaveRecord(object sender, EventArgs e)
        {
            SaveRecords();
        }

        private void icrudButton1__CancelTransaction(object sender, EventArgs e)
        {
            CancelTransaction();
        }

        private void SortBytextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            ControlUtil.TextBoxNumericInt_KeyPress(sender, e);
        }

        private void Default_Load(object sender, EventArgs e)
        {
            // Must run before any handler reads the permission flags, so it comes first.
            SessionUtil.UserValidate(ref allow_select, ref allow_insert, ref allow_update, ref allow_delete, ref allow_print, ref allow_approved, ref allow_checked, ref allow_noted, ref allow_prepared, ref allow_received, Convert.ToInt32(Modules.AccountType));

            // The editor starts hidden and opens only through NewRecord, a row double-click or the
            // left arrow.
            this.splitContainer1.Panel2Collapsed = true;
            this.splitContainer1.SplitterWidth = 1;
            this.splitContainer1.BackColor = ThemeUtil.back_color;

            ControlUtil.TextBoxEnterLeaveEventHandler(this.splitContainer1.Panel2);

            // The first load reuses the paging handler, so the page size, counts and current page
            // are set before any navigation.
            pagingControl1__FillGrid(this, e);
        }
    }
}
