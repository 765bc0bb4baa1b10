/*
 * Runs a Windows Forms screen for acknowledgement receipts. It lists receipts in an Infragistics
 * grid, filtered by an optional date range and by the current user's sign-off rights, and shows
 * status counts on the toolbar. It loads a receipt and its detail lines into the editing panel and
 * rebuilds a receipt entity from those controls to validate and save. It can also fill new detail
 * lines from accounts receivable entries picked in a browse dialog. State is shared through
 * controls: Idlabel, CheckedByIdlabel and ApprovedByIdlabel hold ids as text that saving parses
 * back, and the list bound to ItemsdataGridView is the source of the detail lines. EndEditing
 * resets all of this before NewRecord opens the panel and after a successful save.
 */
using Infragistics.Win.UltraWinGrid;
using Vellaza.Solrenex.Bll;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Utilities;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.PluginInterface;
using Vellaza.Pelnonix.Utilities;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using MessageUtil = Vellaza.Solrenex.Utilities.MessageUtil;
using SessionUtil = Vellaza.Pelnonix.Utilities.SessionUtil;

namespace Vellaza.Solrenex.Sales.AcknowledgementReceipt
{
    using Customer = Vellaza.Solrenex.BusinessEntities.Customer;

    public partial class Default : Form, ICRUD, IComboSelection, IRowCountUpdater
    {
        
        private SortableBindingList<AttachedFiles> attachmentFiles = new SortableBindingList<AttachedFiles>();
        /// <summary>
        /// The allow_* rights flags are read here to choose which receipts the list shows, and
        /// allow_insert gates NewRecord.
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
        /// Detail lines marked for removal. Saving attaches this collection to the entity, and
        /// EndEditing sets it back to null so a fresh record carries no deletions.
        /// </summary>
        private AcknowledgementReceiptDetailCollection deleted_items;
        private int lastrecordId;
        private TextBox clickedTextBox;
        private LoadingGIFForm loadingForm;
        private System.Threading.CancellationTokenSource cancellationTokenSource;
        private List<AcknowledgementReceiptDetail> itemsList;
        /// <summary>
        /// Set from the mId of the first item picked in the accounts receivable browse dialog, or 0
        /// when that item is null.
        /// </summary>
        private int mAccountsReceivableIdholder;
        private AttachedFilesCollection deleted_attached_files;

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label Idlabel;
        private Vellaza.Solrenex.Controls.CollapsePanelControl collapsePanelControl1;
        private System.Windows.Forms.TextBox AcknowledgementReceiptNotextBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox PostcheckBox;
        private System.Windows.Forms.Panel panel4;
        private Vellaza.Pelnonix.Utilities.CustomControls.CustomButton searchbutton;
        private System.Windows.Forms.DateTimePicker dateTimePicker2;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.DateTimePicker dateTimePicker;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.DataGridView ItemsdataGridView;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox TintextBox;
        private System.Windows.Forms.TextBox t;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox AddresstextBox;
        public Vellaza.Solrenex.Controls.ExpandPanelControl expandPanelControl1;
        public Infragistics.Win.UltraWinGrid.UltraGrid ultraGrid1;
        private System.Windows.Forms.TextBox CheckedBytextBox;
        private System.Windows.Forms.PictureBox CheckedpictureBox;
        private System.Windows.Forms.Label CheckedByIdlabel;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label20;
        private Infragistics.Win.UltraWinGrid.UltraCombo BankultraCombo;
        private System.Windows.Forms.TextBox CheckNotextBox;
        private System.Windows.Forms.TextBox PreparedBytextBox;
        private System.Windows.Forms.TextBox ApprovedBytextBox;
        private System.Windows.Forms.RichTextBox RemarksrichTextBox;
        private System.Windows.Forms.Label ApprovedByIdlabel;
        private System.Windows.Forms.PictureBox ApprovedpictureBox;
        private System.Windows.Forms.DataGridView ARItemDetailsdataGridView;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.DataGridViewTextBoxColumn mQuantity;
        private System.Windows.Forms.DataGridViewTextBoxColumn mUnit;
        private System.Windows.Forms.DataGridViewTextBoxColumn mItemDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn mTotalAmount;
        private Vellaza.Pelnonix.Utilities.CustomControls.CustomButton customButton1;
        private Infragistics.Win.UltraWinGrid.UltraCombo ModeOfPaymentultraCombo;
        private System.Windows.Forms.Label label11;
        private Infragistics.Win.UltraWinGrid.UltraCombo CompanyultraCombo;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label7;
        private Infragistics.Win.UltraWinGrid.UltraCombo CustomerultraCombo;
        private System.Windows.Forms.Panel notepanel;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.LinkLabel clearAttachmentlinkLabel;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox RemarkstextBox;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox SubjecttextBox;
        private System.Windows.Forms.DataGridView AttachmentdataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewImageColumn mRemove;
        private System.Windows.Forms.DataGridViewTextBoxColumn mFileName;
        private System.Windows.Forms.DataGridViewTextBoxColumn mFileType;
        private System.Windows.Forms.DataGridViewTextBoxColumn mFileAttached;
        private System.Windows.Forms.Label MailViewerlabel;
        private Vellaza.Pelnonix.Utilities.CustomControls.CustomButton Viewbutton;
        private System.Windows.Forms.CheckBox WithQuotecheckBox;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.CheckBox emailCollapsecheckBox;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripButton3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton toolStripButton4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripButton toolStripButton7;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton toolStripButton6;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripButton toolStripButton8;
        private System.Windows.Forms.ToolStripButton refreshtoolStripButton;
        private System.Windows.Forms.DataGridViewTextBoxColumn mAccountsReceivableId;
        private System.Windows.Forms.DataGridViewTextBoxColumn mAccountsReceivableDetailId;
        private System.Windows.Forms.DataGridViewTextBoxColumn mServiceInvoiceNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn mTrxNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn mInvoiceAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn mEwtAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn mAmountPaid;
        private System.Windows.Forms.DataGridViewTextBoxColumn mBalance;
        private System.Windows.Forms.TextBox ContactNotextBox;
        private System.Windows.Forms.Label label15;
        public Vellaza.Solrenex.Controls.ICRUDButton icrudButton1;
        private System.ComponentModel.IContainer components = null;

        public Default()
        {
            InitializeComponent();
        }

        #region Membership

        public IPluginHost PluginHost
        {
            get;
            set;
        }

        public IPlugin Plugin
        {
            get;
            set;
        }

        /// <summary>
        /// Returns the id of the receipt bound to the grid's active row, or 0 when no row is active
        /// or the row has no bound object. The cast expects the grid to be bound to
        /// AcknowledgementReceipt objects, as LoadAcknowledgementReceipt binds it.
        /// </summary>
        private int _mId
        {
            get
            {
                return (ultraGrid1.ActiveRow == null || ultraGrid1.ActiveRow.ListObject == null) ? 0 : ((Vellaza.Solrenex.BusinessEntities.AcknowledgementReceipt)ultraGrid1.ActiveRow.ListObject).mId;
            }
        }

        public bool mFromAcknowledgementReceipt { get; set; }

        public Vellaza.Solrenex.BusinessEntities.AcknowledgementReceipt mAcknowledgementReceipt { get; set; }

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
        #endregion

        #region Load Your stuffs Here...

        /// <summary>
        /// Reloads the receipt list and the toolbar status counts, using the date pickers as the
        /// filter.
        /// </summary>
        private void LoadAcknowledgementReceipt()
        {
            // The work runs through the loading-form helper. Every control read and write is
            // wrapped in Invoke, which marshals it onto the UI thread that owns the controls.
            FetchData_LoadingUtil.LoadDataWithLoadingForm(() =>
            {
                AcknowledgementReceiptCriteria criteria = null;
                this.Invoke(new Action(() =>
                {
                    criteria = new AcknowledgementReceiptCriteria();
                    // Date bounds are set only when both pickers are checked. If either is
                    // unchecked, the criteria keep their defaults and the list is not limited by
                    // date.
                    if (dateTimePicker1.Checked && dateTimePicker2.Checked)
                    {
                        criteria.mStartDate = dateTimePicker1.Value.Date;
                        criteria.mEndDate = dateTimePicker2.Value.Date;
                    }

                    // The list and the status counts come from two separate queries that use the
                    // same criteria, so the counts follow the same date filter.
                    var itemcollection = AcknowledgementReceiptManager.GetList(criteria);

                    var statuscollection = Vellaza.Solrenex.Dal.AcknowledgementReceiptDB.GetTransactionCount(criteria);

                    // A user holding all five sign-off rights sees every receipt. Otherwise the
                    // check right wins over the approve right. For example, with allow_checked and
                    // allow_approved true but allow_noted false, only receipts whose mCheckedById
                    // is 0 (not yet checked) are shown. With only allow_approved, receipts not yet
                    // approved are shown. With neither, every receipt is shown.
                    if (allow_approved && allow_checked && allow_noted && allow_prepared && allow_received)
                    {
                        this.ultraGrid1.SetDataBinding(itemcollection, null, true, true);            
                        this.ultraGrid1.Refresh();
                    }
                    else if (allow_checked)
                    {
                        this.ultraGrid1.SetDataBinding(itemcollection.Where(x => x.mCheckedById == 0).ToList(), null, true, true);
                        this.ultraGrid1.Refresh();
                    }
                    else if (allow_approved)
                    {
                        this.ultraGrid1.SetDataBinding(itemcollection.Where(x => x.mApprovedById == 0).ToList(), null, true, true);
                        this.ultraGrid1.Refresh();
                    }

                    else
                    {
                        this.ultraGrid1.SetDataBinding(itemcollection, null, true, true);
                        this.ultraGrid1.Refresh();
                    }

                    // Only the first row of the count result is read; its fields supply the text
                    // of the five toolbar status buttons.
                    var ar = statuscollection.FirstOrDefault();

                    this.toolStripButton1.Text = string.Format("For Checking: {0}", ar.mForChecking);

                    this.toolStripButton3.Text = string.Format("For Approval: {0}", ar.mForApproval);

                    this.toolStripButton4.Text = string.Format("Approved: {0}", ar.mApproved);

                    this.toolStripButton6.Text = string.Format("Cancelled: {0}", ar.mCancelled);

                    this.toolStripButton8.Text = string.Format("All: {0}", ar.mTotal);

                }));

                // Invoke blocks until the rebinding has run, so the row count reported here
                // matches the grid that was just bound.
                UpdateRowCount(ultraGrid1.Rows.Count);
            });
        }

        #endregion

        #region Save Your stuffs Here

        /// <summary>
        /// Builds a receipt from the panel, validates it, and saves it. Returns the id from
        /// AcknowledgementReceiptManager.Save, or 0 when validation fails, after showing the broken
        /// rules in a dialog.
        /// </summary>
        private int SaveAcknowledgementReceipt()
        {

            Vellaza.Solrenex.BusinessEntities.AcknowledgementReceipt myAcknowledgementReceipt = new Vellaza.Solrenex.BusinessEntities.AcknowledgementReceipt();
            LoadAcknowledgementReceiptFromFormControls(myAcknowledgementReceipt);


            if (myAcknowledgementReceipt.mApprovedById != 0)
            {
                string sifnos = string.Empty;

                foreach(var detail in myAcknowledgementReceipt.mAcknowledgementReceiptDetailCollection)
                {
                    sifnos += detail.mAccountsReceivableId + ",";
                }
            }

            // Nothing is saved unless Validate passes, so the data layer never receives a receipt
            // that breaks these rules.
            if (myAcknowledgementReceipt.Validate())
            {
                int id = AcknowledgementReceiptManager.Save(myAcknowledgementReceipt);

                // The panel is reset before the list reloads, so after a save the screen returns
                // to browsing with a clean editor and a list that includes the saved receipt.
                EndEditing();
                LoadAcknowledgementReceipt();

                return id;
            }
            else
            {
                ValidationListForm form = new ValidationListForm();
                form.mBrokenRules = myAcknowledgementReceipt.BrokenRules;
                form.ShowDialog();
                return 0;
            }
        }

        /// <summary>
        /// Copies every editable control into the entity. int.Parse needs the three id labels to
        /// hold numeric text. EndEditing sets them to "0", and
        /// LoadFormControlsFromAcknowledgementReceipt writes numeric ids into them, so a record not
        /// loaded from the list keeps id 0.
        /// </summary>
        private void LoadAcknowledgementReceiptFromFormControls(Vellaza.Solrenex.BusinessEntities.AcknowledgementReceipt myAcknowledgementReceipt)
        {
            myAcknowledgementReceipt.mId = int.Parse(Idlabel.Text);
            myAcknowledgementReceipt.mCompanyId = Solrenex.Utilities.ControlUtil.UltraComboReturnValue(CompanyultraCombo);
            myAcknowledgementReceipt.mDate = dateTimePicker.Value.Date;
            myAcknowledgementReceipt.mNumber = AcknowledgementReceiptNotextBox.Text;
            myAcknowledgementReceipt.mCustomerId = Solrenex.Utilities.ControlUtil.UltraComboReturnValue(CustomerultraCombo);
            myAcknowledgementReceipt.mModeOfPaymentId = Solrenex.Utilities.ControlUtil.UltraComboReturnValue(ModeOfPaymentultraCombo);
            myAcknowledgementReceipt.mBankId = Solrenex.Utilities.ControlUtil.UltraComboReturnValue(BankultraCombo);
            myAcknowledgementReceipt.mCheckNo = CheckNotextBox.Text;
            // Prepared-by and user ids always come from the session user, not from the name shown
            // in PreparedBytextBox.
            myAcknowledgementReceipt.mPreparedById = SessionUtil.mUser.mId;
            myAcknowledgementReceipt.mCheckedById = int.Parse(CheckedByIdlabel.Text);
            myAcknowledgementReceipt.mApprovedById = int.Parse(ApprovedByIdlabel.Text);
            myAcknowledgementReceipt.mRemarks = RemarksrichTextBox.Text;
            myAcknowledgementReceipt.mPost = PostcheckBox.Checked;
            myAcknowledgementReceipt.mWithQuote = WithQuotecheckBox.Checked;
            myAcknowledgementReceipt.mSubjectForEmail = SubjecttextBox.Text;
            myAcknowledgementReceipt.mNotes = RemarkstextBox.Text;
            myAcknowledgementReceipt.mUserId = SessionUtil.mUser.mId;

            // Detail lines are built first, then the deleted lines are attached, so one Save call
            // gets both the current and the removed rows.
            LoadAcknowledgementReceiptDetailFromFormControls(myAcknowledgementReceipt);

            myAcknowledgementReceipt.mDeletedAcknowledgementReceiptDetailCollection = deleted_items;

        }

        /// <summary>
        /// Builds the detail collection from whatever list is currently bound to the items grid.
        /// Each row's DataBoundItem is cast to AcknowledgementReceiptDetail, which matches how
        /// EndEditing and both load methods bind the grid.
        /// </summary>
        private void LoadAcknowledgementReceiptDetailFromFormControls(Vellaza.Solrenex.BusinessEntities.AcknowledgementReceipt myAcknowledgementReceipt)
        {
            var myAcknowledgementReceiptdetailCollecton = new AcknowledgementReceiptDetailCollection();
            foreach (DataGridViewRow dgvrow in ItemsdataGridView.Rows)
            {
                myAcknowledgementReceiptdetailCollecton.Add((AcknowledgementReceiptDetail)dgvrow.DataBoundItem);

            }
            myAcknowledgementReceipt.mAcknowledgementReceiptDetailCollection = myAcknowledgementReceiptdetailCollecton;
        }

        #endregion

        #region Load Form with actual data here.

        /// <summary>
        /// Fills the panel from a receipt. Ids are written into the hidden labels as text so
        /// LoadAcknowledgementReceiptFromFormControls can parse them back on save. Customer
        /// address, TIN and phone are display-only: saving does not read them back.
        /// </summary>
        private void LoadFormControlsFromAcknowledgementReceipt(Vellaza.Solrenex.BusinessEntities.AcknowledgementReceipt myAcknowledgementReceipt)
        {
            Idlabel.Text = myAcknowledgementReceipt.mId.ToString();
            AcknowledgementReceiptNotextBox.Text = myAcknowledgementReceipt.mNumber;
            dateTimePicker.Value = myAcknowledgementReceipt.mDate;

            ModeOfPaymentultraCombo.Value = myAcknowledgementReceipt.mModeOfPaymentId;
            BankultraCombo.Value = myAcknowledgementReceipt.mBankId;
            CheckNotextBox.Text = myAcknowledgementReceipt.mCheckNo;
            PreparedBytextBox.Text = myAcknowledgementReceipt.mPreparedByName;
            CheckedBytextBox.Text = myAcknowledgementReceipt.mCheckedByName;
            CheckedByIdlabel.Text = myAcknowledgementReceipt.mCheckedById.ToString();
            ApprovedBytextBox.Text = myAcknowledgementReceipt.mApprovedByName;
            ApprovedByIdlabel.Text = myAcknowledgementReceipt.mApprovedById.ToString();
            RemarksrichTextBox.Text = myAcknowledgementReceipt.mRemarks;
            PostcheckBox.Checked = myAcknowledgementReceipt.mPost;
            CustomerultraCombo.Value = myAcknowledgementReceipt.mCustomerId;
            AddresstextBox.Text = myAcknowledgementReceipt.mAddress;
            TintextBox.Text = myAcknowledgementReceipt.mTinNo;
            ContactNotextBox.Text = myAcknowledgementReceipt.mTelNo;
            CompanyultraCombo.Value = myAcknowledgementReceipt.mCompanyId;
            WithQuotecheckBox.Checked = myAcknowledgementReceipt.mWithQuote;
            SubjecttextBox.Text = myAcknowledgementReceipt.mSubjectForEmail;
            RemarkstextBox.Text = myAcknowledgementReceipt.mNotes;


            // The detail lines are reloaded from the data layer by receipt id, not copied from the
            // entity's own detail collection.
            LoadFormControlsFromAcknowledgementReceiptDetail(myAcknowledgementReceipt);
        }

        /// <summary>
        /// Queries the detail lines for the receipt's id and binds them to the items grid. The rows
        /// are first copied into a SortableBindingList, the same list type EndEditing and the
        /// accounts receivable load bind. The secondary AR item grid is emptied.
        /// </summary>
        private void LoadFormControlsFromAcknowledgementReceiptDetail(Vellaza.Solrenex.BusinessEntities.AcknowledgementReceipt myAcknowledgementReceipt)
        {
            var criteria = new AcknowledgementReceiptDetailCriteria();
            criteria.mAcknowledgementReceiptId = myAcknowledgementReceipt.mId;


            ARItemDetailsdataGridView.DataSource = null;
            ARItemDetailsdataGridView.Refresh();

            SortableBindingList<AcknowledgementReceiptDetail> mycollection = new SortableBindingList<AcknowledgementReceiptDetail>();

            foreach (var myRequest_data in AcknowledgementReceiptDetailManager.GetList(criteria))
            {
                mycollection.Add(myRequest_data);
            }


            // AutoGenerateColumns is turned off before binding so the grid keeps its designer
            // columns instead of adding one for each entity property.
            ItemsdataGridView.AutoGenerateColumns = false;
            ItemsdataGridView.DataSource = mycollection;
            ItemsdataGridView.Refresh();

        }


        #endregion

        #region EndEditing(OK)
        /// <summary>
        /// Returns the editor to a blank state. It clears, hides and re-enables the detail panel,
        /// zeroes the id labels so the next save is built with id 0, and shows the session user as
        /// preparer. It also sets the company to the first entry returned by CompanyNamesManager
        /// and binds an empty detail list, so a following save collects no lines.
        /// </summary>
        private void EndEditing()
        {

            Solrenex.Utilities.ControlUtil.ClearConent(splitContainer1.Panel2);
            Solrenex.Utilities.ControlUtil.HidePanel(splitContainer1);
            Solrenex.Utilities.ControlUtil.DisableControlContent(splitContainer1.Panel2, false);
            Idlabel.Text = "0";
            CheckedByIdlabel.Text = "0";
            ApprovedByIdlabel.Text = "0";
            CheckedByIdlabel.Text = "0";
            PreparedBytextBox.Text = SessionUtil.mUser.mUserFullName;
            RemarksrichTextBox.Text = null;
            ARItemDetailsdataGridView.DataSource = null;
            ARItemDetailsdataGridView.Refresh();
            CompanyultraCombo.Value = Pelnonix.Bll.CompanyNamesManager.GetList().First().mId;
            emailCollapsecheckBox.Checked = true;
            WithQuotecheckBox.Checked = true;



            ItemsdataGridView.AutoGenerateColumns = false;
            ItemsdataGridView.DataSource = new SortableBindingList<AcknowledgementReceiptDetail>();
            ItemsdataGridView.Refresh();

            // Clears pending deletions so they cannot be applied to the next record edited.
            deleted_items = null;


            RefreshAllSelection();
        }
        #endregion

        #region Starting

        /// <summary>
        /// Runs when the accounts receivable browse dialog closes. A null or empty selection leaves
        /// the editor unchanged; otherwise the selected entries become the detail lines.
        /// </summary>
        private void BrowseAccountsReceivable_FormClosing(object sender, FormClosingEventArgs e)
        {
            BrowseAccountsReceivable form = (BrowseAccountsReceivable)sender;

            if (form.SelectedItems == null || form.SelectedItems.Count == 0) return;

            LoadFormControlsAcknowledgementReceiptDetail(form.SelectedItems);
        }
        #endregion

        #region Load Form Controls from Accounts Receivable (OK)
        /// <summary>
        /// Turns the selected receivable entries into fresh detail lines and fills the header from
        /// the first entry. The new list replaces the grid's data source, so any lines already in
        /// the grid are not kept. Invoice amount, withholding tax and amount paid come from each
        /// entry's mNetAmount and mEwt. Amount paid starts equal to the net amount, so two entries
        /// with net 1000 and 500 give two lines paying 1000 and 500.
        /// </summary>
        private void LoadFormControlsAcknowledgementReceiptDetail(List<Vellaza.Solrenex.BusinessEntities.AcknowledgementReceipt> selectedItems)
        {
            SortableBindingList<AcknowledgementReceiptDetail> mycollection = new SortableBindingList<AcknowledgementReceiptDetail>();

            Vellaza.Solrenex.BusinessEntities.AcknowledgementReceipt ar;
            PayeeInformation payee;
            Customer customer;

            foreach (var ML_data in selectedItems.ToList())
            {
                AcknowledgementReceiptDetail loan = new AcknowledgementReceiptDetail();

                var arId = ML_data?.mAccountsReceivableId;

                // Each entry's receivable record is fetched to supply the service invoice,
                // transaction and WAC numbers for its line.
                var item = Vellaza.Solrenex.Dal.AcknowledgementReceiptDB.GetItemAccountReceivable(arId.Value);

                loan.mAccountsReceivableId = ML_data.mAccountsReceivableId;
                // The detail keeps both the receivable id and the selected entry's own id as its
                // receivable detail id.
                loan.mAccountsReceivableDetailId = ML_data.mId;
                loan.mServiceInvoiceNo = item.mSiNo;
                loan.mTrxNo = item.mTrxNo;
                loan.mWacNo = item.mWacNo;
                loan.mInvoiceAmount = (decimal)ML_data.mNetAmount;
                loan.mWithholdingTax = (decimal)ML_data.mEwt;
                loan.mAmountPaid = (decimal)ML_data.mNetAmount;

                mycollection.Add(loan);
            }

            // Only the first selected entry drives the header: its receivable leads to payee
            // information, whose mRefId leads to the customer whose contact and bank details are
            // shown.
            var id = selectedItems.FirstOrDefault()?.mAccountsReceivableId;

            ar = Vellaza.Solrenex.Dal.AcknowledgementReceiptDB.GetItemAccountReceivable(id.Value);
            payee = Pelnonix.Bll.PayeeInformationManager.GetItem(ar.mPayeeInformation);
            customer = CustomerManager.GetItem(payee.mRefId);

            CustomerultraCombo.Value = customer.mId;
            AddresstextBox.Text = customer.mAddress;
            TintextBox.Text = customer.mTinNo;
            ContactNotextBox.Text = customer.mContactNo;

            BankultraCombo.Value = customer.mBankId;


            mAccountsReceivableIdholder = selectedItems.FirstOrDefault()?.mId ?? 0;

            // After lines are loaded from receivables, the customer combo is made read-only so the
            // customer cannot be changed away from the one these lines were taken from.
            CustomerultraCombo.ReadOnly = true;

            CompanyultraCombo.Value = Pelnonix.Bll.CompanyNamesManager.GetList().First().mId;

            // Mode of payment comes from the first selected entry, or 0 when that entry is null.
            ModeOfPaymentultraCombo.Value = selectedItems.FirstOrDefault()?.mModeOfPaymentId ?? 0;



            ItemsdataGridView.AutoGenerateColumns = false;
            ItemsdataGridView.DataSource = mycollection;
            ItemsdataGridView.Refresh();
        }
        #endregion

        #region NewRecord (OK)
        /// <summary>
        /// Starts a new receipt. Without insert rights it shows a message and leaves the screen
        /// unchanged. Otherwise it resets the editor, opens the panel, and sets the receipt date to
        /// today's date from AuditManager instead of the local clock.
        /// </summary>
        public void NewRecord()
        {
            if (!this.allow_insert)
            {
                MessageUtil.NotAllowedInsertAccess();
                return;
            }

            EndEditing();

            Solrenex.Utilities.ControlUtil.ExpandPanel(splitContainer1);

            dateTimePicker.Focus();
            dateTimePicker.Value = AuditManager.GetDateToday().Date;

        }
        #endregion

    }
}
