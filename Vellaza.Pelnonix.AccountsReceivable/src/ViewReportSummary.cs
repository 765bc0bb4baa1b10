/*
 * Shows the printed voucher of one receivable in a report viewer, with a Print button. Load reads
 * m_AccountsReceivableId, so it must be set before the form is shown. The main report gets the
 * header-and-lines list, and the AccountingEntries subreport gets the entries list. The company
 * and transaction-number parameters are then filled from the receivable record.
 */
using System;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Bll;

namespace Vellaza.Pelnonix.AccountsReceivable
{
    /// <summary>
    /// The printed voucher of one receivable: its header and lines (GetListPrintVoucher1) and its
    /// accounting entries (GetListPrintVoucher2), shown in the report viewer, with Print.
    /// </summary>
    public class ViewReportSummary : Form
    {
        private CrystalDecisions.Windows.Forms.CrystalReportViewer crv1;
        private Panel panel1;
        private Button Printbutton;

        public int m_AccountsReceivableId { get; set; }

        public ViewReportSummary()
        {
            InitializeComponent();
        }

        private void ViewReportSummary_Load(object sender, EventArgs e)
        {
            ReportDocument rd = new ReportDocument();
            rd.SetDataSource(AccountsReceivableManager.GetListPrintVoucher1(m_AccountsReceivableId));
            rd.Subreports["AccountingEntries"].SetDataSource(AccountsReceivableManager.GetListPrintVoucher2(m_AccountsReceivableId));
            BusinessEntities.AccountsReceivable myAccountsReceivable = AccountsReceivableManager.GetItem(m_AccountsReceivableId);
            CompanyNames myCompanyNames = myAccountsReceivable == null ? null : CompanyNamesManager.GetItem(myAccountsReceivable.mCompanyNamesId);
            if (myCompanyNames != null)
            {
                rd.SetParameterValue("param_CompanyName", myCompanyNames.mReportName);
                rd.SetParameterValue("param_CompanyAddress", myCompanyNames.mReportAddress);
                rd.SetParameterValue("param_CompanyTinNo", myCompanyNames.mReportTinNo);
            }
            if (myAccountsReceivable != null) rd.SetParameterValue("param_TrxNo", myAccountsReceivable.mTrxNo);
            crv1.ReportSource = rd;
        }

        private void Printbutton_Click(object sender, EventArgs e)
        {
            // Prints whatever document Load assigned to the viewer's ReportSource.
            crv1.PrintReport();
        }

        private void InitializeComponent()
        {
            this.crv1 = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.panel1 = new Panel();
            this.Printbutton = new Button();
            this.crv1.Dock = DockStyle.Fill;
            this.crv1.Name = "crv1";
            this.Printbutton.Name = "Printbutton";
            this.Printbutton.Text = "Print";
            this.Printbutton.SetBounds(8, 6, 75, 23);
            this.Printbutton.Click += new EventHandler(this.Printbutton_Click);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Height = 36;
            this.panel1.Name = "panel1";
            this.panel1.Controls.Add(this.Printbutton);
            this.ClientSize = new System.Drawing.Size(900, 560);
            this.Controls.Add(this.crv1);
            this.Controls.Add(this.panel1);
            this.Name = "ViewReportSummary";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Accounts Receivable Voucher";
            this.Load += new EventHandler(this.ViewReportSummary_Load);
        }
    }
}
