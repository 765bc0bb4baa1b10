/*
 * Lists products whose name contains the search text and hands the picked one to a new canvass
 * form. Load, the search button and the Return key all run SearchProducts, which fetches the whole
 * product list and filters it by a case-insensitive substring match. A double-clicked row, or the
 * active row when the Canvass button is pressed, goes to OpenCanvass, which closes this form and
 * then sets the canvass flags and product name before showing it.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Vellaza.Solrenex.Bll;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Utilities;

namespace Vellaza.Solrenex.Procurement.SearchMaterials
{
    /// <summary>
    /// Searches the products by name; the one chosen opens a new Canvass in the main window
    /// (ParentFormReference) through Canvass's mICRUDToServerSearchMaterials.
    /// </summary>
    public partial class Default : Form
    {
        public Default()
        {
            InitializeComponent();
        }

        public Form ParentFormReference { get; set; }

        private void SearchProducts()
        {
            string text = SearchtextBox.Text.Trim();
            // The filter runs in memory after an empty criteria fetch; a null name counts as
            // empty, and trimmed empty text matches every product, while "bolt" matches both "Hex
            // Bolt" and "BOLTS".
            ultraGrid1.SetDataBinding(ProductManager.GetList(new ProductCriteria())
                .Where(x => (x.mName ?? "").IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0).ToList(), null, true);
            ultraGrid1.Refresh();
        }

        private void OpenCanvass(Vellaza.Solrenex.BusinessEntities.Product myProduct)
        {
            // This form closes before the canvass is built, so only the canvass stays open.
            Close();
            var canvass = new Canvass.Default();
            canvass.mICRUDToServerSearchMaterials = true;
            canvass.mProductEntryFromSearchMaterials = myProduct.mName;
            // The canvass becomes an MDI child only when a parent is set and is an MDI container;
            // otherwise it opens as its own window.
            if (ParentFormReference != null && ParentFormReference.IsMdiContainer)
                canvass.MdiParent = ParentFormReference;
            canvass.Show();
        }

        private void Default_Load(object sender, EventArgs e)
        {
            SearchProducts();
        }

        private void Searchbutton_Click(object sender, EventArgs e)
        {
            SearchProducts();
        }

        private void SearchtextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) SearchProducts();
        }

        private void ultraGrid1_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            // Rows with no bound product object are ignored.
            if (e.Row == null || e.Row.ListObject == null) return;
            OpenCanvass((Vellaza.Solrenex.BusinessEntities.Product)e.Row.ListObject);
        }

        private void Canvassbutton_Click(object sender, EventArgs e)
        {
            if (ultraGrid1.ActiveRow == null || ultraGrid1.ActiveRow.ListObject == null)
            {
                MessageUtil.Message("Please select a material.");
                return;
            }
            OpenCanvass((Vellaza.Solrenex.BusinessEntities.Product)ultraGrid1.ActiveRow.ListObject);
        }
    }
}
