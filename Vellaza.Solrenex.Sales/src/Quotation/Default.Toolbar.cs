using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Vellaza.Pelnonix.PluginInterface;
using Vellaza.Solrenex.Utilities;

namespace Vellaza.Solrenex.Sales.Quotation
{
    public partial class Default : Form, ICRUD, IComboSelection, IRowCountUpdater
    {
        private void refreshtoolStripButton_Click(object sender, EventArgs e)
        {
            RefreshAllSelection();
        }

        private void filteredButton_Click(object sender, EventArgs e)
        {
            ToolStripButton button = sender as ToolStripButton;
            FilteredData(button.Tag.ToString());
        }

        // The status is read from the colour ultraGrid1_InitializeRow gave the number cell.
        private void FilteredData(string filter_by)
        {
            Dictionary<string, Color> status = new Dictionary<string, Color>()
            {
                {"Sent", Color.White},
                {"Accepted", Color.ForestGreen},
                {"Invoiced", Color.SteelBlue},
                {"Cancelled/Declined", Color.OrangeRed}
            };
            int rowCount = 0;

            if (filter_by == "All")
            {
                foreach (UltraGridRow row in this.ultraGrid1.Rows)
                    row.Hidden = false;
                searchbutton.PerformClick();
                return;
            }

            foreach (UltraGridRow row in this.ultraGrid1.Rows)
            {
                row.Hidden = status.ContainsKey(filter_by) && row.Cells["mNumber"].Appearance.BackColor != status[filter_by];
                if (!row.Hidden) rowCount++;
            }
            UpdateRowCount(rowCount);
        }

        private void icrudButton1__CancelTransaction(object sender, EventArgs e)
        {
            CancelTransaction();
        }

        private void icrudButton1__SaveRecord(object sender, EventArgs e)
        {
            SaveRecords();
        }

        private void icrudButton1__SaveAndPrint(object sender, EventArgs e)
        {
            if (SaveRecords() > 0) PrintRecords();
        }

        private void icrudButton1__SavePostRecord(object sender, EventArgs e)
        {
            // mail() reads the saved quotation through lastrecordId.
            lastrecordId = SaveRecords();
            if (lastrecordId > 0) mail();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
