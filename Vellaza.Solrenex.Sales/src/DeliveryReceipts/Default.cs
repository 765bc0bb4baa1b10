/*
 * Lists delivery receipts in an Infragistics grid and edits one receipt at a time in the second
 * panel of splitContainer1, copying data between the form controls and DeliveryReceipts entities
 * in both directions. LoadDeliveryReceipts fills the grid and the status-count toolbar buttons,
 * picking rows by the sales-invoice or billing-statement mode flags and the allow_* grants.
 * SaveDeliveryReceipts reads the header controls, the detail rows bound to ItemsdataGridView and
 * the rows held in deleted_items, then validates and saves through Bll.DeliveryReceiptsManager.
 * After a save it calls EndEditing and reloads the list. Lines can also be pulled from a customer
 * PO chosen in a browse form, but only if that PO is checked and posted. EndEditing returns the
 * editor to a blank state and writes "0" into the id labels that the save path reads with
 * int.Parse.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Utilities;
using Vellaza.Pelnonix.PluginInterface;
using Vellaza.Pelnonix.Utilities;
using Utilities = Vellaza.Pelnonix.Utilities.Utilities;
using ControlUtil = Vellaza.Solrenex.Utilities.ControlUtil;
using MessageUtil = Vellaza.Solrenex.Utilities.MessageUtil;

namespace Vellaza.Solrenex.Sales.DeliveryReceipts
{
    public partial class Default : Form, ICRUD, IComboSelection, IRowCountUpdater
    {
        /// <summary>
        /// Permission grants read by LoadDeliveryReceipts to choose which rows the grid shows, and
        /// by NewRecord to allow or refuse a new record.
        /// </summary>
        private bool allow_select;
        private bool allow_insert;
        private bool allow_update;
        private bool allow_delete;
        private bool allow_print;
        private bool allow_approved;
        private bool allow_checked;
        private bool allow_noted;
        private bool allow_prepared;
        private bool allow_received;
        /// <summary>
        /// Detail rows removed from the current receipt. They are handed to the entity on save as
        /// its deleted-detail collection, and EndEditing sets this back to null.
        /// </summary>
        private DeliveryReceiptsDetailCollection deleted_items;
        private int lastrecordId;
        private TextBox clickedTextBox;
        private Form popupForm;
        private SplitContainer splitContainer1;
        private UltraGrid ultraGrid1;
        private Panel panel1;
        private Panel panel2;
        private Panel panel11;
        private Label label18;
        private Label label3;
        private Label Idlabel;
        private Panel panel8;
        private Vellaza.Solrenex.Controls.CollapsePanelControl collapsePanelControl1;
        private TextBox CustomerPOtextBox;
        private Label label1;
        private CheckBox PostcheckBox;
        private Vellaza.Pelnonix.Utilities.CustomControls.CustomButton searchbutton;
        private DateTimePicker dateTimePicker2;
        private DateTimePicker dateTimePicker1;
        private Panel panel6;
        private Label label14;
        private Label label13;
        private Label label17;
        private DateTimePicker dateTimePicker;
        private UltraCombo DeliveredByultraCombo;
        private Label label8;
        private Label label7;
        private Label label4;
        private Panel panel3;
        private Label label6;
        private Label label10;
        private TextBox TintextBox;
        private TextBox TeltextBox;
        private TextBox t;
        private Label label11;
        private Label label9;
        private Label label2;
        private TextBox AddresstextBox;
        private Label label16;
        private TextBox TermstextBox;
        private Label label15;
        private TextBox SONotextBox;
        private Label label12;
        private TextBox TransactionNotextBox;
        private Label label19;
        private Label label20;
        private DateTimePicker DateReceiveddateTimePicker;
        private Label label21;
        private Label CustomerPOIdlabel;
        private DataGridView ItemsdataGridView;
        private Vellaza.Solrenex.Controls.SearchProductUserControl searchProductUserControl1;
        public Vellaza.Solrenex.Controls.ExpandPanelControl expandPanelControl1;
        private Panel panel5;
        private TableLayoutPanel tableLayoutPanel1;
        private Label label23;
        private Label TotalAmountlabel;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor RemarksultraTextEditor;
        private UltraCombo CustomerAddressultraCombo;
        private TextBox CheckedBytextBox;
        private PictureBox CheckedpictureBox;
        private Label CheckedByIdlabel;
        private PictureBox ApprovedpictureBox;
        private TextBox ApprovedBytextBox;
        private TextBox PreparedBytextBox;
        private Label ApprovedByIdlabel;
        private Panel panel9;
        private Panel panel10;
        private Label label28;
        private CheckBox CustomerAddresscheckBox;
        private RadioButton ItemradioButton;
        private RadioButton ServiceradioButton;
        private Label label24;
        private UltraCombo CustomerultraCombo;
        public Vellaza.Solrenex.Controls.ICRUDButton icrudButton1;
        private Label label5;
        private ToolStripButton toolStripButton1;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolStripButton3;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton toolStripButton4;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton toolStripButton6;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripButton toolStripButton7;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripButton toolStripButton8;
        private ToolStripButton refreshtoolStripButton;
        private ToolStripButton toolStripButton2;
        private ToolStripSeparator toolStripSeparator2;
        public Vellaza.Pelnonix.Utilities.CustomControls.CustomButton customButton1;
        public Panel panel4;
        public ToolStrip toolStrip1;
        private DataGridViewImageColumn mDelete;
        private DataGridViewTextBoxColumn mQuantity;
        private DataGridViewTextBoxColumn mUnitName;
        private DataGridViewTextBoxColumn mProductName;
        private DataGridViewTextBoxColumn mCurrency;
        private DataGridViewTextBoxColumn mUnitPrice;
        private DataGridViewTextBoxColumn mAmount;
        private DataGridViewTextBoxColumn mRemarks;
        private decimal quantity = default(decimal);
        private System.ComponentModel.IContainer components = null;

        public Default()
        {
            InitializeComponent();
        }

        public IPluginHost PluginHost { get; set; }
        public IPlugin Plugin { get; set; }

        // Property to access the currently selected _mId
        private int _mId
        {
            get
            {
                // Returns 0 when the grid has no active row, or when that row has no bound object.
                // Otherwise it returns the mId of the bound DeliveryReceipts.
                if (ultraGrid1.ActiveRow == null || ultraGrid1.ActiveRow.ListObject == null)
                    return 0;
                else
                    return ((Vellaza.Solrenex.BusinessEntities.DeliveryReceipts)ultraGrid1.ActiveRow.ListObject).mId;
            }
        }

        /// <summary>
        /// When set, LoadDeliveryReceipts ignores the picker range and binds a list requested with
        /// mForSi. mFromSalesBillingStatement does the same through mForBs, and the sales-invoice
        /// flag is tested first.
        /// </summary>
        public bool mFromSalesInvoice { get; set; }
        public bool mFromSalesBillingStatement { get; set; }

        public Vellaza.Solrenex.BusinessEntities.DeliveryReceipts mDeliveryReceipts { get; set; }

        #region Load and Save

        private void LoadDeliveryReceipts()
        {
            // All the data work and control updates run inside Invoke, so the fetches and the grid
            // rebinding happen on the form's thread while the loading form is shown.
            FetchData_LoadingUtil.LoadDataWithLoadingForm(() =>
            {
                DeliveryReceiptsCriteria criteria = null;
                Invoke(new Action(() =>
                {
                    criteria = new DeliveryReceiptsCriteria();
                    // The date range is applied only when both pickers are checked; otherwise the
                    // criteria keep the dates they were built with. Value.Date drops the time, so
                    // picking 5 March 14:30 gives 5 March 00:00.
                    if (dateTimePicker1.Checked && dateTimePicker2.Checked)
                    {
                        criteria.mStartDate = dateTimePicker1.Value.Date;
                        criteria.mEndDate = dateTimePicker2.Value.Date;
                    }

                    var list = Bll.DeliveryReceiptsManager.GetList(criteria);
                    // The counts are fetched with this first criteria, before the variable is
                    // replaced below. The toolbar totals therefore follow the picker range even in
                    // the sales-invoice and billing-statement modes.
                    var count = Dal.DeliveryReceiptsDB.GetTransactionCount(criteria);

                    if (mFromSalesInvoice == true)
                    {
                        criteria = new DeliveryReceiptsCriteria();
                        criteria.mForSi = mFromSalesInvoice;
                        // Both dates are set to DateTime.MinValue instead of the picker values. If
                        // allow_checked and allow_approved are not both granted, the grid is not
                        // rebound and keeps its earlier contents.
                        criteria.mStartDate = DateTime.MinValue;
                        criteria.mEndDate = DateTime.MinValue;
                        if (allow_checked && allow_approved)
                        {
                            ultraGrid1.SetDataBinding(Bll.DeliveryReceiptsManager.GetList(criteria), null, true, true);
                            ultraGrid1.Refresh();
                        }
                    }
                    else if (mFromSalesBillingStatement == true)
                    {
                        criteria = new DeliveryReceiptsCriteria();
                        criteria.mForBs = mFromSalesBillingStatement;
                        criteria.mStartDate = DateTime.MinValue;
                        criteria.mEndDate = DateTime.MinValue;
                        if (allow_checked && allow_approved)
                        {
                            ultraGrid1.SetDataBinding(Bll.DeliveryReceiptsManager.GetList(criteria), null, true, true);
                            ultraGrid1.Refresh();
                        }
                    }

                    else
                    {
                        // The grants are tested in order. All five grants show the full list. A
                        // user with approve rights but missing any other grant sees only rows with
                        // mApprovedById 0. A user with check rights but no approve rights sees
                        // only rows with mCheckedById 0. Anyone else sees the full list.
                        if (allow_approved && allow_checked && allow_noted && allow_prepared && allow_received)
                        {
                            ultraGrid1.SetDataBinding(list, null, true, true); // set data binding
                            ultraGrid1.Refresh();
                        }
                        else if (allow_approved)
                        {
                            ultraGrid1.SetDataBinding(list.Where(x => x.mApprovedById == 0).ToList(), null, true, true);
                            ultraGrid1.Refresh();
                        }
                        else if (allow_checked)
                        {
                            ultraGrid1.SetDataBinding(list.Where(x => x.mCheckedById == 0).ToList(), null, true, true);
                            ultraGrid1.Refresh();
                        }
                        else
                        {
                            ultraGrid1.SetDataBinding(list, null, true, true);
                            ultraGrid1.Refresh();
                        }
                    }

                    // The labels are read from the first summary row only. The "Billed" button
                    // shows the summary's mOrdered value.
                    var summary = count.FirstOrDefault();

                    toolStripButton1.Text = string.Format("For Checking: {0}", summary.mForChecking);
                    toolStripButton3.Text = string.Format("For Approval: {0}", summary.mForApproval);
                    toolStripButton4.Text = string.Format("Approved: {0}", summary.mApproved);
                    toolStripButton6.Text = string.Format("Cancelled: {0}", summary.mCancelled);
                    toolStripButton7.Text = string.Format("Invoiced: {0}", summary.mInvoiced);
                    toolStripButton2.Text = string.Format("Billed: {0}", summary.mOrdered);
                    toolStripButton8.Text = string.Format("All: {0}", summary.mTotal);
                }));
                // This runs after Invoke returns, so the count reflects the grid as just rebound.
                UpdateRowCount(ultraGrid1.Rows.Count);
            });
        }

        /// <summary>
        /// Returns the id that Bll.DeliveryReceiptsManager.Save gives back, or 0 when validation
        /// fails. On failure the broken rules are shown in a modal ValidationListForm and the
        /// editor keeps its contents.
        /// </summary>
        private int SaveDeliveryReceipts()
        {
            var myDeliveryReceipts = new Vellaza.Solrenex.BusinessEntities.DeliveryReceipts();

            LoadDeliveryReceiptsFromFormControls(myDeliveryReceipts);

            if (myDeliveryReceipts.Validate())
            {
                int mId = Bll.DeliveryReceiptsManager.Save(myDeliveryReceipts);
                // The editor is reset and the grid reloaded only after a successful save, so the
                // new or changed receipt appears in the list.
                EndEditing();
                LoadDeliveryReceipts();
                return mId;
            }
            else
            {
                var validationListForm = new ValidationListForm();
                validationListForm.mBrokenRules = myDeliveryReceipts.BrokenRules;
                validationListForm.ShowDialog();
                return 0;
            }
        }

        private void LoadDeliveryReceiptsFromFormControls(Vellaza.Solrenex.BusinessEntities.DeliveryReceipts myDeliveryReceipts)
        {
            // int.Parse throws a FormatException on empty or non-numeric text, so Idlabel,
            // CustomerPOIdlabel, CheckedByIdlabel and ApprovedByIdlabel must always hold integer
            // text. EndEditing writes "0" into three of them.
            myDeliveryReceipts.mId = int.Parse(Idlabel.Text);
            myDeliveryReceipts.mNumber = TransactionNotextBox.Text;
            myDeliveryReceipts.mDate = dateTimePicker.Value.Date;
            myDeliveryReceipts.mDateReceived = DateReceiveddateTimePicker.Value.Date;
            myDeliveryReceipts.mCustomerPoId = int.Parse(CustomerPOIdlabel.Text);
            myDeliveryReceipts.mCustomerPONo = CustomerPOtextBox.Text;
            myDeliveryReceipts.mCustomerId = ControlUtil.UltraComboReturnValue(CustomerultraCombo);
            myDeliveryReceipts.mTerms = ControlUtil.TextBoxInt(TermstextBox);
            // TryParse lets a blank or non-numeric SO number fall back to 0 instead of throwing.
            myDeliveryReceipts.mSONo = int.TryParse(SONotextBox.Text, out int s_o) ? s_o : 0;
            myDeliveryReceipts.mDeliveredById = ControlUtil.UltraComboReturnValue(DeliveredByultraCombo);
            // The preparer is always the current session user, taken from the Pelnonix session, while
            // mUserId below comes from the Solrenex session.
            myDeliveryReceipts.mPreparedById = Vellaza.Pelnonix.Utilities.SessionUtil.mUser.mId;
            // The checked-by and approved-by ids are carried through from the hidden labels that
            // LoadFormControlsFromDeliveryReceipts filled. A receipt that has not been checked or
            // approved keeps 0 after EndEditing.
            myDeliveryReceipts.mCheckedById = int.Parse(CheckedByIdlabel.Text);
            myDeliveryReceipts.mApprovedById = int.Parse(ApprovedByIdlabel.Text);
            myDeliveryReceipts.mCustomerAddressesId = ControlUtil.UltraComboReturnValue(CustomerAddressultraCombo);
            myDeliveryReceipts.mRemarks = RemarksultraTextEditor.Text;
            myDeliveryReceipts.mPost = PostcheckBox.Checked;
            // The category is stored as the text of the chosen radio button. The load methods
            // compare it with "Item" and "Service", so these button texts must match those
            // literals for a saved receipt to reload with the right button selected.
            myDeliveryReceipts.mCategoryType = ItemradioButton.Checked ? ItemradioButton.Text : ServiceradioButton.Text;

            myDeliveryReceipts.mUserId = Vellaza.Solrenex.Utilities.SessionUtil.mUser.mId;

            // Load deliveryreceiptsdetail from grid to the collection.
            LoadDeliveryReceiptsDetailFromFormControls(myDeliveryReceipts);

            // Can be null, because EndEditing clears it and the methods here never assign a new
            // collection.
            myDeliveryReceipts.mDeletedDeliveryReceiptsDetailCollection = deleted_items;
        }

        private void LoadDeliveryReceiptsDetailFromFormControls(Vellaza.Solrenex.BusinessEntities.DeliveryReceipts myDeliveryReceipts)
        {
            var deliveryreceiptsdetailcollection = new DeliveryReceiptsDetailCollection();

            foreach (DataGridViewRow row in ItemsdataGridView.Rows)
            {
                // Each grid row must be bound to a DeliveryReceiptsDetail, as set up by the load
                // methods and EndEditing. The cast picks up any edits made in the grid.
                deliveryreceiptsdetailcollection.Add((DeliveryReceiptsDetail)row.DataBoundItem);
            }

            myDeliveryReceipts.mDeliveryReceiptsDetailCollection = deliveryreceiptsdetailcollection;
            Console.WriteLine(deliveryreceiptsdetailcollection);
        }

        private void LoadFormControlsFromDeliveryReceipts(Vellaza.Solrenex.BusinessEntities.DeliveryReceipts myDeliveryReceipts)
        {
            Idlabel.Text = myDeliveryReceipts.mId.ToString();
            TransactionNotextBox.Text = myDeliveryReceipts.mNumber.ToString();
            dateTimePicker.Value = myDeliveryReceipts.mDate;
            DateReceiveddateTimePicker.Value = myDeliveryReceipts.mDateReceived;
            CustomerPOIdlabel.Text = myDeliveryReceipts.mCustomerPoId.ToString();
            CustomerPOtextBox.Text = myDeliveryReceipts.mCustomerPONo.ToString();
            CustomerultraCombo.Value = myDeliveryReceipts.mCustomerId;
            TermstextBox.Text = myDeliveryReceipts.mTerms.ToString();
            SONotextBox.Text = myDeliveryReceipts.mSONo.ToString();
            DeliveredByultraCombo.Value = myDeliveryReceipts.mDeliveredById;
            PreparedBytextBox.Text = myDeliveryReceipts.mPreparedByName;
            CheckedByIdlabel.Text = myDeliveryReceipts.mCheckedById.ToString();
            CheckedBytextBox.Text = myDeliveryReceipts.mCheckedByName;
            ApprovedByIdlabel.Text = myDeliveryReceipts.mApprovedById.ToString();
            ApprovedBytextBox.Text = myDeliveryReceipts.mApprovedByName;
            CustomerAddressultraCombo.Value = myDeliveryReceipts.mCustomerAddressesId.ToString();
            RemarksultraTextEditor.Text = myDeliveryReceipts.mRemarks;
            PostcheckBox.Checked = myDeliveryReceipts.mPost;

            // The else binds to the innermost if. An address id above 0 ticks the box and an id of
            // 0 or below clears it. A null or non-numeric combo value leaves the box as it was.
            if (CustomerAddressultraCombo != null && CustomerAddressultraCombo.Value != null)
                if (int.TryParse(CustomerAddressultraCombo.Value.ToString(), out int s))
                    if (s > 0)
                        CustomerAddresscheckBox.Checked = true;
                    else
                        CustomerAddresscheckBox.Checked = false;

            // A category other than "Item" or "Service" leaves both radio buttons as they were.
            if (myDeliveryReceipts.mCategoryType == "Item")
            {
                ItemradioButton.Checked = true;
                ServiceradioButton.Checked = false;
            }
            else if (myDeliveryReceipts.mCategoryType == "Service")
            {
                ItemradioButton.Checked = false;
                ServiceradioButton.Checked = true;
            }
            LoadFormControlsFromDeliveryReceiptsDetail(myDeliveryReceipts);
        }

        private void LoadFormControlsFromDeliveryReceiptsDetail(Vellaza.Solrenex.BusinessEntities.DeliveryReceipts myDeliveryReceipts)
        {
            var deliveryreceiptsdetailcriteria = new DeliveryReceiptsDetailCriteria();
            deliveryreceiptsdetailcriteria.mDeliveryreceiptsId = myDeliveryReceipts.mId;

            var deliveryreceipts = new Bll.SortableBindingList<DeliveryReceiptsDetail>();
            // Detail rows are read fresh by receipt id instead of being taken from the entity.
            // Each amount is recomputed from quantity and price, so a row with 3 units at 12.50
            // shows 37.50 whatever amount was stored.
            foreach (DeliveryReceiptsDetail deliveryreceiptsdetail in Bll.DeliveryReceiptsDetailManager.GetList(deliveryreceiptsdetailcriteria))
            {
                deliveryreceiptsdetail.mAmount = deliveryreceiptsdetail.mQuantity * deliveryreceiptsdetail.mUnitPrice;
                deliveryreceipts.Add(deliveryreceiptsdetail);
            }
            ItemsdataGridView.AutoGenerateColumns = false;
            ItemsdataGridView.DataSource = deliveryreceipts;
            ItemsdataGridView.Refresh();
            // Called after the grid is bound, so it sees the newly loaded rows.
            CalculateTotalAmount();
        }
        //Pulling Data From Customer PO
        private void LoadFormControlsCustomerPO(Vellaza.Solrenex.BusinessEntities.CustomerPO myCustomerPO)
        {
            var customerpodetailcriteria = new CustomerPODetailCriteria();
            customerpodetailcriteria.mCustomerPOId = myCustomerPO.mId;

            var deliveryreceipts = new Bll.SortableBindingList<DeliveryReceiptsDetail>();

            foreach (CustomerPODetail customerpodetail in Bll.CustomerPODetailManager.GetList(customerpodetailcriteria))
            {
                // Each PO line is fetched again by id, and that copy supplies the values for the
                // new receipt line. The receipt line keeps the PO line's id in
                // mCustomerPODetailId.
                CustomerPODetail fetchedcustomerpodetail = Bll.CustomerPODetailManager.GetItem(customerpodetail.mId);

                var deliveryreceiptsdetail = new DeliveryReceiptsDetailCriteria();
                deliveryreceiptsdetail.mCustomerPODetailId = fetchedcustomerpodetail.mId;

                DeliveryReceiptsDetail invoicedetail = new DeliveryReceiptsDetail();
                invoicedetail.mCustomerPODetailId = customerpodetail.mId;
                invoicedetail.mProductId = fetchedcustomerpodetail.mProductId;
                invoicedetail.mProductName = fetchedcustomerpodetail.mProductName;
                invoicedetail.mCurrency = fetchedcustomerpodetail.mCurrency;
                invoicedetail.mUnitPrice = fetchedcustomerpodetail.mUnitPrice;
                invoicedetail.mQuantity = fetchedcustomerpodetail.mQuantity;
                invoicedetail.mUnitName = fetchedcustomerpodetail.mUnitName;
                // Unlike the saved-receipt load, the amount is copied from the PO line as it is
                // rather than recomputed.
                invoicedetail.mAmount = fetchedcustomerpodetail.mAmount;
                invoicedetail.mRemarks = fetchedcustomerpodetail.mRemarks;

                deliveryreceipts.Add(invoicedetail);
            }
            // Only header fields that exist on the PO are overwritten. Idlabel and the checked and
            // approved ids stay as they were, and the receipt date is replaced by the PO date.
            CustomerultraCombo.Value = myCustomerPO.mCustomerId;
            CustomerPOtextBox.Text = myCustomerPO.mNumber.ToString();
            dateTimePicker.Value = myCustomerPO.mDate;
            TermstextBox.Text = myCustomerPO.mTerms.ToString();
            RemarksultraTextEditor.Text = myCustomerPO.mRemarks;

            if (myCustomerPO.mCategoryType == "Item")
            {
                ItemradioButton.Checked = true;
                ServiceradioButton.Checked = false;
            }
            else if (myCustomerPO.mCategoryType == "Service")
            {
                ItemradioButton.Checked = false;
                ServiceradioButton.Checked = true;
            }
            ItemsdataGridView.AutoGenerateColumns = false;
            // The grid's previous rows are replaced by the PO lines, not merged with them.
            ItemsdataGridView.DataSource = deliveryreceipts;
            CalculateTotalAmount();
        }

        #endregion Load and Save
        #region Other Events

        private void EndEditing()
        {
            // Clears and hides the editor panel and restores defaults. It runs both after a save
            // and before a new record, so both start from the same state.
            ControlUtil.ClearConent(splitContainer1.Panel2);
            ControlUtil.HidePanel(splitContainer1);
            ControlUtil.DisableControlContent(splitContainer1.Panel2, false);
            // "0" is written back so the int.Parse calls in LoadDeliveryReceiptsFromFormControls
            // succeed on the next save.
            Idlabel.Text = "0";
            TotalAmountlabel.Text = "0";
            ApprovedByIdlabel.Text = "0";
            CheckedByIdlabel.Text = "0";
            // A new receipt shows the current session user as preparer and is ticked as posted by
            // default.
            PreparedBytextBox.Text = Vellaza.Pelnonix.Utilities.SessionUtil.mUser.mUserFullName;
            PostcheckBox.Checked = true;
            ItemsdataGridView.AutoGenerateColumns = false;
            // An empty bound list keeps the detail grid bound to DeliveryReceiptsDetail objects,
            // which the save-side cast expects.
            ItemsdataGridView.DataSource = new Bll.SortableBindingList<DeliveryReceiptsDetail>();
            ItemsdataGridView.Refresh();

            deleted_items = null;
        }

        private void BrowseCustomerPO_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Attached to the closing of a CustomerPO browse form. Closing without a selection
            // leaves mCustomerPO null, and the editor is left unchanged.
            var browseForm = (CustomerPO.Default)sender;
            if (browseForm.mCustomerPO == null)
                return;

            Vellaza.Solrenex.BusinessEntities.CustomerPO myCustomerPO = browseForm.mCustomerPO;

            // The checked test comes first, so a PO that is neither checked nor posted reports
            // only that it is not checked. Nothing is loaded in either failure case.
            if (myCustomerPO.mCheckedById == 0)
            {
                MessageUtil.RecordNotChecked();
            }
            else if (myCustomerPO.mPost == false)
            {
                MessageUtil.RecordNotPosted();
            }
            else
            {
                // The PO id label is set before the lines are copied. Saving then stores this link
                // in mCustomerPoId.
                CustomerPOIdlabel.Text = browseForm.mCustomerPO.mId.ToString();
                LoadFormControlsCustomerPO(myCustomerPO);
            }
        }

        #endregion Other Events

        #region ICRUD

        public void NewRecord()
        {
            // Without insert rights, only a message is shown and the editor is left as it was.
            if (!allow_insert)
                MessageUtil.NotAllowedInsertAccess();
            else
            {
                EndEditing();
                ControlUtil.ExpandPanel(splitContainer1);
                // The default date comes from Bll.AuditManager.GetDateToday rather than the local
                // clock, with the time removed.
                dateTimePicker.Value = Bll.AuditManager.GetDateToday().Date;
            }
        }
        #endregion ICRUD
    }
}
