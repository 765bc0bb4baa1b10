/*
 * Lists service invoices in a grid and edits one at a time in the second panel of a split
 * container. Saving copies every editor control into a new invoice entity, including the detail
 * and attachment rows bound to two DataGridViews and the lists of deleted rows, then validates it
 * and passes it to ServiceInvoiceManager. After a successful save the editor is cleared and the
 * list reloads. Loading a record goes the other way: header fields are filled first, then detail
 * rows are fetched by invoice id, recalculated for the chosen VAT mode and totalled. Hidden labels
 * hold record, approver, checker and customer ids as text, and save parses them as integers.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using Vellaza.Solrenex.Utilities;
using Vellaza.Solrenex.Bll;
using Vellaza.Solrenex.Controls;
using Vellaza.Pelnonix.Utilities;
using Vellaza.Pelnonix.Utilities.CustomControls;
using PdfiumViewer;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Pelnonix.PluginInterface;
using Vellaza.Solrenex.Controls.Common;
using System.Runtime.CompilerServices;
using ControlUtil = Vellaza.Solrenex.Utilities.ControlUtil;
using MessageUtil = Vellaza.Solrenex.Utilities.MessageUtil;
using SessionUtil = Vellaza.Pelnonix.Utilities.SessionUtil;

namespace Vellaza.Solrenex.Sales.ServiceInvoice
{
    public partial class Default : Form, ICRUD, IComboSelection, IRowCountUpdater
    {
        /// <summary>
        /// Permission flags for this form; NewRecord refuses to open a blank record while
        /// allow_insert is false.
        /// </summary>
        private bool allow_select,
        allow_insert, allow_update, allow_delete,
        allow_print,
        allow_approved, allow_checked, allow_noted, allow_prepared, allow_received;
        private int lastrecordId;
        /// <summary>
        /// Sent with each save as mDeletedServiceInvoiceDetailCollection; EndEditing sets it back
        /// to null, so a save after a reset passes null rather than an empty collection.
        /// </summary>
        private ServiceInvoiceDetailCollection deleted_items;
        /// <summary>
        /// Sent with each save as mDeletedAttachedFilesCollection; unlike deleted_items, EndEditing
        /// does not reset it.
        /// </summary>
        private AttachedFilesCollection deleted_attached_files;
        private SortableBindingList<AttachedFiles> attachmentFiles = new SortableBindingList<AttachedFiles>();
        private LoadingGIFForm loadingForm;
        private CancellationTokenSource cancellationTokenSource;
        private TextBox clickedTextBox;
        private ServiceInvoiceDetailCollection si_itemsList;

        /// <summary>
        /// Panel2 holds the editor: EndEditing clears and hides it, and NewRecord expands it again.
        /// </summary>
        private SplitContainer splitContainer1;
        /// <summary>
        /// Bound to the invoice list; its active row supplies _mId.
        /// </summary>
        private UltraGrid ultraGrid1;
        private Panel panel1;
        private Panel panel2;
        private Panel panel11;
        private Label label18;
        private Label label3;
        /// <summary>
        /// Holds the current invoice id as text, "0" for a record not yet saved; save reads it with
        /// int.Parse.
        /// </summary>
        private Label Idlabel;
        private Panel panel8;
        private CollapsePanelControl collapsePanelControl1;
        private CheckBox PostcheckBox;
        private Panel panel4;
        private CustomButton searchbutton;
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
        private TextBox t;
        private Label label15;
        private TextBox ServiceInvoiceNotextBox;
        private Label label19;
        private Label label20;
        private Label WorkAccomplishmentIdlabel;
        /// <summary>
        /// Each row is bound to a ServiceInvoiceDetail; save casts every row's DataBoundItem back
        /// to that type.
        /// </summary>
        private DataGridView ItemsdataGridView;
        private Panel panel5;
        private UltraTextEditor RemarksultraTextEditor;
        public ExpandPanelControl expandPanelControl1;
        private Label label24;
        private TextBox DiscountValuetextBox;
        private RadioButton PesoradioButton;
        private RadioButton PercentageradioButton;
        private TextBox PreparedBytextBox;
        /// <summary>
        /// Approver id as text, parsed with int.Parse on save; EndEditing resets it to "0".
        /// </summary>
        private Label ApprovedByIdlabel;
        private PictureBox ApprovedpictureBox;
        private TextBox ApprovedBytextBox;
        private TextBox CheckedBytextBox;
        private PictureBox CheckedpictureBox;
        /// <summary>
        /// Checker id as text, parsed the same way as the approver id and also reset to "0".
        /// </summary>
        private Label CheckedByIdlabel;
        private Panel panel9;
        private Panel panel10;
        private Label label25;
        private Label label26;
        private Label label27;
        private TextBox VATValuetextBox;
        private Panel panel7;
        private Panel panel12;
        /// <summary>
        /// These three VAT mode controls are radio buttons despite their names; each Checked state
        /// is saved to its own flag.
        /// </summary>
        private RadioButton VatInclusivecheckBox;
        private RadioButton VatcheckBox;
        private RadioButton ExemptcheckBox;
        private Panel panel13;
        private UltraCombo CompanyultraCombo;
        private Label label29;
        private ToolStrip toolStrip1;
        /// <summary>
        /// The toolbar buttons show per-status record counts that LoadServiceInvoice writes into
        /// their text.
        /// </summary>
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
        private Panel notepanel;
        private LinkLabel clearAttachmentlinkLabel;
        private Label label1;
        private TextBox RemarkstextBox;
        private Label label12;
        private TextBox SubjecttextBox;
        private DataGridView AttachmentdataGridView;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewImageColumn mRemove;
        private DataGridViewTextBoxColumn mFileName;
        private DataGridViewTextBoxColumn mFileType;
        private DataGridViewTextBoxColumn mFileAttached;
        private Label MailViewerlabel;
        private Label label16;
        private Label label21;
        private CustomButton Viewbutton;
        private CheckBox WithQuotecheckBox;
        private Panel panel14;
        private Label label30;
        private TableLayoutPanel tableLayoutPanel1;
        private Label label5;
        private Label label32;
        private Label label7;
        private Label label22;
        private Label label28;
        private Label label31;
        /// <summary>
        /// Six total labels, filled by CalculateTotalAmount and reset to "0.00" by EndEditing.
        /// </summary>
        private Label totalSaleslabel;
        private Label vatAmountlabel;
        private Label retentionlabel;
        private Label totalDuelabel;
        private Label totalAmountPaidlabel;
        private Label ewtlabel;
        private UltraCombo ModeOfPaymentultraCombo;
        private Label label23;
        private CheckBox BrowseApcheckBox;
        private CheckBox EditcheckBox;
        private TextBox PaymentTermstextBox;
        private Label label33;
        public TextBox projectTitletextBox;
        public TextBox contractDurationtextBox;
        private Label label40;
        private Label label2;
        private Label label9;
        private Label label10;
        private Label label34;
        private CheckBox emailCollapsecheckBox;
        public CustomButton browsecustomButton;
        /// <summary>
        /// Customer id as text, parsed with int.Parse on save and reset to "0" by EndEditing.
        /// </summary>
        private Label customerIdlabel;
        public TextBox customerNametextBox;
        public TextBox projectNametextBox;
        private DataGridViewImageColumn mDelete;
        private DataGridViewTextBoxColumn mServiceInvoiceId;
        private DataGridViewTextBoxColumn mWacNumber;
        private DataGridViewTextBoxColumn mAccomplishmentDescription;
        private DataGridViewTextBoxColumn mAccomplishmentPeriod;
        private DataGridViewTextBoxColumn mGrossAmount;
        private DataGridViewTextBoxColumn mNetOfRecoupment;
        private DataGridViewTextBoxColumn mNetOfVat;
        private DataGridViewTextBoxColumn mDiscount;
        private DataGridViewTextBoxColumn mNetOfDiscount;
        private DataGridViewTextBoxColumn mVat;
        private DataGridViewTextBoxColumn mRetention;
        private DataGridViewTextBoxColumn mRecoupment;
        private DataGridViewComboBoxColumn mAtcCodeId;
        private DataGridViewTextBoxColumn mEwt;
        private DataGridViewTextBoxColumn mNetAmount;
        private DataGridViewTextBoxColumn mRemarks;
        private DataGridViewTextBoxColumn mWorkAccomplishmentId;
        public ICRUDButton icrudButton1;
        private IContainer components = null;

        public IPluginHost PluginHost { get; set; }
        public IPlugin Plugin { get; set; }

        public Default()
        {
            InitializeComponent();
        }

        private string filename { set; get; }
        private string extension_name { set; get; }

        /// <summary>
        /// Returns the id of the invoice behind the active grid row, or 0 when there is no active
        /// row or it has no bound object.
        /// </summary>
        private int _mId
        {
            get
            {
                if (ultraGrid1.ActiveRow == null || ultraGrid1.ActiveRow.ListObject == null) return 0;

                return ((Vellaza.Solrenex.BusinessEntities.ServiceInvoice)ultraGrid1.ActiveRow.ListObject).mId;
            }
        }

        public bool mFromServiceInvoice { get; set; }

        public Vellaza.Solrenex.BusinessEntities.ServiceInvoice mServiceInvoice { get; set; }

        public bool mICRUDToServer { get; set; }

        public bool mICRUDToServerNotification { get; set; }

        public int mICRUDToServerTransactionIdNotification { get; set; }

        /// <summary>
        /// Reloads the invoice list and the status counts while a loading form is shown. The body
        /// passed to Invoke runs on the form's own thread, so the control reads, both queries and
        /// the rebinding all happen there.
        /// </summary>
        private void LoadServiceInvoice()
        {
            FetchData_LoadingUtil.LoadDataWithLoadingForm(() =>
            {
                ServiceInvoiceCriteria criteria = null;

                Invoke(new Action(() =>
                {
                    criteria = new ServiceInvoiceCriteria();

                    // The date filter applies only when both pickers are checked; if only the
                    // start date is checked the criteria keep their defaults and no date range is
                    // sent.
                    if (dateTimePicker1.Checked && dateTimePicker2.Checked)
                    {
                        // Value.Date drops the time of day, so the range runs from midnight to
                        // midnight.
                        criteria.mStartDate = dateTimePicker1.Value.Date;
                        criteria.mEndDate = dateTimePicker2.Value.Date;
                    }

                    // The list and the counts use the same criteria object, so the counts always
                    // describe the same date filter as the rows.
                    var serviceInvoiceCollection = ServiceInvoiceManager.GetList(criteria);
                    var serviceInvoicelTransaction = Vellaza.Solrenex.Dal.ServiceInvoiceDB.GetTransactionCount(criteria);

                    ultraGrid1.SetDataBinding(serviceInvoiceCollection, null, true, true);
                    ultraGrid1.Refresh();
                    RefreshAllSelection();
                    // Only the first row of the count result is read; all six button labels come
                    // from it.
                    var item = serviceInvoicelTransaction.FirstOrDefault();
                    toolStripButton1.Text = string.Format("For Checking: {0}", item.mForChecking);
                    toolStripButton3.Text = string.Format("For Approval: {0}", item.mForApproval);
                    toolStripButton4.Text = string.Format("Approved: {0}", item.mApproved);
                    // The "Journalized" button shows the mOrdered count.
                    toolStripButton7.Text = string.Format("Journalized: {0}", item.mOrdered);
                    toolStripButton6.Text = string.Format("Cancelled: {0}", item.mCancelled);
                    toolStripButton8.Text = string.Format("All: {0}", item.mTotal);
                }));

                // Runs after Invoke returns, so the count reflects the grid after it has been
                // rebound.
                UpdateRowCount(ultraGrid1.Rows.Count);
            });
        }

        /// <summary>
        /// Returns the id from ServiceInvoiceManager.Save on success, or 0 when validation fails
        /// and nothing is saved.
        /// </summary>
        private int SaveServiceInvoice()
        {

            // A fresh entity is built from the controls on every save, so no state from the last
            // loaded invoice carries over except what the controls and the deleted lists hold.
            var ServiceInvoice = new Vellaza.Solrenex.BusinessEntities.ServiceInvoice();
            LoadServiceInvoiceFromFormControls(ServiceInvoice);

            if (ServiceInvoice.Validate())
            {
                int Id = ServiceInvoiceManager.Save(ServiceInvoice);
                // EndEditing clears and hides the editor before the list is reloaded.
                EndEditing();
                LoadServiceInvoice();
                return Id;
            }
            else
            {
                // Broken rules are shown in a modal list, and the editor keeps its contents so the
                // user can correct them.
                var formValidationList = new ValidationListForm();
                formValidationList.mBrokenRules = ServiceInvoice.BrokenRules;
                formValidationList.ShowDialog();

                return 0;
            }
        }

        /// <summary>
        /// Copies each editor control into the entity. The int.Parse calls throw FormatException
        /// unless the hidden id labels hold integer text, which is why EndEditing sets them to "0".
        /// </summary>
        private void LoadServiceInvoiceFromFormControls(Vellaza.Solrenex.BusinessEntities.ServiceInvoice myServiceInvoice)
        {
            myServiceInvoice.mId = int.Parse(Idlabel.Text);
            myServiceInvoice.mNumber = ServiceInvoiceNotextBox.Text;
            myServiceInvoice.mDate = dateTimePicker.Value.Date;
            // The preparer is always the current session user, so saving an existing invoice
            // records whoever saves it as preparer; mUserId below uses the same id.
            myServiceInvoice.mPreparedById = SessionUtil.mUser.mId;
            myServiceInvoice.mApprovedById = int.Parse(ApprovedByIdlabel.Text);
            myServiceInvoice.mCheckedById = int.Parse(CheckedByIdlabel.Text);
            myServiceInvoice.mRemarks = RemarksultraTextEditor.Text;
            myServiceInvoice.mPost = PostcheckBox.Checked;
            myServiceInvoice.mIsVat = VatcheckBox.Checked;
            // The VAT value is a whole number. An empty VAT box saves as 0, and so does text that
            // is not a whole number, such as "12.5" or letters.
            if (string.IsNullOrEmpty(VATValuetextBox.Text))
                myServiceInvoice.mVatValue = 0;
            else
                myServiceInvoice.mVatValue = int.TryParse(VATValuetextBox.Text, out int vatValue) ? vatValue : 0;
            myServiceInvoice.mIsVatInclusive = VatInclusivecheckBox.Checked;
            myServiceInvoice.mIsExempt = ExemptcheckBox.Checked;
            // The type is "Percentage" only when that radio is checked; in every other case,
            // including when neither is checked, it is "Peso".
            myServiceInvoice.mDiscountType = PercentageradioButton.Checked == true ? "Percentage" : "Peso";
            // Unlike the VAT value, the discount parses as a decimal, so "12.5" is kept; blank or
            // non-numeric text saves as 0.
            myServiceInvoice.mDiscountValue = decimal.TryParse(DiscountValuetextBox.Text, out decimal discountValue) ? discountValue : 0;
            myServiceInvoice.mCompanyId = ControlUtil.UltraComboReturnValue(CompanyultraCombo);
            myServiceInvoice.mUserId = SessionUtil.mUser.mId;
            myServiceInvoice.mCustomerId = int.Parse(customerIdlabel.Text);
            myServiceInvoice.mWithQuote = WithQuotecheckBox.Checked;
            myServiceInvoice.mSubjectForEmail = SubjecttextBox.Text;
            myServiceInvoice.mNotes = RemarkstextBox.Text;
            myServiceInvoice.mModeOfPaymentId = ControlUtil.UltraComboReturnValue(ModeOfPaymentultraCombo);
            myServiceInvoice.mPaymentTerms = PaymentTermstextBox.Text;
            myServiceInvoice.mIsBrowseAp = BrowseApcheckBox.Checked;
            // Detail rows are collected from the grid first, then the list of deleted detail rows
            // is attached alongside them.
            LoadServiceInvoiceDetailFromFormControls(myServiceInvoice);
            myServiceInvoice.mDeletedServiceInvoiceDetailCollection = deleted_items;

            // Attachments follow the same pattern: current grid rows first, then the deleted list.
            LoadServiceAttachmentFilesFormControls(myServiceInvoice);
            myServiceInvoice.mDeletedAttachedFilesCollection = deleted_attached_files;
        }

        /// <summary>
        /// Builds a new AttachedFilesCollection from the attachment grid rows, casting each row's
        /// bound item to AttachedFiles.
        /// </summary>
        private void LoadServiceAttachmentFilesFormControls(Vellaza.Solrenex.BusinessEntities.ServiceInvoice myServiceInvoice)
        {
            AttachedFilesCollection AttachedFilesCollection = new AttachedFilesCollection();

            foreach (DataGridViewRow row in AttachmentdataGridView.Rows)
            {
                AttachedFilesCollection.Add((AttachedFiles)row.DataBoundItem);
            }

            myServiceInvoice.mAttachedFilesCollection = AttachedFilesCollection;
        }

        /// <summary>
        /// Builds a new detail collection from the items grid, casting each row's bound item to
        /// ServiceInvoiceDetail.
        /// </summary>
        private void LoadServiceInvoiceDetailFromFormControls(Vellaza.Solrenex.BusinessEntities.ServiceInvoice myServiceInvoice)
        {
            ServiceInvoiceDetailCollection ServiceInvoiceDetailCollection = new ServiceInvoiceDetailCollection();

            foreach (DataGridViewRow row in ItemsdataGridView.Rows)
            {
                ServiceInvoiceDetailCollection.Add((Vellaza.Solrenex.BusinessEntities.ServiceInvoiceDetail)row.DataBoundItem);
            }

            myServiceInvoice.mServiceInvoiceDetailCollection = ServiceInvoiceDetailCollection;
        }

        /// <summary>
        /// Fills the editor from an invoice. The VAT radio states are set before the detail rows
        /// load, because the detail loader reads them to choose its calculation.
        /// </summary>
        private void LoadFormControlsFromServiceInvoice(Vellaza.Solrenex.BusinessEntities.ServiceInvoice myServiceInvoice)
        {
            Idlabel.Text = myServiceInvoice.mId.ToString();
            dateTimePicker.Value = myServiceInvoice.mDate;
            // The number is shown through ToString.
            ServiceInvoiceNotextBox.Text = myServiceInvoice.mNumber.ToString();
            PreparedBytextBox.Text = myServiceInvoice.mPreparedByName;
            CheckedByIdlabel.Text = myServiceInvoice.mCheckedById.ToString();
            CheckedBytextBox.Text = myServiceInvoice.mCheckedByName;
            ApprovedByIdlabel.Text = myServiceInvoice.mApprovedById.ToString();
            ApprovedBytextBox.Text = myServiceInvoice.mApprovedByName;
            RemarksultraTextEditor.Text = myServiceInvoice.mRemarks;
            PostcheckBox.Checked = myServiceInvoice.mPost;
            VatInclusivecheckBox.Checked = myServiceInvoice.mIsVatInclusive;
            VatcheckBox.Checked = myServiceInvoice.mIsVat;
            VATValuetextBox.Text = myServiceInvoice.mVatValue.ToString();
            ExemptcheckBox.Checked = myServiceInvoice.mIsExempt;
            // If the stored type is neither "Percentage" nor "Peso", both radios end up unchecked.
            PercentageradioButton.Checked = myServiceInvoice.mDiscountType == "Percentage" ? true : false;
            PesoradioButton.Checked = myServiceInvoice.mDiscountType == "Peso" ? true : false;
            DiscountValuetextBox.Text = myServiceInvoice.mDiscountValue.ToString();
            CompanyultraCombo.Value = myServiceInvoice.mCompanyId;
            customerIdlabel.Text = myServiceInvoice.mCustomerId.ToString();
            customerNametextBox.Text = myServiceInvoice.mCustomerName;
            projectNametextBox.Text = myServiceInvoice.mProjectByName;
            projectTitletextBox.Text = myServiceInvoice.mProjectTitle;
            contractDurationtextBox.Text = myServiceInvoice.mContractDuration;
            WithQuotecheckBox.Checked = myServiceInvoice.mWithQuote;
            SubjecttextBox.Text = myServiceInvoice.mSubjectForEmail;
            RemarkstextBox.Text = myServiceInvoice.mNotes;
            ModeOfPaymentultraCombo.Value = myServiceInvoice.mModeOfPaymentId;
            PaymentTermstextBox.Text = myServiceInvoice.mPaymentTerms;
            BrowseApcheckBox.Checked = myServiceInvoice.mIsBrowseAp;
            // Must come after the VAT radio assignments above, since the detail loader checks
            // them.
            LoadFormControlsFromServiceInvoiceDetail(myServiceInvoice);

            LoadFormControlsFromAttachedFiles(myServiceInvoice);
        }

        /// <summary>
        /// Fetches the invoice's attachments by row id plus the service invoice module id, then
        /// binds them to the attachment grid.
        /// </summary>
        private void LoadFormControlsFromAttachedFiles(Vellaza.Solrenex.BusinessEntities.ServiceInvoice myServiceInvoice)
        {
            AttachedFilesCriteria criteria = new AttachedFilesCriteria();
            criteria.mRowId = myServiceInvoice.mId;
            criteria.mTableId = (int)Vellaza.Solrenex.BusinessEntities.Modules.ServiceInvoice;

            var list = new SortableBindingList<AttachedFiles>();

            foreach (var attachedfile in Vellaza.Pelnonix.Dal.AttachedFilesDB.GetListDetail(criteria))
            {
                // Each fetched item is given the invoice id and the current session user's full
                // name before it is added to the list.
                attachedfile.mRowId = myServiceInvoice.mId;
                attachedfile.mUserFullName = SessionUtil.user_full_name;
                list.Add(attachedfile);
            }

            // With AutoGenerateColumns off, only the designer columns (file name, type and so on)
            // appear.
            AttachmentdataGridView.AutoGenerateColumns = false;
            AttachmentdataGridView.DataSource = list;
            AttachmentdataGridView.Refresh();
        }

        /// <summary>
        /// Loads detail rows for the invoice id into a new collection bound to the items grid, then
        /// runs the calculation named for each checked VAT mode and finally totals the grid.
        /// </summary>
        private void LoadFormControlsFromServiceInvoiceDetail(Vellaza.Solrenex.BusinessEntities.ServiceInvoice myServiceInvoice)
        {
            Vellaza.Solrenex.BusinessEntities.ServiceInvoiceDetailCriteria ServiceInvoiceDetailCriteria = new Vellaza.Solrenex.BusinessEntities.ServiceInvoiceDetailCriteria();
            ServiceInvoiceDetailCriteria.mServiceInvoiceId = myServiceInvoice.mId;

            ItemsdataGridView.AutoGenerateColumns = false;
            ItemsdataGridView.DataSource = new Vellaza.Solrenex.BusinessEntities.ServiceInvoiceDetailCollection(Vellaza.Solrenex.Bll.ServiceInvoiceDetailManager.GetList(ServiceInvoiceDetailCriteria));
            ItemsdataGridView.Refresh();

            if (VatInclusivecheckBox.Checked) CalculateVATInclusive();
            if (VatcheckBox.Checked) CalculateAddVat();
            if (ExemptcheckBox.Checked) CalculateExempt();
            // Totals run last so they sum the cell values the VAT calculation leaves behind.
            CalculateTotalAmount();
        }

        /// <summary>
        /// Sums six amounts over the visible, non-new rows of the items grid. A row counts only if
        /// all six cells parse as decimals, so one blank or non-numeric cell drops that row from
        /// every total. Example: a row with gross values in place but an empty mVat adds nothing,
        /// not even its mNetAmount.
        /// </summary>
        private void CalculateTotalAmount()
        {
            decimal totalSales = 0;
            decimal vatAmount = 0;
            decimal retention = 0;
            decimal totalDue = 0;
            decimal ewt = 0;
            decimal totalAmountPaid = 0;

            foreach (DataGridViewRow row in ItemsdataGridView.Rows)
            {
                if (!row.IsNewRow && row.Visible)
                {
                    // Total due and total amount paid both parse the mNetAmount cell, so those two
                    // labels always show the same sum.
                    if (decimal.TryParse(row.Cells["mNetOfRecoupment"].Value?.ToString(), out decimal netOfRetention) &&
    decimal.TryParse(row.Cells["mVat"].Value?.ToString(), out decimal vat) &&
    decimal.TryParse(row.Cells["mRetention"].Value?.ToString(), out decimal retentionAmount) &&
    decimal.TryParse(row.Cells["mNetAmount"].Value?.ToString(), out decimal netAmount) &&
    decimal.TryParse(row.Cells["mEwt"].Value?.ToString(), out decimal ewtAmount) &&
    decimal.TryParse(row.Cells["mNetAmount"].Value?.ToString(), out decimal netAmountPaid))
                    {
                        // Total sales sums the mNetOfRecoupment column.
                        totalSales += netOfRetention;
                        vatAmount += vat;
                        retention += retentionAmount;
                        totalDue += netAmount;
                        ewt += ewtAmount;
                        totalAmountPaid += netAmountPaid;
                    }
                }
            }

            // "N2" formats with the current culture, for example 1234.5 shows as "1,234.50" under
            // en-US.
            totalSaleslabel.Text = totalSales.ToString("N2");
            vatAmountlabel.Text = vatAmount.ToString("N2");
            retentionlabel.Text = retention.ToString("N2");
            totalDuelabel.Text = totalDue.ToString("N2");
            ewtlabel.Text = ewt.ToString("N2");
            totalAmountPaidlabel.Text = totalAmountPaid.ToString("N2");
        }

        /// <summary>
        /// Returns the editor to a blank state: it clears and hides the panel, zeroes the totals,
        /// and resets the id labels and the detail grid.
        /// </summary>
        private void EndEditing()
        {
            ControlUtil.ClearConent(splitContainer1.Panel2);
            ControlUtil.HidePanel(splitContainer1);
            // The id labels are set to "0" after the panel is cleared, so the int.Parse calls on
            // save always find integer text.
            Idlabel.Text = "0";
            totalSaleslabel.Text = "0.00";
            vatAmountlabel.Text = "0.00";
            retentionlabel.Text = "0.00";
            totalDuelabel.Text = "0.00";
            ewtlabel.Text = "0.00";
            totalAmountPaidlabel.Text = "0.00";
            ApprovedByIdlabel.Text = "0";
            CheckedByIdlabel.Text = "0";
            customerIdlabel.Text = "0";
            // A blank record shows the current user as preparer, which matches the id used on
            // save.
            PreparedBytextBox.Text = SessionUtil.mUser.mUserFullName;
            ItemsdataGridView.AutoGenerateColumns = false;
            // Binding a new empty collection keeps the grid's rows typed as ServiceInvoiceDetail
            // for the save loop.
            ItemsdataGridView.DataSource = new ServiceInvoiceDetailCollection();
            ItemsdataGridView.Refresh();
            // Discards any rows marked for deletion on the previous record.
            deleted_items = null;
            ControlUtil.DisableControlContent(splitContainer1.Panel2, false);
            // Defaults for a new entry: the email section collapse box, browse AP and with-quote
            // are all checked.
            emailCollapsecheckBox.Checked = true;
            BrowseApcheckBox.Checked = true;
            WithQuotecheckBox.Checked = true;
        }

        /// <summary>
        /// Starts a blank invoice when insert is allowed. It resets the editor, opens the panel,
        /// sets today's date, refreshes the lookup lists, picks the first company and clears the
        /// attachment grid.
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
            // Today's date comes from AuditManager rather than the local clock, with the time
            // dropped.
            dateTimePicker.Value = AuditManager.GetDateToday().Date;
            RefreshAllSelection();
            // Selects the first company row by index, which needs the combo to have at least one
            // row.
            CompanyultraCombo.SelectedRow = CompanyultraCombo.Rows[0];

            // Unbinding leaves the attachment grid empty for the new record.
            AttachmentdataGridView.DataSource = null;
            AttachmentdataGridView.Refresh();
        }
    }
}
