/*
 * Lets the user pick open receivings for a supplier from two grids, then builds an accounts
 * payable entity and its journal detail lines from the form's header controls and the selected
 * rows. On load it fills the lookup combos, caches the AP chart of accounts and the active
 * supplier payees in SessionUtil, applies the first "AP" default module settings, and loads both
 * grids for supplier id 0 and the module named in m_ModuleName. Choosing a supplier through the
 * SearchSupplier dialog reloads both grids for that supplier and sets the due date from its terms.
 * It also copies the supplier's accounts and tax rate, unless default settings were already
 * applied. LoadAccountsPayableFromFromControls copies the header values and then calls the detail
 * builder. The detail builder expands each selected, non-zero row into accounting lines computed
 * for its product.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;

using Vellaza.Pelnonix.Bll;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Utilities;
using Vellaza.Pelnonix.ChartOfAccount;

using Vellaza.Pelnonix.PluginInterface;

namespace Vellaza.Pelnonix.AccountsPayable
{
	public partial class SearchListOpenReceiving : Form
	{
        private Panel panel4;
        private Panel panel10;
        private DateTimePicker DueDatedateTimePicker;
        private DateTimePicker DeliverydateTimePicker;
        private Panel panel11;
        private Label label17;
        private Label label16;
        private Panel panel8;
        private LinkLabel VatableAccountlinkLabel;
        private UltraCombo VatableAccountIdultraCombo;
        private LinkLabel DiscountlinkLabel;
        private UltraCombo DiscountultraCombo;
        private LinkLabel EwtAccountlinkLabel;
        private LinkLabel PayeeAccountlinkLabel;
        private UltraCombo TaxCoaIdultraCombo;
        private UltraCombo CoaIdultraCombo;
        private LinkLabel PayeelinkLabel;
        private UltraCombo SupplierultraCombo;
        private Panel panel9;
        private Label label22;
        private Label label21;
        private Label label20;
        private Label label19;
        private Label label18;
        private Label label15;
        private Panel panel6;
        private TextBox RemarkstextBox;
        private UltraCombo BranchultraCombo;
        private UltraCombo CompanyultraCombo;
        private DateTimePicker DateCreateddateTimePicker;
        private Panel panel7;
        private Label label5;
        private Label label4;
        private Label label3;
        private Label label2;
        private Label label1;
        private Label Idlabel;
        private Label label12;
        private Button btnAdd;
        private UltraGrid ultraGrid1;
        private Panel TransactionBookpanel;
        private UltraCombo TransactionBookultraCombo;
        private Label label27;
        private Label label30;
        private Label label29;
        private RadioButton radioButton1;
        private RadioButton radioButton2;
        private RadioButton radioButton3;
        private RadioButton radioButton4;
        private LinkLabel PurchasePanelClearlinkLabel1;
        private Panel Purchasepanel;
        private RadioButton radioButton7;
        private RadioButton radioButton8;
        private RadioButton radioButton6;
        private RadioButton radioButton5;
        private LinkLabel PostingPanelClearlinkLabel;
        private Panel Postingpanel;
        private TextBox TaxRatetextBox;
        private UltraCombo AtcCodeultraCombo;
        private UltraCombo CurrencyIdultraCombo;
        private TextBox CurrencyRatetextBox;
        private Label label31;
        private Label label6;
        private Label label7;
        private UltraGrid ultraGrid2;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Set to true once a default-settings entry for the module type is found, even if its
        /// company lookup later fails. While true, choosing a supplier no longer overwrites the
        /// payee, vatable and EWT accounts or the tax rate.
        /// </summary>
        private bool m_with_ds = false;
        public SearchListOpenReceiving()
		{
			InitializeComponent();


		}


        /// <summary>
        /// Passed as option_type to both receiving queries and appended to the window caption, so
        /// it must be assigned before the form's Load event runs.
        /// </summary>
        public string m_ModuleName { get; set; }

        private void LoadDefaultModuleSettings(string module_type)
        {
            // Only the first matching entry is used; any other entries for the same module type
            // are ignored.
            DefaultModuleSettingsCollection myDefaultModuleSettingsCollection =
                new DefaultModuleSettingsCollection(DefaultModuleSettingsManager.GetList().Where(x => x.mModuleType == module_type).ToList());
            // With no settings the controls keep their defaults and m_with_ds stays false, so
            // supplier selection supplies the accounts instead.
            if (myDefaultModuleSettingsCollection.Count == 0) return;

            CompanyultraCombo.Value = myDefaultModuleSettingsCollection[0].mCompanyNamesId;
            BranchultraCombo.Value = myDefaultModuleSettingsCollection[0].mBranchId;
            CoaIdultraCombo.Value = myDefaultModuleSettingsCollection[0].mPayeeAccountId;
            VatableAccountIdultraCombo.Value = myDefaultModuleSettingsCollection[0].mVatableId;
            TaxCoaIdultraCombo.Value = myDefaultModuleSettingsCollection[0].mEwtAccountId;
            TaxRatetextBox.Text = myDefaultModuleSettingsCollection[0].mEwtRate.ToString();

            // Set before the company lookup, so a missing company still counts as having default
            // settings.
            m_with_ds = true;
            CompanyNames companyNames = CompanyNamesManager.GetItem(myDefaultModuleSettingsCollection[0].mCompanyNamesId);
            if (companyNames == null) return;

            CurrencyIdultraCombo.Value = companyNames.mCurrencyId;
            // Calls the currency combo's Leave handler directly with a placeholder sender, so
            // currency-dependent values are refreshed as if the user had tabbed out of the combo.
            CurrencyIdultraCombo_Leave(new object(), new EventArgs());
        }


        /// <summary>
        /// Hold the collections currently bound to ultraGrid1 and ultraGrid2; each reload replaces
        /// the collection and rebinds the grid.
        /// </summary>
        AccountsPayableReceivingCollection items = null;
        AccountsPayableReceivingCollection items2 = null;
        private void LoadSearchListOpenReceiving(int supplier_id, string option_type)
        {
            // The form loads this with supplier id 0 and reloads it with the chosen supplier's id.
            // The module name is passed through as the option type.
            items = AccountsPayableReceivingManager.GetListReceiving(supplier_id, option_type);
            ultraGrid1.SetDataBinding(items, null, true);
            ultraGrid1.Refresh();
        }

        private void LoadSearchListOpenReceiving2(int supplier_id, string option_type)
        {
            // Second source of receivings with the same arguments. Rows selected here are turned
            // into detail lines exactly like those from ultraGrid1.
            items2 = AccountsPayableReceivingManager.GetListReceiving2(supplier_id, option_type);
            ultraGrid2.SetDataBinding(items2, null, true);
            ultraGrid2.Refresh();
        }


        private void ultraGrid1_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            ThemeUtil.UltraGridThemeColor(sender, e);
            // Cells must be editable so the user can tick mSelect and change mAmount, which are
            // the two values the detail builder reads for each row.
            e.Layout.Override.CellClickAction = CellClickAction.EditAndSelectText;
            e.Layout.Override.AllowUpdate = DefaultableBoolean.True;
        }


        #region Load Form -------------------------------------------------------------

        private void SearchListOpenReceiving_Load(object sender, EventArgs e)
        {
            // Order matters here: the combos are filled before LoadDefaultModuleSettings assigns
            // their Value, so the default ids can match loaded entries.
            ThemeUtil.ControlsWithoutUpperCase(this);

            UltraComboUtil.ChartOfAccount(CoaIdultraCombo);
            UltraComboUtil.ChartOfAccount(TaxCoaIdultraCombo);
            UltraComboUtil.ChartOfAccount(DiscountultraCombo);
            UltraComboUtil.ChartOfAccount(VatableAccountIdultraCombo);
            UltraComboUtil.CompanyNames(CompanyultraCombo);
            UltraComboUtil.Branch(BranchultraCombo);
            UltraComboUtil.Supplier(SupplierultraCombo);
            UltraComboUtil.Currency(CurrencyIdultraCombo);

            // Contains matches "AP" anywhere in the module type string, not only an exact value.
            ChartOfAccountCollection myChartOfAccountCollection = new ChartOfAccountCollection(ChartOfAccountManager.GetList().Where(x => x.mModuleType.Contains("AP")).ToList());
            SessionUtil.mChartOfAccountCollection = myChartOfAccountCollection;

            // Only active payees of type "S" are cached. The same filter is applied again each
            // time the supplier dialog is opened.
            PayeeInformationCollection myPayeeInformationCollection = new PayeeInformationCollection(PayeeInformationManager.GetList().Where(x => x.mPayeeType == "S" && x.mActive == true).ToList());
            SessionUtil.mPayeeInformationCollection = myPayeeInformationCollection;

            LoadDefaultModuleSettings("AP");

            UltraComboUtil.TransactionBook(TransactionBookultraCombo, "AP");

            UltraComboUtil.AtcCode(AtcCodeultraCombo);

            // Maximizes to the working area of the screen showing this form, which excludes the
            // taskbar.
            MaximizedBounds = Screen.FromHandle(this.Handle).WorkingArea;
            WindowState = FormWindowState.Maximized;

            this.Text = this.Text + " " + m_ModuleName;            

            // Supplier id 0 is used before any supplier has been chosen.
            LoadSearchListOpenReceiving(0, m_ModuleName);
            LoadSearchListOpenReceiving2(0, m_ModuleName);
        }
        #endregion

        private void SearchSupplier_FormClosing(object sender, EventArgs e)
        {
            // Runs as the SearchSupplier dialog's FormClosing handler, so the sender is that
            // dialog. A null selection means the dialog closed without a choice, and nothing
            // changes.
            SearchSupplier frm = (SearchSupplier)sender;
            if (frm.mPayeeInformation == null) return;

            // Re-reads the payee by id instead of using the dialog's object.
            PayeeInformation myPayeeInformation = PayeeInformationManager.GetItem(frm.mPayeeInformation.mId);

            SupplierultraCombo.Value = myPayeeInformation.mId;
            // The due date is the creation date plus the supplier's terms in days; for example,
            // terms of 30 put the due date 30 days after the date in DateCreateddateTimePicker.
            DueDatedateTimePicker.Value = DateCreateddateTimePicker.Value.AddDays(myPayeeInformation.mTerms);
            
            LoadSearchListOpenReceiving(myPayeeInformation.mId, m_ModuleName);
            LoadSearchListOpenReceiving2(myPayeeInformation.mId, m_ModuleName);

            // Default module settings take precedence over the supplier's own account setup.
            if (m_with_ds) return;

            CoaIdultraCombo.Value = myPayeeInformation.mCoaId;
            VatableAccountIdultraCombo.Value = myPayeeInformation.mVatableCoaId;
            TaxCoaIdultraCombo.Value = myPayeeInformation.mTaxCoaId;
            TaxRatetextBox.Text = myPayeeInformation.mTaxRate.ToString();

        }

        private void PayeelinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {

            // Rebuilds the session payee cache before opening the dialog, so suppliers added since
            // the form loaded are included.
            PayeeInformationCollection myPayeeInformationCollection = new PayeeInformationCollection(PayeeInformationManager.GetList().Where(x => x.mPayeeType == "S" && x.mActive).ToList());
            SessionUtil.mPayeeInformationCollection = myPayeeInformationCollection;

            SearchSupplier frm = new SearchSupplier();
            frm.FormClosing += SearchSupplier_FormClosing;
            // Modal call. The result is delivered through SearchSupplier_FormClosing rather than
            // through a return value.
            frm.ShowDialog();
        }


        /// <summary>
        /// Returns the Tag of the checked radio button in Purchasepanel, or "" if none is checked.
        /// If more than one is checked, the last in control order wins. A Tag that is not a string
        /// makes the cast throw.
        /// </summary>
        private string GetOptionPurchases()
        {
            string option = "";
            foreach (Control myControl in Purchasepanel.Controls)
            {
                if (myControl is RadioButton)
                    if (((RadioButton)myControl).Checked)
                        option = (string)((RadioButton)myControl).Tag;
            }
            return option;
        }

        /// <summary>
        /// Same rule as GetOptionPurchases, applied to Postingpanel; the result becomes the posting
        /// type.
        /// </summary>
        private string GetOptionPosting()
        {
            string option = "";
            foreach (Control myControl in Postingpanel.Controls)
            {
                if (myControl is RadioButton)
                    if (((RadioButton)myControl).Checked)
                        option = (string)((RadioButton)myControl).Tag;
            }
            return option;
        }


        #region Binding ---------------------------------------------------------------

        /// <summary>
        /// Idlabel must hold an integer, and the company, branch, supplier and transaction book
        /// combos must have values, because these are parsed or unboxed without null checks.
        /// </summary>
        private void LoadAccountsPayableFromFromControls(Vellaza.Pelnonix.BusinessEntities.AccountsPayable myAccountsPayable)
        {
            myAccountsPayable.mId = int.Parse(Idlabel.Text);
            myAccountsPayable.mCompanyNamesId = (int)CompanyultraCombo.Value;
            myAccountsPayable.mBranchId = (int)BranchultraCombo.Value;
            myAccountsPayable.mPayeeInformation = (int)SupplierultraCombo.Value;
            myAccountsPayable.mDateCreated = DateCreateddateTimePicker.Value.Date;
            myAccountsPayable.mDeliveryDate = DeliverydateTimePicker.Value.Date;
            myAccountsPayable.mDueDate = DueDatedateTimePicker.Value.Date;
            myAccountsPayable.mTrxNo = string.Empty;
            myAccountsPayable.mRemarks = RemarkstextBox.Text;
            myAccountsPayable.mReversingEntries = false;

            myAccountsPayable.mPurchasesType = GetOptionPurchases();
            myAccountsPayable.mPostingType = GetOptionPosting();

            //AccgtSettings
            myAccountsPayable.mPayeeAccountId = CoaIdultraCombo.Value == null ? 0 : (int)CoaIdultraCombo.Value;
            myAccountsPayable.mEwtAccountId = TaxCoaIdultraCombo.Value == null ? 0 : (int)TaxCoaIdultraCombo.Value;
            myAccountsPayable.mDiscountId = DiscountultraCombo.Value == null ? 0 : (int)DiscountultraCombo.Value;
            myAccountsPayable.mVatableAccountId = VatableAccountIdultraCombo.Value == null ? 0 : (int)VatableAccountIdultraCombo.Value;
            // The vatable flag is derived from the account: a vatable account id of 0 gives false,
            // and any other id gives true.
            myAccountsPayable.mVatable = myAccountsPayable.mVatableAccountId == 0 ? false : true;

            myAccountsPayable.mTransactionBookId = (int)TransactionBookultraCombo.Value;
            
            myAccountsPayable.mPreaparedBy = SessionUtil.mUser.mUserFullName;
            // The server time is fetched separately for each signatory, so the three timestamps
            // can differ slightly.
            myAccountsPayable.mPreaparedByDate = UserManager.GetServerDateTime(); 
            myAccountsPayable.mPreparedByDesignation = SessionUtil.mUser.mDesignation;
            myAccountsPayable.mCheckedBy = SessionUtil.mUser.mUserFullName;
            myAccountsPayable.mCheckedByDate = UserManager.GetServerDateTime(); 
            myAccountsPayable.mCheckedByDesignation = SessionUtil.mUser.mDesignation;
            myAccountsPayable.mApprovedBy = SessionUtil.mUser.mUserFullName;
            myAccountsPayable.mApprovedByDate = UserManager.GetServerDateTime(); 
            myAccountsPayable.mApprovedByDesignation = SessionUtil.mUser.mDesignation;
            myAccountsPayable.mPostedBy = string.Empty;
            myAccountsPayable.mPostedByDate = DateTime.MinValue;
            myAccountsPayable.mPostedByDesignation = string.Empty;
            myAccountsPayable.mValidateBy = string.Empty;
            myAccountsPayable.mValidateByDate = DateTime.MinValue;
            myAccountsPayable.mCancelledBy = string.Empty;
            myAccountsPayable.mCancelledDate = DateTime.MinValue;
            myAccountsPayable.mCancelledRemarks = string.Empty;
            // An empty box gives 0; any other text is parsed with double.Parse under the current
            // culture and throws FormatException if it is not numeric.
            myAccountsPayable.mEwtRate = TaxRatetextBox.Text == string.Empty ? 0 : double.Parse(TaxRatetextBox.Text);
            myAccountsPayable.mAtcCodeId = AtcCodeultraCombo.Value == null ? 0 : (int)AtcCodeultraCombo.Value;
            myAccountsPayable.mCurrencyId = CurrencyIdultraCombo.Value == null ? 0 : (int)CurrencyIdultraCombo.Value;
            // An empty currency rate is stored as 0 on the header, whereas the detail builder
            // treats empty or 0 as a rate of 1.
            myAccountsPayable.mCurrencyRate = CurrencyRatetextBox.Text == string.Empty ? 0 : double.Parse(CurrencyRatetextBox.Text);
            // These later assignments are the ones that remain: posted, checked and approved end
            // up empty with DateTime.MinValue, and only the prepared-by fields keep the current
            // user and server time.
            myAccountsPayable.mPostedBy = string.Empty;
            myAccountsPayable.mPostedByDate = DateTime.MinValue;
            myAccountsPayable.mCheckedBy = string.Empty;
            myAccountsPayable.mCheckedByDate = DateTime.MinValue;
            myAccountsPayable.mApprovedBy = string.Empty;
            myAccountsPayable.mApprovedByDate = DateTime.MinValue;

            myAccountsPayable.mUserFullName = SessionUtil.user_name;
            myAccountsPayable.mConcurrencyId = null;

            // Details are built last and attached to the same entity.
            LoadAccountsPayableDetailFromFromControls(myAccountsPayable);
        }


        private void LoadAccountsPayableDetailFromFromControls(Vellaza.Pelnonix.BusinessEntities.AccountsPayable myAccountsPayable)
        {
            // Builds a new collection from the two grids in order, ultraGrid1 first and then
            // ultraGrid2. The cell values are unboxed directly, so a null mSelect, mAmount or
            // mProductId cell throws.
            AccountsPayableDetailsCollection myAccountsPayableDetailsCollection = new AccountsPayableDetailsCollection();
            foreach (UltraGridRow row in ultraGrid1.Rows)
            {
                // Skips unticked rows and rows with a zero amount.
                if ((bool)row.Cells["mSelect"].Value == false) continue;
                if ((double)row.Cells["mAmount"].Value == 0) continue;

                //ProductItemPurchase
                ProductItemPurchaseCriteria myProductItemPurchaseCriteria = new ProductItemPurchaseCriteria();
                myProductItemPurchaseCriteria.mProductItem = (int)row.Cells["mProductId"].Value;
                ProductItemPurchaseCollection myProductItemPurchaseCollection = ProductItemPurchaseManager.GetList(myProductItemPurchaseCriteria);

                // A product with no purchase records contributes no lines and raises no error.
                if (myProductItemPurchaseCollection.Count == 0) continue;
                // Each returned item is one accounting line computed from the row amount and
                // product; each becomes one detail entry.
                foreach (TransactionBookDetails item in TransactionBookDetailsManager.GetListComputeAccgtPurchases((double)row.Cells["mAmount"].Value, (int)row.Cells["mProductId"].Value))
                {
                    // Falls back to a rate of 1 when the box is empty or 0. For example, an amount
                    // of 100 at rate 56 gives an mAmountPhp of 5600, and with an empty box it
                    // gives 100.
                    double currencyrate = CurrencyRatetextBox.Text == string.Empty || double.Parse(CurrencyRatetextBox.Text) == 0 ? 1 : double.Parse(CurrencyRatetextBox.Text);

                    AccountsPayableDetails myAccountsPayableDetails = new AccountsPayableDetails();
                    myAccountsPayableDetails.mAmount = item.mAmount;
                    myAccountsPayableDetails.mAmountPhp = myAccountsPayableDetails.mAmount * currencyrate;
                    // The computed line's mId is stored as the chart of account id.
                    myAccountsPayableDetails.mChartOfAccountId = item.mId;
                    myAccountsPayableDetails.mChartOfAccountIdCode = item.mChartOfAccountIdCode;
                    myAccountsPayableDetails.mNormalBalance = item.mNormalBalance;
                    myAccountsPayableDetails.mChartOfAccountIdName = item.mChartOfAccountIdName;
                    myAccountsPayableDetails.mDebitAmount = item.mDebitAmount;
                    myAccountsPayableDetails.mCreditAmount = item.mCreditAmount;
                    myAccountsPayableDetails.mRemarks = "";
                    myAccountsPayableDetails.mIsPayable = item.mIsPayable;
                    myAccountsPayableDetailsCollection.Add(myAccountsPayableDetails);
                }
            }

            // Same processing for the second grid, appended after the first grid's lines.
            foreach (UltraGridRow row in ultraGrid2.Rows)
            {
                if ((bool)row.Cells["mSelect"].Value == false) continue;
                if ((double)row.Cells["mAmount"].Value == 0) continue;

                //ProductItemPurchase
                ProductItemPurchaseCriteria myProductItemPurchaseCriteria = new ProductItemPurchaseCriteria();
                myProductItemPurchaseCriteria.mProductItem = (int)row.Cells["mProductId"].Value;
                ProductItemPurchaseCollection myProductItemPurchaseCollection = ProductItemPurchaseManager.GetList(myProductItemPurchaseCriteria);

                if (myProductItemPurchaseCollection.Count == 0) continue;
                foreach (TransactionBookDetails item in TransactionBookDetailsManager.GetListComputeAccgtPurchases((double)row.Cells["mAmount"].Value, (int)row.Cells["mProductId"].Value))
                {
                    double currencyrate = CurrencyRatetextBox.Text == string.Empty || double.Parse(CurrencyRatetextBox.Text) == 0 ? 1 : double.Parse(CurrencyRatetextBox.Text);

                    AccountsPayableDetails myAccountsPayableDetails = new AccountsPayableDetails();
                    myAccountsPayableDetails.mAmount = item.mAmount;
                    myAccountsPayableDetails.mAmountPhp = myAccountsPayableDetails.mAmount * currencyrate;
                    myAccountsPayableDetails.mChartOfAccountId = item.mId;
                    myAccountsPayableDetails.mChartOfAccountIdCode = item.mChartOfAccountIdCode;
                    myAccountsPayableDetails.mNormalBalance = item.mNormalBalance;
                    myAccountsPayableDetails.mChartOfAccountIdName = item.mChartOfAccountIdName;
                    myAccountsPayableDetails.mDebitAmount = item.mDebitAmount;
                    myAccountsPayableDetails.mCreditAmount = item.mCreditAmount;
                    myAccountsPayableDetails.mRemarks = "";
                    myAccountsPayableDetails.mIsPayable = item.mIsPayable;
                    myAccountsPayableDetailsCollection.Add(myAccountsPayableDetails);

                }
            }
            // Replaces any detail collection the entity already had.
            myAccountsPayable.mAccountsPayableDetailsCollection = myAccountsPayableDetailsCollection;
        }


        #endregion

    }
}
