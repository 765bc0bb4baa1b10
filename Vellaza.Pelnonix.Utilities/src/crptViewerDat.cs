/*
 * Provides a report preview window with a button that writes a supplied DataTable to a
 * comma-separated .dat file. Load binds rd_Rpt like the print viewer but sets only the company,
 * period, "IS" grand total and payee parameters. The export uses m_ItemsDAT and m_FileName, not
 * the report.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CrystalDecisions.Shared;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Bll;
using CrystalDecisions.CrystalReports.Engine;
using System.IO;
namespace Vellaza.Pelnonix.Utilities
{
    public partial class crptViewerDat : Form
    {
        public int m_CompanyNameId { get; set; }
        public IEnumerable m_Items { get; set; }
        /// <summary>
        /// Rows written by the export button; separate from m_Items, which feeds the preview.
        /// </summary>
        public DataTable m_ItemsDAT { get; set; }
        public string m_FileName { get; set; }
        public string m_ReportName { get; set; }
        public bool m_WithPeriodDate { get; set; }
        public DateTime m_StartDate { get; set; }
        public DateTime m_EndDate { get; set; }
        public bool m_WithSubReport { get; set; }
        public string m_SubName1 { get; set; }
        public IEnumerable m_ItemsSub1 { get; set; }
        private CompanyNames m_CompanyNames { get; set; }
        public ReportDocument rd_Rpt { get; set; }
        public string mReportType { get; set; }
        public string mIS_GrandTotal { get; set; }
        public bool m_WithPayee { get; set; }
        public string mPayeeName { get; set; }

        public crptViewerDat()
        {
            InitializeComponent();
        }

        private void crptViewer_Load(object sender, EventArgs e)
        {
            m_CompanyNames = CompanyNamesManager.GetItem(m_CompanyNameId);
            ReportDocument rd = new ReportDocument();
            rd = rd_Rpt;
            rd.Database.Tables["ReportLogo"].SetDataSource(CompanyNamesManager.GetList());
            rd.SetDataSource(m_Items);
            if (m_WithSubReport && m_SubName1 != string.Empty) rd.Subreports[m_SubName1].SetDataSource(m_ItemsSub1);
            rd.SetParameterValue("param_CompanyName", m_CompanyNames.mReportName);
            rd.SetParameterValue("param_CompanyAddress", m_CompanyNames.mReportAddress);
            rd.SetParameterValue("param_CompanyTinNo", m_CompanyNames.mReportTinNo);
            rd.SetParameterValue("param_SoftwareName", "Quick and Simple Account System");
            if (m_WithPeriodDate == true)
            {
                rd.SetParameterValue("param_StartDate", m_StartDate);
                rd.SetParameterValue("param_EndDate", m_EndDate);
            }
            if (mReportType == "IS") rd.SetParameterValue("IS_GrandTotal", mIS_GrandTotal);
            if (m_WithPayee) rd.SetParameterValue("param_PayeeName", mPayeeName);
            crv1.ReportSource = rd;
            crv1.Refresh();
            crv1.Visible = true;
        }

        /// <summary>
        /// Writes one line per row with column values joined by commas in column order. DBNull
        /// becomes an empty field, and no header, quoting or escaping is added. Example: a row (5,
        /// DBNull, "x") becomes "5,,x". Any existing file at strFilePath is overwritten.
        /// </summary>
        public void CreateDATFile(DataTable dt, string strFilePath)
        {
            try
            {
                StreamWriter sw = new StreamWriter(strFilePath, false);

                int iColCount = dt.Columns.Count;
                foreach (DataRow dr in dt.Rows)
                {
                    for (int i = 0; i < iColCount; i++)
                    {
                        if (!Convert.IsDBNull(dr[i]))
                        {
                            sw.Write(dr[i].ToString());
                        }
                        if (i < iColCount - 1)
                        {
                            sw.Write(",");
                        }
                    }
                    // NewLine ends every row, the last one included.
                    sw.Write(sw.NewLine);
                }
                sw.Close();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // The .dat path is built by plain concatenation, so SessionUtil.path_csv has to end
            // with a directory separator.
            if (!File.Exists(SessionUtil.path_csv)) Directory.CreateDirectory(SessionUtil.path_csv);
            CreateDATFile(m_ItemsDAT, SessionUtil.path_csv + m_FileName + ".dat");
            MessageUtil.Message("DAT filed created : " + SessionUtil.path_csv + m_FileName + ".dat");
        }


    }
}
