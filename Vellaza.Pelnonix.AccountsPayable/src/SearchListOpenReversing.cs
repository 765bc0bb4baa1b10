/*
 * Lets a user pick a supplier, shows that supplier's reversing entries in a grid, and turns the
 * form's fields and the ticked grid rows into an accounts-payable record flagged as a reversing
 * entry. On load, the form fills the lookup combos, stores AP chart-of-account and active-supplier
 * lists in SessionUtil, and applies the first "AP" default module settings. Clicking the payee
 * link opens a modal supplier search; when it closes, the grid is bound to that supplier's
 * reversing entries. The payee's own accounts and tax rate are copied into the form only when no
 * default settings were applied. LoadAccountsPayableFromFromControls then fills the header from
 * the controls and hands off to the detail builder, which expands each ticked row through the
 * chosen transaction book.
 */
namespace Vellaza.Pelnonix.AccountsPayable
{
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using Vellaza.Pelnonix.BusinessEntities;
    using Vellaza.Pelnonix.Utilities;
    using Vellaza.Pelnonix.Bll;
    using Vellaza.Pelnonix.Validation;
    using System.Data;

    public partial class SearchListOpenReversing : Form
    {
        #region Controls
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
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label29;
        private Infragistics.Win.UltraWinGrid.UltraCombo AtcCodeultraCombo;
        private System.Windows.Forms.TextBox TaxRatetextBox;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton3;
        private System.Windows.Forms.RadioButton radioButton4;
        private System.Windows.Forms.LinkLabel PurchasePanelClearlinkLabel1;
        private System.Windows.Forms.Panel Purchasepanel;
        private System.Windows.Forms.RadioButton radioButton7;
        private System.Windows.Forms.RadioButton radioButton8;
        private System.Windows.Forms.RadioButton radioButton6;
        private System.Windows.Forms.RadioButton radioButton5;
        private System.Windows.Forms.LinkLabel PostingPanelClearlinkLabel;
        private System.Windows.Forms.Panel Postingpanel;
        private System.Windows.Forms.TextBox CurrencyRatetextBox;
        private Infragistics.Win.UltraWinGrid.UltraCombo CurrencyIdultraCombo;
        private System.Windows.Forms.Label label31;
        private System.ComponentModel.IContainer components = null;
        #endregion
        #region Variables
        /// <summary>
        /// Set once default module settings are applied; from then on, picking a supplier no longer
        /// overwrites the payee, vatable and EWT accounts or the tax rate.
        /// </summary>
        bool m_with_ds = false;
        #endregion
        #region Method
        public SearchListOpenReversing()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Only the first setting whose module type equals module_type is used; with none, the form
        /// keeps its blank values and m_with_ds stays false.
        /// </summary>
        void LoadDefaultModuleSettings(string module_type)
        {
            DefaultModuleSettingsCollection myDefaultModuleSettingsCol = new DefaultModuleSettingsCollection(DefaultModuleSettingsManager.GetList().Where
                (x_as => x_as.mModuleType == module_type).ToList());

            if (myDefaultModuleSettingsCol.Count == 0)
                return;

            CompanyultraCombo.Value = myDefaultModuleSettingsCol[0].mCompanyNamesId;
            BranchultraCombo.Value = myDefaultModuleSettingsCol[0].mBranchId;
            CoaIdultraCombo.Value = myDefaultModuleSettingsCol[0].mPayeeAccountId;
            VatableAccountIdultraCombo.Value = myDefaultModuleSettingsCol[0].mVatableId;
            TaxCoaIdultraCombo.Value = myDefaultModuleSettingsCol[0].mEwtAccountId;
            TaxRatetextBox.Text = myDefaultModuleSettingsCol[0].mEwtRate.ToString();
            // This flag is set before the company lookup, so it stays true even if the company
            // record is not found and the currency is left unset.
            m_with_ds = true;
           
            //Currency
            CompanyNames myCompanyNames = CompanyNamesManager.GetItem(myDefaultModuleSettingsCol[0].mCompanyNamesId);

            if (myCompanyNames == null)
                return;

            CurrencyIdultraCombo.Value = myCompanyNames.mCurrencyId;
            // The currency combo's leave handler is called directly with a dummy sender, so
            // whatever it does on leaving the combo also runs for the defaulted currency.
            CurrencyIdultraCombo_Leave(new object(), new EventArgs());
        }


        /// <summary>
        /// Rebinds the grid to the reversing entries returned for supplier_id, replacing any rows
        /// from an earlier supplier.
        /// </summary>
        void LoadSearchListOpenReceiving(int supplier_id)
        {
            ultraGrid1.SetDataBinding(AccountsPayableReversingEntriesManager.GetListReversingEntries(supplier_id), null, true);
            ultraGrid1.Refresh();
        }

        #endregion
        #region Event

        private void ultraGrid1_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
        {
            ThemeUtil.UltraGridThemeColor(sender, e);

            // Clicking a cell enters edit mode and selects its text; together with AllowUpdate
            // this lets the user change cells, including the mSelect flag read later when details
            // are built.
            e.Layout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            e.Layout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
        }

        private void SearchListOpenReceiving_Load(object sender, EventArgs e)
        {
            // The lookup combos are filled before LoadDefaultModuleSettings runs, so the default
            // ids it assigns have lists to match against.
            ThemeUtil.ControlsWithoutUpperCase(this);

            UltraComboUtil.ChartOfAccount(CoaIdultraCombo);
            UltraComboUtil.ChartOfAccount(TaxCoaIdultraCombo);
            UltraComboUtil.ChartOfAccount(DiscountultraCombo);
            UltraComboUtil.ChartOfAccount(VatableAccountIdultraCombo);
            UltraComboUtil.CompanyNames(CompanyultraCombo);
            UltraComboUtil.Branch(BranchultraCombo);
            UltraComboUtil.Supplier(SupplierultraCombo);

            // Keeps only accounts whose module type contains "AP", so a type such as "AP,AR" also
            // passes, and publishes the list through SessionUtil for other screens.
            ChartOfAccountCollection myChartOfAccountCollection = new ChartOfAccountCollection
                    (ChartOfAccountManager.GetList().Where(x => x.mModuleType.Contains("AP")).ToList());
            SessionUtil.mChartOfAccountCollection = myChartOfAccountCollection;

            //Payee
            PayeeInformationCollection myPayeeInformationCollection = new PayeeInformationCollection
                    (PayeeInformationManager.GetList().Where(x => x.mPayeeType == "S" && x.mActive == true).ToList());
            SessionUtil.mPayeeInformationCollection = myPayeeInformationCollection;

            //FX
            UltraComboUtil.Currency(CurrencyIdultraCombo);

            //Module Settings
            LoadDefaultModuleSettings("AP");

            //Transaction Book
            UltraComboUtil.TransactionBook(TransactionBookultraCombo, "AP");
        }

        /// <summary>
        /// Runs when the supplier search dialog closes. The sender is cast straight to
        /// SearchSupplier, so this handler fits only that form.
        /// </summary>
        private void SearchSupplier_FormClosing(object sender, EventArgs e)
        {
            Vellaza.Pelnonix.ChartOfAccount.SearchSupplier mySearchSupplier = (Vellaza.Pelnonix.ChartOfAccount.SearchSupplier)sender;

            // A null selection, as when the dialog is closed without picking, leaves the form
            // unchanged.
            if (mySearchSupplier.mPayeeInformation == null)
                return;

            // The payee is fetched again by id rather than using the object held by the dialog.
            PayeeInformation myPayeeInformation = PayeeInformationManager.GetItem(mySearchSupplier.mPayeeInformation.mId);
            SupplierultraCombo.Value = myPayeeInformation.mId;

            // The grid is reloaded for the new supplier before the early return, so it updates
            // even when default settings block the account fields below.
            LoadSearchListOpenReceiving(myPayeeInformation.mId);

            if (m_with_ds == true)
                return;

            // Reached only when no default settings were applied, so these payee-specific accounts
            // fill the fields left blank.
            CoaIdultraCombo.Value = myPayeeInformation.mCoaId;
            VatableAccountIdultraCombo.Value = myPayeeInformation.mVatableCoaId;
            TaxCoaIdultraCombo.Value = myPayeeInformation.mTaxCoaId;
            TaxRatetextBox.Text = myPayeeInformation.mTaxRate.ToString();
        }

        /// <summary>
        /// The supplier list is rebuilt from the manager on each click before the dialog opens, so
        /// the search sees current active suppliers.
        /// </summary>
        private void PayeelinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            //Payee
            PayeeInformationCollection myPayeeInformationCollection = new PayeeInformationCollection
                    (PayeeInformationManager.GetList().Where(x => x.mPayeeType == "S" && x.mActive == true).ToList());
            SessionUtil.mPayeeInformationCollection = myPayeeInformationCollection;

            Vellaza.Pelnonix.ChartOfAccount.SearchSupplier mySearchSupplier = new Vellaza.Pelnonix.ChartOfAccount.SearchSupplier();
            mySearchSupplier.FormClosing += new FormClosingEventHandler(SearchSupplier_FormClosing);
            // ShowDialog blocks until the search form closes; the FormClosing handler attached
            // above fills the form before this call returns.
            mySearchSupplier.ShowDialog();
        }

        /// <summary>
        /// Returns the Tag of the checked radio button in the purchase panel, or "Others" when none
        /// is checked. If more than one were checked, the last one in Controls order would win.
        /// </summary>
        string GetOptionPurchases()
        {
            string value = "Others";

            foreach (Control c in Purchasepanel.Controls)
            {
                if (c is RadioButton)
                    if (((RadioButton)c).Checked)
                        value = (string)((RadioButton)c).Tag;
            }

            return value;
        }

        /// <summary>
        /// Same scan as GetOptionPurchases but over the posting panel; "Others" is again the
        /// fallback when nothing is checked.
        /// </summary>
        string GetOptionPosting()
        {
            string value = "Others";

            foreach (Control c in Postingpanel.Controls)
            {
                if (c is RadioButton)
                    if (((RadioButton)c).Checked)
                        value = (string)((RadioButton)c).Tag;
            }

            return value;
        }

        /// <summary>
        /// Fills the header of myAccountsPayable from the controls and then builds its detail
        /// lines. The id label must hold an integer, and company, branch and supplier must have
        /// values, because they are unboxed to int with no null check.
        /// </summary>
        void LoadAccountsPayableFromFromControls(AccountsPayable myAccountsPayable)
        {
            myAccountsPayable.mId = int.Parse(this.Idlabel.Text);
            myAccountsPayable.mCompanyNamesId = (int)CompanyultraCombo.Value;
            myAccountsPayable.mBranchId = (int)BranchultraCombo.Value;
            myAccountsPayable.mPayeeInformation = (int)SupplierultraCombo.Value;
            myAccountsPayable.mDateCreated = DateCreateddateTimePicker.Value.Date;
            myAccountsPayable.mDeliveryDate = DeliverydateTimePicker.Value.Date;
            myAccountsPayable.mDueDate = DueDatedateTimePicker.Value.Date;
            // The transaction number is left empty here rather than read from the form.
            myAccountsPayable.mTrxNo = string.Empty;
            myAccountsPayable.mRemarks = RemarkstextBox.Text;
            myAccountsPayable.mReversingEntries = true;
            myAccountsPayable.mPurchasesType = GetOptionPurchases();
            myAccountsPayable.mPostingType = GetOptionPosting();
            // Optional combos fall back to 0 when empty, so 0 stands for "no account" in the
            // record.
            myAccountsPayable.mPayeeAccountId = CoaIdultraCombo.Value == null ? 0 : (int)CoaIdultraCombo.Value;
            myAccountsPayable.mEwtAccountId = TaxCoaIdultraCombo.Value == null ? 0 : (int)TaxCoaIdultraCombo.Value;
            // An empty rate becomes 0; any other text must parse as a double or double.Parse
            // throws.
            myAccountsPayable.mEwtRate = TaxRatetextBox.Text == string.Empty ? 0 : double.Parse(TaxRatetextBox.Text);
            myAccountsPayable.mDiscountId = DiscountultraCombo.Value == null ? 0 : (int)DiscountultraCombo.Value;
            myAccountsPayable.mVatableAccountId = VatableAccountIdultraCombo.Value == null ? 0 : (int)VatableAccountIdultraCombo.Value;
            // Vatable is derived from the account, not from its own control: an empty vatable
            // combo gives id 0 and so false, and any chosen account gives true.
            myAccountsPayable.mVatable = myAccountsPayable.mVatableAccountId == 0 ? false : true;
            myAccountsPayable.mCurrencyId = CurrencyIdultraCombo.Value == null ? 0 : (int)CurrencyIdultraCombo.Value;
            myAccountsPayable.mCurrencyRate = CurrencyRatetextBox.Text == string.Empty ? 0 : double.Parse(CurrencyRatetextBox.Text);
            // Preparer, checker and approver are all set to the current user, each with its own
            // server time call, so the three times may differ slightly.
            myAccountsPayable.mPreaparedBy = SessionUtil.mUser.mUserFullName;
            myAccountsPayable.mPreaparedByDate = UserManager.GetServerDateTime();
            myAccountsPayable.mPreparedByDesignation = SessionUtil.mUser.mDesignation;
            myAccountsPayable.mCheckedBy = SessionUtil.mUser.mUserFullName;
            myAccountsPayable.mCheckedByDate = UserManager.GetServerDateTime();
            myAccountsPayable.mCheckedByDesignation = SessionUtil.mUser.mDesignation;
            myAccountsPayable.mApprovedBy = SessionUtil.mUser.mUserFullName;
            myAccountsPayable.mApprovedByDate = UserManager.GetServerDateTime();
            myAccountsPayable.mApprovedByDesignation = SessionUtil.mUser.mDesignation;
            // Posting, validation and cancellation stay blank, with DateTime.MinValue standing for
            // "no date".
            myAccountsPayable.mPostedBy = string.Empty;
            myAccountsPayable.mPostedByDate = DateTime.MinValue;
            myAccountsPayable.mPostedByDesignation = string.Empty;
            myAccountsPayable.mValidateBy = string.Empty;
            myAccountsPayable.mValidateByDate = DateTime.MinValue;
            myAccountsPayable.mCancelledBy = string.Empty;
            myAccountsPayable.mCancelledDate = DateTime.MinValue;
            myAccountsPayable.mCancelledRemarks = string.Empty;
            myAccountsPayable.mUserFullName = SessionUtil.user_name;
            myAccountsPayable.mConcurrencyId = null;


            // Details are built last, after the header fields are set.
            LoadAccountsPayableDetailFromFromControls(myAccountsPayable);
        }

        /// <summary>
        /// Builds a new detail collection from scratch and replaces any collection already on the
        /// record.
        /// </summary>
        void LoadAccountsPayableDetailFromFromControls(AccountsPayable myAccountsPayable)
        {
            AccountsPayableDetailsCollection myAccountsPayableDetailsCol = new AccountsPayableDetailsCollection();
            foreach (Infragistics.Win.UltraWinGrid.UltraGridRow ultraGridRow in this.ultraGrid1.Rows)
            {
               // Only rows whose mSelect cell is true are used; the cell is cast straight to bool,
               // so it must hold a boolean.
               if ((bool)ultraGridRow.Cells["mSelect"].Value == false)
                   continue;

                    // Each ticked row's amount goes to GetListComputeAccgt with the chosen
                    // transaction book id and 0, and every line returned becomes one detail. For
                    // example, two ticked rows whose book yields two lines each give four details.
                    foreach (TransactionBookDetails myTransactionBookDetails in TransactionBookDetailsManager.GetListComputeAccgt((int)TransactionBookultraCombo.Value, (double)ultraGridRow.Cells["mAmount"].Value, 0))
                    {
                     AccountsPayableDetails myAccountsPayableDetails = new AccountsPayableDetails();
                    myAccountsPayableDetails.mAmount = myTransactionBookDetails.mAmount;
                    // The chart-of-account id is taken from the book detail's mId field.
                    myAccountsPayableDetails.mChartOfAccountId = myTransactionBookDetails.mId;
                    myAccountsPayableDetails.mChartOfAccountIdCode = myTransactionBookDetails.mChartOfAccountIdCode;
                    myAccountsPayableDetails.mNormalBalance = myTransactionBookDetails.mNormalBalance;
                    myAccountsPayableDetails.mChartOfAccountIdName = myTransactionBookDetails.mChartOfAccountIdName;
                    myAccountsPayableDetails.mDebitAmount = myTransactionBookDetails.mDebitAmount;
                    myAccountsPayableDetails.mCreditAmount = myTransactionBookDetails.mCreditAmount;
                    myAccountsPayableDetails.mRemarks = "";
                    myAccountsPayableDetails.mIsPayable = myTransactionBookDetails.mIsPayable;

                    myAccountsPayableDetailsCol.Add(myAccountsPayableDetails);
                     }
            }

            // Lines from all ticked rows go into this one collection; no ticked rows leaves it
            // empty.
            myAccountsPayable.mAccountsPayableDetailsCollection = myAccountsPayableDetailsCol;
        }
        #endregion

    }
}
