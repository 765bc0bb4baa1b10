/*
 * Implements a Windows Forms editor for canvass records: a grid of canvass headers and a
 * collapsible panel that edits one record with its item lines and supplier quotes. LoadCanvass
 * fills the header grid according to the date filter or the purchase request and purchase order
 * modes, and refreshes the status counters on the toolbar. SaveCanvass copies the panel's
 * controls, labels and both detail grids into a new Canvass entity, validates it, saves it, then
 * resets the panel and reloads the grid. LoadFormControlsFromCanvass does the reverse for a stored
 * record, and EndEditing clears the panel and the pending deletion lists between records.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Vellaza.Solrenex.Utilities;
using Vellaza.Pelnonix.PluginInterface;
using Vellaza.Solrenex.Controls;
using Vellaza.Solrenex.Bll;
using Vellaza.Solrenex.BusinessEntities;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using Vellaza.Solrenex.Dal;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;

namespace Vellaza.Solrenex.Procurement.Canvass
{
    public partial class Default : Form, ICRUD, IComboSelection, IRowCountUpdater,IPermissionProvider
    {
        public Default()
        {
            InitializeComponent();
        }

        public Vellaza.Pelnonix.PluginInterface.IPluginHost PluginHost
        {
            get;
            set;
        }

        public Vellaza.Pelnonix.PluginInterface.IPlugin Plugin
        {
            get;
            set;
        }
        /// <summary>
        /// Permission flags for the form's actions; NewRecord refuses to start a record unless
        /// allow_insert is true.
        /// </summary>
        bool allow_select, allow_insert, allow_update, allow_delete,allow_print, allow_approved, 
            allow_checked, allow_noted, allow_prepared, allow_received;

        /// <summary>
        /// Item lines removed from the current record; handed to the entity on save and reset to
        /// null by EndEditing.
        /// </summary>
        private CanvassDetailCollection deleted_items;
        /// <summary>
        /// Supplier quotes removed from the current record; on save they are attached as deletions
        /// and also pruned from each item line's own supplier collection.
        /// </summary>
        private CanvassDetailSupplierCollection deleted_canvass_items;
        private int lastrecordId;
        private TextBox clickedTextBox;
        /// <summary>
        /// Source id copied into mCanvassFromRSMId on save; EndEditing resets it to 0 and loading a
        /// record sets it from that record.
        /// </summary>
        private int selectedRsmId;
        private Form popupForm;
        /// <summary>
        /// Supplier quotes of the loaded canvass, built from their own GetList call rather than
        /// from the supplier grid's list.
        /// </summary>
        private SortableBindingList<CanvassDetailSupplier> allSuppliers;
        /// <summary>
        /// Static, so its value is shared by every instance of this form.
        /// </summary>
        public static string newItemForProduct;
        private bool isValidationFailed = false;
        /// <summary>
        /// Quantity given to the item line that LoadFormControlsFromSearchMaterials adds; that
        /// method does not set it itself.
        /// </summary>
        private decimal quantity = 0;

        private SplitContainer splitContainer1;
        private UltraGrid ultraGrid1;
        private Panel panel1;
        private Panel panel2;
        private Panel panel11;
        private Label label3;
        private Label Idlabel;
        private Panel buttonpanel;
        private Vellaza.Solrenex.Controls.CollapsePanelControl collapsePanelControl1;
        private Label label1;
        private CheckBox PostcheckBox;
        private Vellaza.Pelnonix.Utilities.CustomControls.CustomButton searchbutton;
        private DateTimePicker EnddateTimePicker;
        private DateTimePicker StartdateTimePicker;
        private Panel panel6;
        private Label label15;
        private Label label14;
        private Label label13;
        private Label label17;
        private RadioButton DatePreparedradioButton;
        private Label label8;
        private Label label7;
        private Label label4;
        private Panel panel3;
        private Label label6;
        private Vellaza.Solrenex.Controls.SearchProductUserControl searchProductUserControl1;
        private DataGridView ItemsdataGridView;
        private Label label2;
        private Label label10;
        private Label label5;
        private RadioButton DateNeededradioButton;
        private DataGridViewImageColumn dataGridViewImageColumn1;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem addSuppliersCanvassToolStripMenuItem;
        private DataGridView SupplierdataGridView;
        private DataGridViewImageColumn dataGridViewImageColumn2;
        public Label ApprovedByIdlabel;
        private UltraCombo RequestedByultraCombo;
        public TextBox ApprovedBytextBox;
        private DateTimePicker DateNeededdateTimePicker;
        private UltraCombo DepartmentultraCombo;
        private DateTimePicker DatePrepareddateTimePicker;
        private TextBox TransactionNotextBox;
        public Vellaza.Solrenex.Controls.ExpandPanelControl expandPanelControl1;
        private PictureBox ApprovedpictureBox;
        private Label label18;
        private TextBox PreparedBytextBox;
        private PictureBox CheckedpictureBox;
        public TextBox CheckedBytextBox;
        private Label label16;
        public Label CheckedByIdlabel;
        private Label label9;
        private Label label11;
        private Label label12;
        private UltraCombo ProjectDescriptionultraCombo;
        private UltraCombo ProjectPhaseultraCombo;
        private UltraCombo ProjectultraCombo;
        public Panel data_panel;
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
        private RadioButton forCheckingradioButton;
        private RadioButton forCanvassingradioButton;
        public ToolStrip toolStrip1;
        private TextBox poPaymentTermstextBox;
        private Label label20;
        private CheckBox EditcheckBox;
        private Label purchaseRequestIdlabel;
        public Vellaza.Pelnonix.Utilities.CustomControls.CustomButton PrBrowsecustomButton;
        private TextBox purchaseRequestNotextBox;
        private Label label21;
        private DataGridViewImageColumn mDeleteCanvass;
        private DataGridViewTextBoxColumn mSupplierName;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn mSupplierQuantity;
        private DataGridViewTextBoxColumn mPrice;
        private DataGridViewTextBoxColumn mCurrencyName;
        private DataGridViewTextBoxColumn mAmount;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private DataGridViewCheckBoxColumn mSupplierSelected;
        private ToolStripButton toolStripButton2;
        private ToolStripSeparator toolStripSeparator2;
        private DataGridViewImageColumn mDelete;
        private DataGridViewTextBoxColumn mId;
        private DataGridViewTextBoxColumn mCanvassDetailRSMId;
        private DataGridViewTextBoxColumn mQuantity;
        private DataGridViewComboBoxColumn mUnitId;
        private DataGridViewComboBoxColumn mCurrencyId;
        private DataGridViewTextBoxColumn mProductName;
        private DataGridViewTextBoxColumn mRemarks;
        private DataGridViewTextBoxColumn mProductId;
        private DataGridViewImageColumn AddSupplier;
        private Panel panel4;
        private Label label19;
        public Vellaza.Solrenex.Controls.ICRUDButton icrudButton1;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Id of the canvass on the grid's active row, or 0 when no row is active or the row has no
        /// list object.
        /// </summary>
        int _mId
        {
            get
            {
                if (ultraGrid1.ActiveRow == null || ((Vellaza.Solrenex.BusinessEntities.Canvass)ultraGrid1.ActiveRow.ListObject) == null)
                {
                    return 0;
                }
                return ((Vellaza.Solrenex.BusinessEntities.Canvass)ultraGrid1.ActiveRow.ListObject).mId;
            }
        }

        public event EventHandler<PermissionChangedEventArgs> PermissionsChanged;

        public bool mICRUDToServerSearchMaterials
        {
            get;
            set;
        }

        public bool mICRUDToServerNotification
        {
            get;
            set;
        }

        public int mICRUDToServerTransactionIdNotification
        {
            get;
            set;
        }

        public string mProductEntryFromSearchMaterials
        {
            get;
            set;
        }

        public bool mFromPurchaseRequest
        {
            get;
            set;
        }

        public bool mFromPurchaseOrder
        {
            get;
            set;
        }

        public Vellaza.Solrenex.BusinessEntities.Canvass mCanvass
        {
            get;
            set;
        }

        #region Methods

        /// <summary>
        /// Runs under the loading form, but the whole query-and-bind block is passed to Invoke
        /// because it reads filter controls and rebinds the grid, which must happen on the UI
        /// thread.
        /// </summary>
        private void LoadCanvass()
        {
            Pelnonix.Utilities.FetchData_LoadingUtil.LoadDataWithLoadingForm(new Action(() =>
            {
                CanvassCriteria criteria = null;
                Invoke(new Action(() =>
                {
                    criteria = new CanvassCriteria();
                    // The date range applies only when both pickers are checked; the radio button
                    // chooses whether it filters by date prepared or date needed.
                    if (StartdateTimePicker.Checked && EnddateTimePicker.Checked)
                    {
                        if (DatePreparedradioButton.Checked)
                        {
                            criteria.mStartDatePrepared = StartdateTimePicker.Value.Date;
                            criteria.mEndDatePrepared = EnddateTimePicker.Value.Date;
                        }
                        else
                        {
                            criteria.mStartDateNeeded = StartdateTimePicker.Value.Date;
                            criteria.mEndDateNeeded = EnddateTimePicker.Value.Date;
                        }
                    }
                    criteria.mUserId = 0;
                    // Three queries share this date-filtered criteria. The status counters
                    // therefore follow the date range even in purchase request or purchase order
                    // mode, where the grid itself ignores the dates.
                    CanvassCollection cc = CanvassManager.GetList(criteria);
                    // The purchase request and purchase order branches both use this id set to
                    // exclude canvasses already processed.
                    var processedIds = CanvassDB.GetProcessedInPRIds();
                    CanvassCollection transactioncount = CanvassDB.GetTransactionCount(criteria);

                    #region From Purchase Request
                    if (mFromPurchaseRequest)
                    {
                        // A fresh criteria drops the date filter, so every canvass marked for
                        // purchase requests is queried regardless of the pickers.
                        criteria = new CanvassCriteria();
                        criteria.mForPr = mFromPurchaseRequest;
                        criteria.mStartDatePrepared = null;
                        criteria.mEndDatePrepared = null;

                        // Only approved (mApprovedById above 0), not yet processed and not
                        // cancelled canvasses are offered. For example, an approved canvass whose
                        // id is in processedIds is hidden.
                        ultraGrid1.SetDataBinding(CanvassManager.GetList(criteria).Where(x => x.mApprovedById > 0 && !processedIds.Contains(x.mId) && string.IsNullOrEmpty(x.mCancelledBy)).ToList(), null, true, true);
                        ultraGrid1.Refresh();
                    }
                    #endregion
                    #region From Purchase Order
                    else if (mFromPurchaseOrder)
                    {
                        criteria = new CanvassCriteria();
                        criteria.mForPo = mFromPurchaseOrder;
                        criteria.mStartDatePrepared = null;
                        criteria.mEndDatePrepared = null;

                        ultraGrid1.SetDataBinding(CanvassManager.GetList(criteria).Where(x => x.mApprovedById > 0 && !processedIds.Contains(x.mId) && string.IsNullOrEmpty(x.mCancelledBy)).ToList(), null, true, true);
                        ultraGrid1.Refresh();
                    }
                    #endregion
                    else
                    {
                        // Normal mode shows the date-filtered list fetched above.
                        ultraGrid1.SetDataBinding(cc, null, true, true);
                        ultraGrid1.Refresh();
                    }
                    // The counters come from the first row of the count query; each toolbar button
                    // shows one status total.
                    Vellaza.Solrenex.BusinessEntities.Canvass ca = transactioncount.FirstOrDefault();
                    toolStripButton2.Text = string.Format("For Canvassing: {0}", ca.mForCanvassing);
                    toolStripButton1.Text = string.Format("For Checking: {0}", ca.mForChecking);
                    toolStripButton3.Text = string.Format("For Approval: {0}", ca.mForApproval);
                    toolStripButton4.Text = string.Format("Approved: {0}", ca.mApproved);
                    toolStripButton6.Text = string.Format("Cancelled: {0}", ca.mCancelled);
                    toolStripButton7.Text = string.Format("Requested: {0}", ca.mRequested);
                    toolStripButton8.Text = string.Format("All: {0}", ca.mTotal);
                }));
                // Runs after the invoked block returns, so the count reflects the binding just
                // set.
                UpdateRowCount(ultraGrid1.Rows.Count);
            }));
        }

        /// <summary>
        /// Returns the value from CanvassManager.Save on success, or 0 when validation fails. In
        /// that case the broken rules are shown in a modal list and the panel keeps its contents so
        /// the user can correct them.
        /// </summary>
        private int SaveCanvass()
        {
            Vellaza.Solrenex.BusinessEntities.Canvass canvass = new Vellaza.Solrenex.BusinessEntities.Canvass();
            LoadCanvassFromFormControls(canvass);
            if (canvass.Validate() == true)
            {
                int num = CanvassManager.Save(canvass);
                // The panel is reset before the grid reloads, so the saved record is not left open
                // for editing.
                EndEditing();
                LoadCanvass();
                return num;
            }
            else
            {
                Vellaza.Solrenex.Utilities.ValidationListForm f = new Vellaza.Solrenex.Utilities.ValidationListForm();
                f.mBrokenRules = canvass.BrokenRules;
                f.ShowDialog();
                return 0;
            }
        }

        /// <summary>
        /// The id labels must hold integer text, because Int32.Parse throws on anything else.
        /// EndEditing sets Idlabel to "0", so a new record is saved with id 0.
        /// </summary>
        private void LoadCanvassFromFormControls(Vellaza.Solrenex.BusinessEntities.Canvass myCanvass)
        {
            myCanvass.mNumber = TransactionNotextBox.Text;
            myCanvass.mId = Int32.Parse(Idlabel.Text);
            myCanvass.mCanvassFromRSMId = selectedRsmId;
            myCanvass.mDateNeeded = DateNeededdateTimePicker.Value.Date;
            myCanvass.mDatePrepared = DatePrepareddateTimePicker.Value.Date;
            myCanvass.mDepartmentId = ControlUtil.UltraComboReturnValue(DepartmentultraCombo);
            myCanvass.mRequestedById = ControlUtil.UltraComboReturnValue(RequestedByultraCombo);
            // Prepared-by is always the current session user, not the preparer shown for a loaded
            // record.
            myCanvass.mPreparedById = SessionUtil.mUser.mId;
            myCanvass.mApprovedById = Int32.Parse(ApprovedByIdlabel.Text);
            myCanvass.mCheckedById = Int32.Parse(CheckedByIdlabel.Text);
            myCanvass.mPost = PostcheckBox.Checked;
            myCanvass.mUserId = Pelnonix.Utilities.SessionUtil.mUser.mId;
            myCanvass.mProjectId = ControlUtil.UltraComboReturnValue(ProjectultraCombo);
            myCanvass.mProjectPhaseId = ControlUtil.UltraComboReturnValue(ProjectPhaseultraCombo);
            myCanvass.mProjectDescriptionId = ControlUtil.UltraComboReturnValue(ProjectDescriptionultraCombo);
            // Any state other than the For Canvassing radio being checked saves the For Checking
            // text.
            myCanvass.mStatus = (forCanvassingradioButton.Checked)?forCanvassingradioButton.Text:forCheckingradioButton.Text;
            myCanvass.mPaymentTerms = poPaymentTermstextBox.Text;
            myCanvass.mPurchaseRequestId = Int32.Parse(purchaseRequestIdlabel.Text);

            // Detail lines are gathered first, so deleted supplier quotes are pruned from them
            // before the deletion lists are attached; the lists may be null after EndEditing.
            LoadCanvassDetailFromFormControls(myCanvass);
            myCanvass.mDeletedCanvassDetailCollection = deleted_items;

            LoadCanvassDetailSupplierFromFormControls(myCanvass);
            myCanvass.mDeletedCanvassDetailSupplierCollection = deleted_canvass_items;
        }

        /// <summary>
        /// Every row of the items grid becomes a detail in the new collection, and each is the same
        /// bound object the grid holds.
        /// </summary>
        private void LoadCanvassDetailFromFormControls(Vellaza.Solrenex.BusinessEntities.Canvass myCanvass)
        {
            CanvassDetailCollection ciCol = new CanvassDetailCollection();
            foreach (DataGridViewRow row in ItemsdataGridView.Rows)
            {
                CanvassDetail ci = (CanvassDetail)row.DataBoundItem;
                if (ci.mCanvassDetailSupplierCollection != null)
                {
                   if (deleted_canvass_items != null)
                   {
                       foreach (CanvassDetailSupplier deletedCanvass in deleted_canvass_items)
                       {
                           // Matches with ==, so a quote is removed from a line's nested
                           // collection only when it is that same entry. For example, if quote S
                           // was deleted and line D holds S, D is saved without S.
                           if (ci.mCanvassDetailSupplierCollection.Where(x => x == deletedCanvass).Count() > 0)
                           {
                               ci.mCanvassDetailSupplierCollection.Remove(deletedCanvass);
                           }
                       }
                   }
                }
                
                ciCol.Add(ci);
            }
            myCanvass.mCanvassDetailCollection = ciCol;
        }

        /// <summary>
        /// Only supplier rows whose mId is non-zero go into the header-level supplier collection;
        /// rows with mId 0 are left out here.
        /// </summary>
        private void LoadCanvassDetailSupplierFromFormControls(Vellaza.Solrenex.BusinessEntities.Canvass myCanvass)
        {
            CanvassDetailSupplierCollection cscol = new CanvassDetailSupplierCollection();
            foreach (DataGridViewRow row in SupplierdataGridView.Rows)
            {
                CanvassDetailSupplier ci = (CanvassDetailSupplier)row.DataBoundItem;
                if (ci.mId != 0)
                {
                    cscol.Add(ci);
                }
               
            }
            myCanvass.mCanvassDetailSupplierCollection = cscol;
        }

        private void LoadFormControlsFromCanvass(Vellaza.Solrenex.BusinessEntities.Canvass myCanvass)
        {
            // The sign control is shown only for records that already have an approver.
            if (myCanvass.mApprovedById > 0)
                icrudButton1.mSignVisible = true;
            else
                icrudButton1.mSignVisible = false ;

            selectedRsmId = myCanvass.mCanvassFromRSMId;
            Idlabel.Text = myCanvass.mId.ToString();

            TransactionNotextBox.Text = myCanvass.mNumber;
            DatePrepareddateTimePicker.Value = myCanvass.mDatePrepared;
            DateNeededdateTimePicker.Value = myCanvass.mDateNeeded;

            DepartmentultraCombo.Value = myCanvass.mDepartmentId;

            RequestedByultraCombo.Value = myCanvass.mRequestedById;

            PreparedBytextBox.Text = myCanvass.mPreparedByName;
            ApprovedByIdlabel.Text = myCanvass.mApprovedById.ToString();
            ApprovedBytextBox.Text = myCanvass.mApprovedByName;
            CheckedByIdlabel.Text = myCanvass.mCheckedById.ToString();
            CheckedBytextBox.Text = myCanvass.mCheckedByName;
            PostcheckBox.Checked = myCanvass.mPost;
            ProjectultraCombo.Value = myCanvass.mProjectId;
            ProjectPhaseultraCombo.Value = myCanvass.mProjectPhaseId;
            ProjectDescriptionultraCombo.Value = myCanvass.mProjectDescriptionId;

            // The status text must match a radio label exactly; any other value leaves both radios
            // as they were.
            if (myCanvass.mStatus == "For Canvassing")
            {
                forCanvassingradioButton.Checked = true;
                forCheckingradioButton.Checked = false;
            }
            else if (myCanvass.mStatus == "For Checking")
            {
                forCanvassingradioButton.Checked = false;
                forCheckingradioButton.Checked = true;
            }

            poPaymentTermstextBox.Text = myCanvass.mPaymentTerms;
            purchaseRequestIdlabel.Text = myCanvass.mPurchaseRequestId.ToString();
            purchaseRequestNotextBox.Text = myCanvass.mPurchaseRequestNo;
           
            // Both detail grids are re-queried by the canvass id rather than taken from the entity
            // passed in.
            LoadFormControlsFromCanvassDetail(myCanvass);
            LoadFormControlsFromCanvassDetailSupplier(myCanvass);
        }

        private void LoadFormControlsFromCanvassDetail(Vellaza.Solrenex.BusinessEntities.Canvass myCanvass)
        {
            CanvassDetailCriteria critera = new CanvassDetailCriteria();
            critera.mCanvassId = myCanvass.mId;
            ItemsdataGridView.AutoGenerateColumns = false;
            // Bound as a SortableBindingList, which LoadFormControlsFromSearchMaterials relies on
            // when it casts DataSource to add a line.
            ItemsdataGridView.DataSource =  new SortableBindingList<CanvassDetail>(CanvassDetailManager.GetList(critera));
            ItemsdataGridView.Refresh();
        }

        private void LoadFormControlsFromCanvassDetailSupplier(Vellaza.Solrenex.BusinessEntities.Canvass myCanvass)
        {
            CanvassDetailSupplierCriteria critera = new CanvassDetailSupplierCriteria();
            critera.mCanvassId = myCanvass.mId;
            SupplierdataGridView.AutoGenerateColumns = false;
            SupplierdataGridView.DataSource= new SortableBindingList<CanvassDetailSupplier>(CanvassDetailSupplierManager.GetList(critera));
            SupplierdataGridView.Refresh();

            allSuppliers = new SortableBindingList<CanvassDetailSupplier>(CanvassDetailSupplierManager.GetList(critera));
        } 

        /// <summary>
        /// Resets the panel to a blank new record. Id "0" and empty grids prepare the next save,
        /// and clearing both deletion lists keeps deletions from one record out of the next.
        /// </summary>
        private void EndEditing()
        {
            // clear
            ControlUtil.ClearConent(splitContainer1.Panel2);

            // hide
            ControlUtil.HidePanel(splitContainer1);

            // disable
            ControlUtil.DisableControlContent(splitContainer1.Panel2, false);

            // reset
            Idlabel.Text = "0";
            selectedRsmId = 0;
            // Prepared-by shows the current user, matching the id that LoadCanvassFromFormControls
            // saves.
            PreparedBytextBox.Text = Pelnonix.Utilities.SessionUtil.mUser.mUserFullName;
            ItemsdataGridView.AutoGenerateColumns = false;
            ItemsdataGridView.DataSource = new SortableBindingList<CanvassDetail>();
            ItemsdataGridView.Refresh();
            deleted_items = null;

            SupplierdataGridView.AutoGenerateColumns = false;
            SupplierdataGridView.DataSource = new SortableBindingList<CanvassDetailSupplier>();
            SupplierdataGridView.Refresh();
            deleted_canvass_items = null;


            icrudButton1.mSignVisible = false;
        }


        /// <summary>
        /// Adds an item line for a product typed as free text from the materials search. The line
        /// has product id 0, unit id 0 and the currency of the first company record; First throws
        /// if there are no company records.
        /// </summary>
        public void LoadFormControlsFromSearchMaterials(string entryProductSearchMaterials)
        {

            ItemsdataGridView.Refresh();
            QuantityForm f = new QuantityForm();
            // mAccept starts true and is read back after the modal dialog closes to decide whether
            // to add the line.
            f.mAccept = true;
            f.FormClosing += new FormClosingEventHandler(QtyForm_FormClosing);
            f.ShowDialog();

            if (f.mAccept == true)
            {
                // Items are appended to the grid's bound list, so it must already hold a
                // SortableBindingList<CanvassDetail>, as EndEditing and record loading both
                // ensure.
                SortableBindingList<CanvassDetail> ci_col = (SortableBindingList<CanvassDetail>)ItemsdataGridView.DataSource;

                CanvassDetail ci = new CanvassDetail()
                {
                    mQuantity = quantity,
                    mUnitId = 0,
                    mCurrencyId = Pelnonix.Bll.CompanyNamesManager.GetList().First().mCurrencyId,
                    mProductId = 0,
                    mProductName = entryProductSearchMaterials,
                };
                ci_col.Add(ci);
                ItemsdataGridView.Refresh();
            }
        }

        #region Crud Methods
        /// <summary>
        /// Starts a new canvass. It stops with a message when insert access is missing, otherwise
        /// it clears the panel, expands it and defaults the prepared date to AuditManager's date
        /// for today.
        /// </summary>
        public void NewRecord()
        {
            if (!allow_insert)
            {
                MessageUtil.NotAllowedInsertAccess();
                return;
            }
            EndEditing();
            ControlUtil.ExpandPanel(splitContainer1);
            DatePrepareddateTimePicker.Focus();
            DatePrepareddateTimePicker.Value = AuditManager.GetDateToday();
        }

        #endregion

        #endregion
    }
}
