using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;

namespace Vellaza.Pelnonix.ProductItemLocal
{
    /// <summary>
    /// Plain placement for the designer halves of this part: a caption and its field(s) beside it,
    /// one row every 27 pixels; grid columns declared as designer columns.
    /// </summary>
    internal static class DesignerLayout
    {
        internal static void Field(Control parent, int x, int row, Label label, string text, params Control[] controls)
        {
            label.AutoSize = false;
            label.Text = text;
            label.TextAlign = ContentAlignment.MiddleRight;
            label.SetBounds(x, 4 + row * 27, 100, 22);
            parent.Controls.Add(label);
            x += 104;
            foreach (Control control in controls)
            {
                control.Location = new Point(x, 4 + row * 27);
                parent.Controls.Add(control);
                x += control.Width + 4;
            }
        }

        /// <summary>
        /// keyCaptions holds pairs of property name and caption (an empty caption hides the
        /// column); only the columns named in editable can be changed in the grid.
        /// </summary>
        internal static void Columns(UltraGrid grid, string editable, params string[] keyCaptions)
        {
            UltraGridBand band = new UltraGridBand("Band 0", -1);
            for (int i = 0; i + 1 < keyCaptions.Length; i += 2)
            {
                UltraGridColumn column = new UltraGridColumn(keyCaptions[i]);
                column.Header.Caption = keyCaptions[i + 1];
                column.Header.VisiblePosition = i / 2;
                column.Hidden = keyCaptions[i + 1].Length == 0;
                if (keyCaptions[i] == "mCost" || keyCaptions[i] == "mPrice") column.Format = "#,##0.00";
                if (("," + editable + ",").IndexOf("," + keyCaptions[i] + ",") < 0) column.CellActivation = Activation.NoEdit;
                band.Columns.AddRange(new object[] { column });
            }
            grid.DisplayLayout.BandsSerializer.Add(band);
            grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
        }

        /// <summary>The columns of a book-line grid (purchase, sales, cash disbursement, cash receipts).</summary>
        internal static void LineColumns(UltraGrid grid)
        {
            Columns(grid, "mNormalBalance,mIsPayable,mNetPurchasesSales,mVat,mDiscount,mNoSequence,mFormulaString,mRemarks",
                "mChartOfAccountIdCode", "Code", "mChartOfAccountIdName", "Account", "mNormalBalance", "Debit", "mIsPayable", "Payable",
                "mNetPurchasesSales", "Net Purchases/Sales", "mVat", "VAT", "mDiscount", "Discount", "mNoSequence", "Sequence",
                "mFormulaString", "Formula", "mRemarks", "Remarks", "mDeleteButton", "Delete");
        }

        /// <summary>A book tab: the book picker on top, then the account search, then the lines.</summary>
        internal static void BookPage(Control page, Panel bookPanel, Label bookLabel, ComboBox book, Label searchLabel, Control search, UltraGrid grid)
        {
            bookPanel.Dock = DockStyle.Top;
            bookPanel.Height = 30;
            bookLabel.Text = "Book:";
            bookLabel.TextAlign = ContentAlignment.MiddleRight;
            bookLabel.SetBounds(4, 4, 100, 22);
            book.SetBounds(108, 4, 320, 22);
            bookPanel.Controls.AddRange(new Control[] { bookLabel, book });
            searchLabel.Dock = DockStyle.Top;
            searchLabel.Height = 18;
            searchLabel.Text = "Add account (type code or name):";
            search.Dock = DockStyle.Top;
            grid.Dock = DockStyle.Fill;
            LineColumns(grid);
            page.Controls.AddRange(new Control[] { grid, search, searchLabel, bookPanel });
        }
    }
}
