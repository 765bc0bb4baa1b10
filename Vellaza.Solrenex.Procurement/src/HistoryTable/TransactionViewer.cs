/*
 * Shows product item history records in a grid and opens a report of the rows the user can still
 * see. On load, and each time the approval checkbox changes, loadData builds a query criteria from
 * the checkbox, fetches the records behind a loading form and binds them to the grid. The report
 * button copies each unfiltered row into a new data object and passes the list to a modal report
 * viewer. Every reload and every activation of the form writes the grid's row count into a shared
 * session field.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Vellaza.Solrenex.Utilities;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Bll;
using Vellaza.Pelnonix.Utilities.CustomControls;
using Vellaza.Pelnonix.Utilities;
using Vellaza.Solrenex.Dal;
using SessionUtil = Vellaza.Pelnonix.Utilities.SessionUtil;
using ThemeUtil = Vellaza.Solrenex.Utilities.ThemeUtil;

namespace Vellaza.Solrenex.Procurement.HistoryTable
{
    public partial class TransactionViewer : Form, IRowCountUpdater
    {
        #region Constructor

        public TransactionViewer()
        {
            InitializeComponent();
        }
        #endregion
        #region Event Handlers

        /// <summary>
        /// Handles the OnInitializeLayout event of the ultraGrid1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs"/> instance containing the event data.</param>
        private void ultraGrid1_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            ThemeUtil.UltraGridThemeColor(sender, e);
        }

        /// <summary>
        /// Handles the Load event of the TransactionViewer control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void TransactionViewer_Load(object sender, EventArgs e)
        {
            // The button is themed before the first load so that it is styled when the data
            // appears.
            ThemeUtil.PrimaryCustomButtonColorTheme(ReportPreviewbutton);
            loadData();
        }

        private void ApprovalcheckBox_CheckedChanged(object sender, EventArgs e)
        {
            loadData();
        }
        #endregion


        public void loadData()
        {
            FetchData_LoadingUtil.LoadDataWithLoadingForm(() =>
            {
                // Invoke runs the grid work on the form's own thread, because WinForms controls
                // may only be touched from the thread that created them.
                Invoke(new Action(() =>
                {
                    var criteria = new ProductItemHistoryDataCriteria();
                    // A checked box sends 0 and an unchecked box sends -1; only this field of the
                    // criteria is set here.
                    criteria.ApprovedById = ApprovalcheckBox.Checked ? 0 : -1;
                    // The true flag hides any source columns that the designer band does not
                    // define.
                    ultraGrid1.SetDataBinding(ProductItemHistoryDataDB.GetListTransactionViewer(criteria), null, true);
                    ultraGrid1.Refresh();
                    // The count is taken after binding, so it reflects the newly loaded rows.
                    UpdateRowCount(ultraGrid1.Rows.Count);
                }));

            });
        }

        private void ReportPreviewbutton_Click(object sender, EventArgs e)
        {
            var transactionReports = new List<ProductItemHistoryData>();

            foreach (UltraGridRow r in ultraGrid1.Rows)
            {
                // Rows hidden by the filter row are skipped, so the report matches what is on
                // screen.
                if (r.IsFilteredOut)
                    continue;

                var mid = Int32.Parse(r.Cells["mId"].Value.ToString());
                var mdate = (DateTime)r.Cells["mDate"].Value;
                var mdateRequired = (DateTime)r.Cells["mDateRequired"].Value;
                var mnumber = r.Cells["mNumber"].Value.ToString();
                var productcode = r.Cells["mProductCode"].Value.ToString();
                var productname = r.Cells["mProductName"].Value.ToString();
                // Remarks and the RSM number fall back to an empty string when the cell is null;
                // the other cells are converted without a null check.
                var remarks = r.Cells["mRemarks"].Value==null? string.Empty: r.Cells["mRemarks"].Value.ToString();
                var mRequestedByName = r.Cells["mRequestedByName"].Value.ToString();
                var unit = r.Cells["mUnit"].Value.ToString();
                var mRSMNumber = r.Cells["mRSMNumber"].Value == null? string.Empty: r.Cells["mRSMNumber"].Value.ToString();
                var qty = decimal.Parse(r.Cells["mQty"].Value.ToString());

                // The description joins code and name, so "A100" and "Bolt" become "A100 - Bolt".
                var data = new ProductItemHistoryData()
                {
                    mNumber = mnumber,
                    mRequestedByName = mRequestedByName,
                    mDate = mdate,
                    mDateRequired = mdateRequired,
                    mId = mid,
                    mDescription = productcode + " - " + productname,
                    mQty = qty,
                    mUnit = unit,
                    mRemarks = remarks,
                    mRSMNumber = mRSMNumber
                };

                transactionReports.Add(data);
            }

            // ShowDialog blocks this form until the report viewer is closed.
            var transactionReportViewer = new TransactionReportViewer(transactionReports);
            transactionReportViewer.selectedReport = "Transaction Viewer";
            transactionReportViewer.ShowDialog();
        }

        public void UpdateRowCount(int rowCount)
        {
            // N0 adds group separators and drops decimals, so 1234 becomes "1,234" in a culture
            // that uses commas.
            SessionUtil.mDatarowsCount = rowCount.ToString("N0");
        }
        /// <summary>
        /// Refreshing the count on activation makes the shared count follow this grid again after
        /// another window has changed it.
        /// </summary>
        private void DataTable_EnterFocused(object sender, EventArgs e)
        {
            UpdateRowCount(ultraGrid1.Rows.Count);
        }
    }
}
