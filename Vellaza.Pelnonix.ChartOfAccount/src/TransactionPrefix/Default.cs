/*
 * Maintains transaction-prefix records, each pairing a module prefix with a debit and a credit
 * account, on a form with a paged grid and an editor panel. Default_Load reads this module's
 * permission flags, fills the prefix and account combos and loads the first page. Double-clicking
 * a row makes the stored record current and shows it; SaveRecords requires all three combos,
 * copies them into that record and writes it through TransactionPrefixManager. EndEditing then
 * swaps in a new record and the grid reloads. The paging handlers share the four page fields with
 * LoadTransactionPrefix. The Search links set an account combo from the chart-of-account search
 * dialog.
 */
using System;
using System.Data;
using System.Windows.Forms;

using Infragistics.Win.UltraWinGrid;

using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Bll;
using Vellaza.Pelnonix.PluginInterface;
using Vellaza.Pelnonix.Utilities;

namespace Vellaza.Pelnonix.ChartOfAccount.TransactionPrefix
{
    /// <summary>
    /// The debit and credit account of each module prefix.
    /// </summary>
    public partial class Default : Form, ICRUD
    {
        /// <summary>
        /// The prefix in the editor; a new one after New or Save, the stored one after a double click.
        /// </summary>
        private BusinessEntities.TransactionPrefix mTransactionPrefix = new BusinessEntities.TransactionPrefix();

        /// <summary>
        /// Paging state shared by the paging handlers and LoadTransactionPrefix; mintCurrentPage is
        /// 0-based and mintPageSize 0 stands for "ALL".
        /// </summary>
        private int mintTotalRecords = 0;
        private int mintPageSize = 0;
        private int mintPageCount = 0;
        private int mintCurrentPage = 0;

        /// <summary>
        /// Permission flags filled by reference in Default_Load; all false until then.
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

        #region Methods
        private void LoadTransactionPrefix()
        {
            // The label is 1-based: page index 0 of 4 shows "1 / 4".
            pagingControl1._LabelPage = (mintCurrentPage + 1).ToString() + " / " + mintPageCount.ToString();

            // Rows start at page times size, for example page 1 with size 25 starts at row 25.
            TransactionPrefixCollection col = TransactionPrefixManager.GetList(new TransactionPrefixCriteria(), string.Empty, mintCurrentPage * mintPageSize, mintPageSize);
            ultraGrid1.SetDataBinding(col, null, true);
            ultraGrid1.Refresh();
        }

        private int SaveTransactionPrefix()
        {
            // Fills the current record, so an edited prefix keeps its id and any fields the form
            // does not show.
            LoadTransactionPrefixFromControls(mTransactionPrefix);

            if (!mTransactionPrefix.Validate())
            {
                MessageUtil.Message("Record not saved");
                return 0;
            }
            try
            {
                // Only a concurrency conflict is caught; any other save error reaches the caller.
                // Every failure here returns 0.
                int id = TransactionPrefixManager.Save(mTransactionPrefix);
                EndEditing();
                LoadTransactionPrefix();
                return id;
            }
            catch (DBConcurrencyException ex)
            {
                MessageBox.Show(ex.Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return 0;
            }
        }

        private void LoadTransactionPrefixFromControls(BusinessEntities.TransactionPrefix myTransactionPrefix)
        {
            // The prefix combo is filled from the module-type list, and its value is stored as
            // text.
            myTransactionPrefix.mModulePrefix = ModulePrefixultraCombo.Value == null ? string.Empty : ModulePrefixultraCombo.Value.ToString();
            // An empty combo stores 0; a selected value must be a boxed int for the cast.
            myTransactionPrefix.mDebitAccountId = DebitAccountultraCombo.Value == null ? 0 : (int)DebitAccountultraCombo.Value;
            myTransactionPrefix.mCreditAccountId = CreditAccountultraCombo.Value == null ? 0 : (int)CreditAccountultraCombo.Value;
            myTransactionPrefix.mUserFullName = SessionUtil.user_full_name;
        }

        private void LoadFormControlsFromTransactionPrefix(BusinessEntities.TransactionPrefix myTransactionPrefix)
        {
            mTransactionPrefix = myTransactionPrefix;
            Idlabel.Text = myTransactionPrefix.mId.ToString();
            // Empty text and 0 ids become null so the combos show nothing rather than looking up a
            // missing value.
            ModulePrefixultraCombo.Value = string.IsNullOrEmpty(myTransactionPrefix.mModulePrefix) ? null : myTransactionPrefix.mModulePrefix;
            DebitAccountultraCombo.Value = myTransactionPrefix.mDebitAccountId == 0 ? null : (object)myTransactionPrefix.mDebitAccountId;
            CreditAccountultraCombo.Value = myTransactionPrefix.mCreditAccountId == 0 ? null : (object)myTransactionPrefix.mCreditAccountId;
        }

        /// <summary>
        /// Unlike the chart-of-account form, this reset leaves the combo lists as they were loaded.
        /// </summary>
        private void EndEditing()
        {
            ControlUtil.ClearConent(this.splitContainer1.Panel2);
            ControlUtil.HidePanel2(this.splitContainer1);
            Idlabel.Text = "0";
            mTransactionPrefix = new BusinessEntities.TransactionPrefix();
        }

        /// <summary>
        /// Picks an account with the chart-of-account search; closing it without a choice keeps the account shown.
        /// </summary>
        private void SearchAccount(UltraCombo myUltraCombo)
        {
            using (SearchChartOfAccount mySearchChartOfAccount = new SearchChartOfAccount())
            {
                mySearchChartOfAccount.ShowDialog();
                // A null result leaves the combo unchanged.
                if (mySearchChartOfAccount.mChartOfAccount == null) return;
                // The account id is set as the combo value, so it must match the int values the
                // account list was filled with.
                myUltraCombo.Value = mySearchChartOfAccount.mChartOfAccount.mId;
            }
        }
        #endregion

        #region ICRUD Members
        /// <summary>
        /// Starts a blank record only when inserting is allowed and puts focus on the prefix combo.
        /// </summary>
        public void NewRecord()
        {
            if (!allow_insert)
            {
                MessageBox.Show(MessageUtil.add_exemption, SessionUtil.business_name + " - Transaction Prefix", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                EndEditing();
                ControlUtil.ExpandPanel2(splitContainer1);
                ModulePrefixultraCombo.Focus();
            }
        }

        public int SaveRecords()
        {
            // Checks the fields in screen order and reports only the first empty one, returning 0
            // without saving.
            if (ModulePrefixultraCombo.Value == null)
            {
                MessageUtil.Message("Select module prefix.");
                return 0;
            }
            if (DebitAccountultraCombo.Value == null)
            {
                MessageUtil.Message("Select debit account.");
                return 0;
            }
            if (CreditAccountultraCombo.Value == null)
            {
                MessageUtil.Message("Select credit account.");
                return 0;
            }
            return SaveTransactionPrefix();
        }

        public void CancelTransaction()
        {
            // Discards the edit only after the user confirms.
            if (MessageUtil.MessageQuestion("Cancel transaction?")) EndEditing();
        }

        /// <summary>
        /// Does nothing without an active row; the record is read again by the row's mId before it
        /// is deleted.
        /// </summary>
        public void DeleteRecords()
        {
            if (!allow_delete)
            {
                MessageBox.Show(MessageUtil.delete_exemption, SessionUtil.business_name + " - Transaction Prefix", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else if (ultraGrid1.ActiveRow != null)
            {
                if (MessageUtil.MessageQuestion("Are you sure you want to delete this record?"))
                {
                    BusinessEntities.TransactionPrefix myTransactionPrefix = TransactionPrefixManager.GetItem((int)ultraGrid1.ActiveRow.Cells["mId"].Value);
                    myTransactionPrefix.mUserFullName = SessionUtil.user_full_name;
                    TransactionPrefixManager.Delete(myTransactionPrefix);
                    EndEditing();
                    LoadTransactionPrefix();
                }
            }
        }

        /// <summary>
        /// Only the refusal message is shown; with print allowed nothing happens.
        /// </summary>
        public void PrintRecords()
        {
            if (!allow_print)
            {
                MessageBox.Show(MessageUtil.print_exemption, SessionUtil.business_name + " - Transaction Prefix", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        #endregion

        #region Events
        private void Default_Load(object sender, EventArgs e)
        {
            // Fills all ten flags at once for this module's id.
            SessionUtil.UserValidate(ref allow_select, ref allow_insert, ref allow_update, ref allow_delete, ref allow_print, ref allow_approved, ref allow_checked, ref allow_noted, ref allow_prepared, ref allow_received, Convert.ToInt32(Modules.TransactionPrefix));

            // The editor starts collapsed until New or a double click opens it.
            this.splitContainer1.Panel2Collapsed = true;
            this.splitContainer1.SplitterWidth = 1;
            this.splitContainer1.BackColor = ThemeUtil.back_color;
            ControlUtil.TextBoxEnterLeaveEventHandler(this.splitContainer1.Panel2);

            UltraComboUtil.ModuleType(ModulePrefixultraCombo);
            UltraComboUtil.ChartOfAccount(DebitAccountultraCombo);
            UltraComboUtil.ChartOfAccount(CreditAccountultraCombo);

            // Reuses the fill handler to work out the page count and load the first page.
            pagingControl1__FillGrid(this, e);
        }

        private void pagingControl1__FillGrid(object sender, EventArgs e)
        {
            // "ALL" becomes 0; any other text goes through int.Parse.
            mintPageSize = pagingControl1._PageSize == "ALL" ? 0 : int.Parse(pagingControl1._PageSize);
            mintTotalRecords = TransactionPrefixManager.SelectCountForGetList(new TransactionPrefixCriteria());

            if (mintPageSize != 0)
            {
                // Rounds up: 41 rows at 10 per page gives 4 plus a remainder of 1, so 5 pages.
                mintPageCount = mintTotalRecords / mintPageSize;
                if (mintTotalRecords % mintPageSize > 0) mintPageCount++;
            }
            else
                mintPageCount = 1;

            // Returns to the first page because the count may have changed.
            mintCurrentPage = 0;
            LoadTransactionPrefix();
        }

        private void pagingControl1__FirstRecord(object sender, EventArgs e)
        {
            mintCurrentPage = 0;
            LoadTransactionPrefix();
        }

        private void pagingControl1__PreviousRecord(object sender, EventArgs e)
        {
            mintCurrentPage = mintCurrentPage - 1;
            if (mintCurrentPage < 0) mintCurrentPage = 0;
            LoadTransactionPrefix();
        }

        private void pagingControl1__NextRecord(object sender, EventArgs e)
        {
            mintCurrentPage = mintCurrentPage + 1;
            // Stops at the last page; with 0 pages Math.Max keeps the index at 0.
            if (mintCurrentPage > mintPageCount - 1) mintCurrentPage = Math.Max(mintPageCount - 1, 0);
            LoadTransactionPrefix();
        }

        private void pagingControl1__LastRecord(object sender, EventArgs e)
        {
            mintCurrentPage = Math.Max(mintPageCount - 1, 0);
            LoadTransactionPrefix();
        }

        private void leftArrow1__ExpandPanel(object sender, EventArgs e)
        {
            // Idlabel "0" means a new record, which needs insert permission; any other id needs
            // update permission.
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

        private void ultraGrid1_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            ThemeUtil.UltraGridThemeColor(sender, e);
        }

        private void ultraGrid1_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            // A row with index -1 is skipped before its mId cell is read.
            if (e.Row.Index == -1) return;

            if (!allow_update)
            {
                MessageBox.Show(MessageUtil.edit_exemption, SessionUtil.business_name + " - Transaction Prefix", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                LoadFormControlsFromTransactionPrefix(TransactionPrefixManager.GetItem((int)e.Row.Cells["mId"].Value));
                ControlUtil.ExpandPanel2(splitContainer1);
                ModulePrefixultraCombo.Focus();
            }
        }

        private void ultraGrid1_BeforeRowsDeleted(object sender, BeforeRowsDeletedEventArgs e)
        {
            // The grid's own removal is always cancelled; rows go only through DeleteRecords and
            // the reload after it.
            DeleteRecords();
            e.Cancel = true;
        }

        private void DebitAccountlinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Both Search links share SearchAccount and differ only in the combo they set.
            SearchAccount(DebitAccountultraCombo);
        }

        private void CreditAccountlinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SearchAccount(CreditAccountultraCombo);
        }
        #endregion
    }
}
