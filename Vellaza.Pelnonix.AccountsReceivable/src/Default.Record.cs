/*
 * Lists, edits and saves accounts receivable records in a WinForms form, including their product
 * lines and account lines. LoadAccountsReceivable turns the paging fields and search controls into
 * criteria and rebinds ultraGrid1 to one page of results. SaveAccountsReceivable takes an empty or
 * stored entity and fills it through LoadAccountsReceivableFromFormControls. It validates and
 * saves the entity, then reloads the list. Grid edit events keep each product line's amounts and
 * the debit/credit totals current. The concurrency token and paging counters are held in fields
 * shared by these methods.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using Infragistics.Win.UltraWinGrid;

using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Bll;
using Vellaza.Pelnonix.PluginInterface;
using Vellaza.Pelnonix.Utilities;

namespace Vellaza.Pelnonix.AccountsReceivable
{
    public partial class Default : Form, ICRUD
    {
        /// <summary>
        /// Copied onto the entity as mConcurrencyId on every save. When Save throws
        /// DBConcurrencyException, the message is shown and the save returns 0.
        /// </summary>
        private byte[] concurrency_id = null;

        /// <summary>
        /// Paging state: mintCurrentPage is zero-based, so page 2 with a page size of 20 starts at
        /// row 40, and the label reads "3 / " followed by mintPageCount.
        /// </summary>
        private int mintTotalRecords = 0;
        private int mintPageSize = 0;
        private int mintPageCount = 0;
        private int mintCurrentPage = 0;

        /// <summary>
        /// Per-action permission flags; allow_insert is what FromSalesbutton_Click checks before
        /// opening the sales search.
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

        #region Properties
        /// <summary>
        /// Set by a caller that opens the form for one record: mAccountsReceivableId 0 starts a new
        /// one, any other id opens it; after a save the saved id is handed back in it.
        /// </summary>
        public bool mICRUDToServer { get; set; }
        public int mAccountsReceivableId { get; set; }

        /// <summary>
        /// Id of the record in the list grid's active row, or 0 when no row is active, which
        /// Viewbutton_Click treats as nothing to show. The cast requires the row's ListObject to be
        /// an AccountsReceivable.
        /// </summary>
        private int _mAccountsReceivableId
        {
            get
            {
                if (ultraGrid1.ActiveRow == null) return 0;
                return ((BusinessEntities.AccountsReceivable)ultraGrid1.ActiveRow.ListObject).mId;
            }
        }
        #endregion

        #region Methods
        private void LoadAccountsReceivable()
        {
            // A negative page is clamped to 0 so the row offset below never goes negative.
            if (mintCurrentPage < 0) mintCurrentPage = 0;
            int lintRow = mintCurrentPage * mintPageSize;
            pagingControl1._LabelPage = (mintCurrentPage + 1).ToString() + " / " + mintPageCount.ToString();

            AccountsReceivableCriteria myAccountsReceivableCriteria = new AccountsReceivableCriteria();
            // An empty company combo becomes id 0 in the criteria.
            myAccountsReceivableCriteria.mCompanyNamesId = SearchCompanyNameultraCombo.Value == null ? 0 : (int)SearchCompanyNameultraCombo.Value;
            int year;
            // A date range is set only when a month is picked and the year text parses; otherwise
            // the criteria dates keep their defaults. Month index 1 gives the 1st of February, and
            // one month on less a day gives the last day of February, 28 or 29 by year.
            if (MonthcomboBox.SelectedIndex >= 0 && int.TryParse(YeartextBox.Text, out year))
            {
                myAccountsReceivableCriteria.mStartDate = new DateTime(year, MonthcomboBox.SelectedIndex + 1, 1);
                myAccountsReceivableCriteria.mEndDate = myAccountsReceivableCriteria.mStartDate.AddMonths(1).AddDays(-1);
            }
            myAccountsReceivableCriteria.mOptionType = GetOptionType();

            // Replaces the grid's data source with at most mintPageSize rows starting at row
            // lintRow.
            ultraGrid1.SetDataBinding(AccountsReceivableManager.GetList(myAccountsReceivableCriteria, string.Empty, lintRow, mintPageSize), null, true);
            ultraGrid1.Refresh();
        }

        /// <summary>
        /// Returns the saved id, or 0 when validation fails or a concurrency conflict is caught;
        /// other exceptions from Save propagate. Idlabel holds "0" for a new record, while an
        /// existing one is re-read from the store so fields the form does not edit keep their
        /// stored values.
        /// </summary>
        private int SaveAccountsReceivable()
        {
            int id = int.Parse(Idlabel.Text);
            BusinessEntities.AccountsReceivable myAccountsReceivable = id == 0 ? new BusinessEntities.AccountsReceivable() : AccountsReceivableManager.GetItem(id);
            LoadAccountsReceivableFromFormControls(myAccountsReceivable);

            if (myAccountsReceivable.Validate())
            {
                try
                {
                    id = AccountsReceivableManager.Save(myAccountsReceivable);
                    // The saved record is read back so the message shows its transaction number as
                    // stored.
                    if (id > 0) MessageUtil.Message(AccountsReceivableManager.GetItem(id).mTrxNo);
                    EndEditing();
                    LoadAccountsReceivable();
                    return id;
                }
                catch (System.Data.DBConcurrencyException ex)
                {
                    MessageBox.Show(ex.Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return 0;
                }
            }
            else
            {
                MessageUtil.Message("Record not saved");
                return 0;
            }
        }

        /// <summary>
        /// Idlabel must hold an integer. The company, branch, supplier and transaction book combos
        /// are cast without a null check, so they must hold values before this runs.
        /// </summary>
        private void LoadAccountsReceivableFromFormControls(BusinessEntities.AccountsReceivable myAccountsReceivable)
        {
            myAccountsReceivable.mId = int.Parse(Idlabel.Text);
            myAccountsReceivable.mCompanyNamesId = (int)CompanyultraCombo.Value;
            myAccountsReceivable.mBranchId = (int)BranchultraCombo.Value;
            myAccountsReceivable.mPayeeInformation = (int)SupplierultraCombo.Value;
            myAccountsReceivable.mDateCreated = DateCreateddateTimePicker.Value.Date;
            myAccountsReceivable.mDeliveryDate = DeliverydateTimePicker.Value.Date;
            myAccountsReceivable.mDueDate = DueDatedateTimePicker.Value.Date;
            // The transaction, RR and PR numbers are not edited here: stored values stay, and null
            // becomes an empty string.
            if (myAccountsReceivable.mTrxNo == null) myAccountsReceivable.mTrxNo = string.Empty;
            myAccountsReceivable.mDrNo = DrNotextBox.Text;
            myAccountsReceivable.mSiNo = SiNotextBox.Text;
            if (myAccountsReceivable.mRrNo == null) myAccountsReceivable.mRrNo = string.Empty;
            if (myAccountsReceivable.mPrNo == null) myAccountsReceivable.mPrNo = string.Empty;
            myAccountsReceivable.mRemarks = RemarkstextBox.Text;
            myAccountsReceivable.mPayeeAccountId = CoaIdultraCombo.Value == null ? 0 : (int)CoaIdultraCombo.Value;
            myAccountsReceivable.mEwtAccountId = TaxCoaIdultraCombo.Value == null ? 0 : (int)TaxCoaIdultraCombo.Value;
            myAccountsReceivable.mDiscountId = DiscountultraCombo.Value == null ? 0 : (int)DiscountultraCombo.Value;
            myAccountsReceivable.mVatableAccountId = VatableAccountIdultraCombo.Value == null ? 0 : (int)VatableAccountIdultraCombo.Value;
            // The VAT flag is derived only from whether a VAT account is chosen.
            myAccountsReceivable.mVatable = myAccountsReceivable.mVatableAccountId == 0 ? false : true;
            // Empty text gives a rate of 0; any other text that is not a number makes double.Parse
            // throw.
            myAccountsReceivable.mEwtRate = TaxRatetextBox.Text == string.Empty ? 0 : double.Parse(TaxRatetextBox.Text);
            myAccountsReceivable.mAtcCodeId = AtcCodeultraCombo.Value == null ? 0 : (int)AtcCodeultraCombo.Value;
            myAccountsReceivable.mSawtTransaction = SawtcheckBox.Checked;
            myAccountsReceivable.mCurrencyId = CurrencyIdultraCombo.Value == null ? 0 : (int)CurrencyIdultraCombo.Value;
            myAccountsReceivable.mCurrencyRate = CurrencyRatetextBox.Text == string.Empty ? 0 : double.Parse(CurrencyRatetextBox.Text);
            myAccountsReceivable.mTransactionBookId = (int)TransactionBookultraCombo.Value;
            myAccountsReceivable.mSalesType = GetOptionSalesType();

            // Only a new record gets the preparer stamped from the session user and server time,
            // with every other sign-off field blanked.
            if (myAccountsReceivable.mId == 0)
            {
                myAccountsReceivable.mPreaparedBy = SessionUtil.mUser.mUserFullName;
                myAccountsReceivable.mPreaparedByDate = UserManager.GetServerDateTime();
                myAccountsReceivable.mPreparedByDesignation = SessionUtil.mUser.mDesignation;
                myAccountsReceivable.mCheckedBy = string.Empty;
                myAccountsReceivable.mApprovedBy = string.Empty;
                myAccountsReceivable.mValidateBy = string.Empty;
                myAccountsReceivable.mCancelledBy = string.Empty;
                myAccountsReceivable.mCancelledRemarks = string.Empty;
                myAccountsReceivable.mCrvTrxNo = string.Empty;
            }
            // The posted date is refreshed only when a non-empty name differs from the stored one.
            // Stored "A" with "B" picked refreshes it; clearing the combo empties mPostedBy but
            // keeps the old date.
            string posted_by = PostedByultraCombo.Value == null ? string.Empty : PostedByultraCombo.Value.ToString();
            if (posted_by != string.Empty && posted_by != myAccountsReceivable.mPostedBy) myAccountsReceivable.mPostedByDate = UserManager.GetServerDateTime();
            myAccountsReceivable.mPostedBy = posted_by;
            myAccountsReceivable.mPostedByDesignation = PostedByDesignationultraCombo.Text;

            myAccountsReceivable.mUserFullName = SessionUtil.user_name;
            myAccountsReceivable.mConcurrencyId = concurrency_id;
            // The line collections are the grids' own data sources, cast to their collection
            // types, so both grids must be bound to those types.
            myAccountsReceivable.mAccountsReceivableProductDetailsCollection = (AccountsReceivableProductDetailsCollection)ultraGrid2.DataSource;
            myAccountsReceivable.mAccountsReceivableDetailsCollection = (AccountsReceivableDetailsCollection)ultraGrid3.DataSource;
            foreach (AccountsReceivableDetails myAccountsReceivableDetails in myAccountsReceivable.mAccountsReceivableDetailsCollection)
            {
                // A currency rate of 0 is treated as 1. An amount of 100 at rate 56.5 gives
                // mAmountPhp 5650, and at rate 0 gives 100.
                double _currency_rate = myAccountsReceivable.mCurrencyRate == 0 ? 1 : myAccountsReceivable.mCurrencyRate;
                myAccountsReceivableDetails.mAmountPhp = myAccountsReceivableDetails.mAmount * _currency_rate;
            }
        }

        /// <summary>
        /// The Tag of the checked option: UNPOSTED, POSTED, CANCELLED or ALL.
        /// </summary>
        private string GetOptionType()
        {
            // The first checked radio button's Tag is returned; with none checked the result is
            // "ALL".
            foreach (Control control in OptionTypepanel.Controls)
                if (control is RadioButton && ((RadioButton)control).Checked) return ((RadioButton)control).Tag.ToString();
            return "ALL";
        }

        /// <summary>
        /// Unlike GetOptionType, the loop runs on, so the last checked button's Tag wins. The
        /// result is "ES" when none is checked.
        /// </summary>
        private string GetOptionSalesType()
        {
            string option = "ES";
            foreach (Control control in SalesTypepanel.Controls)
                if (control is RadioButton && ((RadioButton)control).Checked) option = (string)((RadioButton)control).Tag;
            return option;
        }

        /// <summary>
        /// Checks the button whose Tag equals value and unchecks the rest. An unmatched value
        /// leaves all unchecked, so GetOptionSalesType then returns "ES".
        /// </summary>
        private void SetOptionSalesType(string value)
        {
            foreach (Control control in SalesTypepanel.Controls)
                if (control is RadioButton)
                    ((RadioButton)control).Checked = ((RadioButton)control).Tag.ToString() == value;
        }

        /// <summary>
        /// Positive amounts are debits and negative amounts credits; the labels show both without sign.
        /// </summary>
        private void ComputeTotal()
        {
            double dblDebit = 0;
            double dblCredit = 0;
            foreach (UltraGridRow row in this.ultraGrid3.Rows)
            {
                AccountsReceivableDetails obj = (AccountsReceivableDetails)row.ListObject;
                dblDebit += obj.mAmount > 0 ? obj.mAmount : 0;
                // Credits are summed as negatives. The second section of the format string drops
                // the minus sign, so rows 500 and -300 show debit 500.00, credit 300.00 and
                // difference 200.00.
                dblCredit += obj.mAmount < 0 ? obj.mAmount : 0;
            }
            TotalDebitlabel.Text = dblDebit.ToString("#,##0.00;#,##0.00");
            TotalCreditlabel.Text = dblCredit.ToString("#,##0.00;#,##0.00");
            // Debit plus the negative credit is the difference; a debit of 500 against a credit of
            // -600 gives -100, shown as 100.00.
            TotalDifflabel.Text = (dblDebit + dblCredit).ToString("#,##0.00;#,##0.00");
        }

        /// <summary>
        /// The first default setting whose module type matches fills the company, branch and
        /// account controls; with no match nothing changes. The rate lookup uses the created-date
        /// picker's current value, so that date must be set before this is called.
        /// </summary>
        private void LoadDefaultModuleSettings(string module_type)
        {
            DefaultModuleSettingsCollection myDefaultModuleSettingsCollection = new DefaultModuleSettingsCollection(
              DefaultModuleSettingsManager.GetList().Where(x => x.mModuleType == module_type).ToList());
            if (myDefaultModuleSettingsCollection.Count == 0) return;

            CompanyultraCombo.Value = myDefaultModuleSettingsCollection[0].mCompanyNamesId;
            BranchultraCombo.Value = myDefaultModuleSettingsCollection[0].mBranchId;
            CoaIdultraCombo.Value = myDefaultModuleSettingsCollection[0].mPayeeAccountId;
            VatableAccountIdultraCombo.Value = myDefaultModuleSettingsCollection[0].mVatableId;
            TaxCoaIdultraCombo.Value = myDefaultModuleSettingsCollection[0].mEwtAccountId;
            TaxRatetextBox.Text = myDefaultModuleSettingsCollection[0].mEwtRate.ToString();

            CompanyNames myCompanyNames = CompanyNamesManager.GetItem(myDefaultModuleSettingsCollection[0].mCompanyNamesId);
            // An unknown company leaves the currency controls as they were.
            if (myCompanyNames == null) return;
            CurrencyIdultraCombo.Value = myCompanyNames.mCurrencyId;
            CurrencyRatetextBox.Text = CompanyNamesManager.GetListCurrencyRate(myCompanyNames.mCurrencyId, DateCreateddateTimePicker.Value).ToString();
        }
        #endregion

        #region Events
        /// <summary>
        /// Clears the discount combo, then passes the integer in the link's Tag to
        /// LoadChartOfAccount; the Tag must parse as an int.
        /// </summary>
        private void DiscountlinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DiscountultraCombo.Value = null;
            DiscountultraCombo.Text = string.Empty;
            LoadChartOfAccount(int.Parse(DiscountlinkLabel.Tag.ToString()));
        }

        /// <summary>
        /// Same steps as the discount link, for the VAT account combo and its link's Tag.
        /// </summary>
        private void VatableAccountlinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            VatableAccountIdultraCombo.Value = null;
            VatableAccountIdultraCombo.Text = string.Empty;
            LoadChartOfAccount(int.Parse(VatableAccountlinkLabel.Tag.ToString()));
        }

        private void ultraGrid2_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            ThemeUtil.UltraGridThemeColor(sender, e);
            // A click puts the cell straight into edit mode with its text selected.
            e.Layout.Override.CellClickAction = CellClickAction.EditAndSelectText;
            e.Layout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
        }

        /// <summary>Amount = quantity x unit price, less the discount percent.</summary>
        private void ultraGrid2_AfterCellUpdate(object sender, CellEventArgs e)
        {
            AccountsReceivableProductDetails line = (AccountsReceivableProductDetails)e.Cell.Row.ListObject;
            double amount = line.mQuantity * line.mUnitPrice;
            double discount_amount = amount * line.mDiscount / 100;
            // Values are written and the grid refreshed only when a stored value differs. Quantity
            // 3 at 200 with a 10 percent discount gives 600, 60 and 540.
            if (line.mAmount != amount || line.mDiscountAmount != discount_amount || line.mTotalAmount != amount - discount_amount)
            {
                line.mAmount = amount;
                line.mDiscountAmount = discount_amount;
                line.mTotalAmount = amount - discount_amount;
                ultraGrid2.Refresh();
            }
        }

        private void ultraGrid3_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            ThemeUtil.UltraGridThemeColor(sender, e);
            e.Layout.Override.CellClickAction = CellClickAction.EditAndSelectText;
            e.Layout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
        }

        /// <summary>
        /// Every committed cell edit in the account lines recomputes the debit, credit and
        /// difference labels.
        /// </summary>
        private void ultraGrid3_AfterCellUpdate(object sender, CellEventArgs e)
        {
            ComputeTotal();
        }

        private void searchProductItemControl1__GetProductItem(object sender, EventArgs e)
        {
            AddProductDetails(null);
        }

        /// <summary>
        /// The result list fills the tab while it shows, and shrinks back to the search box after.
        /// </summary>
        private void searchProductItemControl1__SearchingProductItem(object sender, EventArgs e)
        {
            // The dock follows whether the result grid is visible, so a search fills the tab and a
            // closed result list returns to the top strip.
            bool searching = searchProductItemControl1.mUltraGrid.Visible;
            searchProductItemControl1.Dock = searching ? DockStyle.Fill : DockStyle.Top;
            if (searching) searchProductItemControl1.BringToFront();
            else searchProductItemControl1.SendToBack();
        }

        /// <summary>
        /// The search goes through the paging control's fill handler rather than calling
        /// LoadAccountsReceivable directly.
        /// </summary>
        private void Searchbutton_Click(object sender, EventArgs e)
        {
            pagingControl1__FillGrid(sender, e);
        }

        private void FromSalesbutton_Click(object sender, EventArgs e)
        {
            // Without insert permission, a warning is shown and the sales search never opens.
            if (allow_insert == false)
            {
                MessageBox.Show(MessageUtil.add_exemption, SessionUtil.business_name + " - AccountsReceivable", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            SearchListOpenReceiving mySearchListOpenReceiving = new SearchListOpenReceiving();
            mySearchListOpenReceiving.ShowDialog();
            // The list is reloaded after the dialog closes, whatever was done in it.
            LoadAccountsReceivable();
        }

        private void Viewbutton_Click(object sender, EventArgs e)
        {
            // With no active row there is nothing to view.
            if (_mAccountsReceivableId == 0) return;
            ViewTransaction myViewTransaction = new ViewTransaction();
            BusinessEntities.AccountsReceivable myAccountsReceivable = AccountsReceivableManager.GetItem(_mAccountsReceivableId);
            // Loaded after the view's own Load handler has filled its lists.
            myViewTransaction.Load += (s, a) => myViewTransaction.LoadFormControlsFromAccountsReceivable(myAccountsReceivable);
            // The dialog is modal, so this handler returns only after it closes.
            myViewTransaction.ShowDialog();
        }
        #endregion
    }
}
