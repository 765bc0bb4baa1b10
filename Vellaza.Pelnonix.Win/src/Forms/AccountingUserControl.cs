/*
 * Loads every cash receipt voucher and payment voucher, keeps those dated in the current calendar
 * year, and builds twelve MonthlyData rows holding a running balance. The grid binds to that list,
 * and the panel draws a bar chart from the same list on each repaint. LoadMonthlyCashBalance runs
 * on Load and can be called again. Each call replaces mMonthlyData and invalidates the panel, so
 * the chart always follows the grid.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Vellaza.Pelnonix.Bll;
using Vellaza.Pelnonix.BusinessEntities;

namespace Vellaza.Pelnonix.Win.Forms
{
    /// <summary>
    /// The cash balance at the end of each month of the current year: cash receipts less payment
    /// vouchers, carried forward month by month.
    /// </summary>
    public class AccountingUserControl : UserControl
    {
        private Label lblTitle;
        public DataGridView CashBalancedataGridView;
        private Panel Chartpanel;
        /// <summary>
        /// Starts empty, so the paint handler draws nothing until the first load.
        /// </summary>
        public List<MonthlyData> mMonthlyData = new List<MonthlyData>();

        public AccountingUserControl()
        {
            Tag = "Accounting - Monthly Cash Balance";
            lblTitle = new Label { Dock = DockStyle.Top, Height = 30, Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Bold), Text = "Monthly Cash Balance " + DateTime.Now.Year };
            CashBalancedataGridView = new DataGridView { Dock = DockStyle.Left, Width = 280, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false, AutoGenerateColumns = false, BackgroundColor = Color.White };
            CashBalancedataGridView.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Month", HeaderText = "Month", Width = 120 });
            CashBalancedataGridView.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "CashBalance", HeaderText = "Cash Balance", Width = 140, DefaultCellStyle = new DataGridViewCellStyle { Format = "#,##0.00", Alignment = DataGridViewContentAlignment.MiddleRight } });
            Chartpanel = new Panel { Dock = DockStyle.Fill, BackColor = Color.White };
            Chartpanel.Paint += Chartpanel_Paint;
            // Docked controls added later claim their edge first. The title, added last, therefore
            // spans the full top, the grid takes the left side below it, and the panel fills the
            // rest.
            Controls.Add(Chartpanel);
            Controls.Add(CashBalancedataGridView);
            Controls.Add(lblTitle);
            // Data is read on Load rather than in the constructor, so creating the control runs no
            // queries until it is shown.
            Load += (s, e) => LoadMonthlyCashBalance();
        }

        public void LoadMonthlyCashBalance()
        {
            int year = DateTime.Now.Year;
            // Both criteria objects are passed with no fields set, and the year filter is applied
            // here, in memory, to the returned lists.
            var receipts = CashReceiptVoucherManager.GetList(new CashReceiptVoucherCriteria()).Cast<CashReceiptVoucher>().Where(x => x.mTransactionDate.Year == year);
            var payments = PaymentVoucherManager.GetList(new PaymentVoucherCriteria()).Cast<PaymentVoucher>().Where(x => x.mTransactionDate.Year == year);

            mMonthlyData = new List<MonthlyData>();
            // The balance starts at zero each year and carries nothing over from earlier years.
            // For example, January receipts of 5,000 and payments of 2,000 give 3,000; February
            // receipts of 1,000 and payments of 4,500 then give -500.
            double balance = 0;
            for (int month = 1; month <= 12; month++)
            {
                balance += receipts.Where(x => x.mTransactionDate.Month == month).Sum(x => x.mAmount)
                         - payments.Where(x => x.mTransactionDate.Month == month).Sum(x => x.mAmount);
                // Month names come from the current culture. Months with no vouchers, including
                // months still to come, repeat the previous balance.
                mMonthlyData.Add(new MonthlyData { Month = CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(month), CashBalance = balance });
            }
            CashBalancedataGridView.DataSource = mMonthlyData;
            Chartpanel.Invalidate();
        }

        private void Chartpanel_Paint(object sender, PaintEventArgs e)
        {
            if (mMonthlyData.Count == 0) return;
            // Bars are scaled against the largest absolute balance. Math.Max(1, …) keeps the
            // divisor at 1 or more when every balance is zero.
            double max = Math.Max(1, mMonthlyData.Max(x => Math.Abs(x.CashBalance)));
            // Integer division: a 600-pixel panel with 12 months gives 50-pixel slots, and each
            // bar is 8 pixels narrower than its slot.
            int width = Chartpanel.Width / mMonthlyData.Count;
            // The zero line sits at mid-height, and the tallest bar reaches zero - 20. For
            // example, a 400-pixel panel puts zero at 200, the largest bar at 180 pixels, and a
            // balance of half the maximum at 90 pixels.
            int zero = Chartpanel.Height / 2;
            e.Graphics.DrawLine(Pens.Gray, 0, zero, Chartpanel.Width, zero);
            for (int i = 0; i < mMonthlyData.Count; i++)
            {
                int height = (int)(Math.Abs(mMonthlyData[i].CashBalance) / max * (zero - 20));
                // Negative balances start at the zero line and extend downward, drawn in red;
                // other balances rise above it in blue.
                int top = mMonthlyData[i].CashBalance >= 0 ? zero - height : zero;
                e.Graphics.FillRectangle(mMonthlyData[i].CashBalance >= 0 ? Brushes.SteelBlue : Brushes.IndianRed, i * width + 4, top, width - 8, height);
                // Writes the first three letters of the month name in the control's font, 18
                // pixels above the panel's bottom edge.
                e.Graphics.DrawString(mMonthlyData[i].Month.Substring(0, 3), Font, Brushes.Black, i * width + 4, Chartpanel.Height - 18);
            }
        }
    }
}
