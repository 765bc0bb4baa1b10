using System;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Vellaza.Pelnonix.PluginInterface;
using Vellaza.Solrenex.Bll;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Utilities;

namespace Vellaza.Solrenex.Procurement.PurchaseOrder
{
    /// <summary>
    /// Purchase orders: the list of the date range and the one opened (header and lines).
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

        int _mId
        {
            get
            {
                if (ultraGrid1.ActiveRow == null || ultraGrid1.ActiveRow.ListObject == null) return 0;
                return ((Vellaza.Solrenex.BusinessEntities.PurchaseOrder)ultraGrid1.ActiveRow.ListObject).mId;
            }
        }

        private void LoadPurchaseOrder()
        {
            var criteria = new PurchaseOrderCriteria();
            criteria.mStartDate = StartdateTimePicker.Value.Date;
            criteria.mEndDate = EnddateTimePicker.Value.Date;
            ultraGrid1.SetDataBinding(PurchaseOrderManager.GetList(criteria), null, true);
            ultraGrid1.Refresh();
            UpdateRowCount(ultraGrid1.Rows.Count);
        }

        private void LoadFormControlsFromPurchaseOrder(Vellaza.Solrenex.BusinessEntities.PurchaseOrder myPurchaseOrder)
        {
            Idlabel.Text = myPurchaseOrder.mId.ToString();
            NumbertextBox.Text = myPurchaseOrder.mNumber;
            DatedateTimePicker.Value = myPurchaseOrder.mDate == DateTime.MinValue ? DateTime.Today : myPurchaseOrder.mDate;
            DeliveryDatedateTimePicker.Value = myPurchaseOrder.mDeliveryDate == DateTime.MinValue ? DateTime.Today : myPurchaseOrder.mDeliveryDate;
            SuppliertextBox.Text = myPurchaseOrder.mSupplierName;
            PaymentTermstextBox.Text = myPurchaseOrder.mPaymentTerms;
            PurposetextBox.Text = myPurchaseOrder.mPurpose;
            PostcheckBox.Checked = myPurchaseOrder.mPost;
            CancelledBytextBox.Text = myPurchaseOrder.mCancelledBy;
            ItemsdataGridView.DataSource = PurchaseOrderDetailManager.GetList(new PurchaseOrderDetailCriteria { mPurchaseOrderId = myPurchaseOrder.mId }).ToList();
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
            LoadFormControlsFromPurchaseOrder(PurchaseOrderManager.GetItem(transaction_id));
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
            var myPurchaseOrder = id > 0 ? PurchaseOrderManager.GetItem(id) : new Vellaza.Solrenex.BusinessEntities.PurchaseOrder();
            myPurchaseOrder.mDate = DatedateTimePicker.Value.Date;
            myPurchaseOrder.mDeliveryDate = DeliveryDatedateTimePicker.Value.Date;
            myPurchaseOrder.mPurpose = PurposetextBox.Text;
            myPurchaseOrder.mPreparedById = id > 0 ? myPurchaseOrder.mPreparedById : SessionUtil.mUser.mId;
            myPurchaseOrder.mUserId = SessionUtil.mUser.mId;
            if (!myPurchaseOrder.Validate())
            {
                var f = new ValidationListForm();
                f.mBrokenRules = myPurchaseOrder.BrokenRules;
                f.ShowDialog();
                return 0;
            }
            int saved = PurchaseOrderManager.Save(myPurchaseOrder);
            EndEditing();
            LoadPurchaseOrder();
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
            PurchaseOrderManager.Delete(PurchaseOrderManager.GetItem(_mId));
            LoadPurchaseOrder();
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
                Convert.ToInt32(Modules.PurchaseOrder));
            EndEditing();
            if (!allow_select)
            {
                Vellaza.Pelnonix.Utilities.MessageUtil.ModuleAccessDenied();
                return;
            }
            var today = DateTime.Today;
            StartdateTimePicker.Value = new DateTime(today.Year, today.Month, 1);
            EnddateTimePicker.Value = StartdateTimePicker.Value.AddMonths(1).AddDays(-1);
            LoadPurchaseOrder();
            if (mICRUDToServerNotification)
                RefreshTransaction(mICRUDToServerTransactionIdNotification);
        }

        private void searchbutton_Click(object sender, EventArgs e)
        {
            LoadPurchaseOrder();
        }

        private void ultraGrid1_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            if (_mId == 0) return;
            var myPurchaseOrder = PurchaseOrderManager.GetItem(_mId);
            LoadFormControlsFromPurchaseOrder(myPurchaseOrder);
            ControlUtil.DisableControlContent(splitContainer1.Panel2, myPurchaseOrder.mPost || !string.IsNullOrEmpty(myPurchaseOrder.mCancelledBy));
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
