/*
 * Shows a read-only cash disbursement journal. On load the form fetches the user's permission
 * flags for the cash disbursement module and fills the company and branch combos. Pressing Search
 * builds a criteria object from the two date pickers and both combos, then binds the returned list
 * to the grid, whose columns are laid out in the designer. The add, save, cancel and delete
 * members of ICRUD do nothing here. Printing only shows a notice when the user lacks print rights.
 */
using System;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Bll;
using Vellaza.Pelnonix.PluginInterface;
using Vellaza.Pelnonix.Utilities;

namespace Vellaza.Pelnonix.PaymentVoucher.CashDisbursement
{
    /// <summary>
    /// The cash disbursement journal: Search lists the disbursement entry lines of the date range
    /// (company and branch when chosen). The journal is only read here.
    /// </summary>
    public partial class Default : Form, ICRUD
    {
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
        private void LoadCashDisbursement()
        {
            CashDisbursementAndReceiptCriteria criteria = new CashDisbursementAndReceiptCriteria();
            criteria.mStartDate = StartdateTimePicker.Value.Date;
            // Widens the end date to its last tick so rows stamped at any time that day still
            // match: picking 3/15 gives 3/15 23:59:59.9999999.
            criteria.mEndDate = EnddateTimePicker.Value.Date.AddDays(1).AddTicks(-1);
            // An empty combo sends 0 instead of a company id; the branch line below does the same.
            criteria.mCompanyNamesId = CompanyultraCombo.Value == null ? 0 : Convert.ToInt32(CompanyultraCombo.Value);
            criteria.mBranchId = BranchultraCombo.Value == null ? 0 : Convert.ToInt32(BranchultraCombo.Value);

            // The true argument hides columns the designer band does not define, so only the
            // twelve laid-out columns show.
            ultraGrid1.SetDataBinding(CashDisbursementAndReceiptManager.GetListCashDisbursement(criteria), null, true);
            ultraGrid1.Refresh();
        }
        #endregion

        #region ICRUD Members
        public void NewRecord() { }
        public int SaveRecords() { return 0; }
        public void CancelTransaction() { }
        public void DeleteRecords() { }

        public void PrintRecords()
        {
            if (!allow_print)
            {
                MessageBox.Show(MessageUtil.print_exemption, SessionUtil.business_name + " - Cash Disbursement Journal", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        #endregion

        #region Events
        private void Default_Load(object sender, EventArgs e)
        {
            // Ten permission flags are filled through ref arguments for this module; only
            // allow_print is read in this form.
            SessionUtil.UserValidate(ref allow_select, ref allow_insert, ref allow_update, ref allow_delete, ref allow_print, ref allow_approved, ref allow_checked, ref allow_noted, ref allow_prepared, ref allow_received, Convert.ToInt32(Modules.CashDisbursement));

            UltraComboUtil.CompanyNames(CompanyultraCombo);
            UltraComboUtil.Branch(BranchultraCombo);
        }

        private void Searchbutton_Click(object sender, EventArgs e)
        {
            LoadCashDisbursement();
        }

        private void ultraGrid1_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            ThemeUtil.UltraGridThemeColor(sender, e);
            // Whole-row selection and no cell updates keep the journal view-only.
            e.Layout.Override.CellClickAction = CellClickAction.RowSelect;
            e.Layout.Override.AllowUpdate = DefaultableBoolean.False;
        }
        #endregion
    }
}
