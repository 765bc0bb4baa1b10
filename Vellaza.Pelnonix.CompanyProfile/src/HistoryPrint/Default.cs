/*
 * Lists stored print records in a paged, read-only grid and opens a record's stored PDF bytes
 * through a temporary file. On load, the user's rights for this module are fetched and the grid is
 * filled by the same handler the paging control raises. That handler sets the page size, record
 * count and page count, then resets to the first page. The navigation handlers only move
 * mintCurrentPage and reload, so they depend on those values. Deletion from the ICRUD call and
 * from the grid's own delete both go through DeleteRecords.
 */
using System;
using System.IO;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Bll;
using Vellaza.Pelnonix.PluginInterface;
using Vellaza.Pelnonix.Utilities;

namespace Vellaza.Pelnonix.CompanyProfile.HistoryPrint
{
    /// <summary>
    /// The printed reports: report name, printed by and when. A double click opens the stored PDF
    /// with the system's viewer.
    /// </summary>
    public partial class Default : Form, ICRUD
    {
        /// <summary>
        /// Paging state. A page size of 0 stands for "ALL", and mintCurrentPage is zero-based.
        /// </summary>
        private int mintTotalRecords = 0;
        private int mintPageSize = 0;
        private int mintPageCount = 0;
        private int mintCurrentPage = 0;

        /// <summary>
        /// These flags are filled by SessionUtil.UserValidate on load. Only allow_delete and
        /// allow_print are read in this form.
        /// </summary>
        private bool allow_select;
        private bool allow_insert;
        private bool allow_update;
        private bool allow_delete;
        private bool allow_print;
        private bool allow_approved;
        private bool allow_checked;
        private bool allow_noted;
        private bool allow_prepared;
        private bool allow_received;

        public Default()
        {
            InitializeComponent();
        }

        #region Plugin
        public IPluginHost PluginHost { get; set; }
        public IPlugin Plugin { get; set; }
        #endregion

        #region Methods
        private void LoadHistoryPrint()
        {
            // The label is one-based, so page index 2 of 5 shows "3 / 5".
            pagingControl1._LabelPage = (mintCurrentPage + 1).ToString() + " / " + mintPageCount.ToString();

            // The skip offset is page times size. With size 20 on page index 2, the first 40 rows
            // are skipped.
            HistoryPrintCollection col = HistoryPrintManager.GetList(new HistoryPrintCriteria(), string.Empty, mintCurrentPage * mintPageSize, mintPageSize);
            ultraGrid1.SetDataBinding(col, null, true);
            ultraGrid1.Refresh();
        }

        private void OpenPdf(BusinessEntities.HistoryPrint myHistoryPrint)
        {
            if (myHistoryPrint.mPdfFile == null)
            {
                MessageUtil.Message("No file stored for this print.");
                return;
            }
            // The name is built from the record id, so opening the same record again overwrites
            // its earlier temp copy.
            string path = Path.Combine(Path.GetTempPath(), "HistoryPrint_" + myHistoryPrint.mId + ".pdf");
            try
            {
                File.WriteAllBytes(path, myHistoryPrint.mPdfFile);
                // The file path is handed to the shell, which opens it with whatever program is
                // associated with PDF files.
                System.Diagnostics.Process.Start(path);
            }
            catch (Exception ex)
            {
                // Write or launch failures are shown to the user instead of propagating.
                MessageUtil.Message("Error opening file: " + ex.Message);
            }
        }
        #endregion

        #region ICRUD Members
        /// <summary>
        /// New, save and cancel do nothing here, and SaveRecords always reports 0.
        /// </summary>
        public void NewRecord() { }
        public int SaveRecords() { return 0; }
        public void CancelTransaction() { }

        public void DeleteRecords()
        {
            if (!allow_delete)
            {
                MessageBox.Show(MessageUtil.delete_exemption, SessionUtil.business_name + " - History Print", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else if (ultraGrid1.ActiveRow != null)
            {
                if (MessageUtil.MessageQuestion("Are you sure you want to delete this record?"))
                {
                    // The record is reloaded by the grid's mId cell and stamped with the current
                    // user's name before the delete. The current page is then reloaded without
                    // recounting pages.
                    BusinessEntities.HistoryPrint myHistoryPrint = HistoryPrintManager.GetItem((int)ultraGrid1.ActiveRow.Cells["mId"].Value);
                    myHistoryPrint.mUserFullName = SessionUtil.user_full_name;
                    HistoryPrintManager.Delete(myHistoryPrint);
                    LoadHistoryPrint();
                }
            }
        }

        public void PrintRecords()
        {
            // When printing is allowed, this method does nothing.
            if (!allow_print)
            {
                MessageBox.Show(MessageUtil.print_exemption, SessionUtil.business_name + " - History Print", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        #endregion

        #region Events
        private void Default_Load(object sender, EventArgs e)
        {
            SessionUtil.UserValidate(ref allow_select, ref allow_insert, ref allow_update, ref allow_delete, ref allow_print, ref allow_approved, ref allow_checked, ref allow_noted, ref allow_prepared, ref allow_received, Convert.ToInt32(Modules.HistoryPrint));

            // The first fill reuses the paging handler.
            pagingControl1__FillGrid(this, e);
        }

        private void pagingControl1__FillGrid(object sender, EventArgs e)
        {
            // Any value other than "ALL" must parse as an integer, otherwise int.Parse throws.
            mintPageSize = pagingControl1._PageSize == "ALL" ? 0 : int.Parse(pagingControl1._PageSize);
            mintTotalRecords = HistoryPrintManager.SelectCountForGetList(new HistoryPrintCriteria());

            if (mintPageSize != 0)
            {
                // This rounds up. For example, 45 records at size 20 give 2 pages, and the
                // remainder adds a third. With 0 records there are 0 pages and the label reads "1
                // / 0".
                mintPageCount = mintTotalRecords / mintPageSize;
                if (mintTotalRecords % mintPageSize > 0) mintPageCount++;
            }
            else
                mintPageCount = 1;

            // The view returns to the first page because the page size or count may have changed.
            mintCurrentPage = 0;
            LoadHistoryPrint();
        }

        private void pagingControl1__FirstRecord(object sender, EventArgs e)
        {
            mintCurrentPage = 0;
            LoadHistoryPrint();
        }

        private void pagingControl1__PreviousRecord(object sender, EventArgs e)
        {
            mintCurrentPage = mintCurrentPage - 1;
            if (mintCurrentPage < 0) mintCurrentPage = 0;
            LoadHistoryPrint();
        }

        private void pagingControl1__NextRecord(object sender, EventArgs e)
        {
            mintCurrentPage = mintCurrentPage + 1;
            // Math.Max keeps the index at 0 when there are no pages.
            if (mintCurrentPage > mintPageCount - 1) mintCurrentPage = Math.Max(mintPageCount - 1, 0);
            LoadHistoryPrint();
        }

        private void pagingControl1__LastRecord(object sender, EventArgs e)
        {
            mintCurrentPage = Math.Max(mintPageCount - 1, 0);
            LoadHistoryPrint();
        }

        private void ultraGrid1_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            ThemeUtil.UltraGridThemeColor(sender, e);
            e.Layout.Override.CellClickAction = CellClickAction.RowSelect;
            e.Layout.Override.AllowUpdate = DefaultableBoolean.False;
        }

        private void ultraGrid1_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            // Rows reporting index -1 are ignored.
            if (e.Row.Index == -1) return;

            OpenPdf(HistoryPrintManager.GetItem((int)e.Row.Cells["mId"].Value));
        }

        private void ultraGrid1_BeforeRowsDeleted(object sender, BeforeRowsDeletedEventArgs e)
        {
            // The grid's own removal is cancelled. Deletion then runs through DeleteRecords, which
            // checks the right, asks for confirmation and removes only the active row.
            e.Cancel = true;
            DeleteRecords();
        }
        #endregion
    }
}
