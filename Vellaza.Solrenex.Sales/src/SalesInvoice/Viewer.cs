/*
 * Shows a sales invoice, or an official receipt for it, in a Crystal Reports viewer and records
 * each print. The caller sets mId, the amount properties, is_official_receipts, m_TableId and
 * m_RowId before the form loads, because Viewer_Load reads them to choose the report, fetch the
 * invoice, its detail lines, delivery receipt and customer, and fill the report parameters. The
 * PRINT button runs SavePrintHistory, which exports that same report to PDF and stores it with a
 * screenshot before printing it, and then the form closes.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using Vellaza.Solrenex.Bll;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Utilities;
using Vellaza.Pelnonix.Bll;
using Vellaza.Pelnonix.Utilities;
using FileUtil = Vellaza.Solrenex.Utilities.FileUtil;
using SessionUtil = Vellaza.Pelnonix.Utilities.SessionUtil;
using CompanyProfileManager = Vellaza.Solrenex.Bll.CompanyProfileManager;

namespace Vellaza.Solrenex.Sales.SalesInvoice
{
    public partial class Viewer : Form
    {
        /// <summary>
        /// Report shown and printed; Viewer_Load replaces this instance with the chosen report
        /// type, and SavePrintHistory exports and names whatever rd holds at that point.
        /// </summary>
        ReportDocument rd = new ReportDocument();
        ReportDocument rd1 = new ReportDocument();

        /// <summary>
        /// Sales invoice id; both branches of Viewer_Load load the invoice and its detail lines by
        /// it.
        /// </summary>
        public int mId { get; set; }
        /// <summary>
        /// Amounts come from the caller and are passed to the report as given, not computed here.
        /// </summary>
        public decimal mVatAmount { get; set; }
        public decimal mTotalDueAmount { get; set; }
        public decimal mTotalAmount { get; set; }
        public decimal mTotalCwtAmount { get; set; }
        /// <summary>
        /// True loads the official receipt report, false the sales invoice report.
        /// </summary>
        public bool is_official_receipts { get; set; }
        /// <summary>
        /// Copied into the print history record so the log entry points at a table and row.
        /// </summary>
        public Int32 m_TableId { get; set; }
        public Int32 m_RowId { get; set; }
        public bool mTemp { get; set; }

        public Viewer()
        {
            InitializeComponent();
        }

        private void Viewer_Load(object sender, EventArgs e)
        {

            if (is_official_receipts)
            {
                rd = new OrMainRpt();

                SalesInvoiceDetailCriteria sicriteria = new SalesInvoiceDetailCriteria();
                sicriteria.mSalesinvoiceId = mId;
                // Detail lines feed both receipt subreports below and are not set as the main
                // report's data source.
                SalesInvoiceDetailCollection sic = SalesInvoiceDetailManager.GetList(sicriteria);

                FileUtil.ReportLogo(rd);

                var m_SalesInvoice = SalesInvoiceManager.GetItem(mId);

                var m_DeliveryReceipts = DeliveryReceiptsManager.GetItem(m_SalesInvoice.mDeliveryReceiptsId);

                // Customer is looked up through the delivery receipt here, while the invoice
                // branch uses the invoice's own customer id.
                var m_Customer = CustomerManager.GetItem(m_DeliveryReceipts.mCustomerId);

                rd.Subreports["OrSubRpt.rpt"].SetDataSource(sic);
                rd.Subreports["OrSubRpt.rpt - 01"].SetDataSource(sic);

                rd.SetParameterValue("businessstyle", m_Customer.mBusinessStyle != string.Empty ? m_Customer.mBusinessStyle : "");
                rd.SetParameterValue("customer", m_SalesInvoice.mCustomerName);

                string customeraddress = m_DeliveryReceipts.mAddress != null ? m_DeliveryReceipts.mAddress : "";
                // Addresses over 15 characters are split over two parameters at the last space
                // within the first 15 characters; for "123 Main Street City" the last space is at
                // index 8, giving "123 Main" and "Street City". With no space there, the text is
                // cut hard at 15.
                if (customeraddress.Length > 15)
                {
                    int index = customeraddress.Substring(0, 15).LastIndexOf(' ');
                    if (index != -1)
                    {
                        rd.SetParameterValue("customeraddress", customeraddress.Substring(0, index));
                        rd.SetParameterValue("customeraddress2", customeraddress.Substring(index + 1));
                    }
                    else
                    {
                        rd.SetParameterValue("customeraddress", customeraddress.Substring(0, 15));
                        rd.SetParameterValue("customeraddress2", customeraddress.Substring(15));
                    }

                }
                else
                {
                    rd.SetParameterValue("customeraddress", customeraddress);
                    rd.SetParameterValue("customeraddress2", "");
                }

                // A null TIN is sent as an empty string.
                rd.SetParameterValue("tinno", m_Customer.mTinNo != null ? m_Customer.mTinNo : "");
                rd.SetParameterValue("date", m_SalesInvoice.mDate);
                rd.SetParameterValue("drno", m_SalesInvoice.mDRNo);
                rd.SetParameterValue("sino", m_SalesInvoice.mNumber);

                rd.SetParameterValue("vatamount", mVatAmount);
                // Sales classification: VAT at rate 0 is zero-rated, VAT at 12 is vatable,
                // otherwise an exempt invoice is VAT-exempt, and anything else, including VAT at
                // another rate, is vatable. In every case mTotalAmount goes to one parameter and
                // the other two get 0.
                if (m_SalesInvoice.mVAT && m_SalesInvoice.mVATValue == 0)
                {
                    rd.SetParameterValue("zeroratedsales", mTotalAmount);
                    rd.SetParameterValue("vatablesales", 0);
                    rd.SetParameterValue("vatexemptsales", 0);
                }
                else if (m_SalesInvoice.mVAT && m_SalesInvoice.mVATValue == 12)
                {
                    rd.SetParameterValue("vatablesales", mTotalAmount);
                    rd.SetParameterValue("zeroratedsales", 0);
                    rd.SetParameterValue("vatexemptsales", 0);
                }
                else if (m_SalesInvoice.mIsExempt)
                {
                    rd.SetParameterValue("vatexemptsales", mTotalAmount);
                    rd.SetParameterValue("vatablesales", 0);
                    rd.SetParameterValue("zeroratedsales", 0);
                }
                else
                {
                    rd.SetParameterValue("vatexemptsales", 0);
                    rd.SetParameterValue("vatablesales", mTotalAmount);
                    rd.SetParameterValue("zeroratedsales", 0);
                }

                if (m_SalesInvoice.mVAT)
                {
                    rd.SetParameterValue("totaldueamount", mTotalDueAmount);
                }
                else
                {
                    rd.SetParameterValue("totaldueamount", mTotalDueAmount != 0.00M ? mTotalDueAmount : 0.00M);
                }

                rd.SetParameterValue("cwt", mTotalCwtAmount != 0.00M ? mTotalCwtAmount : 0.00M);

                var m_remarks = m_SalesInvoice.mRemarks != null ? m_SalesInvoice.mRemarks : "";

                // Remarks follow the same two-line split as the address, with a 44-character
                // limit.
                if (m_remarks.Length > 44)
                {
                    int index = m_remarks.Substring(0, 44).LastIndexOf(' ');
                    if (index != -1)
                    {
                        rd.SetParameterValue("remarks", m_remarks.Substring(0, index));
                        rd.SetParameterValue("remarks2", m_remarks.Substring(index + 1));
                    }
                    else
                    {
                        rd.SetParameterValue("remarks", m_remarks.Substring(0, 44));
                        rd.SetParameterValue("remarks2", m_remarks.Substring(44));
                    }
                }
                else
                {
                    rd.SetParameterValue("remarks", m_remarks);
                    rd.SetParameterValue("remarks2", "");
                }


                rd.SetParameterValue("is_exempt", m_SalesInvoice.mIsExempt);

                // Words are for the net amount after creditable withholding tax; a due of 1,120.00
                // with 20.00 CWT is written out as 1,100.00. The text then splits over two
                // parameters at the last space within 62 characters.
                var amountinwords = AmountToWordsConverter.ConvertAmountToWords(mTotalDueAmount - mTotalCwtAmount);
                if (amountinwords.Length > 62)
                {
                    var index = amountinwords.Substring(0, 62).LastIndexOf(' ');
                    if (index != -1)
                    {
                        rd.SetParameterValue("amountinwords", amountinwords.Substring(0, index));
                        rd.SetParameterValue("amountinwords2", amountinwords.Substring(index + 1));
                    }
                    else
                    {
                        rd.SetParameterValue("amountinwords", amountinwords.Substring(0, 62));
                        rd.SetParameterValue("amountinwords2", amountinwords.Substring(62));
                    }
                }
                else
                {
                    rd.SetParameterValue("amountinwords", amountinwords);
                    rd.SetParameterValue("amountinwords2", "");
                }

                // First throws if no company profile exists, so the report cannot load without
                // one.
                rd.SetParameterValue("HeaderAddress", CompanyProfileManager.GetList().First().mAddress);
                crv.ReportSource = rd;
                crv.Refresh();
            }
            else
            {
                // Sales invoice report: here the detail lines are the main data source and the
                // parameter names carry the "Pm-?" prefix.
                rd = new SiSubRpt();

                var m_SalesInvoice = SalesInvoiceManager.GetItem(mId);

                SalesInvoiceDetailCriteria sicriteria = new SalesInvoiceDetailCriteria();
                sicriteria.mSalesinvoiceId = mId;
                SalesInvoiceDetailCollection sic = SalesInvoiceDetailManager.GetList(sicriteria);

                FileUtil.ReportLogo(rd);

                rd.SetDataSource(sic);

                var m_DeliveryReceipts = DeliveryReceiptsManager.GetItem(m_SalesInvoice.mDeliveryReceiptsId);

                // Customer comes from the invoice's own customer id; it supplies business style
                // and terms, while name, address and TIN come from the invoice.
                var m_Customer = CustomerManager.GetItem(m_SalesInvoice.mCustomerId);

                rd.SetParameterValue("Pm-?businessstyle", m_Customer.mBusinessStyle != string.Empty ? m_Customer.mBusinessStyle : "");
                rd.SetParameterValue("Pm-?customer", m_SalesInvoice.mCustomerName);
                rd.SetParameterValue("Pm-?customeraddress", m_SalesInvoice.mCustomerAddress);
                rd.SetParameterValue("Pm-?tinno", m_SalesInvoice.mCustomerTin);
                rd.SetParameterValue("Pm-?date", m_SalesInvoice.mDate);

                // Zero terms print as "-", otherwise the number of days, so 30 becomes "30 Days".
                if (m_Customer.mTerms == 0)
                    rd.SetParameterValue("Pm-?terms", "-");
                else
                    rd.SetParameterValue("Pm-?terms", m_Customer.mTerms + " Days");

                rd.SetParameterValue("Pm-?pono", m_SalesInvoice.mPONo);
                rd.SetParameterValue("Pm-?drno", m_SalesInvoice.mDRNo);
                rd.SetParameterValue("Pm-?preparedby", m_SalesInvoice.mPreparedByName != null ? m_SalesInvoice.mPreparedByName : "");
                rd.SetParameterValue("Pm-?notedby", m_SalesInvoice.mNotedByName != null ? m_SalesInvoice.mNotedByName : "");
                rd.SetParameterValue("Pm-?approvedby", m_SalesInvoice.mApprovedByName != null ? m_SalesInvoice.mApprovedByName : "");
                
                if (m_SalesInvoice.mCategoryType == "Item")
                    rd.SetParameterValue("Pm-?sino", m_SalesInvoice.mNumber);
                else if (m_SalesInvoice.mCategoryType == "Service")
                    rd.SetParameterValue("Pm-?sino",  m_SalesInvoice.mNumber);
                else
                    rd.SetParameterValue("Pm-?sino",  m_SalesInvoice.mNumber);

                // VAT invoices use rate 0 for zero-rated and 12 for vatable; non-VAT invoices are
                // exempt when flagged, otherwise vatable.
                if (m_SalesInvoice.mVAT)
                {
                    if (m_SalesInvoice.mVATValue == 0)
                    {
                        rd.SetParameterValue("Pm-?zeroratedsales", mTotalAmount);
                        rd.SetParameterValue("Pm-?vatablesales", 0);
                        rd.SetParameterValue("Pm-?vatexemptsales", 0);
                    }
                    else if (m_SalesInvoice.mVATValue == 12)
                    {
                        rd.SetParameterValue("Pm-?vatablesales", mTotalAmount);
                        rd.SetParameterValue("Pm-?zeroratedsales", 0);
                        rd.SetParameterValue("Pm-?vatexemptsales", 0);
                    }
                }
                else
                {
                    if (m_SalesInvoice.mIsExempt)
                    {
                        rd.SetParameterValue("Pm-?vatexemptsales", mTotalAmount);
                        rd.SetParameterValue("Pm-?vatablesales", 0);
                        rd.SetParameterValue("Pm-?zeroratedsales", 0);
                    }
                    else
                    {
                        rd.SetParameterValue("Pm-?vatexemptsales", 0);
                        rd.SetParameterValue("Pm-?vatablesales", mTotalAmount);
                        rd.SetParameterValue("Pm-?zeroratedsales", 0);
                    }
                }

                rd.SetParameterValue("Pm-?remarks", m_SalesInvoice.mRemarks);
                // Withholding tax is summed from the detail lines here instead of taken from
                // mTotalCwtAmount; with line taxes of 50 and 25, the total is 75 and a 5,000 due
                // prints as 4,925.
                rd.SetParameterValue("Pm-?totalwithholdingtax", sic.Sum(item => item.mWithholdingTax));
                rd.SetParameterValue("Pm-?vatamount", mVatAmount);
                rd.SetParameterValue("Pm-?totaldueamount", mTotalDueAmount - sic.Sum(item => item.mWithholdingTax));

                rd.SetParameterValue("Pm-?headeraddress", CompanyProfileManager.GetList().First().mAddress);

                crv.ReportSource = rd;
                crv.Refresh();
            }
        }

        /// <summary>
        /// Logs the print, then prints. The screenshot is taken while the viewer is on screen, and
        /// the PDF is exported from the same rd the viewer shows, so the log holds both an image
        /// and a file of what was printed.
        /// </summary>
        private void SavePrintHistory()
        {

            //Save screenshot
            Bitmap screenshot = new Bitmap(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height);
            Graphics graphics = Graphics.FromImage(screenshot);
            graphics.CopyFromScreen(0, 0, 0, 0, screenshot.Size);


            //Save Pdf file
            Stream oStream = rd.ExportToStream(ExportFormatType.PortableDocFormat);

            // Copies the export stream in 16 KB chunks until Read returns 0, so the full PDF ends
            // up in the memory stream whatever its length.
            byte[] buffer = new byte[16 * 1024];
            using (MemoryStream ms = new MemoryStream())
            {
                int read;
                while ((read = oStream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    ms.Write(buffer, 0, read);
                }

                Pelnonix.BusinessEntities.HistoryPrint m_HistoryPrint = new Pelnonix.BusinessEntities.HistoryPrint();
                m_HistoryPrint.mId = 0;
                m_HistoryPrint.mTableId = m_TableId;
                m_HistoryPrint.mRowId = m_RowId;
                m_HistoryPrint.mDateCreated = UserManager.GetServerDateTime();
                // The report name is rd.ToString(), so it depends on which report class
                // Viewer_Load assigned.
                m_HistoryPrint.mReportName = rd.ToString();
                m_HistoryPrint.mPrintBy = SessionUtil.user_full_name;
                m_HistoryPrint.mRemarks = GetType().FullName + " - " + rd.ToString();
                m_HistoryPrint.mScreenCapture = FileUtil.ImageToByte(screenshot);
                m_HistoryPrint.mPdfFile = ms.ToArray();
                m_HistoryPrint.mUserFullName = SessionUtil.user_full_name;

                Vellaza.Pelnonix.Bll.HistoryPrintManager.Save(m_HistoryPrint);
            }

            // Printing happens only after Save returns; an exception while capturing, exporting or
            // saving stops before anything is printed.
            crv.PrintReport();
        }

        private void Printbutton_Click(object sender, EventArgs e)
        {
            SavePrintHistory();
            // The form closes right after the print is sent, so each viewer prints once through
            // this button.
            Close();
        }
    }
}
