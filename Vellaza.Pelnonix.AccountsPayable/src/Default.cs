/*
 * Maintains accounts payable vouchers on one screen: a paged list on the left and, in a
 * collapsible right panel, the voucher header, item lines (ultraGrid2) and accounting entries
 * (ultraGrid3). Double-clicking a row fills the panel from the stored voucher; SaveRecords checks
 * the form and the entries, then SaveAccountsPayable copies the controls back onto an entity and
 * saves it. Idlabel is the shared marker of the editing mode: "0" means a new voucher, and several
 * handlers read it to decide whether they may act. EndEditing resets the panel, binds empty entry
 * collections and applies default settings, so it has to run before a new voucher is entered.
 * Cancelling keeps the voucher but stamps it, and other buttons open related AP dialogs and
 * refresh the list when they close.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Bll;
using Vellaza.Pelnonix.PluginInterface;
using Vellaza.Pelnonix.Utilities;

namespace Vellaza.Pelnonix.AccountsPayable
{
    /// <summary>
    /// Accounts payable vouchers: the list on the left, the voucher (header, item lines and
    /// accounting entries) on the right, and the buttons that open the other AP forms.
    /// </summary>
    public partial class Default : Form, ICRUD
    {
        /// <summary>
        /// Concurrency token of the voucher being edited, taken when it is loaded and sent back on
        /// save; null while a new voucher is entered.
        /// </summary>
        private byte[] concurrency_id = null;

        /// <summary>
        /// Paging state: page size 0 means "ALL", and mintCurrentPage is zero-based and used as an
        /// offset of mintCurrentPage * mintPageSize rows.
        /// </summary>
        private int mintTotalRecords = 0;
        private int mintPageSize = 0;
        private int mintPageCount = 0;
        private int mintCurrentPage = 0;

        /// <summary>
        /// Permission flags filled by SessionUtil.UserValidate in Default_Load and read by the
        /// ICRUD members and the row and panel handlers.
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

        public Default()
        {
            InitializeComponent();
        }

        #region Plugin
        public IPluginHost PluginHost { get; set; }
        public IPlugin Plugin { get; set; }
        #endregion

        #region Properties
        /// <summary>
        /// Id of the list row under the cursor, or 0 when no row is active; callers treat 0 as
        /// nothing selected and return.
        /// </summary>
        private int _mAccountsPayableId
        {
            get
            {
                if (ultraGrid1.ActiveRow == null) return 0;
                return (int)ultraGrid1.ActiveRow.Cells["mId"].Value;
            }
        }
        #endregion

        #region Methods
        private void LoadAccountsPayable()
        {
            // Example: page index 2 with page size 20 asks for rows from offset 40, and the label
            // reads "3 / n".
            int lintRow = mintCurrentPage * mintPageSize;
            pagingControl1._LabelPage = (mintCurrentPage + 1).ToString() + " / " + mintPageCount.ToString();

            // The criteria are left empty so the list matches the count taken in
            // pagingControl1__FillGrid, which also uses empty criteria.
            AccountsPayableCriteria myAccountsPayableCriteria = new AccountsPayableCriteria();
            ultraGrid1.SetDataBinding(AccountsPayableManager.GetList(myAccountsPayableCriteria, string.Empty, lintRow, mintPageSize), null, true);
            ultraGrid1.Refresh();
        }

        /// <summary>
        /// Returns the Tag of the checked radio button in the panel; if none is checked it returns
        /// an empty string, and if several are checked the last one in the control order wins.
        /// </summary>
        private string GetOptionPurchases()
        {
            string option = "";
            foreach (Control myControl in Purchasepanel.Controls)
                if (myControl is RadioButton && ((RadioButton)myControl).Checked) option = (string)((RadioButton)myControl).Tag;
            return option;
        }

        private string GetOptionPosting()
        {
            string option = "";
            foreach (Control myControl in Postingpanel.Controls)
                if (myControl is RadioButton && ((RadioButton)myControl).Checked) option = (string)((RadioButton)myControl).Tag;
            return option;
        }

        /// <summary>
        /// Checks the radio button whose Tag equals value and unchecks all others; a value matching
        /// no Tag leaves the panel with none checked.
        /// </summary>
        private void SetOptionPurchases(string value)
        {
            foreach (Control myControl in Purchasepanel.Controls)
                if (myControl is RadioButton) ((RadioButton)myControl).Checked = (string)((RadioButton)myControl).Tag == value;
        }

        private void SetOptionPosting(string value)
        {
            foreach (Control myControl in Postingpanel.Controls)
                if (myControl is RadioButton) ((RadioButton)myControl).Checked = (string)((RadioButton)myControl).Tag == value;
        }

        /// <summary>
        /// Sums the signed entry amounts: positive amounts go to debit and negative ones to credit,
        /// so credit stays a negative sum.
        /// </summary>
        private void ComputeTotal()
        {
            double debit = 0, credit = 0;
            foreach (UltraGridRow row in ultraGrid3.Rows)
            {
                AccountsPayableDetails myAccountsPayableDetails = (AccountsPayableDetails)row.ListObject;
                debit += myAccountsPayableDetails.mAmount > 0 ? myAccountsPayableDetails.mAmount : 0;
                credit += myAccountsPayableDetails.mAmount < 0 ? myAccountsPayableDetails.mAmount : 0;
            }
            // The format has no minus sign in its negative section, so the credit total shows as a
            // positive figure. Example: entries 500 and -500 show 500.00, 500.00 and a difference
            // of 0.00.
            TotalDebitlabel.Text = debit.ToString("#,##0.00;#,##0.00");
            TotalCreditlabel.Text = credit.ToString("#,##0.00;#,##0.00");
            // Adding the negative credit to the debit gives the imbalance; SaveRecords parses this
            // label back and requires it to be zero.
            TotalDifflabel.Text = (debit + credit).ToString("#,##0.00;#,##0.00");
        }

        private void LoadFormControlsFromAccountsPayable(BusinessEntities.AccountsPayable myAccountsPayable)
        {
            // The id is set first so that setting the delivery date below finds a non-zero id, and
            // DeliverydateTimePicker_ValueChanged leaves the stored due date as it is.
            Idlabel.Text = myAccountsPayable.mId.ToString();
            TrxNolabel.Text = myAccountsPayable.mTrxNo;
            CompanyultraCombo.Value = myAccountsPayable.mCompanyNamesId;
            BranchultraCombo.Value = myAccountsPayable.mBranchId;
            SupplierultraCombo.Value = myAccountsPayable.mPayeeInformation;
            DateCreateddateTimePicker.Value = myAccountsPayable.mDateCreated;
            // Each picker is checked before its value is set, because SaveRecords rejects a
            // voucher whose delivery or due date is unchecked.
            DeliverydateTimePicker.Checked = true;
            DeliverydateTimePicker.Value = myAccountsPayable.mDeliveryDate;
            DueDatedateTimePicker.Checked = true;
            DueDatedateTimePicker.Value = myAccountsPayable.mDueDate;
            DrNotextBox.Text = myAccountsPayable.mDrNo;
            SiNotextBox.Text = myAccountsPayable.mSiNo;
            RrNotextBox.Text = myAccountsPayable.mRrNo;
            PoNotextBox.Text = myAccountsPayable.mPrNo;
            RemarkstextBox.Text = myAccountsPayable.mRemarks;
            SetOptionPurchases(myAccountsPayable.mPurchasesType);
            SetOptionPosting(myAccountsPayable.mPostingType);
            CoaIdultraCombo.Value = myAccountsPayable.mPayeeAccountId;
            TaxCoaIdultraCombo.Value = myAccountsPayable.mEwtAccountId;
            DiscountultraCombo.Value = myAccountsPayable.mDiscountId;
            VatableAccountIdultraCombo.Value = myAccountsPayable.mVatableAccountId;
            TaxRatetextBox.Text = myAccountsPayable.mEwtRate.ToString();
            AtcCodeultraCombo.Value = myAccountsPayable.mAtcCodeId;
            CurrencyIdultraCombo.Value = myAccountsPayable.mCurrencyId;
            CurrencyRatetextBox.Text = myAccountsPayable.mCurrencyRate.ToString();
            TransactionBookultraCombo.Value = myAccountsPayable.mTransactionBookId;
            PreparedBylabel.Text = myAccountsPayable.mPreaparedBy;
            // A cancelled voucher shows CANCELLED even if it also carries a payment voucher
            // number; PAID shows only when it is not cancelled.
            RecordStatuslabel.Text = myAccountsPayable.mCancelledBy != string.Empty ? "CANCELLED" : myAccountsPayable.mPvTrxNo != string.Empty ? "PAID" : "";
            concurrency_id = myAccountsPayable.mConcurrencyId;

            // Both detail grids are loaded by this voucher's id and rebound to the stored
            // collections, which LoadAccountsPayableFromFormControls later reads back from the
            // grids' DataSource.
            AccountsPayableProductDetailsCriteria myAccountsPayableProductDetailsCriteria = new AccountsPayableProductDetailsCriteria();
            myAccountsPayableProductDetailsCriteria.mAccountsPayableId = myAccountsPayable.mId;
            ultraGrid2.SetDataBinding(AccountsPayableProductDetailsManager.GetList(myAccountsPayableProductDetailsCriteria), null, true);
            ultraGrid2.Refresh();

            AccountsPayableDetailsCriteria myAccountsPayableDetailsCriteria = new AccountsPayableDetailsCriteria();
            myAccountsPayableDetailsCriteria.mAccountsPayableId = myAccountsPayable.mId;
            ultraGrid3.SetDataBinding(AccountsPayableDetailsManager.GetList(myAccountsPayableDetailsCriteria), null, true);
            ultraGrid3.Refresh();
            ComputeTotal();
        }

        /// <summary>
        /// Copies the panel onto the entity. The company, branch, supplier and transaction book
        /// combos are cast without a null check, which relies on SaveRecords having rejected empty
        /// values; the optional combos and text boxes fall back to 0.
        /// </summary>
        private void LoadAccountsPayableFromFormControls(BusinessEntities.AccountsPayable myAccountsPayable)
        {
            myAccountsPayable.mId = int.Parse(Idlabel.Text);
            myAccountsPayable.mCompanyNamesId = (int)CompanyultraCombo.Value;
            myAccountsPayable.mBranchId = (int)BranchultraCombo.Value;
            myAccountsPayable.mPayeeInformation = (int)SupplierultraCombo.Value;
            myAccountsPayable.mDateCreated = DateCreateddateTimePicker.Value.Date;
            myAccountsPayable.mDeliveryDate = DeliverydateTimePicker.Value.Date;
            myAccountsPayable.mDueDate = DueDatedateTimePicker.Value.Date;
            myAccountsPayable.mDrNo = DrNotextBox.Text;
            myAccountsPayable.mSiNo = SiNotextBox.Text;
            myAccountsPayable.mRrNo = RrNotextBox.Text;
            myAccountsPayable.mPrNo = PoNotextBox.Text;
            myAccountsPayable.mRemarks = RemarkstextBox.Text;
            myAccountsPayable.mPurchasesType = GetOptionPurchases();
            myAccountsPayable.mPostingType = GetOptionPosting();
            myAccountsPayable.mPayeeAccountId = CoaIdultraCombo.Value == null ? 0 : (int)CoaIdultraCombo.Value;
            myAccountsPayable.mEwtAccountId = TaxCoaIdultraCombo.Value == null ? 0 : (int)TaxCoaIdultraCombo.Value;
            myAccountsPayable.mDiscountId = DiscountultraCombo.Value == null ? 0 : (int)DiscountultraCombo.Value;
            myAccountsPayable.mVatableAccountId = VatableAccountIdultraCombo.Value == null ? 0 : (int)VatableAccountIdultraCombo.Value;
            // The vatable flag is not a control of its own; it is set whenever a vatable account
            // is chosen.
            myAccountsPayable.mVatable = myAccountsPayable.mVatableAccountId != 0;
            myAccountsPayable.mEwtRate = TaxRatetextBox.Text == string.Empty ? 0 : double.Parse(TaxRatetextBox.Text);
            myAccountsPayable.mAtcCodeId = AtcCodeultraCombo.Value == null ? 0 : (int)AtcCodeultraCombo.Value;
            myAccountsPayable.mCurrencyId = CurrencyIdultraCombo.Value == null ? 0 : (int)CurrencyIdultraCombo.Value;
            myAccountsPayable.mCurrencyRate = CurrencyRatetextBox.Text == string.Empty ? 0 : double.Parse(CurrencyRatetextBox.Text);
            myAccountsPayable.mTransactionBookId = (int)TransactionBookultraCombo.Value;

            // Only a new voucher gets a blank number, the current user as preparer with the server
            // time, and cleared sign-off fields; an existing voucher keeps the values GetItem
            // returned for them.
            if (myAccountsPayable.mId == 0)
            {
                myAccountsPayable.mTrxNo = string.Empty;
                myAccountsPayable.mReversingEntries = false;
                myAccountsPayable.mPreaparedBy = SessionUtil.mUser.mUserFullName;
                myAccountsPayable.mPreaparedByDate = UserManager.GetServerDateTime();
                myAccountsPayable.mPreparedByDesignation = SessionUtil.mUser.mDesignation;
                myAccountsPayable.mCheckedBy = string.Empty;
                myAccountsPayable.mCheckedByDate = DateTime.MinValue;
                myAccountsPayable.mApprovedBy = string.Empty;
                myAccountsPayable.mApprovedByDate = DateTime.MinValue;
                myAccountsPayable.mPostedBy = string.Empty;
                myAccountsPayable.mPostedByDate = DateTime.MinValue;
                myAccountsPayable.mPostedByDesignation = string.Empty;
                myAccountsPayable.mValidateBy = string.Empty;
                myAccountsPayable.mValidateByDate = DateTime.MinValue;
                myAccountsPayable.mCancelledBy = string.Empty;
                myAccountsPayable.mCancelledDate = DateTime.MinValue;
                myAccountsPayable.mCancelledRemarks = string.Empty;
            }
            myAccountsPayable.mUserFullName = SessionUtil.user_name;
            myAccountsPayable.mConcurrencyId = concurrency_id;

            // A blank or zero rate counts as 1, as in the other AP forms.
            double currencyrate = myAccountsPayable.mCurrencyRate == 0 ? 1 : myAccountsPayable.mCurrencyRate;
            // Example: an entry of 100 at rate 56 gets mAmountPhp 5600; with a blank rate it gets
            // 100.
            AccountsPayableDetailsCollection myAccountsPayableDetailsCollection = (AccountsPayableDetailsCollection)ultraGrid3.DataSource;
            foreach (AccountsPayableDetails myAccountsPayableDetails in myAccountsPayableDetailsCollection)
                myAccountsPayableDetails.mAmountPhp = myAccountsPayableDetails.mAmount * currencyrate;
            myAccountsPayable.mAccountsPayableDetailsCollection = myAccountsPayableDetailsCollection;
            myAccountsPayable.mAccountsPayableProductDetailsCollection = (AccountsPayableProductDetailsCollection)ultraGrid2.DataSource;
        }

        /// <summary>
        /// Returns the saved id, or 0 when validation fails or a concurrency conflict occurs; in
        /// either case the panel keeps the user's input.
        /// </summary>
        private int SaveAccountsPayable()
        {
            int id = int.Parse(Idlabel.Text);
            // An existing voucher is reloaded so that fields the form does not show, such as
            // sign-offs, are kept when the controls are copied over it.
            BusinessEntities.AccountsPayable myAccountsPayable = id == 0 ? new BusinessEntities.AccountsPayable() : AccountsPayableManager.GetItem(id);

            LoadAccountsPayableFromFormControls(myAccountsPayable);

            if (!myAccountsPayable.Validate())
            {
                MessageUtil.Message("Record not saved");
                return 0;
            }

            try
            {
                int myId = AccountsPayableManager.Save(myAccountsPayable);
                // The number is read back after saving because a new voucher's number is blank
                // until the save.
                if (myId > 0) MessageUtil.Message("TRX No.:" + AccountsPayableManager.GetItem(myId).mTrxNo);
                // EndEditing runs only after a successful save; it clears the panel and rebinds
                // empty grids for the next voucher.
                EndEditing();
                LoadAccountsPayable();
                return myId;
            }
            catch (System.Data.DBConcurrencyException ex)
            {
                MessageBox.Show(ex.Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return 0;
            }
        }

        /// <summary>
        /// Applies the first default settings record whose module type matches; when none matches,
        /// the fields keep their current values.
        /// </summary>
        private void LoadDefaultModuleSettings(string module_type)
        {
            DefaultModuleSettingsCollection myDefaultModuleSettingsCollection = new DefaultModuleSettingsCollection(DefaultModuleSettingsManager.GetList().Where(x => x.mModuleType == module_type).ToList());
            if (myDefaultModuleSettingsCollection.Count == 0) return;

            CompanyultraCombo.Value = myDefaultModuleSettingsCollection[0].mCompanyNamesId;
            BranchultraCombo.Value = myDefaultModuleSettingsCollection[0].mBranchId;
            CoaIdultraCombo.Value = myDefaultModuleSettingsCollection[0].mPayeeAccountId;
            VatableAccountIdultraCombo.Value = myDefaultModuleSettingsCollection[0].mVatableId;
            TaxCoaIdultraCombo.Value = myDefaultModuleSettingsCollection[0].mEwtAccountId;
            TaxRatetextBox.Text = myDefaultModuleSettingsCollection[0].mEwtRate.ToString();

            // When the default company is found, its currency is selected and the Leave handler
            // fills the rate for the date-created picker's date.
            CompanyNames myCompanyNames = CompanyNamesManager.GetItem(myDefaultModuleSettingsCollection[0].mCompanyNamesId);
            if (myCompanyNames == null) return;

            CurrencyIdultraCombo.Value = myCompanyNames.mCurrencyId;
            CurrencyIdultraCombo_Leave(new object(), new EventArgs());
        }

        /// <summary>
        /// Resets the panel to a new, empty voucher: id "0", no concurrency token, today's date,
        /// and unchecked delivery and due dates.
        /// </summary>
        private void EndEditing()
        {
            ControlUtil.ClearConent(this.splitContainer1.Panel2);
            ControlUtil.HidePanel2(this.splitContainer1);
            Idlabel.Text = "0";
            TrxNolabel.Text = string.Empty;
            PreparedBylabel.Text = string.Empty;
            RecordStatuslabel.Text = string.Empty;
            concurrency_id = null;
            DateCreateddateTimePicker.Value = DateTime.Today;
            DeliverydateTimePicker.Checked = false;
            DueDatedateTimePicker.Checked = false;
            // Turns editing back on, since a cancelled or paid voucher opened by double-click
            // leaves the tab control disabled.
            this.ultraTabControl1.Enabled = true;

            // Empty collections are bound rather than null, because AddAccountingEntry and
            // LoadAccountsPayableFromFormControls cast and use the grids' DataSource.
            ultraGrid2.SetDataBinding(new AccountsPayableProductDetailsCollection(), null, true);
            ultraGrid2.Refresh();
            ultraGrid3.SetDataBinding(new AccountsPayableDetailsCollection(), null, true);
            ultraGrid3.Refresh();
            ComputeTotal();

            // Runs last so that the rate lookup in CurrencyIdultraCombo_Leave uses the date reset
            // above.
            LoadDefaultModuleSettings("AP");
        }
        #endregion

        #region ICRUD Members
        public void NewRecord()
        {
            // Without insert permission the panel is not cleared or opened.
            if (allow_insert == false)
            {
                MessageBox.Show(MessageUtil.add_exemption, SessionUtil.business_name + " - AccountsPayable", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                EndEditing();
                ControlUtil.ExpandPanel2(this.splitContainer1);
            }
        }

        /// <summary>
        /// Returns 0 whenever a check fails; any other value is the saved voucher's id.
        /// </summary>
        public int SaveRecords()
        {
            // The same checks the other AP forms make before a payable is numbered and saved.
            if (BIRPrefixNoManager.GetList().Where(x => x.mModulePrefix == "AP" && x.mState == true && x.mDocType == true).Count() == 0)
            {
                MessageUtil.Message("Set first the series of AP in BIR Prefix No Module. Thank you");
                return 0;
            }

            // A closed period is checked against the voucher's creation date.
            if (TransactionCloseManager.GetListCheck(DateCreateddateTimePicker.Value.Date).Count > 0)
            {
                MessageUtil.Message("Transaction already close. Thank you");
                return 0;
            }

            // Only the first failing field is reported, in this order, and nothing is saved.
            if (CompanyultraCombo.Value == null)
            {
                MessageUtil.Message("Please select company");
                return 0;
            }
            else if (BranchultraCombo.Value == null)
            {
                MessageUtil.Message("Please select branch");
                return 0;
            }
            else if (string.IsNullOrEmpty(RemarkstextBox.Text))
            {
                MessageUtil.Message("Input details");
                return 0;
            }
            else if (SupplierultraCombo.Value == null)
            {
                MessageUtil.Message("Please select supplier");
                return 0;
            }
            else if (!DeliverydateTimePicker.Checked)
            {
                MessageUtil.Message("Please select delivery date");
                return 0;
            }
            else if (!DueDatedateTimePicker.Checked)
            {
                MessageUtil.Message("Please select due date");
                return 0;
            }
            else if (ultraGrid3.Rows.Count == 0)
            {
                MessageUtil.Message("Please input accounting entry");
                return 0;
            }
            else if (TransactionBookultraCombo.Value == null)
            {
                MessageUtil.Message("Please select transaction book");
                return 0;
            }

            // Both totals at zero means the entries carry no amounts. The labels are parsed back
            // from their formatted text, so the credit total is read as a positive figure.
            if (double.Parse(TotalDebitlabel.Text) == 0 && double.Parse(TotalCreditlabel.Text) == 0)
            {
                MessageUtil.Message("Please input accounting entries");
                return 0;
            }

            if (double.Parse(TotalDifflabel.Text) != 0)
            {
                MessageUtil.Message("Please review accounting entries");
                return 0;
            }

            // At least one entry must be marked as a payable account.
            if (((AccountsPayableDetailsCollection)ultraGrid3.DataSource).Where(x => x.mIsPayable == true).Count() == 0)
            {
                MessageUtil.Message("Please select payable accounts");
                return 0;
            }

            return SaveAccountsPayable();
        }

        public void CancelTransaction()
        {
            // Declining the question keeps the panel and its input unchanged.
            if (MessageUtil.MessageQuestion("Cancel transaction?")) EndEditing();
        }

        /// <summary>
        /// Cancels the selected voucher: it stays in the list, stamped with who cancelled it and why.
        /// </summary>
        public void DeleteRecords()
        {
            if (allow_delete == false)
            {
                MessageBox.Show(MessageUtil.delete_exemption, SessionUtil.business_name + " - AccountsPayable", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Nothing happens when no row is active.
            if (_mAccountsPayableId == 0) return;

            // The voucher is read again from storage, so the already-cancelled and paid checks use
            // its current state, not what the list shows.
            BusinessEntities.AccountsPayable myAccountsPayable = AccountsPayableManager.GetItem(this._mAccountsPayableId);
            if (myAccountsPayable.mCancelledBy != string.Empty)
            {
                MessageUtil.Message("You are not allowed to cancel this record because it's already cancelled.");
            }
            else if (myAccountsPayable.mPvTrxNo != string.Empty)
            {
                MessageUtil.Message("You are not allowed to cancel this record because the payment voucher has already been processed.");
            }
            else if (MessageUtil.MessageQuestion("Are you sure you want to cancelled this " + myAccountsPayable.mTrxNo))
            {
                RemarksCancelled myRemarksCancelled = new RemarksCancelled();
                myRemarksCancelled.ShowDialog();
                // Closing the remarks dialog without confirming leaves the voucher unchanged.
                if (myRemarksCancelled.m_Confirm != true) return;

                myAccountsPayable.mCancelledBy = SessionUtil.user_full_name;
                myAccountsPayable.mCancelledDate = UserManager.GetServerDateTime();
                myAccountsPayable.mCancelledRemarks = myRemarksCancelled.mMessage;
                myAccountsPayable.mUserFullName = SessionUtil.user_name;
                // The voucher is saved with the cancel stamps, then the cancellation is recorded
                // separately under the current user name.
                AccountsPayableManager.Save(myAccountsPayable);
                AccountsPayableCancelledManager.SaveByIdEncodedBy(myAccountsPayable.mId, SessionUtil.user_name);
                LoadAccountsPayable();
            }
        }

        public void PrintRecords()
        {
            if (allow_print == false)
            {
                MessageBox.Show(MessageUtil.print_exemption, SessionUtil.business_name + " - AccountsPayable", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (_mAccountsPayableId == 0) return;

            BusinessEntities.AccountsPayable myAccountsPayable = AccountsPayableManager.GetItem(this._mAccountsPayableId);
            // The report gets the voucher rows as its main data and the PrintVoucher2 rows as a
            // subreport, and is flagged as cancelled when the voucher is.
            crptViewer myViewer = new crptViewer();
            myViewer.rd_Rpt = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
            myViewer.m_CompanyNameId = myAccountsPayable.mCompanyNamesId;
            myViewer.m_Items = AccountsPayableManager.GetListPrintVoucher1(myAccountsPayable.mId);
            myViewer.m_WithSubReport = true;
            myViewer.m_SubName1 = "PrintVoucher2";
            myViewer.m_ItemsSub1 = AccountsPayableManager.GetListPrintVoucher2(myAccountsPayable.mId);
            myViewer.m_TableId = (int)Tables.qaQt_AccountsPayable;
            myViewer.m_RowId = myAccountsPayable.mId;
            myViewer.mCancelled = myAccountsPayable.mCancelledBy != string.Empty;
            myViewer.ShowDialog();
        }
        #endregion

        #region Events
        private void Default_Load(object sender, EventArgs e)
        {
            // Runs first so the permission flags are set before any handler reads them.
            SessionUtil.UserValidate(ref allow_select, ref allow_insert, ref allow_update, ref allow_delete, ref allow_print,
                ref allow_approved, ref allow_checked, ref allow_noted, ref allow_prepared, ref allow_received, Convert.ToInt32(Modules.AccountsPayable));

            // The voucher panel starts collapsed; the panel is opened by NewRecord, a double-click
            // on a row or the left arrow.
            this.splitContainer1.Panel2Collapsed = true;
            this.splitContainer1.SplitterWidth = 1;
            this.splitContainer1.BackColor = ThemeUtil.back_color;
            ControlUtil.TextBoxEnterLeaveEventHandler(this.splitContainer1.Panel2);

            UltraComboUtil.ChartOfAccount(CoaIdultraCombo);
            UltraComboUtil.ChartOfAccount(TaxCoaIdultraCombo);
            UltraComboUtil.ChartOfAccount(DiscountultraCombo);
            UltraComboUtil.ChartOfAccount(VatableAccountIdultraCombo);
            UltraComboUtil.CompanyNames(CompanyultraCombo);
            UltraComboUtil.Branch(BranchultraCombo);
            UltraComboUtil.Supplier(SupplierultraCombo);
            UltraComboUtil.TransactionBook(TransactionBookultraCombo, "AP");
            UltraComboUtil.AtcCode(AtcCodeultraCombo);
            UltraComboUtil.Currency(CurrencyIdultraCombo);

            // The first list load goes through the paging handler so the page count is computed
            // before any page is shown.
            pagingControl1__FillGrid(this, e);
        }

        private void pagingControl1__FillGrid(object sender, EventArgs e)
        {
            // "ALL" becomes a page size of 0, which makes one page; otherwise the page count is
            // rounded up. Example: 45 records at 20 per page give 2 full pages plus 5 rows, so 3
            // pages.
            mintPageSize = pagingControl1._PageSize == "ALL" ? 0 : int.Parse(pagingControl1._PageSize);
            mintTotalRecords = AccountsPayableManager.SelectCountForGetList(new AccountsPayableCriteria());
            if (mintPageSize != 0)
            {
                mintPageCount = mintTotalRecords / mintPageSize;
                if (mintTotalRecords % mintPageSize > 0) mintPageCount++;
            }
            else
                mintPageCount = 1;
            // A change of page size always returns to the first page.
            mintCurrentPage = 0;
            LoadAccountsPayable();
        }

        private void pagingControl1__FirstRecord(object sender, EventArgs e)
        {
            mintCurrentPage = 0;
            LoadAccountsPayable();
        }

        private void pagingControl1__PreviousRecord(object sender, EventArgs e)
        {
            // Example: on index 2, Previous goes to 1; on index 0, it becomes -1 and is reset to
            // 0.
            if (mintCurrentPage == mintPageCount) mintCurrentPage = mintPageCount - 1;
            mintCurrentPage--;
            if (mintCurrentPage < 1) mintCurrentPage = 0;
            LoadAccountsPayable();
        }

        private void pagingControl1__NextRecord(object sender, EventArgs e)
        {
            mintCurrentPage++;
            // Going past the last page leaves the index on the last page.
            if (mintCurrentPage > mintPageCount - 1) mintCurrentPage = mintPageCount - 1;
            LoadAccountsPayable();
        }

        private void pagingControl1__LastRecord(object sender, EventArgs e)
        {
            mintCurrentPage = mintPageCount - 1;
            LoadAccountsPayable();
        }

        private void ultraGrid1_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            ThemeUtil.UltraGridThemeColor(sender, e);
            e.Layout.Override.CellClickAction = CellClickAction.RowSelect;
            e.Layout.Override.AllowUpdate = DefaultableBoolean.False;
        }

        private void ultraGrid1_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            // A row with index -1 is ignored.
            if (e.Row.Index == -1) return;

            if (allow_update == false)
            {
                MessageBox.Show(MessageUtil.edit_exemption, SessionUtil.business_name + " - AccountsPayable", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The voucher is read from storage by the row's id rather than taken from the list
            // row.
            BusinessEntities.AccountsPayable myAccountsPayable = AccountsPayableManager.GetItem((int)e.Row.Cells["mId"].Value);
            LoadFormControlsFromAccountsPayable(myAccountsPayable);
            // A cancelled or paid voucher opens read-only.
            this.ultraTabControl1.Enabled = myAccountsPayable.mCancelledBy == string.Empty && myAccountsPayable.mPvTrxNo == string.Empty;
            ControlUtil.ExpandPanel2(this.splitContainer1);
        }

        private void ultraGrid1_BeforeRowsDeleted(object sender, BeforeRowsDeletedEventArgs e)
        {
            // Deleting a list row never removes it from the grid; the key press is turned into a
            // cancel through DeleteRecords.
            e.Cancel = true;
            DeleteRecords();
        }

        private void ultraGrid3_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            ThemeUtil.UltraGridThemeColor(sender, e);
            // Entry cells are editable, and clicking a cell selects its text for editing.
            e.Layout.Override.CellClickAction = CellClickAction.EditAndSelectText;
            e.Layout.Override.AllowUpdate = DefaultableBoolean.True;
        }

        private void ultraGrid3_AfterCellUpdate(object sender, CellEventArgs e)
        {
            // Debit and credit are entered apart; the signed amount the totals read follows them.
            AccountsPayableDetails myAccountsPayableDetails = (AccountsPayableDetails)e.Cell.Row.ListObject;
            myAccountsPayableDetails.mAmount = myAccountsPayableDetails.mDebitAmount - myAccountsPayableDetails.mCreditAmount;
            ComputeTotal();
        }

        private void leftArrow1__ExpandPanel(object sender, EventArgs e)
        {
            // The panel opens only when the user holds the permission for the current mode: insert
            // for a new voucher (id "0"), update for a loaded one.
            if (Idlabel.Text == "0" && allow_insert)
                ControlUtil.ExpandPanel2(splitContainer1);
            else if (Idlabel.Text != "0" && allow_update)
                ControlUtil.ExpandPanel2(splitContainer1);
        }

        private void rightArrow1__HidePanel(object sender, EventArgs e)
        {
            ControlUtil.HidePanel2(splitContainer1);
        }

        private void icrudButton1__SaveRecord(object sender, EventArgs e)
        {
            SaveRecords();
        }

        private void icrudButton1__CancelTransaction(object sender, EventArgs e)
        {
            CancelTransaction();
        }

        /// <summary>
        /// Fills the payee and EWT accounts from the supplier's defaults only where they are still
        /// empty, so an account already chosen is never replaced.
        /// </summary>
        private void SupplierultraCombo_Leave(object sender, EventArgs e)
        {
            if (SupplierultraCombo.Value == null) return;
            PayeeInformation myPayeeInformation = PayeeInformationManager.GetItem((int)SupplierultraCombo.Value);
            if (CoaIdultraCombo.Value == null) CoaIdultraCombo.Value = myPayeeInformation.mCoaId;
            if (TaxCoaIdultraCombo.Value == null) TaxCoaIdultraCombo.Value = myPayeeInformation.mTaxCoaId;
        }

        private void AtcCodeultraCombo_Leave(object sender, EventArgs e)
        {
            if (AtcCodeultraCombo.Value == null) return;
            // The tax rate comes from the selected row's ATC percentage and overwrites any rate
            // typed before.
            AtcCode myAtcCode = (AtcCode)AtcCodeultraCombo.ActiveRow.ListObject;
            TaxRatetextBox.Text = myAtcCode.mPercentage.ToString();
        }

        private void CurrencyIdultraCombo_Leave(object sender, EventArgs e)
        {
            if (CurrencyIdultraCombo.Value == null) return;
            // The rate is looked up for the selected currency on the voucher's creation date.
            CurrencyRatetextBox.Text = CompanyNamesManager.GetListCurrencyRate((int)CurrencyIdultraCombo.Value, DateCreateddateTimePicker.Value).ToString();
        }

        private void DeliverydateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            // Runs only for a new voucher that already has a supplier, so loading a saved voucher
            // does not change its due date.
            if (Idlabel.Text != "0" || SupplierultraCombo.Value == null) return;
            PayeeInformation myPayeeInformation = PayeeInformationManager.GetItem((int)SupplierultraCombo.Value);
            DueDatedateTimePicker.Checked = true;
            // The due date is the delivery date plus the supplier's terms in days, or plus 30 days
            // when terms are 0. Example: terms of 45 put the due date 45 days after delivery.
            DueDatedateTimePicker.Value = DeliverydateTimePicker.Value.AddDays(myPayeeInformation.mTerms != 0 ? myPayeeInformation.mTerms : 30);
        }
        #endregion

        #region Search Supplier and Chart of Account
        private void PayeelinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Only active suppliers (payee type "S") are placed in
            // SessionUtil.mPayeeInformationCollection before the search dialog opens.
            SessionUtil.mPayeeInformationCollection = new PayeeInformationCollection(PayeeInformationManager.GetList().Where(x => x.mPayeeType == "S" && x.mActive).ToList());
            ChartOfAccount.SearchSupplier mySearchSupplier = new ChartOfAccount.SearchSupplier();
            mySearchSupplier.ShowDialog();
            // A dialog closed without a choice leaves the supplier unchanged.
            if (mySearchSupplier.mPayeeInformation == null) return;
            SupplierultraCombo.Value = mySearchSupplier.mPayeeInformation.mId;
            // Calls the Leave handler directly so the supplier's default accounts are applied as
            // if the combo had lost focus.
            SupplierultraCombo_Leave(sender, e);
        }

        /// <summary>
        /// The id comes from the link label's Tag: 1 payee account, 2 EWT account, 3 discount, 4
        /// vatable account, 5 a new accounting entry.
        /// </summary>
        private void LoadChartOfAccount(int id)
        {
            // Only accounts whose module type contains "AP" are placed in the session collection
            // before the search dialog opens.
            SessionUtil.mChartOfAccountCollection = new ChartOfAccountCollection(ChartOfAccountManager.GetList().Where(x => x.mModuleType.Contains("AP")).ToList());
            ChartOfAccount.SearchChartOfAccount mySearchChartOfAccount = new ChartOfAccount.SearchChartOfAccount();
            mySearchChartOfAccount.ShowDialog();
            if (mySearchChartOfAccount.mChartOfAccount == null) return;

            // An id outside 1 to 5 selects nothing.
            switch (id)
            {
                case 1: CoaIdultraCombo.Value = mySearchChartOfAccount.mChartOfAccount.mId; break;
                case 2: TaxCoaIdultraCombo.Value = mySearchChartOfAccount.mChartOfAccount.mId; break;
                case 3: DiscountultraCombo.Value = mySearchChartOfAccount.mChartOfAccount.mId; break;
                case 4: VatableAccountIdultraCombo.Value = mySearchChartOfAccount.mChartOfAccount.mId; break;
                case 5: AddAccountingEntry(mySearchChartOfAccount.mChartOfAccount); break;
            }
        }

        /// <summary>
        /// Appends a new entry for the chosen account to the bound collection, rebinds the grid and
        /// recomputes the totals; the amounts are left for the user to enter in the grid.
        /// </summary>
        private void AddAccountingEntry(BusinessEntities.ChartOfAccount myChartOfAccount)
        {
            AccountsPayableDetailsCollection myAccountsPayableDetailsCollection = (AccountsPayableDetailsCollection)ultraGrid3.DataSource;
            AccountsPayableDetails myAccountsPayableDetails = new AccountsPayableDetails();
            myAccountsPayableDetails.mChartOfAccountId = myChartOfAccount.mId;
            myAccountsPayableDetails.mChartOfAccountIdCode = myChartOfAccount.mCode;
            myAccountsPayableDetails.mChartOfAccountIdName = myChartOfAccount.mName;
            myAccountsPayableDetails.mNormalBalance = myChartOfAccount.mNormalBalance;
            myAccountsPayableDetails.mRemarks = string.Empty;
            myAccountsPayableDetailsCollection.Add(myAccountsPayableDetails);
            ultraGrid3.SetDataBinding(myAccountsPayableDetailsCollection, null, true);
            ultraGrid3.Refresh();
            ComputeTotal();
        }

        private void PayeeAccountlinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Each link label's Tag holds the number that LoadChartOfAccount switches on.
            LoadChartOfAccount(int.Parse(PayeeAccountlinkLabel.Tag.ToString()));
        }

        private void EwtAccountlinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LoadChartOfAccount(int.Parse(EwtAccountlinkLabel.Tag.ToString()));
        }

        private void DiscountlinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LoadChartOfAccount(int.Parse(DiscountlinkLabel.Tag.ToString()));
        }

        private void VatableAccountlinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LoadChartOfAccount(int.Parse(VatableAccountlinkLabel.Tag.ToString()));
        }

        private void AddEntrylinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LoadChartOfAccount(int.Parse(AddEntrylinkLabel.Tag.ToString()));
        }
        #endregion

        #region Other AP forms
        private void Receivingbutton_Click(object sender, EventArgs e)
        {
            SearchListOpenReceiving mySearchListOpenReceiving = new SearchListOpenReceiving();
            mySearchListOpenReceiving.m_ModuleName = "Receiving";
            // The dialog is modal, and the list is reloaded on the current page after it closes so
            // that any change made there appears.
            mySearchListOpenReceiving.ShowDialog();
            LoadAccountsPayable();
        }

        private void Reversingbutton_Click(object sender, EventArgs e)
        {
            new SearchListOpenReversing().ShowDialog();
            LoadAccountsPayable();
        }

        private void PayOpenbutton_Click(object sender, EventArgs e)
        {
            new SearchListOpen().ShowDialog();
            LoadAccountsPayable();
        }

        private void Viewbutton_Click(object sender, EventArgs e)
        {
            // Opens a separate non-modal window for the selected voucher; nothing happens when no
            // row is active.
            if (_mAccountsPayableId == 0) return;
            ViewTransaction myViewTransaction = new ViewTransaction();
            myViewTransaction.Show();
            // The voucher is loaded after Show, into the window already on screen.
            myViewTransaction.LoadFormControlsFromAccountsPayable(AccountsPayableManager.GetItem(_mAccountsPayableId));
        }
        #endregion
    }
}
