/*
 * Shows one accounts receivable transaction in a read-only form. The Load handler fills the lookup
 * combos with their lists. A caller then passes the transaction entity to
 * LoadFormControlsFromAccountsReceivable, which copies the header values into the controls by key
 * and selects the matching sales type radio button. It then binds two grids to the transaction's
 * product lines and accounting lines, both queried by its id, and totals the accounting lines into
 * debit, credit and difference labels. m_Id reads the id back from a label, so it only has a value
 * after that load has run.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Bll;
using Vellaza.Pelnonix.Utilities;

namespace Vellaza.Pelnonix.AccountsReceivable
{
    public partial class ViewTransaction : Form
    {
        private Panel panel4;
        private LinkLabel VatableAccountlinkLabel;
        private System.Windows.Forms.Label label22;
        private Infragistics.Win.UltraWinGrid.UltraCombo VatableAccountIdultraCombo;
        private Panel panel10;
        private TextBox CurrencyRatetextBox;
        private Infragistics.Win.UltraWinGrid.UltraCombo CurrencyIdultraCombo;
        private CheckBox SawtcheckBox;
        private TextBox TaxRatetextBox;
        private Infragistics.Win.UltraWinGrid.UltraCombo AtcCodeultraCombo;
        private Panel SalesTypepanel;
        private RadioButton radioButton3;
        private RadioButton radioButton2;
        private RadioButton radioButton1;
        private RadioButton radioButton8;
        private Panel panel11;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label30;
        private LinkLabel DiscountlinkLabel;
        private System.Windows.Forms.Label label21;
        private Infragistics.Win.UltraWinGrid.UltraCombo DiscountultraCombo;
        private Panel panel8;
        private DateTimePicker DueDatedateTimePicker;
        private DateTimePicker DeliverydateTimePicker;
        private Infragistics.Win.UltraWinGrid.UltraCombo SupplierultraCombo;
        private TextBox SiNotextBox;
        private Panel panel9;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label11;
        private TextBox DrNotextBox;
        private LinkLabel EwtAccountlinkLabel;
        private System.Windows.Forms.Label label20;
        private LinkLabel PayeeAccountlinkLabel;
        private Panel panel6;
        private TextBox RemarkstextBox;
        private Infragistics.Win.UltraWinGrid.UltraCombo BranchultraCombo;
        private Infragistics.Win.UltraWinGrid.UltraCombo CompanyultraCombo;
        private Panel panel7;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label Idlabel;
        private System.Windows.Forms.Label label19;
        private Infragistics.Win.UltraWinGrid.UltraCombo TaxCoaIdultraCombo;
        private System.Windows.Forms.Label label12;
        private Infragistics.Win.UltraWinGrid.UltraCombo CoaIdultraCombo;
        private System.Windows.Forms.Label label18;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGrid2;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGrid3;
        private Panel TransactionBookpanel2;
        private Infragistics.Win.UltraWinGrid.UltraCombo TransactionBookultraCombo;
        private System.Windows.Forms.Label label25;
        private Panel panel3;
        private Panel Signatoriespanel;
        private Panel panel16;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label37;
        private Panel panel5;
        private System.Windows.Forms.Label TotalDifflabel;
        private System.Windows.Forms.Label TotalCreditlabel;
        private System.Windows.Forms.Label TotalDebitlabel;
        private Panel panel14;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label PostedBylabel;
        private System.Windows.Forms.Label PreparedBylabel;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label DateCreatedlabel;
        private System.Windows.Forms.Label TrxNolabel;
        /// <summary>
        /// Designer-managed container for non-visual components; Dispose releases it together with
        /// the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public ViewTransaction()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Parses Idlabel's text instead of storing a field, so it throws a FormatException unless
        /// LoadFormControlsFromAccountsReceivable has already written an integer id there.
        /// </summary>
        public int m_Id
        {
            get { return int.Parse(Idlabel.Text); }
        }

        /// <summary>
        /// Fills every combo with its lookup list; the four account combos all get the same chart
        /// of accounts list, and the transaction book list is requested with the argument "AR".
        /// </summary>
        private void ViewTransaction_Load(object sender, EventArgs e)
        {
            UltraComboUtil.ChartOfAccount(CoaIdultraCombo);
            UltraComboUtil.ChartOfAccount(TaxCoaIdultraCombo);
            UltraComboUtil.ChartOfAccount(DiscountultraCombo);
            UltraComboUtil.ChartOfAccount(VatableAccountIdultraCombo);
            UltraComboUtil.AtcCode(AtcCodeultraCombo);
            UltraComboUtil.CompanyNames(CompanyultraCombo);
            UltraComboUtil.Branch(BranchultraCombo);
            UltraComboUtil.Customer(SupplierultraCombo);
            UltraComboUtil.TransactionBook(TransactionBookultraCombo, "AR");
            UltraComboUtil.Currency(CurrencyIdultraCombo);
        }

        /// <summary>
        /// Splits the accounting lines by sign: positive amounts add to debit, negative amounts add
        /// to credit (so the credit sum stays negative), and zero amounts add to neither. The
        /// difference is debit plus that negative credit. For example, amounts 500, -300 and 0 give
        /// debit 500, credit -300 and difference 200, shown as "500.00", "300.00" and "200.00". The
        /// format's second section has no minus sign, so negative totals display without one, and
        /// an empty grid shows "0.00" three times.
        /// </summary>
        private void ComputeTotal()
        {
            double dblDebit = 0;
            double dblCredit = 0;
            foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in this.ultraGrid3.Rows)
            {
                // Each bound row must be an AccountsReceivableDetails, as bound by
                // LoadFormControlsFromAccountsReceivableDetails; any other list object makes this
                // cast throw.
                var obj = (AccountsReceivableDetails)row.ListObject;
                dblDebit += obj.mAmount > 0 ? obj.mAmount : 0;
                dblCredit += obj.mAmount < 0 ? obj.mAmount : 0;
            }
            TotalDebitlabel.Text = dblDebit.ToString("#,##0.00;#,##0.00");
            TotalCreditlabel.Text = dblCredit.ToString("#,##0.00;#,##0.00");
            TotalDifflabel.Text = (dblDebit + dblCredit).ToString("#,##0.00;#,##0.00");
        }

        /// <summary>
        /// Selects the radio button whose Tag text equals value; if no button matches, no button is
        /// changed. Each radio button in SalesTypepanel needs a non-null Tag, because
        /// Tag.ToString() is called on every one of them.
        /// </summary>
        private void SetOptionSalesType(string value)
        {
            foreach (Control control in SalesTypepanel.Controls)
            {
                if (control is RadioButton)
                    if (((RadioButton)control).Tag.ToString() == value)
                        ((RadioButton)control).Checked = true;
            }
        }

        /// <summary>
        /// Public entry point that fills the whole form from one transaction entity. Combo values
        /// are set to the entity's ids, so each combo shows an entry only when that key is in the
        /// list the Load handler bound. Numbers use their default ToString, and an empty date
        /// picker value outside the picker's MinDate to MaxDate range would throw.
        /// </summary>
        public void LoadFormControlsFromAccountsReceivable(Vellaza.Pelnonix.BusinessEntities.AccountsReceivable myAccountsReceivable)
        {
            Idlabel.Text = myAccountsReceivable.mId.ToString();
            TrxNolabel.Text = myAccountsReceivable.mTrxNo;
            CompanyultraCombo.Value = myAccountsReceivable.mCompanyNamesId;
            BranchultraCombo.Value = myAccountsReceivable.mBranchId;
            SupplierultraCombo.Value = myAccountsReceivable.mPayeeInformation;
            // Shown as full month name, two-digit day and four-digit year, as text only, so it
            // cannot be edited like the delivery and due dates.
            DateCreatedlabel.Text = myAccountsReceivable.mDateCreated.ToString("MMMM dd, yyyy");
            DeliverydateTimePicker.Value = myAccountsReceivable.mDeliveryDate;
            DueDatedateTimePicker.Value = myAccountsReceivable.mDueDate;
            DrNotextBox.Text = myAccountsReceivable.mDrNo;
            SiNotextBox.Text = myAccountsReceivable.mSiNo;
            RemarkstextBox.Text = myAccountsReceivable.mRemarks;
            CoaIdultraCombo.Value = myAccountsReceivable.mPayeeAccountId;
            TaxCoaIdultraCombo.Value = myAccountsReceivable.mEwtAccountId;
            DiscountultraCombo.Value = myAccountsReceivable.mDiscountId;
            VatableAccountIdultraCombo.Value = myAccountsReceivable.mVatableAccountId;
            TaxRatetextBox.Text = myAccountsReceivable.mEwtRate.ToString();
            AtcCodeultraCombo.Value = myAccountsReceivable.mAtcCodeId;
            SawtcheckBox.Checked = myAccountsReceivable.mSawtTransaction;
            CurrencyIdultraCombo.Value = myAccountsReceivable.mCurrencyId;
            CurrencyRatetextBox.Text = myAccountsReceivable.mCurrencyRate.ToString();
            PreparedBylabel.Text = myAccountsReceivable.mPreaparedBy;
            PostedBylabel.Text = myAccountsReceivable.mPostedBy;
            TransactionBookultraCombo.Value = myAccountsReceivable.mTransactionBookId;
            // The header is filled first, then the two grids. The accounting grid is loaded last
            // because its loader also refreshes the totals.
            SetOptionSalesType(myAccountsReceivable.mSalesType);
            LoadFormControlsFromAccountsReceivableProductDetails(myAccountsReceivable);
            LoadFormControlsFromAccountsReceivableDetails(myAccountsReceivable);
        }

        /// <summary>
        /// Queries only the product lines whose receivable id equals this transaction's id and
        /// replaces ultraGrid2's data source with that list.
        /// </summary>
        private void LoadFormControlsFromAccountsReceivableProductDetails(Vellaza.Pelnonix.BusinessEntities.AccountsReceivable myAccountsReceivable)
        {
            AccountsReceivableProductDetailsCriteria criteria = new AccountsReceivableProductDetailsCriteria();
            criteria.mAccountsReceivableId = myAccountsReceivable.mId;
            this.ultraGrid2.SetDataBinding(AccountsReceivableProductDetailsManager.GetList(criteria), null, true);
            ultraGrid2.Refresh();
        }

        /// <summary>
        /// Queries the accounting lines for this transaction and binds them to ultraGrid3, the grid
        /// that ComputeTotal reads.
        /// </summary>
        private void LoadFormControlsFromAccountsReceivableDetails(Vellaza.Pelnonix.BusinessEntities.AccountsReceivable myAccountsReceivable)
        {
            AccountsReceivableDetailsCriteria criteria = new AccountsReceivableDetailsCriteria();
            criteria.mAccountsReceivableId = myAccountsReceivable.mId;
            this.ultraGrid3.SetDataBinding(AccountsReceivableDetailsManager.GetList(criteria), null, true);
            ultraGrid3.Refresh();
            // Must follow the binding, because ComputeTotal sums the grid's current rows; called
            // earlier it would total the previous transaction's lines or an empty grid.
            this.ComputeTotal();
        }

        /// <summary>
        /// Applies the shared theme colours through ThemeUtil to whichever grid-based control
        /// raised this layout event.
        /// </summary>
        private void CompanyultraCombo_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
        {
            ThemeUtil.UltraGridThemeColor(sender, e);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only an explicit Dispose call (disposing true) releases the components container; a
            // finalizer call skips it and leaves the rest to the base Form.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
