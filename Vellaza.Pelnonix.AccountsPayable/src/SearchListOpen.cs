/*
 * Lets a user pick one supplier's open payables and turn the ticked ones into a single payment
 * voucher. On load it fills the lookup combos, stores the PV chart of accounts and the active
 * payees whose type is not "C" in SessionUtil, and applies the default "PV" module settings.
 * Choosing a payee through the supplier search dialog binds that payee's open payables to
 * ultraGrid1, narrowed by the search transaction book. The Add button runs a chain of setup and
 * input checks, builds the voucher header, journal lines and payable links from the controls and
 * the ticked grid rows, requires the lines to net to zero at two decimals, asks for confirmation
 * and then saves.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Vellaza.Pelnonix.Utilities;
using Vellaza.Pelnonix.Bll;
using Vellaza.Pelnonix.BusinessEntities;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;

namespace Vellaza.Pelnonix.AccountsPayable
{
    public partial class SearchListOpen : Form
    {
        private Panel panel2;
        private Panel panel4;
        private Panel panel10;
        private DateTimePicker CheckDatedateTimePicker;
        private Panel panel11;
        private Label label18;
        private Label label16;
        private Panel panel8;
        private TextBox InvoicetextBox;
        private TextBox OrNumbertextBox;
        private UltraCombo PaymentTypeultraCombo;
        private Panel panel9;
        private Label label10;
        private Label label14;
        private Label label6;
        private Panel panel6;
        private TextBox RemarkstextBox;
        private UltraCombo BranchultraCombo;
        private DateTimePicker DateCreateddateTimePicker;
        private Panel panel7;
        private Label label5;
        private Label label4;
        private Label label3;
        private Label label2;
        private Label label12;
        private UltraCombo CompanyultraCombo;
        private Label label15;
        private UltraCombo SupplierultraCombo;
        private LinkLabel PayeelinkLabel;
        private UltraCombo BankultraCombo;
        private Button btnAdd;
        private SplitContainer splitContainer1;
        private UltraGrid ultraGrid1;
        private UltraGrid ultraGrid2;
        private Label label7;
        private Panel panel3;
        private Label TotalDifflabel;
        private Label TotalCreditlabel;
        private Label TotalDebitlabel;
        private Panel panel5;
        private Label label8;
        private Label label9;
        private Label label11;
        private Label label13;
        private Panel TransactionBookpanel2;
        private UltraCombo TransactionBookultraCombo;
        private Label label25;
        private Label label17;
        private UltraCombo SearchTransactionBookultraCombo;
        private Label label1;
        private TextBox CurrencyRatetextBox;
        private UltraCombo CurrencyIdultraCombo;
        private Label label24;
        private UltraCombo AtcCodeultraCombo;
        private TextBox TaxRatetextBox;
        private Label label19;
        private TextBox ApNotextBox;
        private Label label20;
        /// <summary>
        /// Set to true by LoadDefaultModuleSettings once a settings record has been applied to the
        /// company, branch and payment type combos; it stays false when no record matches.
        /// </summary>
        private bool m_with_ds = false;
        private IContainer components = null;

        public SearchListOpen()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reads the first default-settings record for the given module type into the header
        /// combos, then sets the currency from that record's company. The combos must already hold
        /// their lists, so this runs last in the Load handler.
        /// </summary>
        private void LoadDefaultModuleSettings(string module_type)
        {
            DefaultModuleSettingsCollection myDefaultModuleSettingsCollection = new DefaultModuleSettingsCollection(DefaultModuleSettingsManager.GetList().Where(x => x.mModuleType == module_type).ToList());

            // No matching record leaves every combo as the user or designer left it, and the flag
            // stays false.
            if (myDefaultModuleSettingsCollection.Count == 0) return;

            // When several records share the module type, only the first one in the list is used.
            CompanyultraCombo.Value = myDefaultModuleSettingsCollection[0].mCompanyNamesId;
            BranchultraCombo.Value = myDefaultModuleSettingsCollection[0].mBranchId;
            PaymentTypeultraCombo.Value = myDefaultModuleSettingsCollection[0].mPaymentTypeId;

            // The flag is raised before the company lookup, so it is true even when the company is
            // missing and the currency is never set.
            m_with_ds = true;

            CompanyNames myCompanyNames = CompanyNamesManager.GetItem(myDefaultModuleSettingsCollection[0].mCompanyNamesId);

            if (myCompanyNames == null) return;

            CurrencyIdultraCombo.Value = myCompanyNames.mCurrencyId;
            // Calls the currency combo's Leave handler directly with a new object as sender, as if
            // the user had just left that field after picking the currency.
            CurrencyIdultraCombo_Leave(new object(), new EventArgs());
        }

        /// <summary>
        /// Combo lists are filled first because LoadDefaultModuleSettings assigns their Value from
        /// stored ids.
        /// </summary>
        private void SearchListOpen_Load(object sender, EventArgs e)
        {
            UltraComboUtil.CompanyNames(CompanyultraCombo);
            UltraComboUtil.Branch(BranchultraCombo);
            UltraComboUtil.Supplier(SupplierultraCombo);
            UltraComboUtil.PaymentType(PaymentTypeultraCombo);
            UltraComboUtil.BankBranch(BankultraCombo);
            // Contains is a substring test, so any module type holding "PV" anywhere qualifies.
            ChartOfAccountCollection myChartOfAccountCollection = new ChartOfAccountCollection(ChartOfAccountManager.GetList().Where(x => x.mModuleType.Contains("PV")).ToList());

            SessionUtil.mChartOfAccountCollection = myChartOfAccountCollection;
            // Customer-type ("C") and inactive payees are excluded. The link-click handler
            // rebuilds this same collection before each supplier search.
            PayeeInformationCollection myPayeeInformationCollection = new PayeeInformationCollection(PayeeInformationManager.GetList().Where(x => x.mPayeeType != "C" && x.mActive).ToList());
           
            SessionUtil.mPayeeInformationCollection = myPayeeInformationCollection;
            // The search book combo lists "AP" books and is used only to narrow the open payables.
            // The voucher's own book comes from the "PV" list on the next line.
            UltraComboUtil.TransactionBook(SearchTransactionBookultraCombo, "AP");
            UltraComboUtil.TransactionBook(TransactionBookultraCombo, "PV");
            UltraComboUtil.Currency(CurrencyIdultraCombo);
            UltraComboUtil.AtcCode(AtcCodeultraCombo);

            LoadDefaultModuleSettings("PV");
        }

        /// <summary>
        /// Runs when the supplier search dialog closes. The sender is cast to that dialog to read
        /// the payee it returned.
        /// </summary>
        private void SearchSupplier_FormClosing(object sender, EventArgs e)
        {
            ChartOfAccount.SearchSupplier mySearchForm = (ChartOfAccount.SearchSupplier)sender;

            // A null payee means the dialog closed without a choice, so the supplier and grid are
            // left unchanged.
            if (mySearchForm.mPayeeInformation == null) return;
            // With no search book selected, 0 is passed to GetListOpen as the book id.
            int transaction_book_id = SearchTransactionBookultraCombo.Value == null ? 0 : (int)SearchTransactionBookultraCombo.Value;
            // The payee is fetched again by id, and its id is what goes into the supplier combo
            // and the payables query.
            PayeeInformation myPayeeInformation = PayeeInformationManager.GetItem(mySearchForm.mPayeeInformation.mId);

            SupplierultraCombo.Value = myPayeeInformation.mId;
            // Rebinding replaces the whole grid, so ticks made on earlier rows are lost when
            // another supplier is chosen.
            ultraGrid1.SetDataBinding(AccountsPayableManager.GetListOpen(myPayeeInformation.mId, transaction_book_id), null, true);
            ultraGrid1.Refresh();
        }

        /// <summary>
        /// The payee list is read again on every click, so payees added or deactivated since the
        /// form loaded show up correctly in the search.
        /// </summary>
        private void PayeelinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            PayeeInformationCollection myPayeeInformationCollection = new PayeeInformationCollection(PayeeInformationManager.GetList().Where(x => x.mPayeeType != "C" && x.mActive).ToList());
            
           SessionUtil.mPayeeInformationCollection = myPayeeInformationCollection;
            
            ChartOfAccount.SearchSupplier SearchForm = new ChartOfAccount.SearchSupplier();
            // The closing handler is attached before the modal ShowDialog call. Each click builds
            // a new dialog, so the handler is never attached twice to the same instance.
            SearchForm.FormClosing += new FormClosingEventHandler(SearchSupplier_FormClosing);
            SearchForm.ShowDialog();
        }

        /// <summary>
        /// Makes grid cells editable so the mSelect column can be ticked. The later methods use
        /// that column to choose rows.
        /// </summary>
        private void ultraGrid1_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            ThemeUtil.UltraGridThemeColor(sender, e);
            e.Layout.Override.CellClickAction = CellClickAction.EditAndSelectText;
            e.Layout.Override.AllowUpdate = DefaultableBoolean.True;
        }

        /// <summary>
        /// Copies the header controls into a new voucher, then builds its journal lines and payable
        /// links from the grid. The casts assume btnAdd_Click has already checked that company,
        /// branch, payment type and supplier are set.
        /// </summary>
        private void LoadPaymentVoucherFromFromControls(PaymentVoucher myPaymentVoucher)
        {
            // Id 0 and an empty transaction number mark a new voucher. btnAdd_Click reads the real
            // number back from the saved record.
            myPaymentVoucher.mId = 0;
            myPaymentVoucher.mCompanyNamesId = (int)CompanyultraCombo.Value;
            myPaymentVoucher.mBranchId = (int)BranchultraCombo.Value;
            myPaymentVoucher.mTransactionDate = DateCreateddateTimePicker.Value.Date;
            myPaymentVoucher.mTrxNo = string.Empty;
            myPaymentVoucher.mPaymentTypeId = (int)PaymentTypeultraCombo.Value;
            myPaymentVoucher.mOrNumber = OrNumbertextBox.Text;
            myPaymentVoucher.mPayeeInformation = (int)SupplierultraCombo.Value;
            myPaymentVoucher.mApNo = ApNotextBox.Text;
            myPaymentVoucher.mInvoiceNo = InvoicetextBox.Text;
            myPaymentVoucher.mRemarks = RemarkstextBox.Text;
            // An empty tax rate becomes 0. Text that is not a number makes double.Parse throw.
            myPaymentVoucher.mTaxRate = TaxRatetextBox.Text == string.Empty ? 0 : double.Parse(TaxRatetextBox.Text);
            myPaymentVoucher.mAtcCodeId = AtcCodeultraCombo.Value == null ? 0 : (int)AtcCodeultraCombo.Value;
            myPaymentVoucher.mTransactionBookId = TransactionBookultraCombo.Value == null ? 0 : (int)TransactionBookultraCombo.Value;
            myPaymentVoucher.mCheckBank = BankultraCombo.Value == null ? 0 : (int)BankultraCombo.Value;
            myPaymentVoucher.mCheckNo = string.Empty;
            // An unchecked check-date picker stores DateTime.MinValue, not the date it shows.
            myPaymentVoucher.mCheckDate = CheckDatedateTimePicker.Checked ? CheckDatedateTimePicker.Value.Date : DateTime.MinValue;
            myPaymentVoucher.mCurrencyId = CurrencyIdultraCombo.Value == null ? 0 : (int)CurrencyIdultraCombo.Value;
            myPaymentVoucher.mCurrencyRate = CurrencyRatetextBox.Text == string.Empty ? 0 : double.Parse(CurrencyRatetextBox.Text);
            myPaymentVoucher.mValidateBy = string.Empty;
            myPaymentVoucher.mValidateByDate = DateTime.MinValue;
            myPaymentVoucher.mCancelledBy = string.Empty;
            myPaymentVoucher.mCancelledDate = DateTime.MinValue;
            myPaymentVoucher.mCancelledRemarks = string.Empty;
            myPaymentVoucher.mPaySource = string.Empty;
            // Prepared, checked and approved are all stamped with the current user. Each one calls
            // the server clock separately, so the three times can differ slightly.
            myPaymentVoucher.mPreparedBy = SessionUtil.mUser.mUserFullName;
            myPaymentVoucher.mPreparedByDate = UserManager.GetServerDateTime();
            myPaymentVoucher.mPreparedByDesignation = SessionUtil.mUser.mDesignation;
            myPaymentVoucher.mCheckedBy = SessionUtil.mUser.mUserFullName;
            myPaymentVoucher.mCheckedByDate = UserManager.GetServerDateTime();
            myPaymentVoucher.mCheckedByDesignation = SessionUtil.mUser.mDesignation;
            myPaymentVoucher.mApprovedBy = SessionUtil.mUser.mUserFullName;
            myPaymentVoucher.mApprovedByDate = UserManager.GetServerDateTime();
            myPaymentVoucher.mApprovedByDesignation = SessionUtil.mUser.mDesignation;
            myPaymentVoucher.mPostedBy = string.Empty;
            myPaymentVoucher.mPostedByDate = DateTime.MinValue;
            myPaymentVoucher.mPostedByDesignation = string.Empty;
            myPaymentVoucher.mUserFullName = SessionUtil.user_name;
            myPaymentVoucher.mConcurrencyId = null;

            // Both builders go through ultraGrid1 with the same visible-and-ticked filter, so
            // every payable that gets journal lines also gets a link.
            LoadPaymentVoucherDetailFromFromControls(myPaymentVoucher);
            LoadPaymentVoucherAPFromFromControls(myPaymentVoucher);
        }

        /// <summary>
        /// For each ticked row, asks the selected transaction book to compute its account lines for
        /// that row's amount and the chosen bank. Each returned line is copied into the voucher, so
        /// a voucher with three ticked rows and a two-line book gets six lines.
        /// </summary>
        private void LoadPaymentVoucherDetailFromFromControls(PaymentVoucher myPaymentVoucher)
        {
            PaymentVoucherDetailCollection myPaymentVoucherDetailCollection = new PaymentVoucherDetailCollection();

            foreach (UltraGridRow dr in ultraGrid1.Rows)
            {
                // Only ticked rows still visible under the grid filter produce journal lines. The same
                // rule decides the payable links below, so both lists cover the same payables.
                if (dr.IsFilteredOut) continue;
                if (!(bool)dr.Cells["mSelect"].Value) continue;

                double currency_rate;
                 
                // An empty or zero rate counts as 1, so mAmountPhp equals mAmount. A rate of 56.5
                // turns a line amount of 100 into 5650.
                if (CurrencyRatetextBox.Text == string.Empty || double.Parse(CurrencyRatetextBox.Text) == 0)
                    currency_rate = 1;
                else
                    currency_rate = double.Parse(CurrencyRatetextBox.Text);

                // The book combo is cast without a null check; btnAdd_Click rejects a missing book
                // before this runs. No bank is passed as id 0.
                foreach (TransactionBookDetails x in TransactionBookDetailsManager.GetListComputeAccgt((int)TransactionBookultraCombo.Value, (double)dr.Cells["mAmount"].Value, BankultraCombo.Value == null ? 0 : (int)BankultraCombo.Value))
                {
                    PaymentVoucherDetail myPaymentVoucherDetail = new PaymentVoucherDetail();
                    myPaymentVoucherDetail.mAmount = x.mAmount;
                    myPaymentVoucherDetail.mAmountPhp = myPaymentVoucherDetail.mAmount * currency_rate;

                    // The computed line's mId is used as the chart-of-account id.
                    myPaymentVoucherDetail.mChartOfAccountId = x.mId;
                    myPaymentVoucherDetail.mChartOfAccountIdCode = x.mChartOfAccountIdCode;
                    myPaymentVoucherDetail.mNormalBalance = x.mNormalBalance;
                    myPaymentVoucherDetail.mChartOfAccountIdName = x.mChartOfAccountIdName;
                    myPaymentVoucherDetail.mDebitAmount = x.mDebitAmount;
                    myPaymentVoucherDetail.mCreditAmount = x.mCreditAmount;
                    // Each line's remark names the payable's transaction number, so lines from
                    // different rows can be told apart.
                    myPaymentVoucherDetail.mRemarks = "Payment for : " + dr.Cells["mTrxNo"].Value.ToString();
                    myPaymentVoucherDetail.mCheckAmount = x.mCheckAmount;
                    myPaymentVoucherDetailCollection.Add(myPaymentVoucherDetail);
                }
            }

            myPaymentVoucher.mPaymentVoucherDetailCollection = myPaymentVoucherDetailCollection;
        }

        /// <summary>
        /// Adds one link record per ticked, visible row, tying the voucher to the payable behind
        /// that row.
        /// </summary>
        private void LoadPaymentVoucherAPFromFromControls(PaymentVoucher myPaymentVoucher)
        {
            PaymentVoucherAPCollection myPaymentVoucherAPCollection = new PaymentVoucherAPCollection();

            foreach (UltraGridRow dr in ultraGrid1.Rows)
            {
                if (dr.IsFilteredOut) continue;
                if (!(bool)dr.Cells["mSelect"].Value) continue;

                // The bound list item is cast to an AccountsPayable, which holds for rows loaded
                // from GetListOpen.
                BusinessEntities.AccountsPayable myAccountsPayable = (BusinessEntities.AccountsPayable)dr.ListObject;

                PaymentVoucherAP myPaymentVoucherAP = new PaymentVoucherAP();

                myPaymentVoucherAP.mId = 0;
                myPaymentVoucherAP.mAccountsPayableId = myAccountsPayable.mId;
                // The payable's mRefId is stored as the detail id of the link.
                myPaymentVoucherAP.mAccountPayableDetailsId = myAccountsPayable.mRefId;
                myPaymentVoucherAP.mUserFullName = SessionUtil.user_full_name;
                myPaymentVoucherAP.mConcurrencyId = null;

                myPaymentVoucherAPCollection.Add(myPaymentVoucherAP);
            }

            myPaymentVoucher.mPaymentVoucherAPCollection = myPaymentVoucherAPCollection;
        }

        /// <summary>
        /// Runs the checks in order, and each failure shows a message and returns before anything
        /// is built. Only when all checks pass, the lines net to zero and the user confirms is the
        /// voucher saved.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // At least one PV prefix series that is active and is a document type must exist.
            // Otherwise the voucher number has no series to draw from.
            if (BIRPrefixNoManager.GetList().Where(x => x.mModulePrefix == "PV" && x.mState == true && x.mDocType == true).Count() == 0)
            {
                MessageUtil.Message("Set first the series of PV in BIR Prefix No Module. Thank you");
                return;
            }

            // Any close record covering the voucher date blocks posting into that period.
            if (TransactionCloseManager.GetListCheck(DateCreateddateTimePicker.Value.Date).Count > 0)
            {
                MessageUtil.Message("Transaction already close. Thank you");
                return;
            }

            if (CompanyultraCombo.Value == null)
            {
                MessageUtil.Message("Please select company");
                return;
            }

            if (BranchultraCombo.Value == null)
            {
                MessageUtil.Message("Please select branch");
                return;
            }

            if (RemarkstextBox.Text == null)
            {
                MessageUtil.Message("Input details");
                return;
            }

            if (SupplierultraCombo.Value == null)
            {
                MessageUtil.Message("Please select supplier");
                return;
            }

            if (PaymentTypeultraCombo.Value == null)
            {
                MessageUtil.Message("Please select payment type");
                return;
            }

            if (CurrencyIdultraCombo.Value == null)
            {
                MessageUtil.Message("Please select currency");
                return;
            }

            // Counts rows using the same filter as the builders, so a tick hidden by a grid filter
            // does not count.
            int added_trx = 0;

            foreach (UltraGridRow dr in ultraGrid1.Rows)
            {
                if (dr.IsFilteredOut) continue;
                if (!(bool)dr.Cells["mSelect"].Value) continue;
                added_trx = added_trx + 1;
            }

            if (added_trx == 0)
            {
                MessageUtil.Message("Please select a record firsts.");
                return;
            }

            CompanyNames myCompanyNames = CompanyNamesManager.GetItem((int)CompanyultraCombo.Value);

            // A bank is required only when the selected company demands one.
            if (myCompanyNames.mRequiredBank == true && BankultraCombo.Value == null)
            {
                MessageUtil.Message("Select bank");
                return;
            }

            // A chosen bank branch must have a debit account set up, whether or not the company
            // requires a bank.
            if (BankultraCombo.Value != null)
            {
                BankBranch myBankBranch = BankBranchManager.GetItem((int)BankultraCombo.Value);

                if (myBankBranch.mDebitAccountId == 0)
                {
                    MessageUtil.Message("Please setup first the bank branch");
                    return;
                }
            }

            PaymentType myPaymentType = PaymentTypeManager.GetItem((int)PaymentTypeultraCombo.Value);
            // Check payments need at least one check in that bank's booklet that is not yet
            // consumed.
            if (myPaymentType.mCheckIfPayment && BankultraCombo.Value != null)
            {
                BankBranchCheckDetailsCriteria myBankBranchCheckDetailsCriteria = new BankBranchCheckDetailsCriteria();
                myBankBranchCheckDetailsCriteria.mBankBranchId = (int)BankultraCombo.Value;
                if (BankBranchCheckDetailsManager.GetList(myBankBranchCheckDetailsCriteria).Where(x => x.mIsConsumed == false).ToList().Count == 0)
                {
                    MessageUtil.Message("Please setup first the check booklet");
                    return;
                }
            }

            // This check must come before the formula query below, which casts the combo value.
            if (TransactionBookultraCombo.Value == null)
            {
                MessageUtil.Message("Please select transaction book");
                return;
            }

            // Any line in the selected book with an empty formula stops the save, because
            // GetListComputeAccgt could not compute its amount.
            if (TransactionBookDetailsManager.GetList().Where(x => x.mTransactionBookId == (int)TransactionBookultraCombo.Value && x.mFormulaString == string.Empty).Count() > 0)
            {
                MessageUtil.Message("Please complete the formula first");
                return;
            }

            PaymentVoucher myPaymentVoucher = new PaymentVoucher();
            LoadPaymentVoucherFromFromControls(myPaymentVoucher);

            // The sum is rounded by formatting to two decimals and parsing back. Lines of
            // +1000.004 and -1000.00 give "0.00" and pass, while a 0.01 gap fails.
            if (double.Parse(myPaymentVoucher.mPaymentVoucherDetailCollection.Sum(s => s.mAmount).ToString("N2")) != 0)
            {
                MessageUtil.Message("Invalid transaction details, please review");
                return;
            }

            // Shows the computed lines for review. Closing without confirming leaves mConfirm
            // false, and nothing is saved.
            ConfirmTransaction myForm = new ConfirmTransaction();
            myForm.items = myPaymentVoucher.mPaymentVoucherDetailCollection;
            myForm.ShowDialog();

            if (!myForm.mConfirm) return;

            // A positive id means the save worked, and the stored transaction number is shown. The
            // form closes either way.
            int id = PaymentVoucherManager.Save(myPaymentVoucher);
            if (id > 0) MessageUtil.Message("TRX No.:" + PaymentVoucherManager.GetItem(id).mTrxNo);
            Close();

            Close();
        }

        /// <summary>
        /// Only applies the shared grid theme to the company combo's dropdown.
        /// </summary>
        private void CompanyultraCombo_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            ThemeUtil.UltraGridThemeColor(sender, e);
        }
    }
}
