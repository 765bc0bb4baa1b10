/*
 * Shows payables outstanding up to a chosen due date, filtered by company, branch, supplier and
 * payable account. Default_Load reads the user's permissions, fills the four filter combos and
 * runs a first query, and the search button runs the same query again with whatever the filters
 * hold then. LoadAPOutstanding builds the criteria from the due-date picker and the combos and
 * binds the result to a read-only grid. The create, save, cancel and delete members have no effect
 * here, and printing only warns a user who lacks print permission.
 */
using System;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Bll;
using Vellaza.Pelnonix.PluginInterface;
using Vellaza.Pelnonix.Utilities;

namespace Vellaza.Pelnonix.AccountsPayable.APOutstanding
{
    /// <summary>
    /// Outstanding payables due up to a date, filtered by company, branch, supplier and payable
    /// account.
    /// </summary>
    public partial class Default : Form, ICRUD
    {
        /// <summary>
        /// Permission flags written by SessionUtil.UserValidate in Default_Load; only allow_print
        /// is read in this form.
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

        private void LoadAPOutstanding()
        {
            AccountsPayableCriteria myAccountsPayableCriteria = new AccountsPayableCriteria();
            // Only the date part is sent, so the time of day on the picker does not narrow the
            // result.
            myAccountsPayableCriteria.mDueDate = DueDatedateTimePicker.Value.Date;
            // An empty combo is sent as 0 in each filter; the query is left to treat 0 as no
            // filter on that field.
            myAccountsPayableCriteria.mCompanyNamesId = CompanyultraCombo.Value == null ? 0 : (int)CompanyultraCombo.Value;
            myAccountsPayableCriteria.mBranchId = BranchultraCombo.Value == null ? 0 : (int)BranchultraCombo.Value;
            myAccountsPayableCriteria.mPayeeInformation = SupplierultraCombo.Value == null ? 0 : (int)SupplierultraCombo.Value;
            myAccountsPayableCriteria.mChartOfAccountId = AccountultraCombo.Value == null ? 0 : (int)AccountultraCombo.Value;

            // The grid is rebound to a fresh list on each call, so each search replaces the
            // previous rows.
            ultraGrid1.SetDataBinding(AccountsPayableManager.GetListOutstanding(myAccountsPayableCriteria), null, true);
            ultraGrid1.Refresh();
        }

        #region ICRUD Members
        public void NewRecord() { }

        public int SaveRecords() { return 0; }

        public void CancelTransaction() { }

        public void DeleteRecords() { }

        public void PrintRecords()
        {
            // With print permission nothing is done here, because this form prints nothing of its
            // own.
            if (allow_print == false)
                MessageBox.Show(MessageUtil.print_exemption, SessionUtil.business_name + " - A.P Outstanding", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        #endregion

        #region Events
        private void Default_Load(object sender, EventArgs e)
        {
            // Runs before any query so the allow_* flags are filled for this module first.
            SessionUtil.UserValidate(ref allow_select, ref allow_insert, ref allow_update, ref allow_delete, ref allow_print,
                ref allow_approved, ref allow_checked, ref allow_noted, ref allow_prepared, ref allow_received, Convert.ToInt32(Modules.APOutstanding));

            UltraComboUtil.CompanyNames(CompanyultraCombo);
            UltraComboUtil.Branch(BranchultraCombo);
            UltraComboUtil.Supplier(SupplierultraCombo);
            AccountultraCombo.ValueMember = "mId";
            AccountultraCombo.DisplayMember = "mChartOfAccountIdCodeName";
            // The account combo lists only the payable account codes from the outstanding-AP
            // query, shown as code and name and keyed by mId.
            AccountultraCombo.SetDataBinding(AccountsPayableManager.GetListOutstandingAPAccountCode(), null, true);
            AccountultraCombo.Refresh();

            // The first load uses the defaults: today's date from the picker and empty combos, so
            // every filter is sent as 0.
            LoadAPOutstanding();
        }

        private void Searchbutton_Click(object sender, EventArgs e)
        {
            LoadAPOutstanding();
        }

        private void ultraGrid1_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            ThemeUtil.UltraGridThemeColor(sender, e);
            // Clicking selects the whole row and editing is turned off, keeping the result grid
            // view-only.
            e.Layout.Override.CellClickAction = CellClickAction.RowSelect;
            e.Layout.Override.AllowUpdate = DefaultableBoolean.False;
        }
        #endregion
    }
}
