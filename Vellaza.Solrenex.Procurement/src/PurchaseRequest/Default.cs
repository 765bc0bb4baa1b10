/*
 * Gives the TransactionListForm base the purchase-request specifics: list columns, a date-range
 * query, single-item load, save and delete, and mapping between the request and the header
 * controls. LoadFields fills the header and loads the request's lines by mId, and ReadFields
 * writes back the date, date required, purpose and preparer. Requested-by and department are
 * read-only, so they are never read back. When mFromPurchaseRequest is set before the form is
 * shown, the list is queried with mForCanvass on, and picking a row stores it in mPurchaseRequest
 * and closes the form for the caller to read.
 */
using System;
using System.Linq;
using Vellaza.Solrenex.Bll;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Utilities;

namespace Vellaza.Solrenex.Procurement.PurchaseRequest
{
    /// <summary>
    /// Purchase requests: the list of the date range and the one opened (header and lines). Canvass
    /// opens it as a browse dialog (mFromPurchaseRequest); a double-click then hands back mPurchaseRequest.
    /// </summary>
    public partial class Default : TransactionListForm<Vellaza.Solrenex.BusinessEntities.PurchaseRequest>
    {
        public Default()
            : base(Modules.PurchaseRequest, "Purchase Request", "Purchase Requests",
                new[,] { { "mNumber", "P.R No." }, { "mDate", "Date" }, { "mDateRequired", "Date Required" }, { "mRequestedByName", "Requested By" }, { "mDepartmentByName", "Department" }, { "mPurpose", "Purpose" }, { "mPost", "Posted" }, { "mCancelledBy", "Cancelled By" } })
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must be set before the list loads, since GetList reads it on every query.
        /// </summary>
        public bool mFromPurchaseRequest { get; set; }
        /// <summary>
        /// Stays null unless a row is picked while mFromPurchaseRequest is true.
        /// </summary>
        public Vellaza.Solrenex.BusinessEntities.PurchaseRequest mPurchaseRequest { get; set; }

        protected override object GetList(DateTime startDate, DateTime endDate)
        {
            var criteria = new PurchaseRequestCriteria();
            criteria.mStartDatePrepared = startDate;
            criteria.mEndDatePrepared = endDate;
            // Browse mode and the canvass filter are one flag, so the browse list is always the
            // filtered one.
            criteria.mForCanvass = mFromPurchaseRequest;
            return PurchaseRequestManager.GetList(criteria);
        }

        protected override Vellaza.Solrenex.BusinessEntities.PurchaseRequest GetItem(int id) { return PurchaseRequestManager.GetItem(id); }
        protected override int Save(Vellaza.Solrenex.BusinessEntities.PurchaseRequest item) { return PurchaseRequestManager.Save(item); }
        protected override void Delete(Vellaza.Solrenex.BusinessEntities.PurchaseRequest item) { PurchaseRequestManager.Delete(item); }

        protected override void LoadFields(Vellaza.Solrenex.BusinessEntities.PurchaseRequest myPurchaseRequest)
        {
            NumbertextBox.Text = myPurchaseRequest.mNumber;
            // MinValue means no date yet. Today stands in because a DateTimePicker throws on a
            // value that early.
            DatedateTimePicker.Value = myPurchaseRequest.mDate == DateTime.MinValue ? DateTime.Today : myPurchaseRequest.mDate;
            DateRequireddateTimePicker.Value = myPurchaseRequest.mDateRequired == DateTime.MinValue ? DateTime.Today : myPurchaseRequest.mDateRequired;
            RequestedBytextBox.Text = myPurchaseRequest.mRequestedByName;
            DepartmenttextBox.Text = myPurchaseRequest.mDepartmentByName;
            PurposetextBox.Text = myPurchaseRequest.mPurpose;
            PostcheckBox.Checked = myPurchaseRequest.mPost;
            ItemsdataGridView.DataSource = PurchaseRequestDetailManager.GetList(new PurchaseRequestDetailCriteria { mPurchaseRequestId = myPurchaseRequest.mId }).ToList();
        }

        protected override void ReadFields(Vellaza.Solrenex.BusinessEntities.PurchaseRequest myPurchaseRequest, int id)
        {
            myPurchaseRequest.mDate = DatedateTimePicker.Value.Date;
            myPurchaseRequest.mDateRequired = DateRequireddateTimePicker.Value.Date;
            myPurchaseRequest.mPurpose = PurposetextBox.Text;
            // An existing request (id > 0) keeps its preparer, and a new one (id 0) takes the
            // current user's id.
            myPurchaseRequest.mPreparedById = id > 0 ? myPurchaseRequest.mPreparedById : SessionUtil.mUser.mId;
        }

        /// <summary>
        /// Returning false in normal mode lets the base handle the pick. Returning true after Close
        /// tells it the pick was consumed here.
        /// </summary>
        protected override bool RowPicked(Vellaza.Solrenex.BusinessEntities.PurchaseRequest myPurchaseRequest)
        {
            if (!mFromPurchaseRequest) return false;
            mPurchaseRequest = myPurchaseRequest;
            Close();
            return true;
        }
    }
}
