using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Vellaza.Solrenex.Bll;
using Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Solrenex.Sales.CustomerPO
{
    /// <summary>
    /// The customer purchase orders by date. Opened from a delivery receipt
    /// (mFromDeliveryReceipts), a double-click closes it with that order in mCustomerPO.
    /// </summary>
    public partial class Default : Form
    {
        public Default()
        {
            InitializeComponent();
        }

        public bool mFromDeliveryReceipts { get; set; }

        public Vellaza.Solrenex.BusinessEntities.CustomerPO mCustomerPO { get; set; }

        private void Default_Load(object sender, EventArgs e)
        {
            dateTimePicker1.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            dateTimePicker2.Value = dateTimePicker1.Value.AddMonths(1).AddDays(-1);
            LoadCustomerPO();
        }

        /// <summary>
        /// Browsing from a delivery receipt hides the date panel, so then every order is listed.
        /// </summary>
        private void LoadCustomerPO()
        {
            var criteria = new CustomerPOCriteria();
            if (!mFromDeliveryReceipts)
            {
                criteria.mStartDate = dateTimePicker1.Value.Date;
                criteria.mEndDate = dateTimePicker2.Value.Date;
            }
            ultraGrid1.SetDataBinding(CustomerPOManager.GetList(criteria), null, true);
        }

        private void searchbutton_Click(object sender, EventArgs e)
        {
            LoadCustomerPO();
        }

        private void refreshtoolStripButton_Click(object sender, EventArgs e)
        {
            LoadCustomerPO();
        }

        private void ultraGrid1_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            if (e.Row.ListObject == null)
                return;
            mCustomerPO = CustomerPOManager.GetItem(((Vellaza.Solrenex.BusinessEntities.CustomerPO)e.Row.ListObject).mId);
            if (mFromDeliveryReceipts)
                Close();
        }
    }
}
