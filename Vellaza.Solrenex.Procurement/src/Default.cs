/*
 * Builds a purchase journal for a chosen date range, transaction book and company, shows it in a
 * grid and prints it. Default_Load checks the user's rights for the PurchaseJournal module, fills
 * the two combo boxes and sets the range to the current month. The search button runs
 * LoadPurchaseBook, which turns each returned DataRow into a PurchaseJournal through Field, binds
 * the list and publishes its row count. PrintRecords sends that same mPurchaseJournals list to the
 * report viewer, so a print shows the result of the last search, or an empty list if none has run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Vellaza.Pelnonix.PluginInterface;
using Vellaza.Solrenex.Bll;
using Vellaza.Solrenex.Utilities;

namespace Vellaza.Solrenex.Procurement
{
    /// <summary>
    /// The Purchase Book: the purchase journal of a date range, transaction book and company
    /// (PurchaseAndSalesBookManager), one PurchaseJournal row per entry.
    /// </summary>
    public partial class Default : Form, ICRUD, IRowCountUpdater
    {
        public Default()
        {
            InitializeComponent();
        }

        public IPluginHost PluginHost { get; set; }
        public IPlugin Plugin { get; set; }

        bool allow_select, allow_insert, allow_update, allow_delete, allow_print, allow_approved,
            allow_checked, allow_noted, allow_prepared, allow_received;

        public List<PurchaseJournal> mPurchaseJournals { get; private set; } = new List<PurchaseJournal>();

        private void LoadPurchaseBook()
        {
            // The pickers' .Date drops the time part. The transaction book is passed as the
            // combo's displayed text, not its mId. With no company selected, the `?? 0` sends
            // company id 0.
            DataTable table = PurchaseAndSalesBookManager.GetPurchaseJournalData(StartdateTimePicker.Value.Date, EnddateTimePicker.Value.Date,
                TransactionBookcomboBox.Text, Convert.ToInt32(CompanycomboBox.SelectedValue ?? 0));
            // Every journal line gets the same period text: month name, two-digit day and
            // four-digit year for each end, joined by " - ".
            mPurchaseJournals = table.Rows.Cast<DataRow>().Select(row => new PurchaseJournal
            {
                mDate = Field(row, "date", DateTime.MinValue),
                mSuppliersTin = Field(row, "suppliers_tin", ""),
                mSuppliersName = Field(row, "suppliers_name", ""),
                mAddress = Field(row, "address", ""),
                mReportDescription = Field(row, "description", ""),
                mRefNo = Field(row, "ref_no", ""),
                mAmount = Field(row, "amount", 0m),
                mVat = Field(row, "vat", 0m),
                mNetPurchase = Field(row, "net_purchases", 0m),
                mPeriodDate = StartdateTimePicker.Value.ToString("MMMM dd, yyyy") + " - " + EnddateTimePicker.Value.ToString("MMMM dd, yyyy")
            }).ToList();
            // Each search builds a new list, so the grid is rebound rather than updated in place.
            ultraGrid1.SetDataBinding(mPurchaseJournals, null, true);
            ultraGrid1.Refresh();
            UpdateRowCount(mPurchaseJournals.Count);
        }

        /// <summary>
        /// Reads one column as T, or returns the given default when the column is absent or holds
        /// DBNull. Convert.ChangeType does the conversion: a database int 5 read as decimal gives
        /// 5m, while text that cannot convert throws and stops the whole load.
        /// </summary>
        private static T Field<T>(DataRow row, string column, T empty)
        {
            if (!row.Table.Columns.Contains(column) || row[column] == DBNull.Value) return empty;
            return (T)Convert.ChangeType(row[column], typeof(T));
        }

        public void UpdateRowCount(int rowCount)
        {
            // The count lives in a shared session field, so the last form that calls this sets the
            // value shown.
            Vellaza.Pelnonix.Utilities.SessionUtil.mDatarowsCount = rowCount.ToString("N0");
        }

        #region ICRUD
        public void NewRecord()
        {
        }

        public int SaveRecords()
        {
            return 0;
        }

        public void CancelTransaction()
        {
        }

        public void DeleteRecords()
        {
        }

        public void PrintRecords()
        {
            // Print needs its own right; the select right checked at load is not enough.
            if (!allow_print)
            {
                MessageUtil.NotAllowedPrintAccess();
                return;
            }
            var viewer = new Vellaza.Pelnonix.Utilities.crptViewer();
            viewer.rd_Rpt = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
            viewer.m_Items = mPurchaseJournals;
            // The same `?? 0` default as the search applies, so the report may get company id 0.
            viewer.m_CompanyNameId = Convert.ToInt32(CompanycomboBox.SelectedValue ?? 0);
            viewer.m_WithPeriodDate = true;
            viewer.m_StartDate = StartdateTimePicker.Value.Date;
            viewer.m_EndDate = EnddateTimePicker.Value.Date;
            viewer.ShowDialog();
        }
        #endregion

        private void Default_Load(object sender, EventArgs e)
        {
            // UserValidate sets each allow_ flag by reference for this user and the
            // PurchaseJournal module.
            SessionUtil.UserValidate(ref allow_select, ref allow_insert, ref allow_update, ref allow_delete, ref allow_print,
                ref allow_approved, ref allow_checked, ref allow_noted, ref allow_prepared, ref allow_received,
                Convert.ToInt32(Vellaza.Solrenex.BusinessEntities.Modules.PurchaseJournal));
            // Without the select right the handler stops here: the combo boxes stay empty and the
            // date pickers keep their defaults.
            if (!allow_select)
            {
                Vellaza.Pelnonix.Utilities.MessageUtil.ModuleAccessDenied();
                return;
            }
            TransactionBookcomboBox.DisplayMember = "mName";
            TransactionBookcomboBox.ValueMember = "mId";
            // DisplayMember and ValueMember are set before DataSource so that binding uses mName
            // and mId from the start.
            TransactionBookcomboBox.DataSource = Vellaza.Pelnonix.Bll.TransactionBookManager.GetList().ToList();
            CompanycomboBox.DisplayMember = "mName";
            CompanycomboBox.ValueMember = "mId";
            CompanycomboBox.DataSource = Vellaza.Pelnonix.Bll.CompanyNamesManager.GetList().ToList();
            var today = DateTime.Today;
            StartdateTimePicker.Value = new DateTime(today.Year, today.Month, 1);
            // One month on from day 1, less one day, is the month's last day; a 30-day month gives
            // days 1 to 30.
            EnddateTimePicker.Value = StartdateTimePicker.Value.AddMonths(1).AddDays(-1);
        }

        private void searchbutton_Click(object sender, EventArgs e)
        {
            LoadPurchaseBook();
        }

        private void ultraGrid1_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
        {
            ThemeUtil.UltraGridThemeColor(sender, e);
        }
    }
}
