/*
 * Collects one supplier's quote for a canvass item. The caller must set mCanvassDetail before
 * showing the form, because Load fills the supplier, unit and currency lists and then prefills the
 * fields from the item's product name, quantity, unit and currency. OK copies the item's ids and
 * the entered values into a new CanvassDetailSupplier and validates it. Only a valid quote is
 * stored before the form closes.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Vellaza.Solrenex.Bll;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Utilities;

namespace Vellaza.Solrenex.Procurement.Canvass
{
    /// <summary>
    /// One supplier's quote for the canvass item handed in (mCanvassDetail): supplier, quantity,
    /// unit, price and currency. After it closes, mCanvassDetailSupplier holds the quote, or null
    /// when it was cancelled.
    /// </summary>
    public partial class AddSupplierForm : Form
    {
        public AddSupplierForm()
        {
            InitializeComponent();
        }

        public CanvassDetail mCanvassDetail { get; set; }
        public CanvassDetailSupplier mCanvassDetailSupplier { get; set; }

        private void AddSupplierForm_Load(object sender, EventArgs e)
        {
            SuppliercomboBox.DisplayMember = "mName";
            SuppliercomboBox.ValueMember = "mId";
            SuppliercomboBox.DataSource = SupplierManager.GetList().ToList();
            // No supplier is preselected, so if none is picked SelectedValue stays null and OK
            // records supplier id 0.
            SuppliercomboBox.SelectedIndex = -1;
            UnitcomboBox.DisplayMember = "mName";
            UnitcomboBox.ValueMember = "mId";
            UnitcomboBox.DataSource = UnitManager.GetList().ToList();
            CurrencycomboBox.DisplayMember = "mName";
            CurrencycomboBox.ValueMember = "mId";
            CurrencycomboBox.DataSource = Vellaza.Solrenex.Bll.CurrencyManager.GetList().ToList();
            ProductNamelabel.Text = mCanvassDetail.mProductName;
            // Shows at most two decimals and drops trailing zeros, so 12.50 appears as 12.5 and 3
            // as 3.
            QuantitytextBox.Text = mCanvassDetail.mQuantity.ToString("0.##");
            UnitcomboBox.SelectedValue = mCanvassDetail.mUnitId;
            CurrencycomboBox.SelectedValue = mCanvassDetail.mCurrencyId;
        }

        private void OKbutton_Click(object sender, EventArgs e)
        {
            var supplier = new CanvassDetailSupplier();
            supplier.mCanvassDetailId = mCanvassDetail.mId;
            supplier.mProductId = mCanvassDetail.mProductId;
            supplier.mProductName = mCanvassDetail.mProductName;
            // A null selection becomes 0 through the ?? before Convert.ToInt32 sees it; the unit
            // and currency ids below work the same way.
            supplier.mSupplierId = Convert.ToInt32(SuppliercomboBox.SelectedValue ?? 0);
            // The name is left empty when nothing is selected, so text typed into the box is not
            // taken as a supplier name.
            supplier.mSupplierName = SuppliercomboBox.SelectedValue == null ? "" : SuppliercomboBox.Text;
            supplier.mSupplierQuantity = ControlUtil.TextBoxDecimal(QuantitytextBox);
            supplier.mPrice = ControlUtil.TextBoxDecimal(PricetextBox);
            // Amount is quantity times price, e.g. 10 × 2.5 gives 25, and it is worked out before
            // validation runs.
            supplier.mAmount = supplier.mSupplierQuantity * supplier.mPrice;
            supplier.mUnitId = Convert.ToInt32(UnitcomboBox.SelectedValue ?? 0);
            supplier.mCurrencyId = Convert.ToInt32(CurrencycomboBox.SelectedValue ?? 0);
            supplier.mCurrencyName = CurrencycomboBox.SelectedValue == null ? "" : CurrencycomboBox.Text;
            // On broken rules the list is shown modally and the return keeps this form open with
            // mCanvassDetailSupplier unchanged, so the user can correct the entry.
            if (!supplier.Validate())
            {
                var f = new ValidationListForm();
                f.mBrokenRules = supplier.BrokenRules;
                f.ShowDialog();
                return;
            }
            mCanvassDetailSupplier = supplier;
            Close();
        }

        private void Cancelbutton_Click(object sender, EventArgs e)
        {
            mCanvassDetailSupplier = null;
            Close();
        }
    }
}
