using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Vellaza.Solrenex.Bll;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Utilities;

namespace Vellaza.Solrenex.Controls
{
    /// <summary>
    /// Searches the suppliers by name and address as the user types; the picked one is handed to
    /// the form through mSupplier and _GetSupplier.
    /// </summary>
    public partial class SearchSupplierUserControl : UserControl
    {
        public SearchSupplierUserControl()
        {
            InitializeComponent();
        }

        public Supplier mSupplier { get; set; }

        public event EventHandler _GetSupplier;

        private void LoadSuppliers()
        {
            SupplierCollection suppliers = SupplierManager.GetList();

            // Words are the whitespace-separated pieces of the typed text, upper-cased to compare
            // against the upper-cased name and address.
            MatchCollection matches = new Regex(@"\S+").Matches(SupplierNameUltraTextEditor.Text.ToUpper());
            string[] words = new string[matches.Count];
            for (int j = 0; j < matches.Count; j++)
                words[j] = matches[j].Value;

            if (!string.Empty.Equals(SupplierNameUltraTextEditor.Text))
                SearchSupplierUltraGrid.SetDataBinding(suppliers.Where(x => (x.mName + " " + x.mAddress).ToUpper().ContainsAny(words)).ToList(), null, true, true);
            else
                SearchSupplierUltraGrid.SetDataBinding(suppliers, null, true, true);
            SearchSupplierUltraGrid.Refresh();

            // The first match becomes the active row, so Enter in the text box picks it.
            if (SearchSupplierUltraGrid.Rows.Count > 0)
            {
                SearchSupplierUltraGrid.ActiveRow = SearchSupplierUltraGrid.Rows[0];
                SearchSupplierUltraGrid.Visible = true;
            }

            if (string.Empty.Equals(SupplierNameUltraTextEditor.Text))
                SearchSupplierUltraGrid.Visible = false;
        }

        private void GetSupplier()
        {
            mSupplier = (Supplier)SearchSupplierUltraGrid.ActiveRow.ListObject;

            // Handlers run while mSupplier holds the chosen supplier, before the box is cleared.
            if (_GetSupplier != null)
                _GetSupplier(this, new EventArgs());

            SearchSupplierUltraGrid.Visible = false;
            SupplierNameUltraTextEditor.Text = string.Empty;
            SupplierNameUltraTextEditor.Focus();
        }

        private void SearchSupplierUltraGrid_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            ThemeUtil.UltraGridThemeColor(sender, e);
            e.Layout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            e.Layout.Appearance.FontData.SizeInPoints = float.Parse("12");
        }

        private void SearchSupplierUltraTextEditor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
                SearchSupplierUltraGrid.Focus();

            // F2 shows every supplier whatever has been typed; Escape hides the list.
            if (e.KeyCode == Keys.F2)
            {
                SearchSupplierUltraGrid.Visible = true;
                SearchSupplierUltraGrid.SetDataBinding(SupplierManager.GetList(), null, true, true);
                SearchSupplierUltraGrid.Refresh();
            }

            if (e.KeyCode == Keys.Escape)
                SearchSupplierUltraGrid.Visible = false;
        }

        private void SearchSupplierUltraGrid_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            // A row with index -1 is not a bound list row, so there is no supplier to hand over.
            if (e.Row.Index == -1)
                return;
            GetSupplier();
        }

        private void SearchSupplierUltraGrid_KeyDown(object sender, KeyEventArgs e)
        {
            if (SearchSupplierUltraGrid.ActiveRow == null || SearchSupplierUltraGrid.ActiveRow.Index == -1)
                return;

            if (e.KeyCode == Keys.Enter)
                GetSupplier();
        }

        private void SearchSupplierUltraTextEditor_ValueChanged(object sender, EventArgs e)
        {
            LoadSuppliers();
        }

        private void SearchSupplierUltraTextEditor_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Convert.ToInt32(e.KeyChar) == 13 && SearchSupplierUltraGrid.Visible && SearchSupplierUltraGrid.Rows.Count > 0)
                GetSupplier();
        }
    }
}
