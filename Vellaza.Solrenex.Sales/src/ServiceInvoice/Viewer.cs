/*
 * Shows one service invoice in a Crystal Reports viewer and prints it. On load, it fetches the
 * invoice by mId, then its detail lines and its customer, binds the lines as the report data and
 * fills the header parameters. Printing can first save a print history record, then prints and
 * closes the form. mId must be set before the form loads; m_TableId and m_RowId only feed the
 * history record.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using Vellaza.Solrenex.Bll;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Pelnonix.Bll;
using Vellaza.Pelnonix.BusinessEntities;
using FileUtil = Vellaza.Solrenex.Utilities.FileUtil;
using SessionUtil = Vellaza.Pelnonix.Utilities.SessionUtil;

namespace Vellaza.Solrenex.Sales.ServiceInvoice
{
    public partial class Viewer : Form
    {
        /// <summary>
        /// Replaced by a ServiceInvoiceRpt in Viewer_Load, so SavePrintHistory exports that report
        /// only after the form has loaded.
        /// </summary>
        private ReportDocument rd = new ReportDocument();
        public int mId { get; set; }
        public int m_TableId { get; set; }
        public int m_RowId { get; set; }
        // Set by the caller when a print is kept in the print history with a screen capture.
        public bool mIsShootable { get; set; }

        public Viewer()
        {
            InitializeComponent();
        }

        private void Viewer_Load(object sender, EventArgs e)
        {
            rd = new ServiceInvoiceRpt();

            Vellaza.Solrenex.BusinessEntities.ServiceInvoice item = ServiceInvoiceManager.GetItem(mId);
            ServiceInvoiceDetailCollection items = ServiceInvoiceDetailManager.GetList(new ServiceInvoiceDetailCriteria { mServiceInvoiceId = mId });
            Vellaza.Solrenex.BusinessEntities.Customer customer = CustomerManager.GetItem(item.mCustomerId);

            rd.SetDataSource(items);
            rd.SetParameterValue("Number", item.mNumber);
            rd.SetParameterValue("Date", item.mDate);
            // If no customer is found, the name, address and TIN parameters are empty strings.
            rd.SetParameterValue("Customer", customer == null ? string.Empty : customer.mName);
            rd.SetParameterValue("Address", customer == null ? string.Empty : customer.mAddress);
            rd.SetParameterValue("Tin", customer == null ? string.Empty : customer.mTinNo);
            rd.SetParameterValue("ProjectTitle", item.mProjectTitle);
            rd.SetParameterValue("PaymentTerms", item.mPaymentTerms);
            rd.SetParameterValue("Remarks", item.mNotes);
            // Any non-empty mCancelledBy sets this flag to true, marking the invoice as cancelled
            // on the report.
            rd.SetParameterValue("CancelledImageParam", !string.IsNullOrEmpty(item.mCancelledBy));
            crv.ReportSource = rd;
            crv.Refresh();
        }

        private void SavePrintHistory()
        {
            // Captures the whole primary screen at its full size, taken while the viewer is still
            // open.
            Bitmap bmpScreenCapture = new Bitmap(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height);
            Graphics g = Graphics.FromImage(bmpScreenCapture);
            g.CopyFromScreen(0, 0, 0, 0, bmpScreenCapture.Size);

            // The report is exported as PDF and copied into memory so that its bytes can be stored
            // on the history record.
            using (Stream oStream = rd.ExportToStream(ExportFormatType.PortableDocFormat))
            using (MemoryStream ms = new MemoryStream())
            {
                oStream.CopyTo(ms);
                HistoryPrint hi = new HistoryPrint();
                hi.mId = 0;
                hi.mTableId = m_TableId;
                hi.mRowId = m_RowId;
                // The timestamp comes from the server clock, not the local machine.
                hi.mDateCreated = UserManager.GetServerDateTime();
                hi.mReportName = rd.ToString();
                hi.mPrintBy = SessionUtil.user_full_name;
                hi.mRemarks = this.GetType().FullName + " - " + rd.ToString();
                hi.mScreenCapture = FileUtil.ImageToByte(bmpScreenCapture);
                hi.mPdfFile = ms.ToArray();
                hi.mUserFullName = SessionUtil.user_full_name;
                HistoryPrintManager.Save(hi);
            }
        }

        private void Printbutton_Click(object sender, EventArgs e)
        {
            // History is saved before PrintReport runs, so the capture shows the screen as it was
            // before printing.
            if (mIsShootable) SavePrintHistory();
            crv.PrintReport();
            this.Close();
        }
    }
}
