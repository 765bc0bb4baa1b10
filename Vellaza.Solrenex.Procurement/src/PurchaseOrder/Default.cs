/*
 * Gives the TransactionListForm base everything specific to purchase orders: the list grid's
 * columns, fetching by date range, loading, saving and deleting a single order, and copying it to
 * and from the header controls. LoadFields fills the header and loads the order's detail lines by
 * its mId. ReadFields writes back only the date, delivery date, purpose and preparer. Supplier and
 * payment terms are shown but set read-only in the designer, so they are never read back.
 */
using System;
using System.Linq;
using Vellaza.Solrenex.Bll;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Utilities;

namespace Vellaza.Solrenex.Procurement.PurchaseOrder
{
    /// <summary>
    /// Purchase orders: the list of the date range and the one opened (header and lines).
    /// </summary>
    public partial class Default : TransactionListForm<Vellaza.Solrenex.BusinessEntities.PurchaseOrder>
    {
        /// <summary>
        /// Each pair is a property name of the list item and its column caption, in display order.
        /// </summary>
        public Default()
            : base(Modules.PurchaseOrder, "Purchase Order", "Purchase Orders",
                new[,] { { "mNumber", "P.O No." }, { "mDate", "Date" }, { "mDeliveryDate", "Delivery Date" }, { "mSupplierName", "Supplier" }, { "mPaymentTerms", "Payment Terms" }, { "mPrNumber", "P.R No." }, { "mPost", "Posted" }, { "mCancelledBy", "Cancelled By" } })
        {
            InitializeComponent();
        }

        protected override object GetList(DateTime startDate, DateTime endDate)
        {
            var criteria = new PurchaseOrderCriteria();
            criteria.mStartDate = startDate;
            criteria.mEndDate = endDate;
            return PurchaseOrderManager.GetList(criteria);
        }

        protected override Vellaza.Solrenex.BusinessEntities.PurchaseOrder GetItem(int id) { return PurchaseOrderManager.GetItem(id); }
        protected override int Save(Vellaza.Solrenex.BusinessEntities.PurchaseOrder item) { return PurchaseOrderManager.Save(item); }
        protected override void Delete(Vellaza.Solrenex.BusinessEntities.PurchaseOrder item) { PurchaseOrderManager.Delete(item); }

        protected override void LoadFields(Vellaza.Solrenex.BusinessEntities.PurchaseOrder myPurchaseOrder)
        {
            NumbertextBox.Text = myPurchaseOrder.mNumber;
            // DateTime.MinValue marks an unset date. It is replaced with today because a
            // DateTimePicker cannot hold a value that early and throws.
            DatedateTimePicker.Value = myPurchaseOrder.mDate == DateTime.MinValue ? DateTime.Today : myPurchaseOrder.mDate;
            DeliveryDatedateTimePicker.Value = myPurchaseOrder.mDeliveryDate == DateTime.MinValue ? DateTime.Today : myPurchaseOrder.mDeliveryDate;
            SuppliertextBox.Text = myPurchaseOrder.mSupplierName;
            PaymentTermstextBox.Text = myPurchaseOrder.mPaymentTerms;
            PurposetextBox.Text = myPurchaseOrder.mPurpose;
            PostcheckBox.Checked = myPurchaseOrder.mPost;
            // The lines come from a separate query keyed on the header's mId, not from the order
            // object itself.
            ItemsdataGridView.DataSource = PurchaseOrderDetailManager.GetList(new PurchaseOrderDetailCriteria { mPurchaseOrderId = myPurchaseOrder.mId }).ToList();
        }

        protected override void ReadFields(Vellaza.Solrenex.BusinessEntities.PurchaseOrder myPurchaseOrder, int id)
        {
            // .Date keeps only the day, so the time of editing is not stored.
            myPurchaseOrder.mDate = DatedateTimePicker.Value.Date;
            myPurchaseOrder.mDeliveryDate = DeliveryDatedateTimePicker.Value.Date;
            myPurchaseOrder.mPurpose = PurposetextBox.Text;
            // A saved order (id > 0) keeps its original preparer, while a new one (id 0) is
            // stamped with the logged-in user's id.
            myPurchaseOrder.mPreparedById = id > 0 ? myPurchaseOrder.mPreparedById : SessionUtil.mUser.mId;
        }
    }
}
