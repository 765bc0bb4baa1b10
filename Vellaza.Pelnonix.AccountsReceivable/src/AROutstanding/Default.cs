/*
 * Lists receivables not yet collected for a due-as-of date, company, branch, customer and
 * receivable account, shows their summed amount, and prints the list through a Crystal report. On
 * load the form reads this user's permissions for the module, fills the filter combos, sets the
 * date from the server and runs the first query. The Search button reruns the same query. Printing
 * reads the collection bound to the grid, so it shows the rows of the last query. The ICRUD
 * members other than PrintRecords do nothing.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using Infragistics.Win.UltraWinGrid;
using Vellaza.Pelnonix.Bll;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.PluginInterface;
using Vellaza.Pelnonix.Utilities;

namespace Vellaza.Pelnonix.AccountsReceivable.AROutstanding
{
    /// <summary>
    /// Receivables not yet collected, due as of a date, for a company, branch, customer and
    /// receivable account.
    /// </summary>
    public partial class Default : Form, ICRUD
    {
        /// <summary>
        /// Permission flags filled by reference in Default_Load; PrintRecords reads allow_print.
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

        /// <summary>
        /// Builds the criteria from the filters, rebinds the grid to the result and recomputes the
        /// total. A combo with no value sends 0 for that field. An empty result sums to 0 and shows
        /// "0.00"; a sum of 1234.5 shows "1,234.50".
        /// </summary>
        private void LoadAROutstanding()
        {
            AccountsReceivableCriteria criteria = new AccountsReceivableCriteria();
            // Date drops the time part, so a server time of 14:30 is sent as midnight of that day.
            criteria.mDueDate = AsOfdateTimePicker.Value.Date;
            criteria.mCompanyNamesId = CompanyultraCombo.Value == null ? 0 : (int)CompanyultraCombo.Value;
            criteria.mBranchId = BranchultraCombo.Value == null ? 0 : (int)BranchultraCombo.Value;
            criteria.mPayeeInformation = CustomerultraCombo.Value == null ? 0 : (int)CustomerultraCombo.Value;
            criteria.mChartOfAccountId = AccountultraCombo.Value == null ? 0 : (int)AccountultraCombo.Value;
            AccountsReceivableCollection items = AccountsReceivableManager.GetListOutstanding(criteria);
            ultraGrid1.SetDataBinding(items, null, true);
            ultraGrid1.Refresh();
            Totallabel.Text = items.Sum(x => x.mAmount).ToString("#,##0.00");
        }

        private void Default_Load(object sender, EventArgs e)
        {
            // Runs before anything else so the print check has real values.
            SessionUtil.UserValidate(ref allow_select, ref allow_insert, ref allow_update, ref allow_delete, ref allow_print,
                            ref allow_approved, ref allow_checked, ref allow_noted, ref allow_prepared, ref allow_received,
                            (int)Modules.AROutstanding);
            UltraComboUtil.CompanyNames(CompanyultraCombo);
            UltraComboUtil.Branch(BranchultraCombo);
            UltraComboUtil.Customer(CustomerultraCombo);
            AccountultraCombo.DisplayMember = "mChartOfAccountIdCodeName";
            AccountultraCombo.ValueMember = "mId";
            AccountultraCombo.SetDataBinding(AccountsReceivableManager.GetListOutstandingARAccountCode(), null, true);
            // Uses the server's clock rather than this machine's.
            AsOfdateTimePicker.Value = UserManager.GetServerDateTime();
            // Runs after every combo is filled so the first query reads their values.
            LoadAROutstanding();
        }

        private void Searchbutton_Click(object sender, EventArgs e)
        {
            LoadAROutstanding();
        }

        private void ultraGrid1_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            ThemeUtil.UltraGridThemeColor(sender, e);
            // Column widths shrink or grow to fit the grid's width.
            e.Layout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
        }

        #region ICRUD Members
        public void NewRecord() { }

        public int SaveRecords() { return 0; }

        public void CancelTransaction() { }

        public void DeleteRecords() { }

        public void PrintRecords()
        {
            // Without print permission the user gets a warning and no report is built.
            if (allow_print == false)
            {
                MessageBox.Show(MessageUtil.print_exemption, SessionUtil.business_name + " - A.R Outstanding", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            ReportDocument rd = new ReportDocument();
            // The rows come from the last query. The due-date parameter is read from the picker at
            // print time.
            rd.SetDataSource((AccountsReceivableCollection)ultraGrid1.DataSource);
            rd.SetParameterValue("param_DueDate", AsOfdateTimePicker.Value.Date);
            // The viewer form is modal and is disposed once it closes.
            using (Form viewer = new Form { Text = "A.R Outstanding", Width = 900, Height = 560, StartPosition = FormStartPosition.CenterParent })
            {
                CrystalDecisions.Windows.Forms.CrystalReportViewer crv1 = new CrystalDecisions.Windows.Forms.CrystalReportViewer { Dock = DockStyle.Fill };
                viewer.Controls.Add(crv1);
                crv1.ReportSource = rd;
                viewer.ShowDialog();
            }
        }
        #endregion

        private System.ComponentModel.IContainer components = null;
        private Panel Searchpanel;
        private Label label1;
        private UltraCombo CompanyultraCombo;
        private Label label2;
        private UltraCombo BranchultraCombo;
        private Label label3;
        private UltraCombo CustomerultraCombo;
        private Label label4;
        private UltraCombo AccountultraCombo;
        private Label label5;
        private DateTimePicker AsOfdateTimePicker;
        private Button Searchbutton;
        private UltraGrid ultraGrid1;
        private Panel Totalpanel;
        private Label label6;
        private Label Totallabel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid is added before the two docked panels. WinForms docks later-added controls
        /// first, so the Fill grid takes the space left between the Top and Bottom panels.
        /// </summary>
        private void InitializeComponent()
        {
            this.Searchpanel = new Panel();
            this.label1 = new Label();
            this.CompanyultraCombo = new UltraCombo();
            this.label2 = new Label();
            this.BranchultraCombo = new UltraCombo();
            this.label3 = new Label();
            this.CustomerultraCombo = new UltraCombo();
            this.label4 = new Label();
            this.AccountultraCombo = new UltraCombo();
            this.label5 = new Label();
            this.AsOfdateTimePicker = new DateTimePicker();
            this.Searchbutton = new Button();
            this.ultraGrid1 = new UltraGrid();
            this.Totalpanel = new Panel();
            this.label6 = new Label();
            this.Totallabel = new Label();
            this.SuspendLayout();
            // 
            // Searchpanel
            // 
            this.Searchpanel.Dock = DockStyle.Top;
            this.Searchpanel.Height = 90;
            this.Searchpanel.Name = "Searchpanel";
            DesignerLayout.Field(this.Searchpanel, 0, 0, this.label1, "Company", DesignerLayout.Named(this.CompanyultraCombo, "CompanyultraCombo", 220));
            DesignerLayout.Field(this.Searchpanel, 0, 1, this.label2, "Branch", DesignerLayout.Named(this.BranchultraCombo, "BranchultraCombo", 220));
            DesignerLayout.Field(this.Searchpanel, 0, 2, this.label3, "Customer", DesignerLayout.Named(this.CustomerultraCombo, "CustomerultraCombo", 220));
            DesignerLayout.Field(this.Searchpanel, 350, 0, this.label4, "A.R Account", DesignerLayout.Named(this.AccountultraCombo, "AccountultraCombo", 220));
            DesignerLayout.Field(this.Searchpanel, 350, 1, this.label5, "Due as of", DesignerLayout.Named(this.AsOfdateTimePicker, "AsOfdateTimePicker", 220));
            DesignerLayout.Field(this.Searchpanel, 350, 2, new Label(), "", DesignerLayout.Named(this.Searchbutton, "Searchbutton", 80));
            this.AsOfdateTimePicker.Format = DateTimePickerFormat.Short;
            this.Searchbutton.Text = "Search";
            this.Searchbutton.Click += new EventHandler(this.Searchbutton_Click);
            // 
            // ultraGrid1
            // 
            DesignerLayout.Columns(this.ultraGrid1, "",
                "mTrxNo", "Trx No", "mPayeeInformationName", "Customer", "mDateCreated", "Date", "mDeliveryDate", "Sales Date",
                "mDueDate", "Due Date", "mSiNo", "S.I No", "mDrNo", "D.R No", "mRemarks", "Remarks", "mAmount", "Amount",
                "mPaymentTerms", "Terms", "maDaysOver", "Days Over");
            this.ultraGrid1.Dock = DockStyle.Fill;
            this.ultraGrid1.Name = "ultraGrid1";
            this.ultraGrid1.InitializeLayout += new InitializeLayoutEventHandler(this.ultraGrid1_InitializeLayout);
            // 
            // Totalpanel
            // 
            this.Totalpanel.Dock = DockStyle.Bottom;
            this.Totalpanel.Height = 30;
            this.Totalpanel.Name = "Totalpanel";
            this.label6.AutoSize = true; this.label6.Text = "Total"; this.label6.Location = new System.Drawing.Point(8, 8);
            this.Totallabel.Name = "Totallabel"; this.Totallabel.Text = "0.00"; this.Totallabel.SetBounds(60, 8, 140, 17);
            this.Totalpanel.Controls.AddRange(new Control[] { this.label6, this.Totallabel });
            // 
            // Default
            // 
            this.ClientSize = new System.Drawing.Size(1000, 600);
            this.Controls.Add(this.ultraGrid1);
            this.Controls.Add(this.Totalpanel);
            this.Controls.Add(this.Searchpanel);
            this.Name = "Default";
            this.Text = "A.R Outstanding";
            this.Load += new EventHandler(this.Default_Load);
            this.ResumeLayout(false);
        }
    }
}
