/*
 * Edits sales invoices. It lists saved invoices in ultraGrid1, filtered by an optional date range
 * and by the user's sign-off permissions. It also moves data both ways between the form controls
 * and a SalesInvoice entity, and fills the item grid from a stored invoice, a delivery receipt or
 * a sales billing statement. A save reads every control into a new entity, validates it, saves it
 * through SalesInvoiceManager and then reloads the list. State shared between these steps lives in
 * the controls themselves: id labels hold integer ids as text, ItemsdataGridView's data source
 * holds the SalesInvoiceDetail rows that are saved, and mBrowseRefTable plus deleted_items ride
 * along into the entity.
 */
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Controls;
using Vellaza.Solrenex.Utilities;
using Vellaza.Solrenex.Validation;
using Vellaza.Pelnonix.PluginInterface;
using Vellaza.Pelnonix.Utilities;
using Vellaza.Pelnonix.Utilities.CustomControls;
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ControlUtil = Vellaza.Solrenex.Utilities.ControlUtil;

namespace Vellaza.Solrenex.Sales.SalesInvoice
{
    public partial class Default : Form, ICRUD, IComboSelection, IRowCountUpdater
    {
        /// <summary>
        /// Permission flags. LoadSalesInvoice combines allow_approved, allow_checked, allow_noted,
        /// allow_prepared and allow_received to decide which invoices the list grid shows.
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
        /// Detail rows removed from the item grid. They are attached to the entity as
        /// mDeletedSalesInvoiceDetailCollection on save, so the save can act on rows that are no
        /// longer bound to the grid.
        /// </summary>
        private SalesInvoiceDetailCollection deleted_items;
        private TextBox clickedTextBox = null;
        private Form popupForm;
        private int lastrecordId;
        private SplitContainer splitContainer1;
        private UltraGrid ultraGrid1;
        private Panel panel1;
        private Panel panel2;
        private Panel panel11;
        private Label label18;
        private Label label3;
        private Label Idlabel;
        private Panel panel8;
        private CollapsePanelControl collapsePanelControl1;
        private TextBox CustomerPOtextBox;
        private Label label1;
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
        private Label label10;
        private TextBox TintextBox;
        private TextBox TeltextBox;
        private TextBox t;
        private Label label11;
        private Label label9;
        private Label label2;
        private TextBox AddresstextBox;
        private Label TotalAmountlabel;
        private Label label16;
        private TextBox CreditMemotextBox;
        private Label label15;
        private TextBox SalesInvoiceNotextBox;
        private Label label12;
        private TextBox DRNotextBox;
        private Label label19;
        private Label label20;
        private DateTimePicker DateReceiveddateTimePicker;
        private Label label21;
        private Label DeliveryReceiptsIdlabel;
        private DataGridView ItemsdataGridView;
        private SearchProductUserControl searchProductUserControl1;
        private Panel panel5;
        private UltraTextEditor RemarksultraTextEditor;
        private TableLayoutPanel tableLayoutPanel1;
        private Label label5;
        public ExpandPanelControl expandPanelControl1;
        private CheckBox CWTcheckBox;
        private TextBox CWTValuetextBox;
        private Label label23;
        private Label label24;
        private TextBox DiscountValuetextBox;
        private RadioButton PesoradioButton;
        private RadioButton PercentageradioButton;
        private TextBox PreparedBytextBox;
        private Label ApprovedByIdlabel;
        private PictureBox ApprovedpictureBox;
        private TextBox ApprovedBytextBox;
        private TextBox NotedBytextBox;
        private PictureBox CheckedpictureBox;
        private Label CheckedByIdlabel;
        private Panel panel9;
        private Panel panel10;
        private Label label25;
        private CheckBox browseARcheckBox;
        private Label label26;
        private Label label27;
        private TextBox VATValuetextBox;
        private Panel panel7;
        private Panel panel12;
        private Label label7;
        private Label Vatlabel;
        private Label LessDiscountlabel;
        private Label label28;
        private TextBox CustomerNametextBox;
        private RadioButton VatPricecheckBox;
        private RadioButton VatcheckBox;
        private RadioButton ExemptcheckBox;
        private Panel panel13;
        private UltraCombo CompanyultraCombo;
        private Label label29;
        private UltraCombo CustomerultraCombo;
        private Label TotalAmountDuelabel;
        private Label label22;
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
        public CustomButton customButton2;
        public CustomButton customButton1;
        public ICRUDButton icrudButton1;
        private Label label30;
        private Label label31;
        private DataGridViewImageColumn mDelete;
        private DataGridViewTextBoxColumn mQuantity;
        private DataGridViewTextBoxColumn mUnitName;
        private DataGridViewTextBoxColumn mProductName;
        private DataGridViewComboBoxColumn mCurrencyId;
        private DataGridViewTextBoxColumn mUnitPrice;
        private DataGridViewTextBoxColumn mAmount;
        private DataGridViewTextBoxColumn mNetAmountVat;
        private DataGridViewTextBoxColumn mDiscountAmount;
        private DataGridViewTextBoxColumn mVatOnPrices;
        private DataGridViewTextBoxColumn mVat;
        private DataGridViewTextBoxColumn mWithholdingTax;
        private DataGridViewComboBoxColumn mAtcCodeId;
        private DataGridViewTextBoxColumn mRemarks;
        private decimal quantity = 0.0M;
        private IContainer components = null;

        public Default()
        {
            this.InitializeComponent();
        }

        public IPluginHost PluginHost { get; set; }
        public IPlugin Plugin { get; set; }

        /// <summary>
        /// Id of the invoice in the grid's active row. It is 0 when no row is active or the row has
        /// no bound SalesInvoice, so callers can test for 0 instead of null.
        /// </summary>
        private int _mId
        {
            get
            {
                if (this.ultraGrid1.ActiveRow == null || this.ultraGrid1.ActiveRow.ListObject == null) return 0;
                return ((Vellaza.Solrenex.BusinessEntities.SalesInvoice)this.ultraGrid1.ActiveRow.ListObject).mId;
            }
        }

        public bool mFromSalesInvoice { get; set; } = false;

        public Vellaza.Solrenex.BusinessEntities.SalesInvoice mSalesInvoice { get; set; }

        /// <summary>
        /// Name of the table the invoice was built from. The delivery-receipt and billing-statement
        /// loaders set it, it is copied into the entity on save, and it is restored when a stored
        /// invoice is loaded.
        /// </summary>
        public string mBrowseRefTable { get; set; }

        /// <summary>
        /// Refreshes the invoice list grid, the toolbar counters and the row count while a loading
        /// form is shown.
        /// </summary>
        private void LoadSalesInvoice()
        {
            FetchData_LoadingUtil.LoadDataWithLoadingForm(() =>
            {
                SalesInvoiceCriteria criteria = null;

                // Criteria building, both queries and grid binding are marshalled onto the UI
                // thread because they read pickers and touch the grid. Only UpdateRowCount runs
                // after the Invoke.
                this.Invoke(new Action(() =>
                {
                    criteria = new SalesInvoiceCriteria();
                    // The date filter is applied only when both pickers are checked. If either is
                    // unchecked, the criteria keep their default dates.
                    if (this.dateTimePicker1.Checked && this.dateTimePicker2.Checked)
                    {
                        criteria.mStartDate = this.dateTimePicker1.Value.Date;
                        criteria.mEndDate = this.dateTimePicker2.Value.Date;
                    }

                    var list = Vellaza.Solrenex.Bll.SalesInvoiceManager.GetList(criteria);
                    var list2 = Vellaza.Solrenex.Dal.SalesInvoiceDB.GetTransactionCount(criteria);

                    // A user holding all five sign-off rights sees every invoice. Otherwise
                    // approval rights win over noting rights. For example, a user with
                    // allow_approved and allow_noted but not allow_prepared falls to the second
                    // branch and sees only invoices whose mApprovedById is still 0.
                    if (this.allow_approved && this.allow_checked && this.allow_noted && this.allow_prepared && this.allow_received)
                    {
                        this.ultraGrid1.SetDataBinding(list, null, true, true);
                        this.ultraGrid1.Refresh();
                    }
                    else if (this.allow_approved)
                    {
                        this.ultraGrid1.SetDataBinding(list.Where(x => x.mApprovedById == 0).ToList(), null, true, true);
                        this.ultraGrid1.Refresh();
                    }
                    else if (this.allow_noted)
                    {
                        this.ultraGrid1.SetDataBinding(list.Where(x => x.mNotedById == 0).ToList(), null, true, true);
                        this.ultraGrid1.Refresh();
                    }
                    else
                    {
                        this.ultraGrid1.SetDataBinding(list, null, true, true);
                        this.ultraGrid1.Refresh();
                    }

                    RefreshAllSelection();

                    // The toolbar counters use the first summary row from GetTransactionCount,
                    // which takes the same criteria as the list. They are not narrowed by the
                    // permission filter applied to the grid above.
                    var first = list2.FirstOrDefault();

                    this.toolStripButton1.Text = $"For Notation: {first.mForNotation}";
                    this.toolStripButton3.Text = $"For Approval: {first.mForApproval}";
                    this.toolStripButton4.Text = $"Approved: {first.mApproved}";
                    this.toolStripButton6.Text = $"Cancelled: {first.mCancelled}";
                    this.toolStripButton8.Text = $"All: {first.mTotal}";
                }));

                // Reports the count of rows actually bound, that is, after the permission filter.
                UpdateRowCount(this.ultraGrid1.Rows.Count);
            });
        }

        /// <summary>
        /// Returns the value from SalesInvoiceManager.Save when the entity validates. On success
        /// the list is reloaded after EndEditing. On failure the broken rules are shown in a modal
        /// dialog, the method returns 0, and the controls keep what the user typed.
        /// </summary>
        private int SaveSalesInvoice()
        {
            var mySalesInvoice = new Vellaza.Solrenex.BusinessEntities.SalesInvoice();
            LoadSalesInvoiceFromFormControls(mySalesInvoice);

            if (mySalesInvoice.Validate())
            {
                var val = Vellaza.Solrenex.Bll.SalesInvoiceManager.Save(mySalesInvoice);

                EndEditing();
                LoadSalesInvoice();
                return val;
            }
            else
            {
                var validationForm = new ValidationListForm();
                validationForm.mBrokenRules = mySalesInvoice.BrokenRules;
                validationForm.ShowDialog();
                return 0;
            }
        }

        /// <summary>
        /// Copies every control into the entity, so all of it must be consistent before a save.
        /// Idlabel, DeliveryReceiptsIdlabel, ApprovedByIdlabel and CheckedByIdlabel go through
        /// Int32.Parse and must hold integer text, or a FormatException is thrown.
        /// </summary>
        private void LoadSalesInvoiceFromFormControls(Vellaza.Solrenex.BusinessEntities.SalesInvoice mySalesInvoice)
        {
            mySalesInvoice.mId = Int32.Parse(this.Idlabel.Text);
            mySalesInvoice.mNumber = this.SalesInvoiceNotextBox.Text;
            mySalesInvoice.mDate = this.dateTimePicker.Value.Date;
            mySalesInvoice.mDateReceived = this.DateReceiveddateTimePicker.Value.Date;
            mySalesInvoice.mDeliveryReceiptsId = int.Parse(this.DeliveryReceiptsIdlabel.Text);
            mySalesInvoice.mDRNo = this.DRNotextBox.Text;
            mySalesInvoice.mPONo = this.CustomerPOtextBox.Text;
            // An empty or non-numeric credit memo field becomes 0 rather than an error.
            if (string.IsNullOrEmpty(this.CreditMemotextBox.Text)) mySalesInvoice.mCreditmemoById = 0;
            else mySalesInvoice.mCreditmemoById = Int32.TryParse(this.CreditMemotextBox.Text, out int creditMemoId) ? creditMemoId : 0;
            // The preparer is always the signed-in user, taken from the Pelnonix SessionUtil. mUserId
            // below comes from the Solrenex SessionUtil instead.
            mySalesInvoice.mPreparedById = Vellaza.Pelnonix.Utilities.SessionUtil.mUser.mId;
            // The noted-by id is read from CheckedByIdlabel, which is where
            // LoadFormControlsFromSalesInvoice writes mNotedById.
            mySalesInvoice.mApprovedById = Int32.Parse(this.ApprovedByIdlabel.Text);
            mySalesInvoice.mNotedById = int.Parse(this.CheckedByIdlabel.Text);
            mySalesInvoice.mRemarks = this.RemarksultraTextEditor.Text;
            mySalesInvoice.mPost = this.PostcheckBox.Checked;
            mySalesInvoice.mVatOnPrices = this.VatPricecheckBox.Checked;
            mySalesInvoice.mBrowseAR = this.browseARcheckBox.Checked;
            mySalesInvoice.mCWT = this.CWTcheckBox.Checked;
            // An empty box gives 0. Any other text must be a whole number: Int32.Parse throws on
            // "12.5". The VAT value below follows the same rule.
            if (string.IsNullOrEmpty(this.CWTValuetextBox.Text)) mySalesInvoice.mCWTValue = 0;
            else mySalesInvoice.mCWTValue = Int32.Parse(this.CWTValuetextBox.Text);
            mySalesInvoice.mVAT = this.VatcheckBox.Checked;
            if (string.IsNullOrEmpty(this.VATValuetextBox.Text)) mySalesInvoice.mVATValue = 0;
            else mySalesInvoice.mVATValue = Int32.Parse(this.VATValuetextBox.Text);
            mySalesInvoice.mIsExempt = this.ExemptcheckBox.Checked;
            // The discount mode is stored as the string "Percentage" or "Peso". Any state other
            // than the percentage radio being checked saves as "Peso".
            mySalesInvoice.mDiscount = this.PercentageradioButton.Checked ? "Percentage" : "Peso";
            // Unlike the CWT and VAT values, the discount accepts decimals, and unparseable text
            // becomes 0.
            mySalesInvoice.mDiscountValue = decimal.TryParse(this.DiscountValuetextBox.Text, out decimal discountValue) ? discountValue : 0;
            mySalesInvoice.mBrowseRefTable = this.mBrowseRefTable;
            mySalesInvoice.mCompanyNamesId = ControlUtil.UltraComboReturnValue(this.CompanyultraCombo);
            mySalesInvoice.mUserId = Vellaza.Solrenex.Utilities.SessionUtil.mUser.mId;
            mySalesInvoice.mCustomerId = ControlUtil.UltraComboReturnValue(this.CustomerultraCombo);
            // The detail rows are gathered before deleted_items is attached, so the entity carries
            // both the current rows and the removed ones.
            this.LoadSalesInvoiceDetailFromFormControls(mySalesInvoice);
            mySalesInvoice.mDeletedSalesInvoiceDetailCollection = this.deleted_items;
        }

        /// <summary>
        /// Builds the detail collection from each grid row's bound SalesInvoiceDetail. It then
        /// rebinds the grid to that same collection, so the grid and the entity share the row
        /// objects being saved.
        /// </summary>
        private void LoadSalesInvoiceDetailFromFormControls(Vellaza.Solrenex.BusinessEntities.SalesInvoice mySalesInvoice)
        {
            SalesInvoiceDetailCollection list = new SalesInvoiceDetailCollection();

            foreach (DataGridViewRow item in this.ItemsdataGridView.Rows)
            {
                list.Add((SalesInvoiceDetail)item.DataBoundItem);
            }

            mySalesInvoice.mSalesInvoiceDetailCollection = list;

            this.ItemsdataGridView.AutoGenerateColumns = false;
            this.ItemsdataGridView.DataSource = list;
            this.ItemsdataGridView.Refresh();
        }


        /// <summary>
        /// Reverse of LoadSalesInvoiceFromFormControls. Ids are written as label text so that a
        /// later save can parse them back.
        /// </summary>
        private void LoadFormControlsFromSalesInvoice(Vellaza.Solrenex.BusinessEntities.SalesInvoice mySalesInvoice)
        {
            this.Idlabel.Text = mySalesInvoice.mId.ToString();
            this.dateTimePicker.Value = mySalesInvoice.mDate;
            this.DateReceiveddateTimePicker.Value = mySalesInvoice.mDateReceived;
            this.DeliveryReceiptsIdlabel.Text = mySalesInvoice.mDeliveryReceiptsId.ToString();
            this.DRNotextBox.Text = mySalesInvoice.mDRNo.ToString();
            this.CustomerPOtextBox.Text = mySalesInvoice.mPONo.ToString();
            this.CreditMemotextBox.Text = mySalesInvoice.mCreditmemoById.ToString();
            this.SalesInvoiceNotextBox.Text = mySalesInvoice.mNumber.ToString();
            this.PreparedBytextBox.Text = mySalesInvoice.mPreparedByName;
            this.CheckedByIdlabel.Text = mySalesInvoice.mNotedById.ToString();
            this.NotedBytextBox.Text = mySalesInvoice.mNotedByName;
            this.ApprovedByIdlabel.Text = mySalesInvoice.mApprovedById.ToString();
            this.ApprovedBytextBox.Text = mySalesInvoice.mApprovedByName;
            this.RemarksultraTextEditor.Text = mySalesInvoice.mRemarks;
            this.PostcheckBox.Checked = mySalesInvoice.mPost;
            this.VatPricecheckBox.Checked = mySalesInvoice.mVatOnPrices;
            this.browseARcheckBox.Checked = mySalesInvoice.mBrowseAR;
            this.CWTcheckBox.Checked = mySalesInvoice.mCWT;
            this.CWTValuetextBox.Text = mySalesInvoice.mCWTValue.ToString();
            this.VatcheckBox.Checked = mySalesInvoice.mVAT;
            this.VATValuetextBox.Text = mySalesInvoice.mVATValue.ToString();
            this.ExemptcheckBox.Checked = mySalesInvoice.mIsExempt;
            // Both radios are set from mDiscount. A value that is neither "Percentage" nor "Peso"
            // leaves both unchecked, and a later save then records "Peso".
            this.PercentageradioButton.Checked = mySalesInvoice.mDiscount == "Percentage";
            this.PesoradioButton.Checked = mySalesInvoice.mDiscount == "Peso";
            this.DiscountValuetextBox.Text = mySalesInvoice.mDiscountValue.ToString();
            this.CustomerNametextBox.Text = mySalesInvoice.mCustomerName;
            this.AddresstextBox.Text = mySalesInvoice.mCustomerAddress;
            this.TintextBox.Text = mySalesInvoice.mCustomerTin;
            this.TeltextBox.Text = mySalesInvoice.mCustomerTelNo;
            this.mBrowseRefTable = mySalesInvoice.mBrowseRefTable;

            this.CompanyultraCombo.Value = mySalesInvoice.mCompanyNamesId;
            this.CustomerultraCombo.Value = mySalesInvoice.mCustomerId;

            // Runs last because the detail loader reads VatPricecheckBox, VatcheckBox and
            // ExemptcheckBox, which must already reflect this invoice.
            LoadFormControlsFromSalesInvoiceDetail(mySalesInvoice);
            
        }

        /// <summary>
        /// Loads the stored detail rows for the invoice id into the item grid and fills the total
        /// labels. It then runs the calculation for each of the VAT-inclusive, add-VAT and exempt
        /// options that is checked.
        /// </summary>
        private void LoadFormControlsFromSalesInvoiceDetail(Vellaza.Solrenex.BusinessEntities.SalesInvoice mySalesInvoice)
        {
            var criteria = new SalesInvoiceDetailCriteria();
            criteria.mSalesinvoiceId = mySalesInvoice.mId;
            var tAmount = 0.0M;
            var tDiscount = 0.0M;
            var tVat = 0.0M;

            var list = new Bll.SortableBindingList<SalesInvoiceDetail>();
            foreach (var item in Bll.SalesInvoiceDetailManager.GetList(criteria))
            {
                // The line amount is recomputed from quantity and price rather than taken as
                // stored. The running total also subtracts each line's withholding tax.
                item.mAmount = item.mQuantity * item.mUnitPrice;
                tAmount += (item.mQuantity * item.mUnitPrice) - item.mWithholdingTax;
                tDiscount += item.mDiscountAmount;
                tVat += item.mVat;
                list.Add(item);
            }

            this.ItemsdataGridView.AutoGenerateColumns = false;
            this.ItemsdataGridView.DataSource = list;
            this.ItemsdataGridView.Refresh();

            this.LessDiscountlabel.Text = tDiscount.ToString("N2");
            this.TotalAmountlabel.Text = tAmount.ToString("N2");
            this.Vatlabel.Text = tVat.ToString("N2");
            // Amount due is the net amount minus discount plus VAT. For example, lines of 2 × 100
            // with 2 withholding and 1 × 50 with none give 248; with 10 discount and 30 VAT, the
            // amount due is 268. Checked VAT options below may then recalculate.
            this.TotalAmountDuelabel.Text = (tAmount - tDiscount + tVat).ToString("N2");

            if (this.VatPricecheckBox.Checked == true)
                this.CalculateVATInclusive();

            if (this.VatcheckBox.Checked == true)
                this.CalculateAddVat();

            if (this.ExemptcheckBox.Checked == true)
                this.CalculateExempt();

        }
        /// <summary>
        /// Prefills a new invoice from a delivery receipt. Each receipt detail is fetched again by
        /// id and copied into a fresh SalesInvoiceDetail, so the rows carry no invoice id of their
        /// own. mDeliveryreceiptsDetailId links each row back to its receipt line.
        /// </summary>
        private void LoadFormControlsDeliveryReceipts(Vellaza.Solrenex.BusinessEntities.DeliveryReceipts myDeliveryReceipts)
        {
            DeliveryReceiptsDetailCriteria criteria = new DeliveryReceiptsDetailCriteria();
            criteria.mDeliveryreceiptsId = myDeliveryReceipts.mId;
            var list = new Bll.SortableBindingList<SalesInvoiceDetail>();
            foreach (var item in Bll.DeliveryReceiptsDetailManager.GetList(criteria))
            {
                var p = Bll.DeliveryReceiptsDetailManager.GetItem(item.mId);
                var criteria1 = new SalesInvoiceDetailCriteria();
                criteria1.mDeliveryreceiptsDetailId = p.mId;
                var detail = new SalesInvoiceDetail();

                detail.mDeliveryreceiptsDetailId = item.mId;
                detail.mProductId = p.mProductId;
                detail.mProductName = p.mProductName;
                detail.mCurrencyId = p.mCurrencyId;
                detail.mUnitPrice = p.mUnitPrice;
                detail.mQuantity = p.mQuantity;
                detail.mUnitName = p.mUnitName;
                detail.mAmount = p.mAmount;
                detail.mRemarks = p.mRemarks;
                detail.mVatOnPrices = p.mVatOnPrices;
                list.Add(detail);
            }
            this.CustomerNametextBox.Text = myDeliveryReceipts.mCustomerName;
            this.AddresstextBox.Text = myDeliveryReceipts.mAddress;
            // The receipt's VAT flag drives the VAT-inclusive option, and the receipt number fills
            // the DR number box.
            this.VatPricecheckBox.Checked = myDeliveryReceipts.mVAT;
            this.DRNotextBox.Text = myDeliveryReceipts.mNumber.ToString();
            this.CustomerPOtextBox.Text = myDeliveryReceipts.mCustomerPONo.ToString();
            this.dateTimePicker.Value = myDeliveryReceipts.mDate;
            this.RemarksultraTextEditor.Text = myDeliveryReceipts.mRemarks;
            // Records the source table so that it is saved with the invoice.
            mBrowseRefTable = "syBa_DeliveryReceipts";
            this.CustomerultraCombo.Value = myDeliveryReceipts.mCustomerId;
            this.ItemsdataGridView.AutoGenerateColumns = false;
            this.ItemsdataGridView.DataSource = list;
            this.DRNotextBox.Focus();

        }

        /// <summary>
        /// Prefills a new invoice from a sales billing statement. It mirrors the delivery-receipt
        /// loader, but the unit price comes from the statement line's mPrice and the statement
        /// detail id goes into mDeliveryreceiptsDetailId.
        /// </summary>
        private void LoadFormControlsBillingStatement(SalesBillingStatement myBillingStatement)
        {
            SalesBillingStatementDetailCriteria criteria = new SalesBillingStatementDetailCriteria();
            criteria.mSalesbillingStatementId = myBillingStatement.mId;
            var list = new Bll.SortableBindingList<SalesInvoiceDetail>();
            foreach (var item in Bll.SalesBillingStatementDetailManager.GetList(criteria))
            {
                var p = Bll.SalesBillingStatementDetailManager.GetItem(item.mId);
                var criteria1 = new SalesInvoiceDetailCriteria();
                criteria1.mDeliveryreceiptsDetailId = p.mId;
                var detail = new SalesInvoiceDetail();

                detail.mDeliveryreceiptsDetailId = item.mId;
                detail.mProductId = p.mProductId;
                detail.mProductName = p.mProductName;
                detail.mCurrencyId = p.mCurrencyId;
                detail.mUnitPrice = p.mPrice;
                detail.mQuantity = p.mQuantity;
                detail.mUnitName = p.mUnitName;
                detail.mAmount = p.mAmount;
                detail.mRemarks = p.mRemarks;
                list.Add(detail);
            }
            this.CustomerNametextBox.Text = myBillingStatement.mCustomerName;
            this.AddresstextBox.Text = myBillingStatement.mCustomerAddress;
            this.VatPricecheckBox.Checked = myBillingStatement.mVatInclusive;
            this.DRNotextBox.Text = myBillingStatement.mNumber.ToString();
            this.dateTimePicker.Value = myBillingStatement.mDate;
            this.RemarksultraTextEditor.Text = myBillingStatement.mRemarks;
            mBrowseRefTable = "syBa_SalesBillingStatement";
            // The statement has no customer id here, so the customer is taken from the delivery
            // receipt the statement references. That requires a separate lookup through
            // DeliveryReceiptsManager.
            this.CustomerultraCombo.Value = Bll.DeliveryReceiptsManager.GetItem(myBillingStatement.mDeliveryReceiptsId).mCustomerId;
            this.ItemsdataGridView.AutoGenerateColumns = false;
            this.ItemsdataGridView.DataSource = list;
            this.DRNotextBox.Focus();
            // Totals are recalculated once the item grid is bound to the new rows.
            CalculateTotalAmount();
        }

    }

}
