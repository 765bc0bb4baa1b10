/*
 * Provides a report preview window whose caller sets the public properties, including the Crystal
 * report in rd_Rpt and its rows in m_Items, then shows it. On load the report is bound to its
 * data, to the company list for the logo table, and to parameters chosen by the flags and
 * mReportType. It is then handed to the viewer. The Print button binds the same report again and
 * stores a print-history record with a screenshot and a PDF export. It then prints through the
 * viewer and closes the window.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CrystalDecisions.Shared;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Bll;
using CrystalDecisions.CrystalReports.Engine;
using System.IO;
namespace Vellaza.Pelnonix.Utilities
{
    public partial class crptViewer : Form
    {
        /// <summary>
        /// Key looked up in CompanyNamesManager to supply the company name, address and TIN
        /// parameters.
        /// </summary>
        public int m_CompanyNameId { get; set; }
        public IEnumerable m_Items { get; set; }
        public string m_ReportName { get; set; }
        public bool m_WithPeriodDate { get; set; }
        public DateTime m_StartDate { get; set; }
        public DateTime m_EndDate { get; set; }
        public bool m_WithSubReport { get; set; }
        public string m_SubName1 { get; set; }
        public IEnumerable m_ItemsSub1 { get; set; }
        /// <summary>
        /// Filled during Load and reused by SavePrintHistory, so printing relies on Load having run
        /// first.
        /// </summary>
        private CompanyNames m_CompanyNames { get; set; }
        public ReportDocument rd_Rpt { get; set; }
        public string mReportType { get; set; }
        public string mIS_GrandTotal { get; set; }
        public bool m_WithPayee { get; set; }
        public string mPayeeName { get; set; }
        public string m_AccountCode { get; set; }
        public string m_AccountTitle { get; set; }
        public bool mCancelled { get; set; }
        public bool m_IsSub { get; set; }
        /// <summary>
        /// Identifies the printed record together with m_RowId; both are stored in the print
        /// history.
        /// </summary>
        public int m_TableId { get; set; }
        public int m_RowId { get; set; }
        public string m_Remarks { get; set; }
        public bool m_MemoJournal { get; set; }
        public string m_ReportType { get; set; }
        public string m_TransactionType { get; set; }
        public bool m_WithSignatories { get; set; }
        public string m_PreparedBy { get; set; }
        public string m_PreparedByDesignation { get; set; }
        public string m_ApprovedBy { get; set; }
        public string m_ApprovedByDesignation { get; set; }
        public string m_CheckedBy { get; set; }
        public string m_CheckedByDesignation { get; set; }
        public string m_NotedBy { get; set; }
        public string m_NotedByDesignation { get; set; }

        public crptViewer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Every optional block sets its parameters only when its flag or report type asks for
        /// them, so rd_Rpt must define each parameter that the chosen flags turn on.
        /// </summary>
        private void crptViewer_Load(object sender, EventArgs e)
        {
            m_CompanyNames = CompanyNamesManager.GetItem(m_CompanyNameId);
            ReportDocument rd = new ReportDocument();
            // rd now refers to the caller's report object, so data and parameters below are set on
            // rd_Rpt itself.
            rd = rd_Rpt;
            rd.Database.Tables["ReportLogo"].SetDataSource(CompanyNamesManager.GetList());
            rd.SetDataSource(m_Items);
            // The subreport is bound only when flagged and named; the name must match a subreport
            // inside rd_Rpt.
            if (m_WithSubReport && m_SubName1 != string.Empty) rd.Subreports[m_SubName1].SetDataSource(m_ItemsSub1);
            rd.SetParameterValue("param_CompanyName", m_CompanyNames.mReportName);
            rd.SetParameterValue("param_CompanyAddress", m_CompanyNames.mReportAddress);
            rd.SetParameterValue("param_CompanyTinNo", m_CompanyNames.mReportTinNo);
            rd.SetParameterValue("param_SoftwareName", "Quick and Simple Account System");

            if (m_WithPeriodDate)
            {
                rd.SetParameterValue("param_StartDate", m_StartDate);
                rd.SetParameterValue("param_EndDate", m_EndDate);  
            }

            // "IS" and "CF" reports share the IS_GrandTotal parameter, passed as text.
            if (mReportType == "IS") rd.SetParameterValue("IS_GrandTotal", mIS_GrandTotal);
            
            if (mReportType == "CF") rd.SetParameterValue("IS_GrandTotal", mIS_GrandTotal);

            if (m_WithPayee)
            {
                rd.SetParameterValue("param_PayeeName", mPayeeName);
                rd.SetParameterValue("param_mAccountCode", m_AccountCode);
                rd.SetParameterValue("param_mAccountTitle", m_AccountTitle);    
            }
           
            // A nonzero row id marks one saved document. Its print number comes from UserManager,
            // keyed by table id, row id and the report object's string form, and is sent together
            // with the cancelled flag.
            if (m_RowId != 0)
            {
                rd.SetParameterValue("param_PrintNo", UserManager.GetPrintNoByRowId(m_TableId, m_RowId, rd_Rpt.ToString()));
                rd.SetParameterValue("param_Cancelled", mCancelled);
            }

            if (mReportType == "AgingReport")
            {
                rd.SetParameterValue("param_mAccountCode", m_AccountCode);
                rd.SetParameterValue("param_mAccountTitle", m_AccountTitle);
            }

            // The report type goes in upper case as the heading, and labels follow type and side.
            // For example, "Debit Memo" with "Purchasing" gives "D.M No." and "Supplier", while
            // "Credit Memo" with "Sales" gives "C.M No." and "Customer". Other combinations leave
            // both label parameters unset.
            if (m_MemoJournal)
            {
                rd.SetParameterValue("param_DebitMemoJournal", m_ReportType.ToUpper());
                if (m_ReportType == "Debit Memo" && m_TransactionType == "Purchasing")
                {
                    rd.SetParameterValue("param_NumberType", "D.M No.");
                    rd.SetParameterValue("param_NameType", "Supplier");
                }
                else if (m_ReportType == "Credit Memo" && m_TransactionType == "Purchasing")
                {
                    rd.SetParameterValue("param_NumberType", "C.M No.");
                    rd.SetParameterValue("param_NameType", "Supplier");
                }
                if (m_ReportType == "Debit Memo" && m_TransactionType == "Sales")
                {
                    rd.SetParameterValue("param_NumberType", "D.M No.");
                    rd.SetParameterValue("param_NameType", "Customer");
                }
                else if (m_ReportType == "Credit Memo" && m_TransactionType == "Sales")
                {
                    rd.SetParameterValue("param_NumberType", "C.M No.");
                    rd.SetParameterValue("param_NameType", "Customer");
                }
            }

            if (m_WithSignatories)
            {
                rd.SetParameterValue("param_mPreparedBy", m_PreparedBy);
                rd.SetParameterValue("param_mPreparedByDesignation", m_PreparedByDesignation);

                rd.SetParameterValue("param_mCheckedBy", m_CheckedBy);
                rd.SetParameterValue("param_mCheckedByDesignation", m_CheckedByDesignation);

                rd.SetParameterValue("param_mApprovedBy", m_ApprovedBy);
                rd.SetParameterValue("param_mApprovedByDesignation", m_ApprovedByDesignation);

                rd.SetParameterValue("param_mNotedBy", m_NotedBy);
                rd.SetParameterValue("param_mNotedByDesignation", m_NotedByDesignation);
            }

            if (mReportType == "GL") rd.SetParameterValue("param_IsSub", m_IsSub);
            crv1.ReportSource = rd;
            crv1.Refresh();
            crv1.Visible = true;
        }

        /// <summary>
        /// Captures the primary screen first, while the preview is still shown, then binds the
        /// report again with the core parameters and exports it to PDF. Both go into a HistoryPrint
        /// record with the table and row ids, the report's string form and the current user. The
        /// viewer prints only after that record is saved.
        /// </summary>
        private void SavePrintHistory()
        {
            Bitmap screenShot = new Bitmap(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height);
            Graphics g = Graphics.FromImage(screenShot);
            g.CopyFromScreen(0, 0, 0, 0, screenShot.Size);

            ReportDocument rd = new ReportDocument();
            rd = rd_Rpt;
            rd.Database.Tables["ReportLogo"].SetDataSource(CompanyNamesManager.GetList());
            rd.SetDataSource(m_Items);
            if (m_WithSubReport && m_SubName1 != string.Empty) rd.Subreports[m_SubName1].SetDataSource(m_ItemsSub1);
            rd.SetParameterValue("param_CompanyName", m_CompanyNames.mReportName);
            rd.SetParameterValue("param_CompanyAddress", m_CompanyNames.mReportAddress);
            rd.SetParameterValue("param_CompanyTinNo", m_CompanyNames.mReportTinNo);
            rd.SetParameterValue("param_SoftwareName", "Quick and Simple Account System");

            if (m_WithPeriodDate)
            {
                rd.SetParameterValue("param_StartDate", m_StartDate);
                rd.SetParameterValue("param_EndDate", m_EndDate);
            }

            if (mReportType == "IS") rd.SetParameterValue("IS_GrandTotal", mIS_GrandTotal);
            if (m_WithPayee) rd.SetParameterValue("param_PayeeName", mPayeeName);

            if (m_RowId != 0)
            {
                rd.SetParameterValue("param_PrintNo", UserManager.GetPrintNoByRowId(m_TableId, m_RowId, rd_Rpt.ToString()));
                rd.SetParameterValue("param_Cancelled", mCancelled);
            }


            if (mReportType == "GL") rd.SetParameterValue("param_IsSub", m_IsSub);

            crv1.ReportSource = rd;
            crv1.Refresh();

            Stream oStream = rd.ExportToStream(ExportFormatType.PortableDocFormat);

            // The export stream is copied in 16 KB chunks until Read returns 0, yielding the whole
            // PDF as a byte array.
            byte[] L_Buffer = new byte[16 * 1024];
            byte[] vFile = null;
            
            using (MemoryStream L_MemoryStream = new MemoryStream())
            {
                int L_BytesRead = 0;
                while ((L_BytesRead = oStream.Read(L_Buffer, 0, L_Buffer.Length)) > 0)
                {
                    L_MemoryStream.Write(L_Buffer, 0, L_BytesRead);
                }

                HistoryPrint up = new HistoryPrint();

                up.mId = 0;
                up.mTableId = m_TableId;
                up.mRowId = m_RowId;
                // The server's time, not the local clock, stamps the record.
                up.mDateCreated = UserManager.GetServerDateTime();
                up.mReportName = rd_Rpt.ToString();
                up.mPrintBy = SessionUtil.user_full_name;
                // Filter dates are stored only for period reports; otherwise they keep the
                // HistoryPrint defaults.
                if (m_WithPeriodDate)
                {
                    up.mFilterStartDate = m_StartDate;
                    up.mFilterEndDate = m_EndDate;
                    
                }
                up.mRemarks = m_Remarks;
                up.mScreenCapture = FileUtil.ImageToByte(screenShot);
                up.mPdfFile = L_MemoryStream.ToArray();
                up.mUserFullName = SessionUtil.user_full_name;
                HistoryPrintManager.Save(up);    
            }

            crv1.PrintReport();
        }

        /// <summary>
        /// History is saved before printing, and the window closes once both are done.
        /// </summary>
        private void Printbutton_Click(object sender, EventArgs e)
        {
            SavePrintHistory();
            this.Close();
        }
    }
}
