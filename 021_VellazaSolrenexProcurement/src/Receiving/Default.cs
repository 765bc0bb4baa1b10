using System;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Vellaza.Pelnonix.PluginInterface;
using Vellaza.Solrenex.Bll;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Utilities;

namespace Vellaza.Solrenex.Procurement.Receiving
{
    /// <summary>
    /// Receiving reports: the list of the date range and the one opened (header and lines).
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
                return ((Vellaza.Solrenex.BusinessEntities.Receiving)ultraGrid1.ActiveRow.ListObject).mId;
            }
        }

        private void LoadReceiving()
        {
            var criteria = new ReceivingCriteria();
            criteria.mStartDate = StartdateTimePicker.Value.Date;
            criteria.mEndDate = EnddateTimePicker.Value.Date;
            ultraGrid1.SetDataBinding(ReceivingManager.GetList(criteria), null, true);
            ultraGrid1.Refresh();
            UpdateRowCount(ultraGrid1.Rows.Count);
        }

        private void LoadFormControlsFromReceiving(Vellaza.Solrenex.BusinessEntities.Receiving myReceiving)
        {
            Idlabel.Text = myReceiving.mId.ToString();
            NumbertextBox.Text = myReceiving.mNumber;
            DatedateTimePicker.Value = myReceiving.mDate == DateTime.MinValue ? DateTime.Today : myReceiving.mDate;
            DateFileddateTimePicker.Value = myReceiving.mDateFiled == DateTime.MinValue ? DateTime.Today : myReceiving.mDateFiled;
            SuppliertextBox.Text = myReceiving.mSupplierName;
            PurchaseOrderNotextBox.Text = myReceiving.mPurchaseOrderNo;
            InvoiceNotextBox.Text = myReceiving.mInvoiceNo;
            PostcheckBox.Checked = myReceiving.mPost;
            CancelledBytextBox.Text = myReceiving.mCancelledBy;
            ItemsdataGridView.DataSource = ReceivingDetailManager.GetList(new ReceivingDetailCriteria { mReceivingId = myReceiving.mId }).ToList();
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
            LoadFormControlsFromReceiving(ReceivingManager.GetItem(transaction_id));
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
            var myReceiving = id > 0 ? ReceivingManager.GetItem(id) : new Vellaza.Solrenex.BusinessEntities.Receiving();
            myReceiving.mDate = DatedateTimePicker.Value.Date;
            myReceiving.mDateFiled = DateFileddateTimePicker.Value.Date;
            myReceiving.mInvoiceNo = InvoiceNotextBox.Text;
            myReceiving.mPreparedById = id > 0 ? myReceiving.mPreparedById : SessionUtil.mUser.mId;
            myReceiving.mUserId = SessionUtil.mUser.mId;
            if (!myReceiving.Validate())
            {
                var f = new ValidationListForm();
                f.mBrokenRules = myReceiving.BrokenRules;
                f.ShowDialog();
                return 0;
            }
            int saved = ReceivingManager.Save(myReceiving);
            EndEditing();
            LoadReceiving();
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
            ReceivingManager.Delete(ReceivingManager.GetItem(_mId));
            LoadReceiving();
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
                Convert.ToInt32(Modules.Receiving));
            EndEditing();
            if (!allow_select)
            {
                Vellaza.Pelnonix.Utilities.MessageUtil.ModuleAccessDenied();
                return;
            }
            var today = DateTime.Today;
            StartdateTimePicker.Value = new DateTime(today.Year, today.Month, 1);
            EnddateTimePicker.Value = StartdateTimePicker.Value.AddMonths(1).AddDays(-1);
            LoadReceiving();
            if (mICRUDToServerNotification)
                RefreshTransaction(mICRUDToServerTransactionIdNotification);
        }

        private void searchbutton_Click(object sender, EventArgs e)
        {
            LoadReceiving();
        }

        private void ultraGrid1_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            if (_mId == 0) return;
            var myReceiving = ReceivingManager.GetItem(_mId);
            LoadFormControlsFromReceiving(myReceiving);
            ControlUtil.DisableControlContent(splitContainer1.Panel2, myReceiving.mPost || !string.IsNullOrEmpty(myReceiving.mCancelledBy));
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
