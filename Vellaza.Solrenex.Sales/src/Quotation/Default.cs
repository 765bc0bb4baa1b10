/*
 * Drives a Windows Forms screen for sales quotations, with a list grid and an editor panel held in
 * a split container. LoadSalesQuotation fills the list and the status counters for an optional
 * date range. LoadFormControlsFromSalesQuotation puts one quotation into the editor and binds its
 * item lines and attachments. SaveRecords checks the editor and hands off to SaveSalesQuotation,
 * which copies the controls into a new entity, saves it, resets the editor through EndEditing and
 * reloads the list. Idlabel carries the record id shared by these steps: 0 marks a new quotation
 * and a positive value an existing one. DeleteRecords marks a quotation cancelled and saves it
 * rather than removing it.
 */
using System;
using System.Data;
using System.Threading;
using System.Linq;
using System.Windows.Forms;
using Vellaza.Solrenex.Validation;
using Vellaza.Solrenex.Utilities;
using Vellaza.Solrenex.Bll;
using Vellaza.Solrenex.Dal;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Controls;
using Vellaza.Pelnonix.Utilities;
using Vellaza.Pelnonix.Dal;
using Vellaza.Pelnonix.PluginInterface;
using Infragistics.Win.UltraWinGrid;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Bll;
using AuditManager = Vellaza.Solrenex.Bll.AuditManager;
using ControlUtil = Vellaza.Solrenex.Utilities.ControlUtil;
using SessionUtil = Vellaza.Pelnonix.Utilities.SessionUtil;
using ThemeUtil = Vellaza.Solrenex.Utilities.ThemeUtil;

namespace Vellaza.Solrenex.Sales.Quotation
{
    public partial class Default : Form, ICRUD, IComboSelection, IRowCountUpdater
    {
        #region Declaration

        #region Events
        public Default()
        {
            InitializeComponent();
        }
        #endregion

        #region Properties
        public IPluginHost PluginHost { get; set; }
        public IPlugin Plugin { get; set; }
        /// <summary>
        /// Id of the quotation bound to the grid's active row, or 0 when there is no active row or
        /// it has no bound object. DeleteRecords uses it to pick the record to cancel.
        /// </summary>
        int _mId
        {
            get
            {
                if (ultraGrid1.ActiveRow == null || ultraGrid1.ActiveRow.ListObject == null) return 0;
                else return (ultraGrid1.ActiveRow.ListObject as Vellaza.Solrenex.BusinessEntities.SalesQuotation).mId;
            }
        }
        private int fileAttachedId { get; set; }
        private byte[] fileAttached { get; set; }
        private string filename { get; set; }
        private String extension_name { get; set; }
        public bool mFromDeliveryReceipts { get; set; }
        public Vellaza.Solrenex.BusinessEntities.SalesQuotation mSalesQuotation { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// Permission flags that gate the record actions. Each starts false, so every gated action
        /// is refused with a message until its flag is set to true.
        /// </summary>
        bool allow_select = false, allow_insert = false, allow_update = false, allow_delete = false, allow_print = false, allow_approved = false;
        bool allow_checked = false, allow_noted = false, allow_prepared = false, allow_received = false;
        #endregion

        /// <summary>
        /// Item lines the user removed from the editor. They are passed to the save with the
        /// quotation and set back to null by EndEditing, so a new edit starts with none pending.
        /// </summary>
        SalesQuotationDetailCollection deleted_items;
        /// <summary>
        /// Attachments the user removed, handled like deleted_items: sent with the save and cleared
        /// to null by EndEditing.
        /// </summary>
        AttachedFilesCollection deleted_attached_files;
        int lastrecordId;
        LoadingGIFForm loadingForm;
        CancellationTokenSource cancellationTokenSource;

        private System.ComponentModel.IContainer components = null;
        private SplitContainer splitContainer1;
        private Panel panel1;
        private Panel panel2;
        private Panel panel11;
        private Label label18;
        private Label label3;
        private Label Idlabel;
        private CollapsePanelControl collapsePanelControl1;
        private TextBox SalesQuotationNotextBox;
        private Label label1;
        private CheckBox PostcheckBox;
        private Panel panel4;
        private Vellaza.Pelnonix.Utilities.CustomControls.CustomButton searchbutton;
        private DateTimePicker dateTimePicker2;
        private DateTimePicker dateTimePicker1;
        private Panel panel6;
        private Label label14;
        private Label label13;
        private Label label17;
        private DateTimePicker dateTimePicker;
        private Label label8;
        private Label label4;
        private Panel panel3;
        private Label label6;
        private DataGridView ItemsdataGridView;
        private Label label10;
        private TextBox t;
        private SearchProductUserControl searchProductUserControl1;
        public ExpandPanelControl expandPanelControl1;
        public UltraGrid ultraGrid1;
        private TableLayoutPanel tableLayoutPanel1;
        private Label label15;
        private Label TotalAmountlabel;
        private TextBox PreparedBytextBox;
        private Panel panel7;
        private Panel panel9;
        private Label label12;
        private Panel notepanel;
        private Label label24;
        private Label label5;
        private DateTimePicker ExpirydateTimePicker;
        private Label label19;
        private TextBox TechnologiestextBox;
        private Label label16;
        private TextBox ScopetextBox;
        private UltraCombo CurrencyultraCombo;
        private Label label2;
        private CheckBox WithQuotecheckBox;
        private Vellaza.Pelnonix.Utilities.CustomControls.CustomButton Viewbutton;
        private Label label9;
        private Label MailViewerlabel;
        private DataGridView AttachmentdataGridView;
        private Label label20;
        private UltraCombo StatusultraCombo;
        private DataGridViewTextBoxColumn mId;
        private DataGridViewImageColumn mRemove;
        private DataGridViewTextBoxColumn mFileName;
        private DataGridViewTextBoxColumn mFileType;
        private DataGridViewTextBoxColumn mFileAttached;
        private Label label11;
        private TextBox SubjecttextBox;
        private Label label21;
        private Label label22;
        private RadioButton ExclusiveradioButton;
        private RadioButton InclusiveradioButton;
        private UltraCombo CustomerultraCombo;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButton1;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolStripButton3;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton toolStripButton4;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton toolStripButton6;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripButton toolStripButton8;
        private ToolStripButton refreshtoolStripButton;
        public ICRUDButton icrudButton1;
        private TextBox RemarkstextBox;
        private Label label7;
        private LinkLabel clearAttachmentlinkLabel;
        private Label label23;
        private Label label25;
        private Label label26;
        private Label label27;
        private CheckBox emailCollapsecheckBox;
        private DataGridViewImageColumn mDelete;
        private DataGridViewTextBoxColumn mProductName;
        private DataGridViewTextBoxColumn mQuantity;
        private DataGridViewTextBoxColumn mPrice;
        private DataGridViewTextBoxColumn mDiscount;
        private DataGridViewTextBoxColumn mAmount;
        private DataGridViewTextBoxColumn mRemarks;

        #endregion

        #region Functions

        /// <summary>
        /// Reloads the list grid and the counter buttons. The work runs through
        /// FetchData_LoadingUtil.LoadDataWithLoadingForm, and the part that touches controls is
        /// marshalled to the UI thread with Invoke.
        /// </summary>
        void LoadSalesQuotation()
        {
            FetchData_LoadingUtil.LoadDataWithLoadingForm(new Action(() =>
            {
                SalesQuotationCriteria criteria = null;
                // The criteria are built inside Invoke because they read the date pickers, and the
                // grid is bound there because it is a UI control.
                Invoke(new Action(() =>
                {
                    criteria = new SalesQuotationCriteria();
                    // The date range is applied only when both pickers are checked. If only one is
                    // checked, the criteria carry no dates and the whole list is fetched. For
                    // example, with both checked at 1 March and 31 March, mStartDate and mEndDate
                    // become those days at midnight.
                    if (dateTimePicker1.Checked && dateTimePicker2.Checked)
                    {
                        criteria.mStartDate = dateTimePicker1.Value.Date;
                        criteria.mEndDate = dateTimePicker2.Value.Date;
                    }

                    ultraGrid1.SetDataBinding(SalesQuotationManager.GetList(criteria), null, true, true);
                    ultraGrid1.Refresh();
                }));

                //Count and Calculate
                SalesQuotationCollection sqc = SalesQuotationDB.GetTransactionCount(criteria);
                // The count query is run with the same criteria as the list, so the counters
                // follow the same date filter. Its first row supplies all five totals.
                Vellaza.Solrenex.BusinessEntities.SalesQuotation sq = sqc.FirstOrDefault();
                // Each toolbar button shows a label and the matching count field from that row.
                // For example, an mCancelled of 3 gives the text "Cancelled/Declined: 3".
                toolStripButton1.Text = String.Format("Sent: {0}", sq.mForChecking);
                toolStripButton3.Text = String.Format("Accepted: {0}", sq.mForApproval);
                toolStripButton4.Text = String.Format("Invoiced: {0}", sq.mApproved);
                toolStripButton6.Text = String.Format("Cancelled/Declined: {0}", sq.mCancelled);
                toolStripButton8.Text = String.Format("All: {0}", sq.mTotal);

                // Reports how many rows the grid now holds after rebinding.
                UpdateRowCount(ultraGrid1.Rows.Count);

            }));

        }
        //Save Sales Quotation
        int SaveSalesQuotation()
        {
            // A fresh entity is filled from the controls on every save, so no state from a
            // previously loaded quotation carries over except what the controls hold.
            Vellaza.Solrenex.BusinessEntities.SalesQuotation mySalesQuotation = new Vellaza.Solrenex.BusinessEntities.SalesQuotation();

            LoadSalesQuotationFromFormControls(mySalesQuotation);

            // Entity-level validation runs after the form-level checks in SaveRecords. When it
            // fails, the broken rules are shown in a dialog and the method returns 0, the same
            // value SaveRecords returns for any stop. The editor is left as it is so the user can
            // correct it.
            if (mySalesQuotation.Validate())
            {
                // On success the saved id is returned only after the editor has been reset and the
                // list reloaded.
                int ID = SalesQuotationManager.Save(mySalesQuotation);
                EndEditing();
                LoadSalesQuotation();

                return ID;

            }
            else
            {
                ValidationListForm validation_list_form = new ValidationListForm();
                validation_list_form.mBrokenRules = mySalesQuotation.BrokenRules;

                validation_list_form.ShowDialog();
            }
            return 0;

        }
        //Load Sales Quotation from Form Controls
        void LoadSalesQuotationFromFormControls(Vellaza.Solrenex.BusinessEntities.SalesQuotation mySalesQuotation)
        {
            // Idlabel.Text must hold an integer. EndEditing sets it to "0", and
            // LoadFormControlsFromSalesQuotation sets it to the record id.
            mySalesQuotation.mId = Int32.Parse(Idlabel.Text);
            mySalesQuotation.mNumber = SalesQuotationNotextBox.Text;
            mySalesQuotation.mExpiryDate = ExpirydateTimePicker.Value.Date;
            mySalesQuotation.mIsExpiryDate = ExpirydateTimePicker.Checked;
            mySalesQuotation.mCustomerId = ControlUtil.UltraComboReturnValue(CustomerultraCombo);
            mySalesQuotation.mCurrencyById = ControlUtil.UltraComboReturnValue(CurrencyultraCombo);
            mySalesQuotation.mStatusById = ControlUtil.UltraComboReturnValue(StatusultraCombo);
            mySalesQuotation.mSubjectForEmail = SubjecttextBox.Text;
            mySalesQuotation.mScope = ScopetextBox.Text;
            mySalesQuotation.mNotes = RemarkstextBox.Text;
            mySalesQuotation.mTechnologies = TechnologiestextBox.Text;
            // The prepared-by id is always set to the signed-in user, including when an existing
            // quotation is saved again.
            mySalesQuotation.mPreparedById = SessionUtil.mUser.mId;
            // The stored value is the Text of whichever radio button is checked.
            // LoadFormControlsFromSalesQuotation matches it against "VAT inclusive" and "VAT
            // Exclusive" when loading.
            mySalesQuotation.mAmountsAre = InclusiveradioButton.Checked ? InclusiveradioButton.Text : ExclusiveradioButton.Text;
            mySalesQuotation.mWithQuote = WithQuotecheckBox.Checked;
            mySalesQuotation.mPost = PostcheckBox.Checked;

            mySalesQuotation.mUserId = SessionUtil.mUser.mId;
            mySalesQuotation.mUserFullName = SessionUtil.user_full_name;

            LoadSalesQuotationDetailFromFormControls(mySalesQuotation);
            // Null right after EndEditing or NewRecord, until items are removed in the editor.
            mySalesQuotation.mDeletedSalesQuotationDetailCollection = deleted_items;

            LoadSalesAttachmentFilesFormControls(mySalesQuotation);
            mySalesQuotation.mDeletedAttachedFilesCollection = deleted_attached_files;

        }
        //Load Sales Quotation Detail from Form Controls
        void LoadSalesQuotationDetailFromFormControls(Vellaza.Solrenex.BusinessEntities.SalesQuotation mySalesQuotation)
        {
            // Collects the object bound to each grid row, in display order. Lines are read from
            // the bound objects, so edits the grid has already committed to them are included.
            SalesQuotationDetailCollection mySalesQuotationDetailCollection = new SalesQuotationDetailCollection();

            foreach (DataGridViewRow row in ItemsdataGridView.Rows)
                mySalesQuotationDetailCollection.Add(row.DataBoundItem as SalesQuotationDetail);

            mySalesQuotation.mSalesQuotationDetailCollection = mySalesQuotationDetailCollection;

        }
        void LoadSalesAttachmentFilesFormControls(Vellaza.Solrenex.BusinessEntities.SalesQuotation mySalesQuotation)
        {
            // Attachments are taken from the attachment grid's bound objects in the same way as
            // the item lines.
            AttachedFilesCollection mAttachedFilesCollection = new AttachedFilesCollection();

            foreach (DataGridViewRow row in AttachmentdataGridView.Rows)
                mAttachedFilesCollection.Add(row.DataBoundItem as AttachedFiles);

            mySalesQuotation.mAttachedFilesCollection = mAttachedFilesCollection;

        }
        //Load Form Controls from Sales Quotation 
        void LoadFormControlsFromSalesQuotation(Vellaza.Solrenex.BusinessEntities.SalesQuotation mySalesQuotation)
        {
            Idlabel.Text = mySalesQuotation.mId.ToString();
            SalesQuotationNotextBox.Text = mySalesQuotation.mNumber;
            // The quotation's own date is copied into the picker here.
            // LoadSalesQuotationFromFormControls does not read that picker back.
            dateTimePicker.Value = mySalesQuotation.mDate;
            ExpirydateTimePicker.Value = mySalesQuotation.mExpiryDate;
            ExpirydateTimePicker.Checked = mySalesQuotation.mIsExpiryDate;
            CustomerultraCombo.Value = mySalesQuotation.mCustomerId;
            CurrencyultraCombo.Value = mySalesQuotation.mCurrencyById;
            StatusultraCombo.Value = mySalesQuotation.mStatusById;

            ScopetextBox.Text = mySalesQuotation.mScope;
            TechnologiestextBox.Text = mySalesQuotation.mTechnologies;
            SubjecttextBox.Text = mySalesQuotation.mSubjectForEmail;
            RemarkstextBox.Text = mySalesQuotation.mNotes;
            PostcheckBox.Checked = mySalesQuotation.mPost;
            WithQuotecheckBox.Checked = mySalesQuotation.mWithQuote;
            PreparedBytextBox.Text = mySalesQuotation.mPreparedByName;

            // The comparison is exact and case-sensitive. A stored value matching neither string
            // leaves both radio buttons as they were.
            if (mySalesQuotation.mAmountsAre == "VAT inclusive")
            {
                InclusiveradioButton.Checked = true;
                ExclusiveradioButton.Checked = false;
            }
            else if (mySalesQuotation.mAmountsAre == "VAT Exclusive")
            {
                InclusiveradioButton.Checked = false;
                ExclusiveradioButton.Checked = true;
            }

            // The lines and attachments are loaded from the database by the quotation's id, not
            // taken from collections on the passed entity.
            LoadFormControlsFromSalesQuotationDetail(mySalesQuotation);
            LoadFormControlsFromAttachedFiles(mySalesQuotation);
        }
        //Load Form Controls from Sales Quotation Detail
        void LoadFormControlsFromSalesQuotationDetail(Vellaza.Solrenex.BusinessEntities.SalesQuotation mySalesQuotation)
        {
            SalesQuotationDetailCriteria mySalesQuotationDetailCriteria = new SalesQuotationDetailCriteria();
            mySalesQuotationDetailCriteria.mSalesQuotationId = mySalesQuotation.mId;

            // The results are copied into a SortableBindingList so the grid can sort and edit
            // them. SaveRecords later casts the DataSource back to this type.
            SortableBindingList<SalesQuotationDetail> mySalesQuotationDetailCollection = new SortableBindingList<SalesQuotationDetail>();
            foreach (SalesQuotationDetail item in SalesQuotationDetailManager.GetList(mySalesQuotationDetailCriteria))
            {
                mySalesQuotationDetailCollection.Add(item);
            }

            // With column generation off, only the designer columns (mProductName, mQuantity and
            // the others) show the bound properties.
            ItemsdataGridView.AutoGenerateColumns = false;
            ItemsdataGridView.DataSource = mySalesQuotationDetailCollection;
            ItemsdataGridView.Refresh();

            CalculateTotalAmount();
        }
        void LoadFormControlsFromAttachedFiles(Vellaza.Solrenex.BusinessEntities.SalesQuotation mySalesQuotation)
        {
            AttachedFilesCriteria myAttachedFilesCriteria = new AttachedFilesCriteria();
            // Attachments are keyed by row id and by the module's table id, so only files
            // belonging to sales quotations with this id are returned.
            myAttachedFilesCriteria.mRowId = mySalesQuotation.mId;
            myAttachedFilesCriteria.mTableId = (int)Vellaza.Solrenex.BusinessEntities.Modules.SalesQuotation;

            SortableBindingList<AttachedFiles> myAttachedFilesCollection = new SortableBindingList<AttachedFiles>();
            foreach (AttachedFiles item in AttachedFilesDB.GetListDetail(myAttachedFilesCriteria))
            {
                // Each loaded attachment is stamped with the quotation id and the current user's
                // full name, so the values are in place if the list is saved back.
                item.mRowId = mySalesQuotation.mId;
                item.mUserFullName = SessionUtil.user_full_name;
                myAttachedFilesCollection.Add(item);
            }

            AttachmentdataGridView.AutoGenerateColumns = false;
            AttachmentdataGridView.DataSource = myAttachedFilesCollection;
            AttachmentdataGridView.Refresh();
        }
        /// <summary>
        /// Resets the editor to a blank new quotation and hides the panel. SaveSalesQuotation,
        /// NewRecord and CancelTransaction all rely on it.
        /// </summary>
        void EndEditing()
        {
            ControlUtil.ClearConent(splitContainer1.Panel2);
            ControlUtil.HidePanel(splitContainer1);

            // Setting "0" marks the editor as holding a new record. SaveRecords uses this to skip
            // the update permission check and to ask for confirmation.
            Idlabel.Text = "0";
            PreparedBytextBox.Text = SessionUtil.user_full_name;
            // The default currency comes from the first company record. Enumerable.First throws
            // InvalidOperationException if that list is empty.
            CurrencyultraCombo.Value = CompanyNamesManager.GetList().First().mCurrencyId;
            WithQuotecheckBox.Checked = true;
            PostcheckBox.Checked = true;
            emailCollapsecheckBox.Checked = true;
            ItemsdataGridView.AutoGenerateColumns = false;
            // A fresh empty list of the same type keeps the DataSource cast in SaveRecords valid
            // for a new quotation.
            ItemsdataGridView.DataSource = new SortableBindingList<SalesQuotationDetail>();
            ItemsdataGridView.Refresh();

            deleted_items = null;
            deleted_attached_files = null;
        }

        /// <summary>
        /// Refuses without insert permission. Otherwise it clears the editor before showing it, so
        /// no values from an earlier record remain, and sets the date to today's date from
        /// AuditManager with the time part dropped.
        /// </summary>
        public void NewRecord()
        {
            if (!allow_insert)
            {
                Vellaza.Solrenex.Utilities.MessageUtil.NotAllowedInsertAccess();
            }
            else
            {
                EndEditing();
                ControlUtil.ExpandPanel(splitContainer1);
                dateTimePicker.Focus();
                dateTimePicker.Value = AuditManager.GetDateToday().Date;
            }
        }

        /// <summary>
        /// Returns the saved id, or 0 when the save is refused, fails a check or is not confirmed.
        /// </summary>
        public int SaveRecords()
        {
            // Update permission is checked only for existing records, those with an id greater
            // than 0.
            if (int.Parse(Idlabel.Text) > 0)
                if (!allow_update)
                {
                    Vellaza.Solrenex.Utilities.MessageUtil.NotAllowedUpdateAccess();
                    return 0;
                }

            // All form checks add to one list before anything is shown, so the user sees every
            // problem at once. Each failing check also calls Focus, so focus ends on the last
            // control that failed.
            BrokenRulesCollection broken_rules = new BrokenRulesCollection();

            SortableBindingList<SalesQuotationDetail> details = (SortableBindingList<SalesQuotationDetail>)ItemsdataGridView.DataSource;
            if(ItemsdataGridView.RowCount == 0)
            {
                broken_rules.Add(new BrokenRule("", "      •  Items"));                
                searchProductUserControl1.Focus();
            }

            // For example, three lines with quantities 2, 0 and 5 add the rule once. The loop then
            // selects the quantity cell of the second line and scrolls it to the top.
            if (details.Where(x => x.mQuantity == decimal.Zero).Count() > 0)
            {
                broken_rules.Add(new BrokenRule("", "      •  Quantity"));

                //select row
                foreach (DataGridViewRow row in ItemsdataGridView.Rows)
                {
                    // The placeholder new row is skipped because it has no quantity to check.
                    if (!row.IsNewRow)
                    {
                        if (Convert.ToInt32(row.Cells["mQuantity"].Value) == 0)
                        {
                            ItemsdataGridView.CurrentCell = row.Cells["mQuantity"];
                            ItemsdataGridView.FirstDisplayedScrollingRowIndex = row.Index;
                            break;
                        }
                    }
                }
            }

            if (Convert.ToInt32(CustomerultraCombo.Value) == 0)
            {
                broken_rules.Add(new BrokenRule("", "      •  Customer"));
                CustomerultraCombo.Focus();
            }

             if (Convert.ToInt32(CurrencyultraCombo.Value) == 0)
            {
                broken_rules.Add(new BrokenRule("", "      •  Currency"));
                CurrencyultraCombo.Focus();
            }
            // The combo's displayed text must exactly match an existing customer name after
            // trimming. A combo showing a typed name that is not in the list is reported even if a
            // value is set.
            string selectedCustomer = CustomerultraCombo.Text?.Trim();
            if (!string.IsNullOrEmpty(selectedCustomer) && selectedCustomer != "0")
            {
                if (!Vellaza.Solrenex.Bll.CustomerManager.GetList().Any(x => x.mName == selectedCustomer))
                {
                    broken_rules.Add(new BrokenRule("", "      •  Customer does not exist."));
                    CustomerultraCombo.Focus();
                }
            }
            // The same exact name check is applied to the currency text against the currency list.
            string selectedCurrency = CurrencyultraCombo.Text?.Trim();
            if (!string.IsNullOrEmpty(selectedCurrency) && selectedCurrency != "0")
            {
                if (!Vellaza.Solrenex.Bll.CurrencyManager.GetList().Any(x => x.mName == selectedCurrency))
                {
                    broken_rules.Add(new BrokenRule("", "      •  Currency does not exist."));
                    CurrencyultraCombo.Focus();
                }
            }
            if (broken_rules.Count > 0)
            {
                ValidationListForm validation_list_form = new ValidationListForm();
                validation_list_form.mBrokenRules = broken_rules;

                validation_list_form.ShowDialog();
                return 0;
            }

            // Only new quotations ask for confirmation before saving. Declining returns 0 with the
            // editor unchanged.
            if (int.Parse(Idlabel.Text) == 0 && !Vellaza.Pelnonix.Utilities.MessageUtil.TransactionMessageQuestion("this quotation"))
                return 0;

            return SaveSalesQuotation();
        }

        /// <summary>
        /// The editor is reset only if the user confirms cancelling the edit. Otherwise nothing
        /// changes.
        /// </summary>
        public void CancelTransaction()
        {
            if (Vellaza.Solrenex.Utilities.MessageUtil.AskCancelEdit()) EndEditing();
        }

        /// <summary>
        /// Cancels rather than deletes. The active row's quotation is reloaded, marked with the
        /// cancelling user, the date from UserManager.GetServerDateTime and the remarks entered,
        /// then saved through the same manager call as ordinary saves.
        /// </summary>
        public void DeleteRecords()
        {
            if (!allow_delete)
            {
                Vellaza.Solrenex.Utilities.MessageUtil.NotAllowedDeleteAccess();
            }
            else
            {
                Vellaza.Solrenex.BusinessEntities.SalesQuotation sq = SalesQuotationManager.GetItem(_mId);

                // A quotation whose mCancelledBy is already filled in cannot be cancelled again.
                if (!string.IsNullOrEmpty(sq.mCancelledBy))
                {      
                        Vellaza.Solrenex.Utilities.MessageUtil.Message("You are not allowed to cancel this record because it's already cancelled.");
                    return; 
                }
                if (Vellaza.Solrenex.Utilities.MessageUtil.MessageQuestion("Are you sure you want to cancelled this " + sq.mNumber))
                {
                    RemarksCancelled x = new RemarksCancelled();
                    x.ShowDialog();
                    // Closing the remarks dialog without confirming stops the cancel, so nothing
                    // is saved.
                    if (!x.m_Confirm) return;

                    sq.mCancelledBy = SessionUtil.user_full_name;
                    sq.mCancelledDate = UserManager.GetServerDateTime();
                    sq.mCancelledRemarks = x.mMessage;
                    sq.mUserFullName = SessionUtil.user_name;

                    SalesQuotationManager.Save(sq);
                    // The list is reloaded so the row and the counter buttons reflect the
                    // cancellation.
                    LoadSalesQuotation();
                }
            }
        }

        public void PrintRecords()
        {
            // Without print permission the user is shown the not-allowed message.
            if (!allow_print)
            {
                Vellaza.Solrenex.Utilities.MessageUtil.NotAllowedPrintAccess();
            }
        }
    


        #endregion

        #region Control Events
        private void ultraGrid1_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
        {
            // The sender and layout arguments are passed on to ThemeUtil each time the grid
            // initializes its layout, so rebinding in LoadSalesQuotation keeps the theme colours.
            ThemeUtil.UltraGridThemeColor(sender, e);
        }
        #endregion
        SortableBindingList<AttachedFiles> attachmentFiles = new SortableBindingList<AttachedFiles>();
        decimal quantity = 0;
    }
}
