/*
 * Runs a small dialog that lists the charges from PurchaseChargesManager when it loads and, on OK,
 * puts the chosen charge id, the typed amount, the VAT-able flag and the VAT share into public
 * properties for the caller to read once DialogResult is OK. Cancel returns DialogResult.Cancel
 * and sets none of them.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Vellaza.Solrenex.Bll;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Utilities;

namespace Vellaza.Solrenex.Procurement.PurchaseOrder
{
    /// <summary>
    /// Picks a charge (PurchaseChargesManager) and enters its amount; OK hands back the charge id,
    /// the amount and, for a VAT-able service, the VAT in that amount (Difference).
    /// </summary>
    public partial class PurchaseChargeEntry : Form
    {
        public PurchaseChargeEntry()
        {
            InitializeComponent();
        }

        public string formTitle
        {
            get { return Text; }
            set { Text = value; Titlelabel.Text = value; }
        }

        public int mId { get; set; }
        public decimal EnteredAmount { get; set; }
        public decimal Difference { get; set; }
        public bool isServiceVatable { get; set; }

        private void PurchaseChargeEntry_Load(object sender, EventArgs e)
        {
            ChargecomboBox.DisplayMember = "mName";
            ChargecomboBox.ValueMember = "mId";
            // Display and value members are set before the list is attached, so the binding uses
            // mName and mId from the start.
            ChargecomboBox.DataSource = PurchaseChargesManager.GetList().ToList();
        }

        private void OKbutton_Click(object sender, EventArgs e)
        {
            // SelectedValue is null when the charge list is empty, so the dialog stays open
            // instead of handing back an id.
            if (ChargecomboBox.SelectedValue == null)
            {
                MessageUtil.Message("Please select a charge.");
                return;
            }
            mId = Convert.ToInt32(ChargecomboBox.SelectedValue);
            EnteredAmount = ControlUtil.TextBoxDecimal(AmounttextBox);
            isServiceVatable = VatablecheckBox.Checked;
            // A VAT-able amount is treated as gross: 112 gives 112 / 1.12 = 100, then 100 × 0.12 =
            // 12; unchecked, Difference is 0.
            Difference = isServiceVatable ? EnteredAmount / 1.12M * 0.12M : 0;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void Cancelbutton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
