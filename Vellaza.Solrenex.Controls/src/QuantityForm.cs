using System;
using System.Windows.Forms;

namespace Vellaza.Solrenex.Controls
{
    /// <summary>
    /// Asks for the quantity (or, with mIsPrice, the price) of one item. After it closes,
    /// mAccept tells whether OK was pressed with a number, and mQuantity holds that number.
    /// </summary>
    public partial class QuantityForm : Form
    {
        public QuantityForm()
        {
            InitializeComponent();
        }

        public bool mAccept { get; set; }
        public decimal mQuantity { get; set; }
        public bool mIsPrice { get; set; }
        public string mProductName { get; set; }

        private void QuantityForm_Load(object sender, EventArgs e)
        {
            ProductNamelabel.Text = mProductName;
            Quantitylabel.Text = mIsPrice ? "Price:" : "Quantity:";
        }

        /// <summary>
        /// Runs before the caller's FormClosing handlers, so they see the result.
        /// </summary>
        private void QuantityForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            decimal quantity = 0;
            mAccept = DialogResult == DialogResult.OK && decimal.TryParse(QuantitytextBox.Text, out quantity);
            if (mAccept) mQuantity = quantity;
        }
    }
}
