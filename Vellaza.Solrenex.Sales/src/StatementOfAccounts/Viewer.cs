/*
 * Shows one statement of accounts in a Crystal Reports viewer and records each print. The caller
 * sets mId, and m_TableId and m_RowId, before the form loads. Viewer_Load fetches the header,
 * customer and detail rows, binds them to a StatementOfAccountsRpt and shows it. The Print button
 * saves a history record holding a screen capture and a PDF export, prints the report and closes
 * the form. Closing the form disposes the report document.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Bll;

namespace Vellaza.Solrenex.Sales.StatementOfAccounts
{
    public partial class Viewer : Form
    {
        CrystalDecisions.CrystalReports.Engine.ReportDocument rd = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
        public Viewer()
        {
            InitializeComponent();
            // The lambda reads rd only when the form closes, so it disposes the report assigned in
            // Viewer_Load.
            this.FormClosed += (s, e) => { rd.Dispose(); };
        }
      
       

        #region ColumnHeaderNames
        #endregion
        #region Properties
        /// <summary>
        /// This is the id of the statement to show. Viewer_Load reads it once, so set it before the
        /// form is shown.
        /// </summary>
        public int mId
        {
            get;
            set;
        }
        /// <summary>
        /// These ids are copied unchanged into the print-history record and play no part in
        /// loading.
        /// </summary>
        public int m_TableId { get; set; }
        public int m_RowId { get; set; }

        #endregion
        private void Viewer_Load(object sender, EventArgs e)
        {
            rd = new StatementOfAccountsRpt();
            // res is dereferenced without a check, so mId must match an existing statement.
            var res = Vellaza.Solrenex.Bll.StatementOfAccountsManager.GetItem(mId);
            var resDetail = Vellaza.Solrenex.Bll.StatementOfAccountsDetailManager.GetItem(res.mId);
            var resCustomer = Vellaza.Solrenex.Bll.CustomerManager.GetItem(res.mCustomerId);


            // Detail rows are filtered by this form's mId, the same key used to fetch the header.
            var Reportcriteria = new StatementOfAccountsDetailCriteria();
            Reportcriteria.mSoaId = this.mId;
            var resReport = Vellaza.Solrenex.Bll.StatementOfAccountsDetailManager.GetList(Reportcriteria);

            Vellaza.Solrenex.Utilities.FileUtil.ReportLogo(rd);
            Vellaza.Solrenex.Utilities.FileUtil.ReportCertLogo(rd);
            // The data source and every parameter are set before the report is attached to the
            // viewer at the end.
            rd.SetDataSource(resReport);
            
            rd.SetParameterValue("StatementOfAccountsNo", res.mNumber);
            rd.SetParameterValue("CustomerName", res.mCustomerName);
            rd.SetParameterValue("Address", resCustomer.mAddress);
            // This gives the full month name, a two-digit day and a four-digit year, using
            // current-culture month names.
            rd.SetParameterValue("Date", res.mDate.ToString("MMMM dd, yyyy"));
            rd.SetParameterValue("Remarks", res.mRemarks);
            // The header address comes from the first company profile, and First throws if that
            // list is empty.
            rd.SetParameterValue("HeaderAddress", Vellaza.Solrenex.Bll.CompanyProfileManager.GetList().First().mAddress);
            var preparedby =Vellaza.Pelnonix.Bll.UserManager.GetListPersonnelWithUser(res.mPreparedById);
            // If the preparer or approver lookup returns null, the parameter gets an empty string
            // instead of failing.
            rd.SetParameterValue("PreparedBy", preparedby == null ? string.Empty : preparedby.mUserFullName);
            rd.SetParameterValue("PreparedByDesignation", preparedby == null ? string.Empty : preparedby.mDesignation);
            var approvedby = Vellaza.Pelnonix.Bll.UserManager.GetListPersonnelWithUser(res.mApprovedById);
            rd.SetParameterValue("ApprovedBy", approvedby == null ? string.Empty : approvedby.mUserFullName);
            rd.SetParameterValue("ApprovedByDesignation", approvedby == null ? string.Empty : approvedby.mDesignation);
            crv.ReportSource = rd;
            crv.Refresh();

        }

        private void SavePrintHistory()
        {
            // saving to history
            System.Drawing.Bitmap CapturedImage = new System.Drawing.Bitmap(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height);
            System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(CapturedImage);
            // This copies the whole primary screen from its top-left corner, so the image shows
            // what is visible at print time.
            g.CopyFromScreen(0, 0, 0, 0, CapturedImage.Size);

            System.IO.Stream oStream = default(System.IO.Stream); //create a stream for exporting crystal report
            oStream = rd.ExportToStream(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat);
            //create a temporary byte
            byte[] byteArray = new byte[16384];
            byte[] arrReport = null;

            using (System.IO.MemoryStream stmTemp = new System.IO.MemoryStream())
            {
                //read the stream by bytes
                int bytesRead = 0;
                // The PDF stream is copied in 16 KB chunks until Read returns 0, then turned into
                // a byte array for the record.
                while ((bytesRead = oStream.Read(byteArray, 0, byteArray.Length)) > 0)
                {
                    //write the required bytes
                    stmTemp.Write(byteArray, 0, bytesRead);
                }
              
                Vellaza.Pelnonix.BusinessEntities.HistoryPrint historyPrint = new Pelnonix.BusinessEntities.HistoryPrint();
                historyPrint.mId = 0;
                historyPrint.mTableId = m_TableId;
                historyPrint.mRowId = m_RowId;
                historyPrint.mDateCreated = Vellaza.Pelnonix.Bll.UserManager.GetServerDateTime();
                historyPrint.mReportName = rd.ToString();
                historyPrint.mPrintBy = Vellaza.Pelnonix.Utilities.SessionUtil.user_full_name;
                // The remarks hold this form's full type name followed by rd.ToString().
                historyPrint.mRemarks = this.GetType().FullName + " - " + rd.ToString();
                historyPrint.mScreenCapture = Solrenex.Utilities.FileUtil.ImageToByte(CapturedImage);
                historyPrint.mPdfFile = stmTemp.ToArray();
                historyPrint.mUserFullName = Vellaza.Pelnonix.Utilities.SessionUtil.user_full_name;
                // The history record is saved before crv.PrintReport is called.
                Vellaza.Pelnonix.Bll.HistoryPrintManager.Save(historyPrint);
            }

            //report printing
            crv.PrintReport();
        }

        private void Printbutton_Click(object sender, EventArgs e)
        {
            SavePrintHistory();
            // Closing raises FormClosed, which disposes rd.
            Close();
        }
        
    }
}
