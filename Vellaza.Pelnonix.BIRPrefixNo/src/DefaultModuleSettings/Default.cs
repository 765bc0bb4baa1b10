/*
 * A Windows Forms screen for default module settings records: a paged grid lists them, and the
 * collapsible second panel of splitContainer1 edits one at a time. Default_Load reads the user's
 * permission flags and fills the combos, then calls pagingControl1__FillGrid, which counts the
 * records, works out the page count and loads the first page through LoadDefaultModuleSettings.
 * Double-clicking a row copies that record into the panel controls and keeps its concurrency_id.
 * Saving copies the controls into a new entity, passes it to DefaultModuleSettingsManager.Save,
 * and on success EndEditing clears the panel, resets Idlabel to "0" and drops the token before the
 * grid reloads.
 */
using System;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Bll;
using Vellaza.Pelnonix.PluginInterface;
using Vellaza.Pelnonix.Utilities;

namespace Vellaza.Pelnonix.BIRPrefixNo.DefaultModuleSettings
{
    /// <summary>
    /// The defaults of each module type (company, branch, payment type, payee / vatable / EWT
    /// accounts, EWT rate) that the AP, AR, PV and payroll forms read.
    /// </summary>
    public partial class Default : Form, ICRUD
    {
        /// <summary>
        /// Version token of the record being edited. It is set when a record is loaded into the
        /// panel and sent back on save. EndEditing sets it to null, so a new record carries none.
        /// </summary>
        private byte[] concurrency_id = null;

        /// <summary>
        /// Paging state. mintPageSize 0 stands for "ALL", mintPageCount is at least 1 whenever the
        /// page size is 0, and mintCurrentPage is zero-based.
        /// </summary>
        private int mintTotalRecords = 0;
        private int mintPageSize = 0;
        private int mintPageCount = 0;
        private int mintCurrentPage = 0;

        /// <summary>
        /// Permission flags filled by SessionUtil.UserValidate in Default_Load. Until then each is
        /// false, so insert, update, delete and print are refused.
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
        private int _mDefaultModuleSettingsId
        {
            get
            {
                // With no active row this returns 0, and DeleteRecords then does nothing. The cast
                // requires the mId cell to hold a boxed int.
                if (ultraGrid1.ActiveRow == null) return 0;
                return (int)ultraGrid1.ActiveRow.Cells["mId"].Value;
            }
        }
        #endregion
        #region Methods
        private void LoadDefaultModuleSettings()
        {
            // Start row of the page. Page index 2 with a page size of 10 gives row 20. With "ALL"
            // (size 0) the start is always 0.
            int lintRow = mintCurrentPage * mintPageSize;
            // The label shows a one-based page: index 0 of 3 pages reads "1 / 3".
            pagingControl1._LabelPage = (mintCurrentPage + 1).ToString() + " / " + mintPageCount.ToString();

            // An empty criteria object, the same kind FillGrid passes to the count query, so the
            // page and the total come from the same unfiltered set.
            DefaultModuleSettingsCriteria criteria = new DefaultModuleSettingsCriteria();
            DefaultModuleSettingsCollection col = DefaultModuleSettingsManager.GetList(criteria, string.Empty, lintRow, mintPageSize);

            ultraGrid1.SetDataBinding(col, null, true);
            ultraGrid1.Refresh();
        }

        private int SaveDefaultModuleSettings()
        {
            BusinessEntities.DefaultModuleSettings myDefaultModuleSettings = new BusinessEntities.DefaultModuleSettings();

            LoadDefaultModuleSettingsFromFormControls(myDefaultModuleSettings);

            // If validation fails, nothing is sent to the manager. The user sees "Record not
            // saved" and the caller gets 0.
            if (myDefaultModuleSettings.Validate())
            {
                try
                {
                    int id = DefaultModuleSettingsManager.Save(myDefaultModuleSettings);
                    // The panel is cleared before the reload, so the token of the version just
                    // saved is not sent again with the next save.
                    EndEditing();
                    LoadDefaultModuleSettings();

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

        private static int ComboId(UltraCombo myUltraCombo)
        {
            // No selection becomes id 0. Convert.ToInt32 throws if the value is not numeric.
            return myUltraCombo.Value == null ? 0 : Convert.ToInt32(myUltraCombo.Value);
        }

        private static object ComboValue(int id)
        {
            // The reverse of ComboId: 0 becomes null, so the combo shows no selection.
            return id == 0 ? null : (object)id;
        }

        private void LoadDefaultModuleSettingsFromFormControls(BusinessEntities.DefaultModuleSettings myDefaultModuleSettings)
        {
            // Idlabel holds "0" for a new record and the loaded id while editing. int.Parse throws
            // on any other text.
            myDefaultModuleSettings.mId = int.Parse(Idlabel.Text);
            myDefaultModuleSettings.mModuleType = ModuleTypeultraCombo.Value == null ? string.Empty : ModuleTypeultraCombo.Value.ToString();
            myDefaultModuleSettings.mCompanyNamesId = ComboId(CompanyultraCombo);
            myDefaultModuleSettings.mBranchId = ComboId(BranchultraCombo);
            myDefaultModuleSettings.mPaymentTypeId = ComboId(PaymentTypeultraCombo);
            myDefaultModuleSettings.mPayeeAccountId = ComboId(PayeeAccountultraCombo);
            myDefaultModuleSettings.mVatableId = ComboId(VatableultraCombo);
            myDefaultModuleSettings.mEwtAccountId = ComboId(EwtAccountultraCombo);
            // An empty box gives a rate of 0. Any other text goes through int.Parse, which throws
            // if it is not an integer.
            myDefaultModuleSettings.mEwtRate = EwtRatetextBox.Text == string.Empty ? 0 : int.Parse(EwtRatetextBox.Text);

            // The session user's full name travels with the entity.
            myDefaultModuleSettings.mUserFullName = SessionUtil.user_full_name;
            myDefaultModuleSettings.mConcurrencyId = concurrency_id;
        }

        private void LoadFormControlsFromDefaultModuleSettings(BusinessEntities.DefaultModuleSettings myDefaultModuleSettings)
        {
            Idlabel.Text = myDefaultModuleSettings.mId.ToString();
            ModuleTypeultraCombo.Value = myDefaultModuleSettings.mModuleType;
            CompanyultraCombo.Value = ComboValue(myDefaultModuleSettings.mCompanyNamesId);
            BranchultraCombo.Value = ComboValue(myDefaultModuleSettings.mBranchId);
            PaymentTypeultraCombo.Value = ComboValue(myDefaultModuleSettings.mPaymentTypeId);
            PayeeAccountultraCombo.Value = ComboValue(myDefaultModuleSettings.mPayeeAccountId);
            VatableultraCombo.Value = ComboValue(myDefaultModuleSettings.mVatableId);
            EwtAccountultraCombo.Value = ComboValue(myDefaultModuleSettings.mEwtAccountId);
            EwtRatetextBox.Text = myDefaultModuleSettings.mEwtRate.ToString();

            // Keeps the loaded version's token so the next save sends it back.
            concurrency_id = myDefaultModuleSettings.mConcurrencyId;
        }

        private void EndEditing()
        {
            // Clears and hides the panel, then resets the id to "0" and drops the token, so the
            // next save starts as a new record.
            ControlUtil.ClearConent(this.splitContainer1.Panel2);
            ControlUtil.HidePanel2(this.splitContainer1);
            Idlabel.Text = "0";
            concurrency_id = null;
        }
        #endregion
        #region Events
        private void pagingControl1__FillGrid(object sender, EventArgs e)
        {
            // The "ALL" choice maps to a page size of 0, which skips the division below.
            mintPageSize = pagingControl1._PageSize == "ALL" ? 0 : int.Parse(pagingControl1._PageSize);

            DefaultModuleSettingsCriteria criteria = new DefaultModuleSettingsCriteria();

            mintTotalRecords = DefaultModuleSettingsManager.SelectCountForGetList(criteria);

            if (mintPageSize != 0)
            {
                // Ceiling division. 25 records at 10 per page gives 2 with a remainder of 5, so 3
                // pages. With no records the count is 0.
                mintPageCount = mintTotalRecords / mintPageSize;
                if (mintTotalRecords % mintPageSize > 0) mintPageCount++;
            }
            else
                mintPageCount = 1;

            // Each refill returns to the first page.
            mintCurrentPage = 0;
            LoadDefaultModuleSettings();
        }

        private void pagingControl1__FirstRecord(object sender, EventArgs e)
        {
            mintCurrentPage = 0;
            LoadDefaultModuleSettings();
        }

        private void pagingControl1__PreviousRecord(object sender, EventArgs e)
        {
            mintCurrentPage = mintCurrentPage - 1;
            if (mintCurrentPage < 0) mintCurrentPage = 0;
            LoadDefaultModuleSettings();
        }

        private void pagingControl1__NextRecord(object sender, EventArgs e)
        {
            mintCurrentPage = mintCurrentPage + 1;
            // Clamps to the last page. Math.Max keeps the index at 0 when the page count is 0.
            if (mintCurrentPage > mintPageCount - 1) mintCurrentPage = Math.Max(mintPageCount - 1, 0);
            LoadDefaultModuleSettings();
        }

        private void pagingControl1__LastRecord(object sender, EventArgs e)
        {
            mintCurrentPage = Math.Max(mintPageCount - 1, 0);
            LoadDefaultModuleSettings();
        }

        public void NewRecord()
        {
            if (!allow_insert)
            {
                MessageBox.Show(MessageUtil.add_exemption, SessionUtil.business_name + " - Default Module Settings", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                // Clearing first keeps leftover values and a loaded token out of the new record.
                EndEditing();
                ControlUtil.ExpandPanel2(splitContainer1);
                ModuleTypeultraCombo.Focus();
            }
        }

        public int SaveRecords()
        {
            // Module type and company are required before the entity-level validation runs. A
            // missing one returns 0, the same as other failures.
            if (ModuleTypeultraCombo.Value == null)
            {
                MessageUtil.Message("Select module type.");
                return 0;
            }
            if (CompanyultraCombo.Value == null)
            {
                MessageUtil.Message("Select company.");
                return 0;
            }

            return SaveDefaultModuleSettings();
        }

        public void CancelTransaction()
        {
            // Only a "yes" clears the panel. The grid is not reloaded.
            if (MessageUtil.MessageQuestion("Cancel transaction?")) EndEditing();
        }

        public void DeleteRecords()
        {
            if (!allow_delete)
            {
                MessageBox.Show(MessageUtil.delete_exemption, SessionUtil.business_name + " - Default Module Settings", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else if (_mDefaultModuleSettingsId != 0)
            {
                if (MessageUtil.MessageQuestion("Are you sure you want to delete this record?"))
                {
                    // The record is reloaded from the store by id rather than taken from the grid
                    // row. It is then stamped with the user's name before Delete.
                    BusinessEntities.DefaultModuleSettings myDefaultModuleSettings = DefaultModuleSettingsManager.GetItem(_mDefaultModuleSettingsId);
                    myDefaultModuleSettings.mUserFullName = SessionUtil.user_full_name;
                    DefaultModuleSettingsManager.Delete(myDefaultModuleSettings);

                    EndEditing();
                    LoadDefaultModuleSettings();
                }
            }
        }

        public void PrintRecords()
        {
            if (!allow_print)
            {
                MessageBox.Show(MessageUtil.print_exemption, SessionUtil.business_name + " - Default Module Settings", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        #region ultraGrid1
        private void ultraGrid1_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            ThemeUtil.UltraGridThemeColor(sender, e);
            // Clicks select whole rows and cells cannot be edited, so the grid is read-only and
            // editing happens in the panel.
            e.Layout.Override.CellClickAction = CellClickAction.RowSelect;
            e.Layout.Override.AllowUpdate = DefaultableBoolean.False;
        }

        private void ultraGrid1_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            // A row index of -1 is ignored before any permission check.
            if (e.Row.Index == -1) return;

            if (!allow_update)
            {
                MessageBox.Show(MessageUtil.edit_exemption, SessionUtil.business_name + " - Default Module Settings", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                // Loads a fresh copy from the store, including its current concurrency token.
                LoadFormControlsFromDefaultModuleSettings(DefaultModuleSettingsManager.GetItem((int)e.Row.Cells["mId"].Value));

                ControlUtil.ExpandPanel2(splitContainer1);
                ModuleTypeultraCombo.Focus();
            }
        }

        private void ultraGrid1_BeforeRowsDeleted(object sender, BeforeRowsDeletedEventArgs e)
        {
            // Cancels the grid's own removal, so deletion always goes through DeleteRecords with
            // its permission check and confirmation.
            e.Cancel = true;
            DeleteRecords();
        }
        #endregion
        #endregion
        #endregion

        private void leftArrow1__ExpandPanel(object sender, EventArgs e)
        {
            // Reopening the panel needs insert permission for a new record (Idlabel "0") and
            // update permission for a loaded one. Otherwise nothing happens.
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

        private void EwtRatetextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            ControlUtil.TextBoxNumericInt_KeyPress(sender, e);
        }

        private void Default_Load(object sender, EventArgs e)
        {
            // Fetches the permission flags for this module. This must run before any handler reads
            // the allow_ fields.
            SessionUtil.UserValidate(ref allow_select, ref allow_insert, ref allow_update, ref allow_delete, ref allow_print, ref allow_approved, ref allow_checked, ref allow_noted, ref allow_prepared, ref allow_received, Convert.ToInt32(Modules.DefaultModuleSettings));

            // The editing panel starts collapsed until a new or loaded record opens it.
            this.splitContainer1.Panel2Collapsed = true;
            this.splitContainer1.SplitterWidth = 1;
            this.splitContainer1.BackColor = ThemeUtil.back_color;

            ControlUtil.TextBoxEnterLeaveEventHandler(this.splitContainer1.Panel2);

            UltraComboUtil.ModuleType(ModuleTypeultraCombo);
            UltraComboUtil.CompanyNames(CompanyultraCombo);
            UltraComboUtil.Branch(BranchultraCombo);
            UltraComboUtil.PaymentType(PaymentTypeultraCombo);
            // The payee, vatable and EWT account combos are filled by the same chart-of-account
            // helper.
            UltraComboUtil.ChartOfAccount(PayeeAccountultraCombo);
            UltraComboUtil.ChartOfAccount(VatableultraCombo);
            UltraComboUtil.ChartOfAccount(EwtAccountultraCombo);

            // The first load uses the paging control's current page size and starts at page one.
            pagingControl1__FillGrid(this, e);
        }
    }
}
