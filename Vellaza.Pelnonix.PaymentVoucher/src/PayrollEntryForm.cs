/*
 * A Windows Forms screen for payroll payment vouchers. On load it fills the lookup combos, applies
 * the "PV" module defaults and lists the payroll setups. Leaving the payroll combo copies the
 * selected setup's ids, dates and group name into labels. Search checks the required selections,
 * reads those id labels back to fetch the payroll entry lines into the first grid, and then
 * recomputes the debit, credit and difference totals from the bound rows.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using System.Data;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.ChartOfAccount;
using Vellaza.Pelnonix.Bll;
using Vellaza.Pelnonix.Utilities;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;

namespace Vellaza.Pelnonix.PaymentVoucher
{
    public partial class PayrollEntryForm : Form
    {
        private Panel panel1;
        private Button Searchbutton;
        private Button Viewbutton;
        private ProgressBar progressBar1;
        private UltraCombo PaymentVoucherPayrollultraCombo;
        private Label label2;
        private Label label8;
        private Label label7;
        private Label GroupPayrolllabel;
        private Label EndDatelabel;
        private Label StartDatelabel;
        private Label label10;
        /// <summary>
        /// These two labels carry the selected setup's integer ids as text; LoadPayrollEntry parses
        /// them back, so they act as the form's record of the current selection.
        /// </summary>
        private Label GroupPayrollIdlabel;
        private Label PaymentVoucherPayrollIdlabel;
        private Panel panel9;
        /// <summary>
        /// Totals labels written only by ComputeTotal; credit and difference are shown without a
        /// minus sign.
        /// </summary>
        private Label lblTotalDiff;
        private Label label3;
        private Label lblTotalCredit;
        private Label label4;
        private Label lblTotalDebit;
        private Label lblDebit;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem vIEWSUMMARYToolStripMenuItem;
        private UltraTabControl ultraTabControl1;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private UltraTabPageControl ultraTabPageControl1;
        private UltraTabPageControl ultraTabPageControl2;
        private UltraGrid ultraGrid1;
        private UltraGrid ultraGrid2;
        private Panel panel6;
        private DateTimePicker DateCreateddateTimePicker;
        private Panel panel7;
        private Label label9;
        private Label label6;
        private Label label1;
        private Label label5;
        private UltraCombo CompanyultraCombo;
        private UltraCombo BranchultraCombo;
        private TextBox RemarkstextBox;
        private Panel panel10;
        private UltraCombo BankultraCombo;
        private DateTimePicker CheckDatedateTimePicker;
        private Panel panel11;
        private Label label18;
        private Label label16;
        private Label label11;
        private UltraCombo PaymentTypeultraCombo;
        private Panel panel8;
        private TextBox ApNotextBox;
        private UltraCombo AtcCodeultraCombo;
        private TextBox TaxRatetextBox;
        private UltraCombo SearchTransactionBookultraCombo;
        private TextBox InvoicetextBox;
        private TextBox OrNumbertextBox;
        private LinkLabel PayeelinkLabel;
        private UltraCombo SupplierultraCombo;
        private Panel panel2;
        private Label label20;
        private Label label19;
        private Label label12;
        private Label label13;
        private Label label14;
        private Label label15;
        private TextBox CurrencyRatetextBox;
        private UltraCombo CurrencyIdultraCombo;
        private Label label17;
        private System.ComponentModel.IContainer components = null;

        public PayrollEntryForm()
        {
            InitializeComponent();
        }

        public PaymentVoucherPayrollCollection items_PaymentVoucherPayrollCollection { get; set; }



        /// <summary>
        /// Uses the first DefaultModuleSettings row whose mModuleType equals module_type. It must
        /// run after the combos are bound so the assigned Values can match their lists.
        /// </summary>
        private void LoadDefaultModuleSettings(String module_type)
        {
            var items = new DefaultModuleSettingsCollection(DefaultModuleSettingsManager.GetList().Where(x => x.mModuleType == module_type).ToList());

            // With no matching settings the company, branch and payment type combos keep whatever
            // they had.
            if (items.Count == 0)
            {
                return;
            }

            CompanyultraCombo.Value = items[0].mCompanyNamesId;
            BranchultraCombo.Value = items[0].mBranchId;
            PaymentTypeultraCombo.Value = items[0].mPaymentTypeId;

            CompanyNames items_company = CompanyNamesManager.GetItem(items[0].mCompanyNamesId);
        }


        /// <summary>
        /// Signed amounts are split by sign: positives add to debit, negatives to credit, and zero
        /// adds to neither. With amounts 1500, -1200 and 300, debit is 1800, credit is -1200 and
        /// the difference is 600.
        /// </summary>
        private void ComputeTotal()
        {
            double total_debit = 0;
            double total_credit = 0;

            // Rows are cast straight to PaymentVoucherPayroll, so the grid must be bound to a
            // collection of that type, as both binding sites here do.
            foreach (UltraGridRow row in ultraGrid1.Rows)
            {
                PaymentVoucherPayroll item = (PaymentVoucherPayroll)row.ListObject;

                total_debit += (item.mAmount > 0 ? item.mAmount : 0);
                total_credit += (item.mAmount < 0 ? item.mAmount : 0);
            }

            // The second format section has no sign, so a negative value prints like a positive
            // one: credit -1200 shows as "1,200.00", and a negative difference loses its sign as
            // well.
            lblTotalDebit.Text = total_debit.ToString("#,##0.00;#,##0.00");
            lblTotalCredit.Text = total_credit.ToString("#,##0.00;#,##0.00");
            lblTotalDiff.Text = (total_debit + total_credit).ToString("#,##0.00;#,##0.00");
        }

        /// <summary>
        /// Expects both id labels to hold integers written by
        /// PaymentVoucherPayrollultraCombo_Leave. An empty label makes int.Parse throw a
        /// FormatException.
        /// </summary>
        private void LoadPayrollEntry()
        {
            PaymentVoucherPayrollCriteria criteria = new PaymentVoucherPayrollCriteria();
            criteria.mPayrollSetupId = int.Parse(PaymentVoucherPayrollIdlabel.Text);
            criteria.mGroupPayrollId = int.Parse(GroupPayrollIdlabel.Text);

            ultraGrid1.SetDataBinding(PaymentVoucherPayrollManager.GetListPayrollSetupEntry(criteria), null, true);
            ultraGrid1.Refresh();

            // Each search replaces the second grid's data with an empty collection.
            ultraGrid2.SetDataBinding(new PaymentVoucherPayrollCollection(), null, true);
            ultraGrid2.Refresh();

            // Totals are recomputed only from the first grid.
            ComputeTotal();
        }

        /// <summary>
        /// Clears the selection labels and binds both grids to empty collections so the grids have
        /// a PaymentVoucherPayroll layout before any search.
        /// </summary>
        private void AccruedEntryForm_Load(object sender, EventArgs e)
        {
            PaymentVoucherPayrollIdlabel.Text = String.Empty;
            GroupPayrollIdlabel.Text = String.Empty;
            StartDatelabel.Text = String.Empty;
            EndDatelabel.Text = String.Empty;
            GroupPayrolllabel.Text = String.Empty;

            ultraGrid1.SetDataBinding(new PaymentVoucherPayrollCollection(), null, true);
            ultraGrid1.Refresh();

            ultraGrid2.SetDataBinding(new PaymentVoucherPayrollCollection(), null, true);
            ultraGrid2.Refresh();

            UltraComboUtil.CompanyNames(CompanyultraCombo);
            UltraComboUtil.Branch(BranchultraCombo);
            UltraComboUtil.PaymentType(PaymentTypeultraCombo);
            UltraComboUtil.BankBranch(BankultraCombo);

            // Keeps active payees whose type is not "C" and places them in the session holder
            // before the supplier combo is filled.
            PayeeInformationCollection items_payee = new PayeeInformationCollection(PayeeInformationManager.GetList().Where(x => x.mPayeeType != "C" && x.mActive == true).ToList());
            SessionUtil.mPayeeInformationCollection = items_payee;
            UltraComboUtil.Supplier(SupplierultraCombo);

            UltraComboUtil.TransactionBook(SearchTransactionBookultraCombo, "PV");
            UltraComboUtil.Currency(CurrencyIdultraCombo);
            UltraComboUtil.AtcCode(AtcCodeultraCombo);

            // Runs after every combo above is populated so the default values can be matched.
            LoadDefaultModuleSettings("PV");

            PaymentVoucherPayrollCollection items_group = PaymentVoucherPayrollManager.GetListPayrollList();

            // With no payroll setups the combo is bound to an empty collection and its display and
            // value members are left unset.
            if (items_group.Count == 0)
            {
                PaymentVoucherPayrollultraCombo.SetDataBinding(new PaymentVoucherPayrollCollection(), null, true);
                PaymentVoucherPayrollultraCombo.Refresh();
            }
            else
            {
                PaymentVoucherPayrollultraCombo.SetDataBinding(items_group, null, true);
                // Rows display the group payroll name while Value holds the payroll setup id.
                PaymentVoucherPayrollultraCombo.DisplayMember = "mGroupPayrollIdName";
                PaymentVoucherPayrollultraCombo.ValueMember = "mPayrollSetupId";
                PaymentVoucherPayrollultraCombo.Refresh();
            }
        }

        /// <summary>
        /// The checks run in order and stop at the first failure. The payroll check needs both a
        /// Value and an active row, because the Leave handler reads ActiveRow.ListObject to fill
        /// the id labels.
        /// </summary>
        private void Searchbutton_Click(object sender, EventArgs e)
        {
            if (PaymentVoucherPayrollultraCombo.Value == null || PaymentVoucherPayrollultraCombo.ActiveRow == null)
            {
                MessageUtil.Message("Please select payroll setup");
                return;
            }

            if (CompanyultraCombo.Value == null)
            {
                MessageUtil.Message("Please select company name");
                return;
            }

            if (BranchultraCombo.Value == null)
            {
                MessageUtil.Message("Please select branch");
                return;
            }

            LoadPayrollEntry();
        }


        private void ultraGrid1_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
        {
            ThemeUtil.UltraGridThemeColor(sender, e);
        }

        private void BranchultraCombo_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            ThemeUtil.UltraGridThemeColor(sender, e);
        }
        private void ultraGrid1_KeyPress(object sender, KeyPressEventArgs e)
        {
            ControlUtil.ultraGrid_KeyPress(sender, e);
        }

        private void ultraGrid1_KeyDown(object sender, KeyEventArgs e)
        {
            ControlUtil.ultraGrid_KeyDown(sender, e);
        }

        private void Viewbutton_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Fires when focus leaves the combo. It is the only shown place that fills the id and date
        /// labels Search relies on, so the labels show the combo's state as of its last Leave.
        /// </summary>
        private void PaymentVoucherPayrollultraCombo_Leave(object sender, EventArgs e)
        {
            if (PaymentVoucherPayrollultraCombo.Value == null || PaymentVoucherPayrollultraCombo.ActiveRow == null)
            {
                PaymentVoucherPayrollIdlabel.Text = string.Empty;
                GroupPayrollIdlabel.Text = string.Empty;
                StartDatelabel.Text = string.Empty;
                EndDatelabel.Text = string.Empty;
                GroupPayrolllabel.Text = string.Empty;
            }
            else
            {
                // ActiveRow.ListObject is the PaymentVoucherPayroll bound into the combo on load.
                PaymentVoucherPayroll item_selected = (PaymentVoucherPayroll)PaymentVoucherPayrollultraCombo.ActiveRow.ListObject;

                PaymentVoucherPayrollIdlabel.Text = item_selected.mPayrollSetupId.ToString();
                GroupPayrollIdlabel.Text = item_selected.mGroupPayrollId.ToString();
                // Dates appear as abbreviated month, two-digit day and four-digit year.
                StartDatelabel.Text = item_selected.mStartDate.ToString("MMM dd, yyyy");
                EndDatelabel.Text = item_selected.mEndDate.ToString("MMM dd, yyyy");
                GroupPayrolllabel.Text = item_selected.mGroupPayrollIdName;
            }
        }

        private void vIEWSUMMARYToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Looks up the rate for the chosen currency as of the voucher date. Changing
        /// DateCreateddateTimePicker afterwards does not refresh the rate until the currency combo
        /// is left again.
        /// </summary>
        private void CurrencyIdultraCombo_Leave(object sender, EventArgs e)
        {
            if (CurrencyIdultraCombo.Value == null) return;

            // The combo Value is unboxed as int, so the currency combo's value member must yield
            // an int.
            CurrencyRatetextBox.Text = CompanyNamesManager.GetListCurrencyRate((int)CurrencyIdultraCombo.Value, DateCreateddateTimePicker.Value).ToString();
        }

        /// <summary>
        /// Standard Forms disposal: the designer component container is disposed only during
        /// explicit disposal, then the base Form releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
