/*
 * Shows and prints one canvass as two Crystal reports. Viewer_Load reads the canvass by mId, along
 * with its item lines and supplier quotes. It binds the items and header parameters to rd in crv,
 * and the quotes to rdSupplier in crvSupplier. Printbutton_Click picks the report on the selected
 * tab and hands it to SavePrintHistory. That method stores a history record with a PDF export and
 * a screen capture, tagged with m_TableId and m_RowId, then sends the report to its viewer.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Bll;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Bll;

using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using FileUtil = Vellaza.Solrenex.Utilities.FileUtil;
using SessionUtil = Vellaza.Pelnonix.Utilities.SessionUtil;

namespace Vellaza.Solrenex.Procurement.Canvass
{
    /// <summary>
    /// The canvass print: CanvassRpt (the items, with the header and signatories as parameters) and
    /// CanvassSupplierRpt (the suppliers' quotes), each on its own page.
    /// </summary>
    public partial class Viewer : Form
    {
        public Viewer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Canvass id read in Viewer_Load for the header and both detail lists, so it must be set
        /// before the form is shown.
        /// </summary>
        public int mId
        {
            get;
            set;
        }
        /// <summary>
        /// Copied unchanged, together with m_RowId, into each print history record.
        /// </summary>
        public int m_TableId
        {
            get;
            set;
        }
        public int m_RowId
        {
            get;
            set;
        }
        public bool mTemp
        {
            get;
            set;
        }
        #region Report

        /// <summary>
        /// Both fields are reassigned to the typed report classes in Viewer_Load, and only those
        /// instances are given to the viewers.
        /// </summary>
        ReportDocument rd = new ReportDocument();
        ReportDocument rdSupplier = new ReportDocument();

        private void Viewer_Load(object sender, EventArgs e)
        {
            rd = new CanvassRpt();
            var canvass = CanvassManager.GetItem(mId);
            var items = CanvassDetailManager.GetList(new CanvassDetailCriteria { mCanvassId = mId });
            FileUtil.ReportLogo(rd);
            FileUtil.ReportCertLogo(rd);
            rd.SetDataSource(items);
            // Suppliers are fetched once and used both for the SupplierName parameter and as the
            // supplier report's data.
            var suppliers = CanvassDetailSupplierManager.GetList(new CanvassDetailSupplierCriteria { mCanvassId = mId });

            rd.SetParameterValue("Department", canvass.mDepartmentName ?? "");
            rd.SetParameterValue("RequestedBy", canvass.mRequestedByName ?? "");
            rd.SetParameterValue("DatePrepared", canvass.mDatePrepared);
            rd.SetParameterValue("DateNeeded", canvass.mDateNeeded);
            // Each signatory is looked up as personnel. When the lookup returns null, the name
            // stored on the canvass is printed and the designation is left empty.
            User preparedBy = UserManager.GetListPersonnelWithUser(canvass.mPreparedById);
            rd.SetParameterValue("PreparedBy", preparedBy == null ? canvass.mPreparedByName ?? "" : preparedBy.mUserFullName);
            rd.SetParameterValue("PreparedByDesignation", preparedBy == null ? string.Empty : preparedBy.mDesignation);
            User checkedBy = UserManager.GetListPersonnelWithUser(canvass.mCheckedById);
            rd.SetParameterValue("CheckedBy", checkedBy == null ? canvass.mCheckedByName ?? "" : checkedBy.mUserFullName);
            rd.SetParameterValue("CheckedByDesignation", checkedBy == null ? string.Empty : checkedBy.mDesignation);
            User approvedBy = UserManager.GetListPersonnelWithUser(canvass.mApprovedById);
            rd.SetParameterValue("ApprovedBy", approvedBy == null ? canvass.mApprovedByName ?? "" : approvedBy.mUserFullName);
            rd.SetParameterValue("ApprovedByDesignation", approvedBy == null ? string.Empty : approvedBy.mDesignation);
            // Uses the address of the first company profile, or an empty string when there is
            // none.
            rd.SetParameterValue("HeaderAddress", Vellaza.Solrenex.Bll.CompanyProfileManager.GetList().Select(x => x.mAddress).FirstOrDefault() ?? "");
            rd.SetParameterValue("CanvassNo", canvass.mNumber ?? "");
            rd.SetParameterValue("ProjectByName", canvass.mProjectByName ?? "");
            // The reprint mark is suppressed on cancelled canvasses, so at most one of the two
            // image flags is true.
            rd.SetParameterValue("ReprintedmageParam", string.IsNullOrEmpty(canvass.mCancelledBy) && canvass.mIsReprinted);
            rd.SetParameterValue("CancelledImageParam", !string.IsNullOrEmpty(canvass.mCancelledBy));
            // Example: selected quotes from A, B and A again give "A, B". Unselected quotes are
            // left out, and no selected quote gives an empty string.
            rd.SetParameterValue("SupplierName", string.Join(", ", suppliers.Where(x => x.mSupplierSelected).Select(x => x.mSupplierName).Distinct()));
            crv.ReportSource = rd;
            crv.Refresh();

            rdSupplier = new CanvassSupplierRpt();
            rdSupplier.SetDataSource(suppliers);
            rdSupplier.SetParameterValue("CanvassNo", canvass.mNumber ?? "");
            crvSupplier.ReportSource = rdSupplier;
            crvSupplier.Refresh();
        }

        /// <summary>
        /// The print history is saved before printing starts, so a failed print still leaves its
        /// record.
        /// </summary>
        private void SavePrintHistory(ReportDocument report, CrystalDecisions.Windows.Forms.CrystalReportViewer viewer)
        {
            // Captures the whole primary screen at print time, not just this form.
            Bitmap printscreen = new Bitmap(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height);
            Graphics graphics = Graphics.FromImage(printscreen);
            graphics.CopyFromScreen(0, 0, 0, 0, printscreen.Size);
            System.IO.Stream stream = report.ExportToStream(ExportFormatType.PortableDocFormat);
            // The PDF export is copied in 16384-byte chunks into memory, so the record holds the
            // complete file as one byte array.
            byte[] bytes = new byte[16384];
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                int count = 0;
                while ((count = stream.Read(bytes, 0, bytes.Length)) > 0)
                {
                    ms.Write(bytes, 0, count);
                }
                var hp = new HistoryPrint();
                hp.mId = 0;
                hp.mTableId = this.m_TableId;
                hp.mRowId = this.m_RowId;
                // The timestamp comes from the server clock rather than the local one.
                hp.mDateCreated = UserManager.GetServerDateTime();
                hp.mReportName = report.ToString();
                hp.mPrintBy = SessionUtil.user_full_name;
                hp.mRemarks = this.GetType().FullName + " - " + report.ToString();
                hp.mScreenCapture = FileUtil.ImageToByte(printscreen);
                hp.mPdfFile = ms.ToArray();
                hp.mUserFullName = SessionUtil.user_full_name;
                HistoryPrintManager.Save(hp);
            }
            viewer.PrintReport();
        }
        #endregion

        /// <summary>
        /// Prints the report on the page shown; the form closes as soon as printing is handed to
        /// the viewer.
        /// </summary>
        private void Printbutton_Click(object sender, EventArgs e)
        {
            if (tabControl1.SelectedTab == SuppliertabPage)
                SavePrintHistory(rdSupplier, crvSupplier);
            else
                SavePrintHistory(rd, crv);
            this.Close();
        }
    }
}
