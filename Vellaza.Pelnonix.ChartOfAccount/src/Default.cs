/*
 * Maintains chart-of-account records on a form split into a paged grid (Panel1) and an editor
 * panel (Panel2). Default_Load reads the user's permission flags for this module, fills the lookup
 * combos and loads the first page. Double-clicking a row loads the stored account into the editor
 * and makes it the current record. Save copies the controls back into that same object, writes it
 * through ChartOfAccountManager, then EndEditing replaces it with a new one and the grid reloads.
 * The paging handlers and LoadChartOfAccount share the four page fields, so the handlers must set
 * those fields before each reload.
 */
using System;
using System.Data;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Bll;
using Vellaza.Pelnonix.PluginInterface;
using Vellaza.Pelnonix.Utilities;

namespace Vellaza.Pelnonix.ChartOfAccount
{
    /// <summary>
    /// The chart of accounts: the list on the left, the account being edited on the right.
    /// </summary>
    public partial class Default : Form, ICRUD
    {
        /// <summary>
        /// The account in the editor; a new one after New or Save, the stored one after a double click.
        /// </summary>
        private BusinessEntities.ChartOfAccount mChartOfAccount = new BusinessEntities.ChartOfAccount();

        /// <summary>
        /// Paging state shared by the paging handlers and LoadChartOfAccount; mintCurrentPage is
        /// 0-based and mintPageSize 0 stands for the "ALL" choice.
        /// </summary>
        private int mintTotalRecords = 0;
        private int mintPageSize = 0;
        private int mintPageCount = 0;
        private int mintCurrentPage = 0;

        /// <summary>
        /// Permission flags filled by reference in Default_Load; until then all are false, so every
        /// guarded action is refused.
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
        private void LoadChartOfAccount()
        {
            // Shows the page 1-based, for example mintCurrentPage 2 of 5 pages gives "3 / 5".
            pagingControl1._LabelPage = (mintCurrentPage + 1).ToString() + " / " + mintPageCount.ToString();

            // The first row is page times size, so page 2 with size 20 asks for 20 rows starting
            // at row 40; with size 0 the start is also 0.
            ChartOfAccountCollection col = ChartOfAccountManager.GetList(new ChartOfAccountCriteria(), string.Empty, mintCurrentPage * mintPageSize, mintPageSize);
            // The third argument hides any column the grid layout does not already define, so only
            // the laid-out columns appear.
            ultraGrid1.SetDataBinding(col, null, true);
            ultraGrid1.Refresh();
        }

        private int SaveChartOfAccount()
        {
            // Writes into the current record rather than a new object, so an edited account keeps
            // its id and any fields the form does not show.
            LoadChartOfAccountFromControls(mChartOfAccount);

            // On a failed check the form is left as it is and 0 is returned, the same result every
            // failure path gives.
            if (!mChartOfAccount.Validate())
            {
                MessageUtil.Message("Record not saved");
                return 0;
            }
            try
            {
                // Only a concurrency conflict is caught here; any other exception from the save
                // reaches the caller.
                int id = ChartOfAccountManager.Save(mChartOfAccount);
                // Clearing the editor before the reload also refills the parent and
                // closing-account lists, so they are read again after the save.
                EndEditing();
                LoadChartOfAccount();
                return id;
            }
            catch (DBConcurrencyException ex)
            {
                MessageBox.Show(ex.Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return 0;
            }
        }

        private void LoadChartOfAccountFromControls(BusinessEntities.ChartOfAccount myChartOfAccount)
        {
            myChartOfAccount.mCode = CodetextBox.Text;
            myChartOfAccount.mName = NametextBox.Text;
            // An empty combo stores 0, the value ComboValue turns back into null when a record is
            // loaded; a selected value must be a boxed int for the cast.
            myChartOfAccount.mParentId = ParentultraCombo.Value == null ? 0 : (int)ParentultraCombo.Value;
            myChartOfAccount.mAccountTypeId = AccountTypeultraCombo.Value == null ? 0 : (int)AccountTypeultraCombo.Value;
            myChartOfAccount.mAccountClassificationId = AccountClassificationultraCombo.Value == null ? 0 : (int)AccountClassificationultraCombo.Value;
            myChartOfAccount.mAccountGroupId = AccountGroupultraCombo.Value == null ? 0 : (int)AccountGroupultraCombo.Value;
            myChartOfAccount.mAccountCategoryId = AccountCategoryultraCombo.Value == null ? 0 : (int)AccountCategoryultraCombo.Value;
            myChartOfAccount.mClosingAccountId = ClosingAccountultraCombo.Value == null ? 0 : (int)ClosingAccountultraCombo.Value;
            myChartOfAccount.mModuleType = ModuleTypeultraCombo.Value == null ? string.Empty : ModuleTypeultraCombo.Value.ToString();
            // An empty box stores 0; other text goes through int.Parse, and typing in this box is
            // filtered by VatableRatetextBox_KeyPress.
            myChartOfAccount.mVatableRate = VatableRatetextBox.Text == string.Empty ? 0 : int.Parse(VatableRatetextBox.Text);
            myChartOfAccount.mNormalBalance = NormalBalancecheckBox.Checked;
            myChartOfAccount.mIsPayable = PayablecheckBox.Checked;
            myChartOfAccount.mIsVat = VatcheckBox.Checked;
            myChartOfAccount.mBankReconAccount = BankReconcheckBox.Checked;
            myChartOfAccount.mExcludeQap = ExcludeQapcheckBox.Checked;
            myChartOfAccount.mRemarks = RemarkstextBox.Text;
            // Stamps the record with the signed-in user's full name before every save.
            myChartOfAccount.mUserFullName = SessionUtil.user_full_name;
        }

        private void LoadFormControlsFromChartOfAccount(BusinessEntities.ChartOfAccount myChartOfAccount)
        {
            // The loaded object becomes the record that the next save writes back.
            mChartOfAccount = myChartOfAccount;
            Idlabel.Text = myChartOfAccount.mId.ToString();
            CodetextBox.Text = myChartOfAccount.mCode;
            NametextBox.Text = myChartOfAccount.mName;
            ParentultraCombo.Value = ComboValue(myChartOfAccount.mParentId);
            AccountTypeultraCombo.Value = ComboValue(myChartOfAccount.mAccountTypeId);
            AccountClassificationultraCombo.Value = ComboValue(myChartOfAccount.mAccountClassificationId);
            AccountGroupultraCombo.Value = ComboValue(myChartOfAccount.mAccountGroupId);
            AccountCategoryultraCombo.Value = ComboValue(myChartOfAccount.mAccountCategoryId);
            ClosingAccountultraCombo.Value = ComboValue(myChartOfAccount.mClosingAccountId);
            // An empty module type clears the combo instead of looking up an empty value.
            ModuleTypeultraCombo.Value = string.IsNullOrEmpty(myChartOfAccount.mModuleType) ? null : myChartOfAccount.mModuleType;
            VatableRatetextBox.Text = myChartOfAccount.mVatableRate.ToString();
            NormalBalancecheckBox.Checked = myChartOfAccount.mNormalBalance;
            PayablecheckBox.Checked = myChartOfAccount.mIsPayable;
            VatcheckBox.Checked = myChartOfAccount.mIsVat;
            BankReconcheckBox.Checked = myChartOfAccount.mBankReconAccount;
            ExcludeQapcheckBox.Checked = myChartOfAccount.mExcludeQap;
            RemarkstextBox.Text = myChartOfAccount.mRemarks;
        }

        /// <summary>
        /// Maps an unset id of 0 to null so the combo shows nothing; for example 0 gives null and
        /// 15 gives a boxed 15.
        /// </summary>
        private static object ComboValue(int id)
        {
            return id == 0 ? null : (object)id;
        }

        /// <summary>
        /// Resets the editor to a blank new record and collapses it; Idlabel "0" is what
        /// leftArrow1__ExpandPanel reads as a new record.
        /// </summary>
        private void EndEditing()
        {
            ControlUtil.ClearConent(this.splitContainer1.Panel2);
            ControlUtil.HidePanel2(this.splitContainer1);
            Idlabel.Text = "0";
            mChartOfAccount = new BusinessEntities.ChartOfAccount();
            UltraComboUtil.ChartOfAccountMain(ParentultraCombo);
            UltraComboUtil.ChartOfAccount(ClosingAccountultraCombo);
        }
        #endregion

        #region ICRUD Members
        /// <summary>
        /// Starts a blank record only when inserting is allowed, then opens the editor on the code
        /// box.
        /// </summary>
        public void NewRecord()
        {
            if (!allow_insert)
            {
                MessageBox.Show(MessageUtil.add_exemption, SessionUtil.business_name + " - Chart Of Account", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                EndEditing();
                ControlUtil.ExpandPanel2(splitContainer1);
                CodetextBox.Focus();
            }
        }

        /// <summary>
        /// Returns 0 without saving when code or name is empty; text of spaces is not empty and
        /// passes. Otherwise returns the id from the save.
        /// </summary>
        public int SaveRecords()
        {
            if (CodetextBox.Text == string.Empty)
            {
                MessageUtil.Message("Enter code.");
                return 0;
            }
            if (NametextBox.Text == string.Empty)
            {
                MessageUtil.Message("Enter name.");
                return 0;
            }
            return SaveChartOfAccount();
        }

        public void CancelTransaction()
        {
            // Discards the edit only after the user confirms.
            if (MessageUtil.MessageQuestion("Cancel transaction?")) EndEditing();
        }

        /// <summary>
        /// Does nothing without an active row; the record deleted is read again by the row's mId,
        /// not taken from the editor.
        /// </summary>
        public void DeleteRecords()
        {
            if (!allow_delete)
            {
                MessageBox.Show(MessageUtil.delete_exemption, SessionUtil.business_name + " - Chart Of Account", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else if (ultraGrid1.ActiveRow != null)
            {
                if (MessageUtil.MessageQuestion("Are you sure you want to delete this record?"))
                {
                    BusinessEntities.ChartOfAccount myChartOfAccount = ChartOfAccountManager.GetItem((int)ultraGrid1.ActiveRow.Cells["mId"].Value);
                    myChartOfAccount.mUserFullName = SessionUtil.user_full_name;
                    ChartOfAccountManager.Delete(myChartOfAccount);
                    EndEditing();
                    LoadChartOfAccount();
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
                MessageBox.Show(MessageUtil.print_exemption, SessionUtil.business_name + " - Chart Of Account", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        #endregion

        #region Events
        private void Default_Load(object sender, EventArgs e)
        {
            // Fills all ten flags at once for this module's id.
            SessionUtil.UserValidate(ref allow_select, ref allow_insert, ref allow_update, ref allow_delete, ref allow_print, ref allow_approved, ref allow_checked, ref allow_noted, ref allow_prepared, ref allow_received, Convert.ToInt32(Modules.iDMisChartOfAccount));

            // The editor starts collapsed so only the grid shows until New or a double click.
            this.splitContainer1.Panel2Collapsed = true;
            this.splitContainer1.SplitterWidth = 1;
            this.splitContainer1.BackColor = ThemeUtil.back_color;
            ControlUtil.TextBoxEnterLeaveEventHandler(this.splitContainer1.Panel2);

            UltraComboUtil.ChartOfAccountMain(ParentultraCombo);
            UltraComboUtil.AccountType(AccountTypeultraCombo);
            UltraComboUtil.AccountClassification(AccountClassificationultraCombo);
            UltraComboUtil.AccountGroup(AccountGroupultraCombo);
            UltraComboUtil.AccountCategory(AccountCategoryultraCombo);
            UltraComboUtil.ChartOfAccount(ClosingAccountultraCombo);
            UltraComboUtil.ModuleType(ModuleTypeultraCombo);

            // Reuses the fill handler so the page size, count and first page are worked out the
            // same way as on a page-size change.
            pagingControl1__FillGrid(this, e);
        }

        private void pagingControl1__FillGrid(object sender, EventArgs e)
        {
            // "ALL" becomes 0; any other text goes through int.Parse.
            mintPageSize = pagingControl1._PageSize == "ALL" ? 0 : int.Parse(pagingControl1._PageSize);
            mintTotalRecords = ChartOfAccountManager.SelectCountForGetList(new ChartOfAccountCriteria());

            if (mintPageSize != 0)
            {
                // Rounds up: 45 rows at 20 per page gives 2 full pages plus a remainder of 5, so 3
                // pages.
                mintPageCount = mintTotalRecords / mintPageSize;
                if (mintTotalRecords % mintPageSize > 0) mintPageCount++;
            }
            else
                mintPageCount = 1;

            // Goes back to the first page because the page count may have shrunk below the current
            // page.
            mintCurrentPage = 0;
            LoadChartOfAccount();
        }

        private void pagingControl1__FirstRecord(object sender, EventArgs e)
        {
            mintCurrentPage = 0;
            LoadChartOfAccount();
        }

        private void pagingControl1__PreviousRecord(object sender, EventArgs e)
        {
            mintCurrentPage = mintCurrentPage - 1;
            // Stops at the first page.
            if (mintCurrentPage < 0) mintCurrentPage = 0;
            LoadChartOfAccount();
        }

        private void pagingControl1__NextRecord(object sender, EventArgs e)
        {
            mintCurrentPage = mintCurrentPage + 1;
            // Stops at the last page; Math.Max keeps the page at 0 when the count is 0, as with no
            // rows.
            if (mintCurrentPage > mintPageCount - 1) mintCurrentPage = Math.Max(mintPageCount - 1, 0);
            LoadChartOfAccount();
        }

        private void pagingControl1__LastRecord(object sender, EventArgs e)
        {
            mintCurrentPage = Math.Max(mintPageCount - 1, 0);
            LoadChartOfAccount();
        }

        private void leftArrow1__ExpandPanel(object sender, EventArgs e)
        {
            // Opens the editor only with the permission that fits: insert for a new record, update
            // for a loaded one.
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
                MessageBox.Show(MessageUtil.edit_exemption, SessionUtil.business_name + " - Chart Of Account", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                LoadFormControlsFromChartOfAccount(ChartOfAccountManager.GetItem((int)e.Row.Cells["mId"].Value));
                ControlUtil.ExpandPanel2(splitContainer1);
                CodetextBox.Focus();
            }
        }

        private void ultraGrid1_BeforeRowsDeleted(object sender, BeforeRowsDeletedEventArgs e)
        {
            // The grid's own removal is always cancelled, so rows are removed only through
            // DeleteRecords and the reload that follows it.
            DeleteRecords();
            e.Cancel = true;
        }

        private void VatableRatetextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            ControlUtil.TextBoxNumericInt_KeyPress(sender, e);
        }

        private void FSSettingslinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The settings dialog is modal and disposed when it closes.
            using (FSSettings myFSSettings = new FSSettings())
            {
                myFSSettings.ShowDialog();
            }
        }
        #endregion
    }
}
