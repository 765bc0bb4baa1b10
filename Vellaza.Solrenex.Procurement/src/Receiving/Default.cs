/*
 * Gives the TransactionListForm base the receiving-report specifics: list columns, a date-range
 * query, single-item load, save and delete, and mapping to and from the header controls.
 * LoadFields fills the header and loads the report's lines by its mId. ReadFields writes back the
 * date, date filed, invoice number and preparer. Supplier and P.O number are read-only, and the
 * list's D.R No. column has no matching edit control.
 */
using System;
using System.Linq;
using Vellaza.Solrenex.Bll;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Utilities;

namespace Vellaza.Solrenex.Procurement.Receiving
{
    /// <summary>
    /// Receiving reports: the list of the date range and the one opened (header and lines).
    /// </summary>
    public partial class Default : TransactionListForm<Vellaza.Solrenex.BusinessEntities.Receiving>
    {
        /// <summary>
        /// Each pair maps a Receiving property to its list-column caption.
        /// </summary>
        public Default()
            : base(Modules.Receiving, "Receiving Report", "Receiving Reports",
                new[,] { { "mNumber", "R.R No." }, { "mDate", "Date" }, { "mPurchaseOrderNo", "P.O No." }, { "mSupplierName", "Supplier" }, { "mInvoiceNo", "Invoice No." }, { "mDrNo", "D.R No." }, { "mPost", "Posted" }, { "mCancelledBy", "Cancelled By" } })
        {
            InitializeComponent();
        }

        protected override object GetList(DateTime startDate, DateTime endDate)
        {
            var criteria = new ReceivingCriteria();
            criteria.mStartDate = startDate;
            criteria.mEndDate = endDate;
            return ReceivingManager.GetList(criteria);
        }

        protected override Vellaza.Solrenex.BusinessEntities.Receiving GetItem(int id) { return ReceivingManager.GetItem(id); }
        protected override int Save(Vellaza.Solrenex.BusinessEntities.Receiving item) { return ReceivingManager.Save(item); }
        protected override void Delete(Vellaza.Solrenex.BusinessEntities.Receiving item) { ReceivingManager.Delete(item); }

        protected override void LoadFields(Vellaza.Solrenex.BusinessEntities.Receiving myReceiving)
        {
            NumbertextBox.Text = myReceiving.mNumber;
            // An unset date (MinValue) shows as today because a DateTimePicker cannot take a value
            // that early.
            DatedateTimePicker.Value = myReceiving.mDate == DateTime.MinValue ? DateTime.Today : myReceiving.mDate;
            DateFileddateTimePicker.Value = myReceiving.mDateFiled == DateTime.MinValue ? DateTime.Today : myReceiving.mDateFiled;
            SuppliertextBox.Text = myReceiving.mSupplierName;
            PurchaseOrderNotextBox.Text = myReceiving.mPurchaseOrderNo;
            InvoiceNotextBox.Text = myReceiving.mInvoiceNo;
            PostcheckBox.Checked = myReceiving.mPost;
            // Detail lines are fetched by the report's mId on every load.
            ItemsdataGridView.DataSource = ReceivingDetailManager.GetList(new ReceivingDetailCriteria { mReceivingId = myReceiving.mId }).ToList();
        }

        protected override void ReadFields(Vellaza.Solrenex.BusinessEntities.Receiving myReceiving, int id)
        {
            myReceiving.mDate = DatedateTimePicker.Value.Date;
            myReceiving.mDateFiled = DateFileddateTimePicker.Value.Date;
            // Invoice number is the only text field read back; the read-only supplier and P.O
            // number text is left unchanged.
            myReceiving.mInvoiceNo = InvoiceNotextBox.Text;
            // An existing report (id > 0) keeps its preparer, and a new one is stamped with the
            // logged-in user.
            myReceiving.mPreparedById = id > 0 ? myReceiving.mPreparedById : SessionUtil.mUser.mId;
        }
    }
}
