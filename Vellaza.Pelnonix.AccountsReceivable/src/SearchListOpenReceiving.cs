/*
 * A Windows Forms dialog that lists open receiving lines in a grid and builds an
 * accounts-receivable entity, with its journal details, from the form's controls. On load it fills
 * the combos, caches the "AR" chart of accounts and the active payees of type "C" in SessionUtil,
 * applies the "AR" default module settings, and binds the grid with id 0. Picking a payee through
 * the search dialog rebinds the grid to that payee's id. The same pick copies the payee's accounts
 * into the combos, but only when no defaults were applied. The m_with_ds flag carries that state
 * between the two paths. LoadAccountsReceivableFromFromControls fills the header and then calls
 * the details loader, which turns each ticked grid row into ledger lines.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Bll;
using Vellaza.Pelnonix.Utilities;

namespace Vellaza.Pelnonix.AccountsReceivable
{
    public partial class SearchListOpenReceiving : Form
    {
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.DateTimePicker DueDatedateTimePicker;
        private System.Windows.Forms.DateTimePicker DeliverydateTimePicker;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.LinkLabel VatableAccountlinkLabel;
        private Infragistics.Win.UltraWinGrid.UltraCombo VatableAccountIdultraCombo;
        private System.Windows.Forms.LinkLabel DiscountlinkLabel;
        private Infragistics.Win.UltraWinGrid.UltraCombo DiscountultraCombo;
        private System.Windows.Forms.LinkLabel EwtAccountlinkLabel;
        private System.Windows.Forms.LinkLabel PayeeAccountlinkLabel;
        private System.Windows.Forms.TextBox TaxRatetextBox;
        private Infragistics.Win.UltraWinGrid.UltraCombo TaxCoaIdultraCombo;
        private Infragistics.Win.UltraWinGrid.UltraCombo CoaIdultraCombo;
        private System.Windows.Forms.LinkLabel PayeelinkLabel;
        private Infragistics.Win.UltraWinGrid.UltraCombo SupplierultraCombo;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.TextBox RemarkstextBox;
        private Infragistics.Win.UltraWinGrid.UltraCombo BranchultraCombo;
        private Infragistics.Win.UltraWinGrid.UltraCombo CompanyultraCombo;
        private System.Windows.Forms.DateTimePicker DateCreateddateTimePicker;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label Idlabel;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button btnAdd;
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGrid1;
        private System.Windows.Forms.Panel TransactionBookpanel;
        private Infragistics.Win.UltraWinGrid.UltraCombo TransactionBookultraCombo;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.CheckBox SawtcheckBox;
        private System.Windows.Forms.TextBox textBox1;
        private Infragistics.Win.UltraWinGrid.UltraCombo AtcCodeultraCombo;
        private System.Windows.Forms.Panel SalesTypepanel;
        private System.Windows.Forms.RadioButton radioButton3;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.RadioButton radioButton8;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label30;
        private Infragistics.Win.UltraWinGrid.UltraCombo CurrencyIdultraCombo;
        private System.Windows.Forms.TextBox CurrencyRatetextBox;
        private System.ComponentModel.IContainer components = null;

        public SearchListOpenReceiving()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Set to true only in LoadDefaultModuleSettings, once a settings record is found, and
        /// nothing here resets it. While it is true, picking a payee leaves the account and tax
        /// fields as the defaults set them.
        /// </summary>
        bool m_with_ds { get; set; }
        void LoadDefaultModuleSettings(string module_type)
        {
            // Filters the full settings list in memory, and only the first match is used when
            // several share the module type.
            DefaultModuleSettingsCollection myDefaultModuleSettingsCollection = new DefaultModuleSettingsCollection(
              DefaultModuleSettingsManager.GetList().Where(x => x.mModuleType == module_type).ToList());
            // With no record, the combos keep their current values and m_with_ds stays false, so
            // the payee's own accounts are used later.
            if (myDefaultModuleSettingsCollection.Count == 0) return;

            CompanyultraCombo.Value = myDefaultModuleSettingsCollection[0].mCompanyNamesId;
            BranchultraCombo.Value = myDefaultModuleSettingsCollection[0].mBranchId;
            CoaIdultraCombo.Value = myDefaultModuleSettingsCollection[0].mPayeeAccountId;
            VatableAccountIdultraCombo.Value = myDefaultModuleSettingsCollection[0].mVatableId;
            TaxCoaIdultraCombo.Value = myDefaultModuleSettingsCollection[0].mEwtAccountId;
            TaxRatetextBox.Text = myDefaultModuleSettingsCollection[0].mEwtRate.ToString();
            // The flag is set before the company lookup, so it stays true even when that company
            // is not found.
            m_with_ds = true;

            CompanyNames myCompanyNames = CompanyNamesManager.GetItem(myDefaultModuleSettingsCollection[0].mCompanyNamesId);
            if (myCompanyNames == null) return;

            CurrencyIdultraCombo.Value = myCompanyNames.mCurrencyId;
            // Calls the Leave handler directly with a placeholder sender, so the work done when
            // the user leaves the currency combo also runs for the default currency.
            CurrencyIdultraCombo_Leave(new object(), new EventArgs());
        }
        void LoadSearchListOpenReceiving(int supplier_id)
        {
            // Rebinding replaces the grid's rows, so any ticks or amounts the user entered for the
            // previous payee are dropped.
            ultraGrid1.SetDataBinding(
                AccountsReceivableSalesManager.GetListReceiving(supplier_id)
                , null, true);
            ultraGrid1.Refresh();
        }

        private void ultraGrid1_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
        {
            ThemeUtil.UltraGridThemeColor(sender, e);
            // Cell selection and updating are turned on so the user can change the mSelect and
            // mAmount cells, which the details loader reads.
            e.Layout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.CellSelect;
            e.Layout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
        }

        private void SearchListOpenReceiving_Load(object sender, EventArgs e)
        {
            ThemeUtil.ControlsWithoutUpperCase(this);
            // The account, company, branch, customer and currency lists are filled before the
            // defaults are applied, so the default ids have items to match.
            UltraComboUtil.ChartOfAccount(CoaIdultraCombo);
            UltraComboUtil.ChartOfAccount(TaxCoaIdultraCombo);
            UltraComboUtil.ChartOfAccount(DiscountultraCombo);
            UltraComboUtil.ChartOfAccount(VatableAccountIdultraCombo);
            UltraComboUtil.CompanyNames(CompanyultraCombo);
            UltraComboUtil.Branch(BranchultraCombo);
            UltraComboUtil.Customer(SupplierultraCombo);
            UltraComboUtil.Currency(CurrencyIdultraCombo);

            // Contains is a substring match, so any module type that includes "AR" passes. The
            // collection is stored in SessionUtil, where other forms can read it.
            ChartOfAccountCollection myChartOfAccountCollection = new ChartOfAccountCollection(
                ChartOfAccountManager.GetList().Where(x => x.mModuleType.Contains("AR")).ToList());
            SessionUtil.mChartOfAccountCollection = myChartOfAccountCollection;

            // This is the same filter PayeelinkLabel_LinkClicked uses, and that handler runs it
            // again before each search so the list is current.
            PayeeInformationCollection myPayeeInformationCollection = new PayeeInformationCollection(
                PayeeInformationManager.GetList().Where(x => x.mPayeeType == "C" && x.mActive == true).ToList());
            SessionUtil.mPayeeInformationCollection = myPayeeInformationCollection;

            // Defaults are applied before the transaction book and ATC code combos are filled, so
            // the defaults never set those two.
            LoadDefaultModuleSettings("AR");

            UltraComboUtil.TransactionBook(TransactionBookultraCombo, "AR");
            UltraComboUtil.AtcCode(AtcCodeultraCombo);

            LoadSearchListOpenReceiving(0);
        }

        private void SearchSupplier_FormClosing(object sender, EventArgs e)
        {
            // The cast assumes this handler is attached only to SearchSupplier dialogs, as
            // PayeelinkLabel_LinkClicked does.
            Vellaza.Pelnonix.ChartOfAccount.SearchSupplier mySearchSupplier = (Vellaza.Pelnonix.ChartOfAccount.SearchSupplier)sender;
            // Closing the dialog without a pick leaves the combo and the grid unchanged.
            if (mySearchSupplier.mPayeeInformation == null) return;

            // Reloads the payee by id to get the full record rather than the dialog's copy.
            PayeeInformation myPayeeInformation = PayeeInformationManager.GetItem(mySearchSupplier.mPayeeInformation.mId);
            SupplierultraCombo.Value = myPayeeInformation.mId;
            LoadSearchListOpenReceiving(myPayeeInformation.mId);

            // Default module settings take precedence over the payee's own accounts, tax account
            // and rate.
            if (m_with_ds) return;
            CoaIdultraCombo.Value = myPayeeInformation.mCoaId;
            VatableAccountIdultraCombo.Value = myPayeeInformation.mVatableCoaId;
            TaxCoaIdultraCombo.Value = myPayeeInformation.mTaxCoaId;
            TaxRatetextBox.Text = myPayeeInformation.mTaxRate.ToString();
        }
        private void PayeelinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            PayeeInformationCollection myPayeeInformationCollection = new PayeeInformationCollection(
                PayeeInformationManager.GetList().Where(x => x.mPayeeType == "C" && x.mActive == true).ToList());
            SessionUtil.mPayeeInformationCollection = myPayeeInformationCollection;

            // A new dialog is created per click, so the handler is attached once to each instance.
            // ShowDialog blocks, and FormClosing fires before it returns.
            Vellaza.Pelnonix.ChartOfAccount.SearchSupplier mySearchSupplier = new Vellaza.Pelnonix.ChartOfAccount.SearchSupplier();
            mySearchSupplier.FormClosing += SearchSupplier_FormClosing;
            mySearchSupplier.ShowDialog();
        }


        /// <summary>
        /// Returns "ES" when no radio button in SalesTypepanel is checked, otherwise the Tag of the
        /// checked button. If several were checked, the last one in the Controls order would win.
        /// Each Tag must be a string or null for the cast to succeed.
        /// </summary>
        string GetOptionSalesType()
        {
            string option = "ES";
            foreach (Control c in SalesTypepanel.Controls)
            {
                if (c is RadioButton)
                    if (((RadioButton)c).Checked) option = (string)((RadioButton)c).Tag;
            }
            return option;
        }
        /// <summary>
        /// Idlabel must hold integer text. The company, branch, payee and transaction book combos
        /// are cast directly, so each needs a selected value or the method throws.
        /// </summary>
        void LoadAccountsReceivableFromFromControls(Vellaza.Pelnonix.BusinessEntities.AccountsReceivable myAccountsReceivable)
        {
            myAccountsReceivable.mId = int.Parse(Idlabel.Text);
            myAccountsReceivable.mCompanyNamesId = (int)CompanyultraCombo.Value;
            myAccountsReceivable.mBranchId = (int)BranchultraCombo.Value;
            myAccountsReceivable.mPayeeInformation = (int)SupplierultraCombo.Value;

            // Date drops the time of day from each picker.
            myAccountsReceivable.mDateCreated = DateCreateddateTimePicker.Value.Date;
            myAccountsReceivable.mDeliveryDate = DeliverydateTimePicker.Value.Date;
            myAccountsReceivable.mDueDate = DueDatedateTimePicker.Value.Date;

            // The document numbers are left blank here.
            myAccountsReceivable.mTrxNo = string.Empty;
            myAccountsReceivable.mDrNo = string.Empty;
            myAccountsReceivable.mSiNo = string.Empty;
            myAccountsReceivable.mRrNo = string.Empty;
            myAccountsReceivable.mPrNo = string.Empty;

            myAccountsReceivable.mRemarks = RemarkstextBox.Text;
            myAccountsReceivable.mPayeeAccountId = (CoaIdultraCombo.Value == null ? 0 : (int)CoaIdultraCombo.Value);
            myAccountsReceivable.mEwtAccountId = (TaxCoaIdultraCombo.Value == null ? 0 : (int)TaxCoaIdultraCombo.Value);
            myAccountsReceivable.mDiscountId = (DiscountultraCombo.Value == null ? 0 : (int)DiscountultraCombo.Value);
            myAccountsReceivable.mVatableAccountId = (VatableAccountIdultraCombo.Value == null ? 0 : (int)VatableAccountIdultraCombo.Value);
            // Vatable follows the account: an empty combo gives id 0, which makes it false, and
            // any other id makes it true.
            myAccountsReceivable.mVatable = myAccountsReceivable.mVatableAccountId == 0 ? false : true;
            myAccountsReceivable.mTransactionBookId = (int)TransactionBookultraCombo.Value;
            myAccountsReceivable.mSalesType = GetOptionSalesType();
            myAccountsReceivable.mCurrencyId = (CurrencyIdultraCombo.Value == null ? 0 : (int)CurrencyIdultraCombo.Value);
            // An empty rate is stored as 0 on the header, while the details loader uses 1 for the
            // same case. Non-numeric text makes double.Parse throw.
            myAccountsReceivable.mCurrencyRate = (CurrencyRatetextBox.Text == string.Empty ? 0 : double.Parse(CurrencyRatetextBox.Text));

            // The current user fills the prepared, checked and approved slots. The server time is
            // fetched separately for each, so the three times can differ slightly.
            myAccountsReceivable.mPreaparedBy = SessionUtil.mUser.mUserFullName;
            myAccountsReceivable.mPreaparedByDate = UserManager.GetServerDateTime();
            myAccountsReceivable.mPreparedByDesignation = SessionUtil.mUser.mDesignation;

            myAccountsReceivable.mCheckedBy = SessionUtil.mUser.mUserFullName;
            myAccountsReceivable.mCheckedByDate = UserManager.GetServerDateTime();
            myAccountsReceivable.mCheckedByDesignation = SessionUtil.mUser.mDesignation;

            myAccountsReceivable.mApprovedBy = SessionUtil.mUser.mUserFullName;
            myAccountsReceivable.mApprovedByDate = UserManager.GetServerDateTime();
            myAccountsReceivable.mApprovedByDesignation = SessionUtil.mUser.mDesignation;

            // Posting, validation and cancellation fields are cleared, with DateTime.MinValue
            // standing for no date.
            myAccountsReceivable.mPostedBy = string.Empty;
            myAccountsReceivable.mPostedByDate = DateTime.MinValue;
            myAccountsReceivable.mPostedByDesignation = string.Empty;

            myAccountsReceivable.mValidateBy = string.Empty;
            myAccountsReceivable.mValidateByDate = DateTime.MinValue;

            myAccountsReceivable.mCancelledBy = string.Empty;
            myAccountsReceivable.mCancelledDate = DateTime.MinValue;
            myAccountsReceivable.mCancelledRemarks = string.Empty;

            myAccountsReceivable.mUserFullName = SessionUtil.user_name;
            myAccountsReceivable.mConcurrencyId = null;

            // An empty rate becomes 0, and other text must parse as a double.
            myAccountsReceivable.mEwtRate = TaxRatetextBox.Text == string.Empty ? 0 : double.Parse(TaxRatetextBox.Text);
            myAccountsReceivable.mAtcCodeId = (AtcCodeultraCombo.Value == null ? 0 : (int)AtcCodeultraCombo.Value);
            myAccountsReceivable.mSawtTransaction = SawtcheckBox.Checked; 

            // Always runs last and replaces any existing details collection on the entity.
            LoadAccountsReceivableDetailsFromFromControls(myAccountsReceivable);
        }
        void LoadAccountsReceivableDetailsFromFromControls(Vellaza.Pelnonix.BusinessEntities.AccountsReceivable myAccountsReceivable)
        {
            AccountsReceivableDetailsCollection myAccountsReceivableDetailsCollection = new AccountsReceivableDetailsCollection();

            foreach (Infragistics.Win.UltraWinGrid.UltraGridRow r in this.ultraGrid1.Rows)
            {
                // A row is skipped unless mSelect is ticked. The cast requires the cell to hold a
                // bool.
                if ((bool)r.Cells["mSelect"].Value == false) continue;
                // Zero amounts are skipped, so no ledger lines are computed for them.
                if ((double)r.Cells["mAmount"].Value == 0) continue;

                ProductItemSalesCriteria myProductItemSalesCriteria = new ProductItemSalesCriteria();
                myProductItemSalesCriteria.mProductItem = (int)r.Cells["mProductId"].Value;
                // A product with no product-item-sales record is skipped silently and adds no
                // lines.
                if (ProductItemSalesManager.GetList(myProductItemSalesCriteria).Count == 0) continue;
                // Each ledger line returned for the row's amount and product becomes one detail.
                foreach (TransactionBookDetails myTransactionBookDetails in TransactionBookDetailsManager.GetListComputeAccgtSales(
                    (double)r.Cells["mAmount"].Value, (int)r.Cells["mProductId"].Value))
                {
                    double _currency_rate;
                    // An empty or zero rate falls back to 1, so the peso amount equals the amount.
                    // For example, an amount of 100 at rate 56.5 gives 5650, and at rate "0" it
                    // gives 100. The text is parsed again for each line.
                    if (CurrencyRatetextBox.Text == string.Empty || double.Parse(CurrencyRatetextBox.Text) == 0.00) _currency_rate = 1;
                    else _currency_rate = double.Parse(CurrencyRatetextBox.Text);

                    AccountsReceivableDetails myAccountsReceivableDetails = new AccountsReceivableDetails();
                    myAccountsReceivableDetails.mAmount = myTransactionBookDetails.mAmount;
                    myAccountsReceivableDetails.mAmountPhp = myAccountsReceivableDetails.mAmount * _currency_rate;
                    // The account id is copied from the returned line's mId.
                    myAccountsReceivableDetails.mChartOfAccountId = myTransactionBookDetails.mId;
                    myAccountsReceivableDetails.mChartOfAccountIdCode = myTransactionBookDetails.mChartOfAccountIdCode;
                    myAccountsReceivableDetails.mNormalBalance = myTransactionBookDetails.mNormalBalance;
                    myAccountsReceivableDetails.mChartOfAccountIdName = myTransactionBookDetails.mChartOfAccountIdName;
                    myAccountsReceivableDetails.mDebitAmount = myTransactionBookDetails.mDebitAmount;
                    myAccountsReceivableDetails.mCreditAmount = myTransactionBookDetails.mCreditAmount;
                    myAccountsReceivableDetails.mRemarks = "";
                    // The receivable flag is taken from the returned line's mIsPayable.
                    myAccountsReceivableDetails.mIsReceivable = myTransactionBookDetails.mIsPayable;
                    myAccountsReceivableDetailsCollection.Add(myAccountsReceivableDetails);
                }
            }

            // The collection is assigned even when empty, for example when no row is ticked.
            myAccountsReceivable.mAccountsReceivableDetailsCollection = myAccountsReceivableDetailsCollection;
        }
    }
}
