/*
 * Shows a list of product item history rows as a Crystal report in a maximized form with a print
 * button. The constructor stores the list. On Load the list is bound as the report data, the title
 * and address parameters are filled, and the report is handed to the viewer.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Solrenex.Procurement.HistoryTable
{
    /// <summary>
    /// Preview of the rows the Transaction Viewer shows, under the title selectedReport.
    /// </summary>
    public partial class TransactionReportViewer : Form
    {
        private readonly List<ProductItemHistoryData> mTransactionReports;
        private ReportDocument rd = new ReportDocument();

        public TransactionReportViewer(List<ProductItemHistoryData> transactionReports)
        {
            InitializeComponent();
            mTransactionReports = transactionReports;
        }

        /// <summary>
        /// Set this before the form is shown, because Load reads it for both the caption and the
        /// report title.
        /// </summary>
        public string selectedReport { get; set; }

        private void TransactionReportViewer_Load(object sender, EventArgs e)
        {
            Text = selectedReport;
            rd.SetDataSource(mTransactionReports);
            rd.SetParameterValue("ReportTitle", selectedReport ?? "");
            // Uses the first company profile's address, or an empty string when there are no
            // profiles or that address is null.
            rd.SetParameterValue("HeaderAddress", Vellaza.Solrenex.Bll.CompanyProfileManager.GetList().ConvertAll(x => x.mAddress).Find(x => true) ?? "");
            crv.ReportSource = rd;
            crv.Refresh();
        }

        private void Printbutton_Click(object sender, EventArgs e)
        {
            crv.PrintReport();
        }
    }
}
