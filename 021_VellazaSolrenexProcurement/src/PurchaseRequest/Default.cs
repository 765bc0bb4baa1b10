using System;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Vellaza.Pelnonix.PluginInterface;
using Vellaza.Solrenex.Bll;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Utilities;

namespace Vellaza.Solrenex.Procurement.PurchaseRequest
{
    /// <summary>
    /// Purchase requests: the list of the date range and the one opened (header and lines). Canvass
    /// opens it as a browse dialog (mFromPurchaseRequest); a double-click then hands back mPurchaseRequest.
    /// </summary>
    public partial class Default : Form, ICRUD, IRowCountUpdater
    {
        public Default()
        {
            InitializeComponent();
        }

        public IPluginHost PluginHost { get; set; }
        public IPlugin Plugin { get; set; }

        bool allow_select, allow_insert, allow_update, allow_delete, allow_print, allow_approved,
            allow_checked, allow_noted, allow_prepared, allow_received;

        public bool mICRUDToServerNotification { get; set; }
        public int mICRUDToServerTransactionIdNotification { get; set; }
        public bool mFromPurchaseRequest { get; set; }
        public Vellaza.Solrenex.BusinessEntities.PurchaseRequest mPurchaseRequest { get; set; }

        int _mId
        {
            get
            {
                if (ultraGrid1.ActiveRow == null || ultraGrid1.ActiveRow.ListObject == null) return 0;
                return ((Vellaza.Solrenex.BusinessEntities.PurchaseRequest)ultraGrid1.ActiveRow.ListObject).mId;
            }
        }

        private void LoadPurchaseRequest()
        {
            var criteria = new PurchaseRequestCriteria();
            criteria.mStartDatePrepared = StartdateTimePicker.Value.Date;
            criteria.mEndDatePrepared = EnddateTimePicker.Value.Date;
            ultraGrid1.SetDataBinding(PurchaseRequestManager.GetList(criteria), null, true);
            ultraGrid1.Refresh();
            UpdateRowCount(ultraGrid1.Rows.Count);
        }

        private void LoadFormControlsFromPurchaseRequest(Vellaza.Solrenex.BusinessEntities.PurchaseRequest myPurchaseRequest)
        {
            Idlabel.Text = myPurchaseRequest.mId.ToString();
            NumbertextBox.Text = myPurchaseRequest.mNumber;
            DatedateTimePicker.Value = myPurchaseRequest.mDate == DateTime.MinValue ? DateTime.Today : myPurchaseRequest.mDate;
            DateRequireddateTimePicker.Value = myPurchaseRequest.mDateRequired == DateTime.MinValue ? DateTime.Today : myPurchaseRequest.mDateRequired;
            RequestedBytextBox.Text = myPurchaseRequest.mRequestedByName;
            DepartmenttextBox.Text = myPurchaseRequest.mDepartmentByName;
            PurposetextBox.Text = myPurchaseRequest.mPurpose;
            PostcheckBox.Checked = myPurchaseRequest.mPost;
            CancelledBytextBox.Text = myPurchaseRequest.mCancelledBy;
            ItemsdataGridView.DataSource = PurchaseRequestDetailManager.GetList(new PurchaseRequestDetailCriteria { mPurchaseRequestId = myPurchaseRequest.mId }).ToList();
        }

        private void EndEditing()
        {
            ControlUtil.ClearConent(splitContainer1.Panel2);
            ControlUtil.HidePanel(splitContainer1);
            Idlabel.Text = "0";
            ItemsdataGridView.DataSource = null;
        }

        public void RefreshTransaction(int transaction_id)
        {
            mICRUDToServerTransactionIdNotification = transaction_id;
            mICRUDToServerNotification = true;
            LoadFormControlsFromPurchaseRequest(PurchaseRequestManager.GetItem(transaction_id));
            ControlUtil.DisableControlContent(splitContainer1.Panel2, true);
            ControlUtil.ExpandPanel(splitContainer1);
        }

        public void UpdateRowCount(int rowCount)
        {
            Vellaza.Pelnonix.Utilities.SessionUtil.mDatarowsCount = rowCount.ToString("N0");
        }

        #region ICRUD
        public void NewRecord()
        {
            if (!allow_insert) { MessageUtil.NotAllowedInsertAccess(); return; }
            EndEditing();
            ControlUtil.DisableControlContent(splitContainer1.Panel2, false);
            ControlUtil.ExpandPanel(splitContainer1);
        }

        public int SaveRecords()
        {
            int id = int.Parse(Idlabel.Text);
            if (id > 0 ? !allow_update : !allow_insert) { MessageUtil.NotAllowedUpdateAccess(); return 0; }
            var myPurchaseRequest = id > 0 ? PurchaseRequestManager.GetItem(id) : new Vellaza.Solrenex.BusinessEntities.PurchaseRequest();
            myPurchaseRequest.mDate = DatedateTimePicker.Value.Date;
            myPurchaseRequest.mDateRequired = DateRequireddateTimePicker.Value.Date;
            myPurchaseRequest.mPurpose = PurposetextBox.Text;
            myPurchaseRequest.mPreparedById = id > 0 ? myPurchaseRequest.mPreparedById : SessionUtil.mUser.mId;
            myPurchaseRequest.mUserId = SessionUtil.mUser.mId;
            if (!myPurchaseRequest.Validate())
            {
                var f = new ValidationListForm();
                f.mBrokenRules = myPurchaseRequest.BrokenRules;
                f.ShowDialog();
                return 0;
            }
            int saved = PurchaseRequestManager.Save(myPurchaseRequest);
            EndEditing();
            LoadPurchaseRequest();
            return saved;
        }

        public void CancelTransaction()
        {
            if (MessageUtil.AskCancelEdit()) EndEditing();
        }

        public void DeleteRecords()
        {
            if (!allow_delete) { MessageUtil.NotAllowedDeleteAccess(); return; }
            if (_mId == 0 || !MessageUtil.AskDelete()) return;
            PurchaseRequestManager.Delete(PurchaseRequestManager.GetItem(_mId));
            LoadPurchaseRequest();
        }

        public void PrintRecords()
        {
            if (!allow_print) { MessageUtil.NotAllowedPrintAccess(); return; }
        }
        #endregion

        private void Default_Load(object sender, EventArgs e)
        {
            SessionUtil.UserValidate(ref allow_select, ref allow_insert, ref allow_update, ref allow_delete, ref allow_print,
                ref allow_approved, ref allow_checked, ref allow_noted, ref allow_prepared, ref allow_received,
                Convert.ToInt32(Modules.PurchaseRequest));
            EndEditing();
            if (!allow_select)
            {
                Vellaza.Pelnonix.Utilities.MessageUtil.ModuleAccessDenied();
                return;
            }
            var today = DateTime.Today;
            StartdateTimePicker.Value = new DateTime(today.Year, today.Month, 1);
            EnddateTimePicker.Value = StartdateTimePicker.Value.AddMonths(1).AddDays(-1);
            LoadPurchaseRequest();
            if (mICRUDToServerNotification)
                RefreshTransaction(mICRUDToServerTransactionIdNotification);
        }

        private void searchbutton_Click(object sender, EventArgs e)
        {
            LoadPurchaseRequest();
        }

        private void ultraGrid1_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            if (_mId == 0) return;
            var myPurchaseRequest = PurchaseRequestManager.GetItem(_mId);
            if (mFromPurchaseRequest)
            {
                mPurchaseRequest = myPurchaseRequest;
                Close();
                return;
            }
            LoadFormControlsFromPurchaseRequest(myPurchaseRequest);
            ControlUtil.DisableControlContent(splitContainer1.Panel2, myPurchaseRequest.mPost || !string.IsNullOrEmpty(myPurchaseRequest.mCancelledBy));
            ControlUtil.ExpandPanel(splitContainer1);
        }

        private void expandPanelControl1__ExpandPanel(object sender, EventArgs e)
        {
            ControlUtil.ExpandPanel(splitContainer1);
        }

        private void collapsePanelControl1__HidePanel(object sender, EventArgs e)
        {
            ControlUtil.HidePanel(splitContainer1);
        }
    }
}
