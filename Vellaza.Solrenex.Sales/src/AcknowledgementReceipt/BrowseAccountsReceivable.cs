/*
 * A dialog built in code that lists accounts receivable detail lines and hands back the rows the
 * user picks. On Load and on each Search, LoadLines fetches the receivables, optionally within a
 * date range, then fetches each one's detail lines and binds the combined list to the grid.
 * Select, or a double-click on a row, copies the selected rows' bound objects into SelectedItems
 * and closes the form. SelectedItems stays null if the form is closed any other way.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Dal;

namespace Vellaza.Solrenex.Sales.AcknowledgementReceipt
{
    // The lines of the open receivables; the lines picked here become the lines of an
    // acknowledgement receipt (SelectedItems).
    public class BrowseAccountsReceivable : Form
    {
        public Panel panel1;
        private DateTimePicker dateTimePicker1;
        private DateTimePicker dateTimePicker2;
        private Button searchbutton;
        private DataGridView LinesdataGridView;
        private Button Selectbutton;

        public bool mFromAcknowledgementReceipt { get; set; }
        public List<Vellaza.Solrenex.BusinessEntities.AcknowledgementReceipt> SelectedItems { get; set; }

        public BrowseAccountsReceivable()
        {
            panel1 = new Panel { Dock = DockStyle.Top, Height = 32 };
            // Both pickers start unchecked, so the first load, run from the Load event, is not
            // limited by date.
            dateTimePicker1 = new DateTimePicker { Format = DateTimePickerFormat.Short, ShowCheckBox = true, Checked = false, Location = new System.Drawing.Point(6, 6), Width = 120 };
            dateTimePicker2 = new DateTimePicker { Format = DateTimePickerFormat.Short, ShowCheckBox = true, Checked = false, Location = new System.Drawing.Point(132, 6), Width = 120 };
            searchbutton = new Button { Text = "Search", Location = new System.Drawing.Point(258, 5) };
            searchbutton.Click += (s, e) => LoadLines();
            panel1.Controls.AddRange(new Control[] { dateTimePicker1, dateTimePicker2, searchbutton });

            // With AutoGenerateColumns off, only the eight columns added below appear. Each is
            // bound by DataPropertyName to the same-named property of the line objects.
            LinesdataGridView = new DataGridView { Name = "LinesdataGridView", Dock = DockStyle.Fill, AutoGenerateColumns = false, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = true };
            AddColumn("mTrxNo", "Transaction No.");
            AddColumn("mSiNo", "Service Invoice No.");
            AddColumn("mWacNo", "WAC No.");
            AddColumn("mGrossAmount", "Gross Amount");
            AddColumn("mVat", "VAT");
            AddColumn("mRetention", "Retention");
            AddColumn("mEwt", "EWT");
            AddColumn("mNetAmount", "Net Amount");
            // RowIndex is -1 for the header row, so double-clicking a header selects nothing.
            LinesdataGridView.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) Selectbutton_Click(s, e); };

            Selectbutton = new Button { Name = "Selectbutton", Text = "Select", Dock = DockStyle.Bottom, Height = 28 };
            Selectbutton.Click += Selectbutton_Click;

            // The filling grid is added before the top panel and the bottom button. Those two then
            // claim their edges first, and the grid takes only the space left.
            Controls.Add(LinesdataGridView);
            Controls.Add(panel1);
            Controls.Add(Selectbutton);
            ClientSize = new System.Drawing.Size(760, 420);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Browse Accounts Receivable";
            Load += (s, e) => LoadLines();
        }

        private void AddColumn(string property, string header)
        {
            LinesdataGridView.Columns.Add(new DataGridViewTextBoxColumn { Name = property, DataPropertyName = property, HeaderText = header, AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells });
        }

        // Every line of every receivable in the range, shown with its receivable's numbers.
        private void LoadLines()
        {
            AcknowledgementReceiptCriteria criteria = new AcknowledgementReceiptCriteria();
            // The range applies only when both pickers are checked; with just one checked, the
            // filter is ignored and every receivable is listed.
            if (dateTimePicker1.Checked && dateTimePicker2.Checked)
            {
                criteria.mStartDate = dateTimePicker1.Value.Date;
                criteria.mEndDate = dateTimePicker2.Value.Date;
            }
            var lines = new List<Vellaza.Solrenex.BusinessEntities.AcknowledgementReceipt>();
            foreach (var receivable in AcknowledgementReceiptDB.GetListAccountReceivable(criteria))
            {
                // Runs one detail query per receivable, filtered by that receivable's id.
                foreach (var line in AcknowledgementReceiptDB.GetListAccountReceivableDetailWac(new AcknowledgementReceiptCriteria { mAccountsReceivableId = receivable.mId }))
                {
                    // Copies the receivable's transaction and invoice numbers onto each line so
                    // the grid's first two columns show them.
                    line.mTrxNo = receivable.mTrxNo;
                    line.mSiNo = receivable.mSiNo;
                    lines.Add(line);
                }
            }
            LinesdataGridView.DataSource = lines;
        }

        private void Selectbutton_Click(object sender, EventArgs e)
        {
            // Rows are ordered by mId, not by the order they were selected in; with nothing
            // selected, the result is an empty list, not null. The cast holds because the grid's
            // data source is a list of these objects.
            SelectedItems = LinesdataGridView.SelectedRows.Cast<DataGridViewRow>()
                .Select(r => (Vellaza.Solrenex.BusinessEntities.AcknowledgementReceipt)r.DataBoundItem)
                .OrderBy(x => x.mId).ToList();
            Close();
        }
    }
}
