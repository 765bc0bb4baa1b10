/*
 * Shows a collection receipt in a Crystal Reports viewer and prints it with a saved record of the
 * print. Viewer_Load reads the receipt and its lines, adds each line's invoice number, finds the
 * customer of the first invoice, and fills the report's data and parameters; SetSplit spreads long
 * texts over two parameters. The caller sets mId, m_TableId and m_RowId before the form loads. The
 * print button runs SavePrintHistory, which stores a PDF export of the shared document rd with a
 * screen capture before printing, and closing the form disposes rd.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Bll;
using Vellaza.Solrenex.Bll;
using Vellaza.Solrenex.BusinessEntities;
using CompanyProfileManager = Vellaza.Solrenex.Bll.CompanyProfileManager;
using FileUtil = Vellaza.Solrenex.Utilities.FileUtil;
using SessionUtil = Vellaza.Pelnonix.Utilities.SessionUtil;

namespace Vellaza.Solrenex.Sales.CollectionReceipts
{
    public partial class Viewer : Form
    {
        public Viewer()
        {
            InitializeComponent();
            // Disposes whatever rd holds at closing time, which after a load is the CrMainRpt
            // instance.
            this.FormClosed += (s, e) => { rd.Dispose(); };
        }

        public int mId { get; set; }
        /// <summary>
        /// Copied into the saved print history together with m_RowId.
        /// </summary>
        public int m_TableId { get; set; }
        public int m_RowId { get; set; }

        #region Report

        ReportDocument rd = new ReportDocument();

        /// <summary>
        /// Prints the receipt through CrMainRpt, its invoice lines through the CrSubDetailsRpt
        /// subreport; the customer is the one of the first invoice collected.
        /// </summary>
        private void Viewer_Load(object sender, EventArgs e)
        {
            // Replaces the field's document with the designed report before any data or parameter
            // is set on it.
            rd = new CrMainRpt();
            var cr = CollectionReceiptsManager.GetItem(mId);
            var lines = CollectionReceiptsDetailManager.GetList(new CollectionReceiptsDetailCriteria { mCollectionReceiptsId = mId });
            // With no lines there is no invoice and no customer, so customer name, address, TIN
            // and business style print empty.
            var invoice = lines.Count > 0 ? SalesInvoiceManager.GetItem(lines.First().mAccountsReceivableId) : null;
            // Each line gets its invoice number before binding, because the same list feeds both
            // the main report and the subreport.
            foreach (var line in lines)
                line.mSiOrNo = SalesInvoiceManager.GetItem(line.mAccountsReceivableId)?.mNumber;
            var customer = invoice == null ? null : CustomerManager.GetItem(invoice.mCustomerId);
            FileUtil.ReportLogo(rd);
            rd.SetDataSource(lines);
            rd.Subreports["CrSubDetailsRpt.rpt"].SetDataSource(lines);
            rd.SetParameterValue("customer", invoice?.mCustomerName ?? "");
            SetSplit("customeraddress", "customeraddress2", customer?.mAddress ?? "");
            rd.SetParameterValue("date", cr.mDate.ToString("MMMM dd, yyyy"));
            rd.SetParameterValue("tinno", customer?.mTinNo ?? "");
            rd.SetParameterValue("crno", cr.mNumber);
            rd.SetParameterValue("headeraddress", CompanyProfileManager.GetList().First().mAddress);
            rd.SetParameterValue("businessstyle", customer?.mBusinessStyle ?? "");
            // The sum of the amounts paid on all lines, 0 when there are none; the same value is
            // then spelled out in words.
            decimal total = lines.Sum(x => x.mAmountPaid);
            rd.SetParameterValue("totaldueamount", total);
            SetSplit("amountinwords", "amountinwords2", AmountToWordsConverter.ConvertAmountToWords(total));
            SetSplit("remarks", "remarks2", cr.mRemarks ?? "");
            rd.SetParameterValue("paymentfor", cr.mPaymentFor ?? "");
            crv.ReportSource = rd;
            crv.Refresh();
        }

        /// <summary>
        /// A long text goes on two lines, split at the last space before 62 characters.
        /// </summary>
        private void SetSplit(string first, string second, string text)
        {
            // Only texts over 62 characters are split, at the last space inside the first 62; with
            // no space there, LastIndexOf gives -1 and the whole text stays on the first line. For
            // example, 70 characters whose last early space is at index 58 put characters 0 to 57
            // on the first line and 59 onward on the second, dropping the space.
            int index = text.Length > 62 ? text.Substring(0, 62).LastIndexOf(' ') : -1;
            rd.SetParameterValue(first, index == -1 ? text : text.Substring(0, index));
            rd.SetParameterValue(second, index == -1 ? "" : text.Substring(index + 1));
        }

        private void SavePrintHistory()
        {
            // The screen is captured before the export and the print, so the stored image shows
            // the screen as it was when Print was clicked.
            Bitmap printscreen = new Bitmap(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height);
            Graphics graphics = Graphics.FromImage(printscreen);
            graphics.CopyFromScreen(0, 0, 0, 0, printscreen.Size);
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                rd.ExportToStream(ExportFormatType.PortableDocFormat).CopyTo(ms);
                var hp = new HistoryPrint();
                hp.mTableId = this.m_TableId;
                hp.mRowId = this.m_RowId;
                hp.mDateCreated = UserManager.GetServerDateTime();
                hp.mReportName = rd.ToString();
                hp.mPrintBy = SessionUtil.user_full_name;
                hp.mRemarks = this.GetType().FullName + " - " + rd.ToString();
                hp.mScreenCapture = FileUtil.ImageToByte(printscreen);
                hp.mPdfFile = ms.ToArray();
                hp.mUserFullName = SessionUtil.user_full_name;
                HistoryPrintManager.Save(hp);
            }
            // Printing happens only after the history record has been saved.
            crv.PrintReport();
        }
        #endregion

        private void Printbutton_Click(object sender, EventArgs e)
        {
            SavePrintHistory();
            this.Close();
        }
    }
}
