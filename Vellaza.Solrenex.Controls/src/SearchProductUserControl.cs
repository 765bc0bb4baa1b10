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
    /// Searches the products by code and name as the user types, and hands the picked product
    /// with the quantity asked for it to the form.
    /// </summary>
    public partial class SearchProductUserControl : UserControl
    {
        private ProductCollection products;

        public SearchProductUserControl()
        {
            InitializeComponent();
        }

        public Product mProduct { get; set; }
        public decimal mQuantity { get; set; }
        public event EventHandler _GetProduct;
        public event EventHandler _SearchingProduct;

        /// <summary>
        /// Raised after _GetProduct with the picked product, and also when Enter is pressed on
        /// text that matches no product: then with a new Product whose mId is 0.
        /// </summary>
        public event EventHandler<ProductSelectedEventArgs> ProductSelected;

        public UltraGrid mUltraGrid
        {
            get { return ProductultraGrid; }
        }

        void LoadProducts()
        {
            // The list is fetched once and kept for every keystroke after that; F2 fetches it again.
            if (products == null)
                products = ProductManager.GetList();

            // Words are the whitespace-separated pieces of the typed text, upper-cased to compare
            // against the upper-cased code and name.
            var result = new Regex(@"\S+").Matches(ultraTextEditor1.Text.ToUpper());
            var words = new string[result.Count];
            for (int i = 0; i < result.Count; i++)
                words[i] = result[i].Value;

            if (ultraTextEditor1.Text != string.Empty)
                ProductultraGrid.SetDataBinding(products.Where(x => (x.mCode + " " + x.mName).ToUpper().ContainsAny(words)).ToList(), null, true);
            else
                ProductultraGrid.SetDataBinding(products, null, true);
            ProductultraGrid.Refresh();

            // The first match becomes the active row, so Enter in the text box picks it.
            if (ProductultraGrid.Rows.Count > 0)
            {
                ProductultraGrid.ActiveRow = ProductultraGrid.Rows[0];
                ProductultraGrid.Visible = true;
            }

            if (ultraTextEditor1.Text == string.Empty)
                ProductultraGrid.Visible = false;

            if (_SearchingProduct != null)
                _SearchingProduct(this, new EventArgs());
        }

        /// <summary>
        /// Asks the quantity, then hands the active row's product over. A cancelled quantity
        /// leaves mQuantity at 0, which the forms take as "add nothing".
        /// </summary>
        void GetProduct()
        {
            mProduct = (Product)ProductultraGrid.ActiveRow.ListObject;
            mQuantity = 0;
            var frm = new QuantityForm { mProductName = mProduct.mName };
            frm.ShowDialog();
            if (frm.mAccept)
                mQuantity = frm.mQuantity;

            if (_GetProduct != null)
                _GetProduct(this, new EventArgs());

            if (ProductSelected != null)
                ProductSelected(this, new ProductSelectedEventArgs(mProduct));

            ProductultraGrid.Visible = false;
            // Clearing the text fires ValueChanged, which reruns LoadProducts with empty text.
            ultraTextEditor1.Text = string.Empty;
            ultraTextEditor1.Focus();
        }

        private void ProductultraGrid_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            ThemeUtil.UltraGridThemeColor(sender, e);
            e.Layout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            e.Layout.Appearance.FontData.SizeInPoints = float.Parse("12");
        }

        private void ultraTextEditor1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
                ProductultraGrid.Focus();

            // F2 fetches the list again and shows every product, whatever has been typed.
            if (e.KeyCode == Keys.F2)
            {
                ProductultraGrid.Visible = true;
                products = ProductManager.GetList();
                ProductultraGrid.SetDataBinding(products, null, true);
                ProductultraGrid.Refresh();
            }

            if (e.KeyCode == Keys.F2 || e.KeyCode == Keys.Escape)
            {
                if (e.KeyCode == Keys.Escape)
                    ProductultraGrid.Visible = false;

                if (_SearchingProduct != null)
                    _SearchingProduct(this, new EventArgs());
            }
        }

        private void ultraTextEditor1_ValueChanged(object sender, EventArgs e)
        {
            LoadProducts();
        }

        private void ultraTextEditor1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Convert.ToInt32(e.KeyChar) != 13) // enter
                return;

            if (ProductultraGrid.Rows.Count > 0)
            {
                if (ProductultraGrid.Visible)
                    GetProduct();
            }
            // The typed text stays, so the form can offer it as a new product's name.
            else if (ultraTextEditor1.Text.Trim() != string.Empty && ProductSelected != null)
                ProductSelected(this, new ProductSelectedEventArgs(new Product()));
        }

        private void ProductultraGrid_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            // Index -1 marks a row that is not tied to a list item, so there is nothing to pick.
            if (e.Row.Index == -1)
                return;

            GetProduct();
        }

        private void ProductultraGrid_KeyDown(object sender, KeyEventArgs e)
        {
            if (ProductultraGrid.ActiveRow == null || ProductultraGrid.ActiveRow.Index == -1)
                return;

            if (e.KeyCode == Keys.Return)
                GetProduct();
        }
    }
}
