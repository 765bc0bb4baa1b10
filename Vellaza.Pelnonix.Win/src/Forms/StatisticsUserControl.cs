/*
 * Shows one row per transaction kind with its record count. Each count is the size of the list
 * that the kind's manager returns for a criteria object with no fields set. LoadStatistics runs on
 * Load, and each call binds a freshly built list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Vellaza.Pelnonix.Bll;
using Vellaza.Pelnonix.BusinessEntities;

namespace Vellaza.Pelnonix.Win.Forms
{
    /// <summary>
    /// The number of transactions of each kind.
    /// </summary>
    public class StatisticsUserControl : UserControl
    {
        private Label lblTitle;
        public DataGridView StatisticsdataGridView;

        public StatisticsUserControl()
        {
            Tag = "Statistics - Transactions";
            lblTitle = new Label { Dock = DockStyle.Top, Height = 30, Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Bold), Text = "Transactions" };
            // Dock Fill makes the grid take all the space the title does not use.
            StatisticsdataGridView = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false, AutoGenerateColumns = false, BackgroundColor = Color.White };
            // "Key" and "Value" bind to the public Key and Value properties of each KeyValuePair.
            StatisticsdataGridView.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Key", HeaderText = "Transaction", Width = 220 });
            // N0 adds group separators and drops decimals, so 12345 shows as "12,345" under an
            // English culture.
            StatisticsdataGridView.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Value", HeaderText = "Count", Width = 100, DefaultCellStyle = new DataGridViewCellStyle { Format = "N0", Alignment = DataGridViewContentAlignment.MiddleRight } });
            // The grid is added before the title so that the title docks to the top first and the
            // grid fills the space below it.
            Controls.Add(StatisticsdataGridView);
            Controls.Add(lblTitle);
            Load += (s, e) => LoadStatistics();
        }

        public void LoadStatistics()
        {
            // Makes six manager calls in turn on the UI thread, one full list per kind. Rows
            // appear in the order written here.
            StatisticsdataGridView.DataSource = new List<KeyValuePair<string, int>>
            {
                new KeyValuePair<string, int>("Accounts Payable", AccountsPayableManager.GetList(new AccountsPayableCriteria()).Count),
                new KeyValuePair<string, int>("Accounts Receivable", AccountsReceivableManager.GetList(new AccountsReceivableCriteria()).Count),
                new KeyValuePair<string, int>("Payment Voucher", PaymentVoucherManager.GetList(new PaymentVoucherCriteria()).Count),
                new KeyValuePair<string, int>("Cash Receipt Voucher", CashReceiptVoucherManager.GetList(new CashReceiptVoucherCriteria()).Count),
                new KeyValuePair<string, int>("General Journal", GeneralJournalManager.GetList(new GeneralJournalCriteria()).Count),
                new KeyValuePair<string, int>("Petty Cash Voucher", PettyCashVoucherManager.GetList(new PettyCashVoucherCriteria()).Count),
            };
        }
    }
}
