/*
 * Windows form that shows one delivery receipt through the DrSubRpt report and records a print
 * history entry before printing. Load fetches the receipt header by mId and its detail rows, binds
 * the rows as the report's data source, and fills named parameters from the header, the customer
 * address and the company profile. Load, the print path and the close handler, which disposes it,
 * all share the report held in rd. For that reason the print button saves history and prints
 * before it closes the form. Set mId before the form loads, and set m_TableId and m_RowId before
 * printing.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Utilities;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Utilities;

using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Vellaza.Pelnonix.BusinessEntities.Enums;
using Vellaza.Pelnonix.Utilities.Message;
using Vellaza.Pelnonix.Bll;
using Vellaza.Solrenex.Utilities.Constants;
using Vellaza.Solrenex.Bll;
using FileUtil = Vellaza.Solrenex.Utilities.FileUtil;
using SessionUtil = Vellaza.Pelnonix.Utilities.SessionUtil;
using CompanyProfileManager = Vellaza.Solrenex.Bll.CompanyProfileManager;

namespace Vellaza.Solrenex.Sales.DeliveryReceipts
{
    public partial class Viewer : Form
    {
        public Viewer()
        {
            InitializeComponent();
            // Disposes whichever report rd holds when the form closes, which after Load is the
            // DrSubRpt instance.
            this.FormClosed += (s, e) => { rd.Dispose(); };
        }

        public int mId
        {
            get;
            set;
        }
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
        /// Initial document that Load disposes and replaces before anything is shown.
        /// </summary>
        ReportDocument rd = new ReportDocument();
        private void Viewer_Load(object sender, EventArgs e)
        {
            rd.Dispose();
            rd = new DrSubRpt();
            var dr = DeliveryReceiptsManager.GetItem(mId);
            var drdc = new DeliveryReceiptsDetailCriteria();
            drdc.mDeliveryreceiptsId = mId;
            // Detail rows are selected by setting only mDeliveryreceiptsId on the criteria object.
            var drd = DeliveryReceiptsDetailManager.GetList(drdc);
            FileUtil.ReportLogo(rd);
            FileUtil.ReportCertLogo(rd);
            rd.SetDataSource(drd);
            var c = CustomerManager.GetItem(dr.mCustomerId);
            CustomerAddressesDetail ca = null;
            // The address record is fetched only for a positive id, so ca stays null for zero or
            // negative ids.
            if (dr.mCustomerAddressesId > 0)
                ca = CustomerAddressesDetailManager.GetItem(dr.mCustomerAddressesId);
            rd.SetParameterValue("Pm-?customer", dr.mCustomerName);
            // Example: id 0 uses the free-text mAddress, or an empty string if that is null. Id 7
            // uses the name of address record 7. A negative id takes the second branch with ca
            // null and gives an empty string.
            var addr = dr.mCustomerAddressesId == 0 ? dr.mAddress ?? "" : ca?.mName ?? "";
            rd.SetParameterValue("Pm-?customeraddress", addr);
            rd.SetParameterValue("Pm-?date", dr.mDate);
            // For example, an mTerms of 30 shows as "30 Days".
            rd.SetParameterValue("Pm-?terms", dr.mTerms + " Days");
            rd.SetParameterValue("Pm-?pono", dr.mCustomerPONo);
            rd.SetParameterValue("Pm-?tinno", dr.mTinNo != null ? dr.mTinNo : "");
            rd.SetParameterValue("Pm-?deliveredby", dr.mDeliveredByName != null ? dr.mDeliveredByName : "");
            rd.SetParameterValue("Pm-?approvedby", dr.mApprovedByName != null ? dr.mApprovedByName : "");
            rd.SetParameterValue("Pm-?preparedby", dr.mPreparedByName != null ? dr.mPreparedByName : "");
            rd.SetParameterValue("Pm-?checkedby", dr.mCheckedByName != null ? dr.mCheckedByName : "");
            // Formatted with the current culture as the full month name, a two-digit day, a comma
            // and a four-digit year.
            rd.SetParameterValue("Pm-?datereceivedcounted", dr.mDateReceived.ToString("MMMM dd, yyyy"));
            rd.SetParameterValue("Pm-?drno", dr.mNumber);
            // First() throws InvalidOperationException when the profile list is empty, so Load
            // stops before the report is attached to the viewer.
            rd.SetParameterValue("Pm-?headeraddress", CompanyProfileManager.GetList().First().mAddress);
            crv.ReportSource = rd;
            crv.Refresh();
        }
        private void SavePrintHistory()
        {
            // Captures the whole primary screen, not only this form, as the image stored with the
            // history record.
            Bitmap printscreen = new Bitmap(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height);
            Graphics graphics = Graphics.FromImage(printscreen);
            graphics.CopyFromScreen(0, 0, 0, 0, printscreen.Size);
            System.IO.Stream stream = rd.ExportToStream(ExportFormatType.PortableDocFormat);
            // The PDF stream is copied into memory in 16 KB chunks until Read returns 0, so its
            // length need not be known beforehand.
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
                hp.mDateCreated = UserManager.GetServerDateTime();
                // The same text appears in mRemarks after this form's full type name.
                hp.mReportName = rd.ToString();
                hp.mPrintBy = SessionUtil.user_full_name;
                hp.mRemarks = this.GetType().FullName + " - " + rd.ToString();
                hp.mScreenCapture = FileUtil.ImageToByte(printscreen);
                hp.mPdfFile = ms.ToArray();
                hp.mUserFullName = SessionUtil.user_full_name;
                HistoryPrintManager.Save(hp);
            }
            // The print call comes only after the history record is saved. If the export or Save
            // throws, nothing is printed.
            crv.PrintReport();
        }
        #endregion

        private void Printbutton_Click(object sender, EventArgs e)
        {
            SavePrintHistory();
            // Closing fires FormClosed, which disposes rd, so this call must stay after
            // SavePrintHistory.
            this.Close();
        }

    }

}
