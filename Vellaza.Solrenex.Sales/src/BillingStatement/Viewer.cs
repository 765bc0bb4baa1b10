/*
 * Displays one sales billing statement in a Crystal report viewer and, when Print is pressed,
 * archives the output before printing. The caller sets mId before the form loads, plus m_TableId
 * and m_RowId, which go only into the print history record. Viewer_Load fetches the statement
 * header and its detail lines, binds them to a BillingStatementRpt and fills its parameters by
 * name. SavePrintHistory exports that same document to PDF, stores it with a screen capture, then
 * prints it. The rd field is shared by load, print and close.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.Windows.Forms;
using Vellaza.Solrenex.Bll;
using Vellaza.Solrenex.Utilities;
using Vellaza.Solrenex.BusinessEntities;
using System.Linq;
using Vellaza.Pelnonix.Bll;
using Vellaza.Pelnonix.Utilities;
using Vellaza.Pelnonix.BusinessEntities;
using FileUtil = Vellaza.Solrenex.Utilities.FileUtil;
using SessionUtil = Vellaza.Pelnonix.Utilities.SessionUtil;
using CompanyProfileManager = Vellaza.Solrenex.Bll.CompanyProfileManager;

namespace Vellaza.Solrenex.Sales.BillingStatement
{
    public partial class Viewer : Form
    {
        /// <summary>
        /// Viewer_Load replaces this with the billing report; the FormClosed handler disposes
        /// whatever rd holds at close time.
        /// </summary>
        private ReportDocument rd = new ReportDocument();
        public int mId { get; set; }
        public int m_TableId { get; set; }
        public int m_RowId { get; set; }
        public int itemsId { get; set; }
        public string reportStatus { get; set; }

        public Viewer()
        {
            InitializeComponent();
            this.FormClosed += (s, e) => { rd.Dispose(); };
        }

        private void Viewer_Load(object sender, EventArgs e)
        {
            // Parameter names set below must match those defined in BillingStatementRpt's layout.
            rd = new BillingStatementRpt();

            Vellaza.Solrenex.BusinessEntities.SalesBillingStatement item = SalesBillingStatementManager.GetItem(mId);
            SalesBillingStatementDetailCriteria criteria = new SalesBillingStatementDetailCriteria();
            criteria.mSalesbillingStatementId = mId;
            // Detail lines are selected by the statement id, the same mId used for the header.
            SalesBillingStatementDetailCollection items = SalesBillingStatementDetailManager.GetList(criteria);

            FileUtil.ReportLogo(rd);
            FileUtil.ReportCertLogo(rd);

            // Only the PersonnelSignatureImg table is bound to the company profile list; the next
            // call binds the detail lines as the report's main data.
            rd.Database.Tables["PersonnelSignatureImg"].SetDataSource(CompanyProfileManager.GetList());

            rd.SetDataSource(items);

            rd.SetParameterValue("Customer", item.mCustomerName);
            rd.SetParameterValue("Address", item.mCustomerAddress);
            rd.SetParameterValue("Tin", item.mCustomerTin);
            rd.SetParameterValue("Number", item.mNumber);
            rd.SetParameterValue("DrNo", item.mDRNo);
            rd.SetParameterValue("Date", item.mDate);
            rd.SetParameterValue("PaymentTerms", item.mPaymentTerms);
            rd.SetParameterValue("ShippingMethod", item.mShippingMethodName);

            // Each signatory is looked up by id; when no user comes back, both the name and the
            // designation parameters become empty strings rather than failing.
            User userCheckedBy = UserManager.GetListPersonnelWithUser(item.mCheckedById);
            rd.SetParameterValue("CheckedBy", userCheckedBy == null ? string.Empty : userCheckedBy.mUserFullName);
            rd.SetParameterValue("CheckedByDesignation", userCheckedBy == null ? string.Empty : userCheckedBy.mDesignation);
            
            User userPreparedBy = UserManager.GetListPersonnelWithUser(item.mPreparedById);
            rd.SetParameterValue("PreparedBy", userPreparedBy == null ? string.Empty : userPreparedBy.mUserFullName);
            rd.SetParameterValue("PreparedByDesignation", userPreparedBy == null ? string.Empty : userPreparedBy.mDesignation);

            User userApprovedBy = UserManager.GetListPersonnelWithUser(item.mApprovedById);
            rd.SetParameterValue("ApprovedBy", userApprovedBy == null ? string.Empty : userApprovedBy.mUserFullName);
            rd.SetParameterValue("ApprovedByDesignation", userApprovedBy == null ? string.Empty : userApprovedBy.mDesignation);

            rd.SetParameterValue("Remarks", item.mRemarks);

            // Cancellation outranks reprinting, and at most one flag is true: a statement with
            // mCancelledBy set and mIsReprinted true gets Cancelled=true and Reprinted=false.
            if (!string.IsNullOrEmpty(item.mCancelledBy))
            {
                rd.SetParameterValue("CancelledImageParam", true);
                rd.SetParameterValue("ReprintedmageParam", false);
            }
            else if (item.mIsReprinted)
            {
                rd.SetParameterValue("ReprintedmageParam", true);
                rd.SetParameterValue("CancelledImageParam", false);
            }
            else
            {
                rd.SetParameterValue("CancelledImageParam", false);
                rd.SetParameterValue("ReprintedmageParam", false);
            }

            rd.SetParameterValue("IsExempt", item.mIsExempt);
            // First() throws InvalidOperationException if the company profile list is empty.
            rd.SetParameterValue("HeaderAddress", CompanyProfileManager.GetList().First().mAddress);
            // The viewer gets the fully parameterised document, then Refresh redraws it.
            crv.ReportSource = rd;
            crv.Refresh();
        }

        private void SavePrintHistory()
        {
            Vellaza.Solrenex.BusinessEntities.SalesBillingStatement item = SalesBillingStatementManager.GetItem(mId);
            // The bitmap covers the whole primary screen, not just this form, copied from its
            // top-left corner.
            Bitmap bmpScreenCapture = new Bitmap(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height);
            Graphics g = Graphics.FromImage(bmpScreenCapture);
            g.CopyFromScreen(0, 0, 0, 0, bmpScreenCapture.Size);

            // The PDF export is copied into memory in 16384-byte chunks; the loop ends when Read
            // returns 0.
            Stream oStream = rd.ExportToStream(ExportFormatType.PortableDocFormat); 
            byte[] byteArray = new byte[16384];
            
            byte[] Pdf = null;

            using (MemoryStream ms = new MemoryStream())
            {
                int bytesRead;
                while ((bytesRead = oStream.Read(byteArray, 0, byteArray.Length)) > 0)
                {
                    ms.Write(byteArray, 0, bytesRead);
                }
                HistoryPrint hi = new HistoryPrint();
                hi.mId = 0;
                hi.mTableId = m_TableId;
                hi.mRowId = m_RowId;
                hi.mDateCreated = UserManager.GetServerDateTime();
                hi.mReportName = rd.ToString();
                hi.mPrintBy = SessionUtil.user_full_name;
                // Remarks combine this form's full type name with the document's ToString text,
                // which also serves as the report name.
                hi.mRemarks = this.GetType().FullName + " - " + rd.ToString();
                hi.mScreenCapture = FileUtil.ImageToByte(bmpScreenCapture);
                hi.mPdfFile = ms.ToArray();
                hi.mUserFullName = SessionUtil.user_full_name;
                HistoryPrintManager.Save(hi);
            }

            // Printing happens only after the history record is saved, so an exception in export
            // or save stops before anything is printed.
            crv.PrintReport();
        }

        private void Printbutton_Click(object sender, EventArgs e)
        {
            SavePrintHistory();
            // Closing raises FormClosed, which disposes rd after printing has been issued.
            this.Close();
        }
    }
}
