/*
 * Displays one accounts payable record. The Load handler fills the lookup combos: chart of
 * accounts, company, branch, supplier, "AP" transaction books, ATC codes and currencies. A caller
 * then passes a record to LoadFormControlsFromAccountsPayable. That method copies the header
 * fields into labels, text boxes and combos, and selects radio buttons by their Tag. It then
 * fetches the product lines and the accounting lines for the record's id into two grids. Once the
 * accounting grid is bound, ComputeTotal sums its rows into debit, credit and difference labels.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Vellaza.Pelnonix.ChartOfAccount;
using Vellaza.Pelnonix.AccountsPayable;
using Vellaza.Pelnonix.Bll;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Utilities;
using Vellaza.Pelnonix.Validation;


namespace Vellaza.Pelnonix.AccountsPayable
{
    public partial class ViewTransaction : Form
    {
        private Panel panel4;
        private Label label18;
        private LinkLabel PayeeAccountlinkLabel;
        private UltraCombo CoaIdultraCombo;
        private Label label19;
        private LinkLabel EwtAccountlinkLabel;
        private UltraCombo TaxCoaIdultraCombo;
        private Label label21;
        private LinkLabel DiscountlinkLabel;
        private UltraCombo DiscountultraCombo;
        private Label label22;
        private LinkLabel VatableAccountlinkLabel;
        private UltraCombo VatableAccountIdultraCombo;
        private Panel panel10;
        private TextBox CurrencyRatetextBox;
        private UltraCombo CurrencyIdultraCombo;
        private TextBox RrNotextBox;
        private TextBox PoNotextBox;
        private TextBox DrNotextBox;
        private Panel panel11;
        private Label label31;
        private Label label17;
        private Label label16;
        private Label label10;
        private Label label11;
        private Label label14;
        private Panel panel8;
        private UltraCombo AtcCodeultraCombo;
        private TextBox TaxRatetextBox;
        private Panel Postingpanel;
        private RadioButton radioButton5;
        private RadioButton radioButton6;
        private RadioButton radioButton8;
        private RadioButton radioButton7;
        private Panel Purchasepanel;
        private RadioButton radioButton4;
        private RadioButton radioButton3;
        private RadioButton radioButton2;
        private RadioButton radioButton1;
        private UltraCombo SupplierultraCombo;
        private TextBox SiNotextBox;
        private Panel panel9;
        private Label label30;
        private Label label29;
        private Label label15;
        private Label label6;
        private Label label20;
        private Panel panel6;
        private Label TrxNolabel;
        private TextBox RemarkstextBox;
        private UltraCombo BranchultraCombo;
        private UltraCombo CompanyultraCombo;
        private Panel panel7;
        private Label label5;
        private Label label4;
        private Label label3;
        private Label label2;
        private Label label1;
        /// <summary>
        /// Holds the id of the shown record as text; m_Id parses it back.
        /// </summary>
        private Label Idlabel;
        private Label label12;
        private Panel panel3;
        private Panel Signatoriespanel;
        private Panel panel16;
        private Label label34;
        private Label label37;
        private Panel panel5;
        private Label TotalDifflabel;
        private Label TotalCreditlabel;
        private Label TotalDebitlabel;
        private Panel panel14;
        private Label label7;
        private Label label8;
        private Label label9;
        private Label label13;
        private UltraTabControl ultraTabControl1;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private UltraTabPageControl ultraTabPageControl1;
        private UltraGrid ultraGrid2;
        private UltraTabPageControl ultraTabPageControl2;
        private UltraGrid ultraGrid3;
        private Panel TransactionBookpanel;
        private UltraCombo TransactionBookultraCombo;
        private Label label27;
        private Label label23;
        private Label DateCreatedlabel;
        private Label PostedBylabel;
        private Label PreparedBylabel;
        private Label Deliverylabel;
        private Label DueDatelabel;
        /// <summary>
        /// Designer container released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds the designer-defined controls; no record is shown until
        /// LoadFormControlsFromAccountsPayable is called.
        /// </summary>
        public ViewTransaction()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reads the id back from the label rather than from a field. It only yields a record id
        /// after LoadFormControlsFromAccountsPayable has set that label, and int.Parse throws if
        /// the label text is not an integer.
        /// </summary>
        public int m_Id
        {
            get { return int.Parse(this.Idlabel.Text); }
        }



        /// <summary>
        /// Fills each combo's list only; none of them gets a selected value here, which is left to
        /// the record loader.
        /// </summary>
        private void ViewTransaction_Load(object sender, EventArgs e)
        {
            UltraComboUtil.ChartOfAccount(this.CoaIdultraCombo);
            UltraComboUtil.ChartOfAccount(this.TaxCoaIdultraCombo);
            UltraComboUtil.ChartOfAccount(this.DiscountultraCombo);
            UltraComboUtil.ChartOfAccount(this.VatableAccountIdultraCombo);
            UltraComboUtil.CompanyNames(this.CompanyultraCombo);
            UltraComboUtil.Branch(this.BranchultraCombo);
            UltraComboUtil.Supplier(this.SupplierultraCombo);
            UltraComboUtil.TransactionBook(this.TransactionBookultraCombo,"AP");
            UltraComboUtil.AtcCode(this.AtcCodeultraCombo);
            UltraComboUtil.Currency(this.CurrencyIdultraCombo);
        }

        /// <summary>
        /// Checks the radio button in the purchases panel whose Tag text equals value. Each control
        /// that is a RadioButton has Tag.ToString() called on it, so each one needs a Tag set. If
        /// no Tag matches, the current selection is left as it is. If two share a Tag, both are
        /// checked in turn and the later one stays selected.
        /// </summary>
        private void SetOptionPurchases(string value)
        {
            foreach (Control m in Purchasepanel.Controls)
            {
                if (m is RadioButton)
                    if (((RadioButton)m).Tag.ToString() == value)
                        ((RadioButton)m).Checked = true;
            }
        }

        /// <summary>
        /// Same Tag matching as SetOptionPurchases, applied to the posting panel.
        /// </summary>
        private void SetOptionPosting(string value)
        {
            foreach (Control m in Postingpanel.Controls)
            {
                if (m is RadioButton)
                    if (((RadioButton)m).Tag.ToString() == value)
                        ((RadioButton)m).Checked = true;
            }
        }

        /// <summary>
        /// Reads amounts from the bound rows, so it must run after ultraGrid3 is bound to
        /// AccountsPayableDetails objects. The cast fails for any other row object type.
        /// </summary>
        private void ComputeTotal()
        {
            double debit = 0, credit = 0;

            foreach (UltraGridRow ug3Row in ultraGrid3.Rows)
            {
                AccountsPayableDetails oAccountsPayableDetails = (AccountsPayableDetails)ug3Row.ListObject;
                // Positive amounts count as debits and negative ones as credits. A zero amount
                // adds to neither, and credit stays zero or below.
                debit += oAccountsPayableDetails.mAmount > 0 ? oAccountsPayableDetails.mAmount : 0;
                credit += oAccountsPayableDetails.mAmount < 0 ? oAccountsPayableDetails.mAmount : 0;
            }
            // The second format section is the same as the first, so negative values print without
            // a minus sign. Credits therefore show as positive numbers. An empty grid shows 0.00
            // in all three labels.
            TotalDebitlabel.Text = debit.ToString("#,##0.00;#,##0.00");
            TotalCreditlabel.Text = credit.ToString("#,##0.00;#,##0.00");
            // Adding the negative credit total to the debit total gives the imbalance. For
            // example, rows of 1500, 250 and -1750 give debit 1,750.00, credit 1,750.00 and a
            // difference of 0.00.
            TotalDifflabel.Text = (debit + credit).ToString("#,##0.00;#,##0.00");

        }

        /// <summary>
        /// Copies one record into the form, then loads its two detail grids by the record's id.
        /// Setting Idlabel first means m_Id returns this record's id from here on.
        /// </summary>
        public void LoadFormControlsFromAccountsPayable(Vellaza.Pelnonix.BusinessEntities.AccountsPayable myAccountsPayable)
        {
            Idlabel.Text = myAccountsPayable.mId.ToString();
            TrxNolabel.Text=myAccountsPayable.mTrxNo;
            
            CompanyultraCombo.Value=myAccountsPayable.mCompanyNamesId;
            BranchultraCombo.Value = myAccountsPayable.mBranchId;
            SupplierultraCombo.Value=myAccountsPayable.mPayeeInformation;
            // The three dates are shown as full month name, two-digit day and four-digit year,
            // using the current culture.
            DateCreatedlabel.Text=myAccountsPayable.mDateCreated.ToString("MMMM dd, yyyy");
            Deliverylabel.Text = myAccountsPayable.mDeliveryDate.ToString("MMMM dd, yyyy");
            DueDatelabel.Text = myAccountsPayable.mDueDate.ToString("MMMM dd, yyyy");

            DrNotextBox.Text = myAccountsPayable.mDrNo;
            PoNotextBox.Text = myAccountsPayable.mPrNo;
            RrNotextBox.Text = myAccountsPayable.mRrNo;
            SiNotextBox.Text = myAccountsPayable.mSiNo;
            RemarkstextBox.Text = myAccountsPayable.mRemarks;

            // The stored purchases and posting types are matched against radio button Tags; a
            // value with no matching Tag selects nothing.
            SetOptionPurchases(myAccountsPayable.mPurchasesType);
            SetOptionPosting(myAccountsPayable.mPostingType);

            CoaIdultraCombo.Value=myAccountsPayable.mPayeeAccountId;
            TaxCoaIdultraCombo.Value = myAccountsPayable.mEwtAccountId;
            DiscountultraCombo.Value = myAccountsPayable.mDiscountId;
            VatableAccountIdultraCombo.Value = myAccountsPayable.mVatableAccountId;
            TransactionBookultraCombo.Value = myAccountsPayable.mTransactionBookId;

            TaxRatetextBox.Text = myAccountsPayable.mEwtRate.ToString();
            AtcCodeultraCombo.Value=myAccountsPayable.mAtcCodeId;

            CurrencyIdultraCombo.Value = myAccountsPayable.mCurrencyId;
            CurrencyRatetextBox.Text = myAccountsPayable.mCurrencyRate.ToString();
            PostedBylabel.Text=myAccountsPayable.mPostedBy;
            PreparedBylabel.Text = myAccountsPayable.mPreaparedBy;

            // Product lines load before accounting lines. Only the accounting load recomputes
            // totals, because the totals come from ultraGrid3 alone.
            LoadFormControlsFromAccountsPayableProductDetails(myAccountsPayable);
            LoadFormControlsFromAccountsPayableDetails(myAccountsPayable);
        }

        /// <summary>
        /// Fetches the product lines whose mAccountsPayableId equals the record's id and binds them
        /// to ultraGrid2.
        /// </summary>
        private void LoadFormControlsFromAccountsPayableProductDetails(Vellaza.Pelnonix.BusinessEntities.AccountsPayable myAccountsPayable)
        {
            AccountsPayableProductDetailsCollection myAccountsPayableProductDetails = new AccountsPayableProductDetailsCollection();

            AccountsPayableProductDetailsCriteria myAccountsPayableProductDetailsCriteria = new AccountsPayableProductDetailsCriteria();
            myAccountsPayableProductDetailsCriteria.mAccountsPayableId = myAccountsPayable.mId;
            myAccountsPayableProductDetails = AccountsPayableProductDetailsManager.GetList(myAccountsPayableProductDetailsCriteria);

            ultraGrid2.SetDataBinding(myAccountsPayableProductDetails, null, true);
            ultraGrid2.Refresh();
        }

        /// <summary>
        /// Fetches the accounting lines for the record's id and binds them to ultraGrid3.
        /// </summary>
        private void LoadFormControlsFromAccountsPayableDetails(Vellaza.Pelnonix.BusinessEntities.AccountsPayable myAccountsPayable)
        {
            AccountsPayableDetailsCollection myAccountsPayableDetails = new AccountsPayableDetailsCollection();

            AccountsPayableDetailsCriteria myAccountsPayableDetailsCriteria = new AccountsPayableDetailsCriteria();
            myAccountsPayableDetailsCriteria.mAccountsPayableId = myAccountsPayable.mId;
            myAccountsPayableDetails = AccountsPayableDetailsManager.GetList(myAccountsPayableDetailsCriteria);

            ultraGrid3.SetDataBinding(myAccountsPayableDetails, null, true);
            ultraGrid3.Refresh();
            // Runs after binding and refresh so the totals reflect the rows just loaded rather
            // than any earlier record's.
            ComputeTotal();
        }

      

        /// <summary>
        /// Applies the shared grid theme colours when the combo's dropdown layout is initialised.
        /// </summary>
        private void CompanyultraCombo_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
        {
            ThemeUtil.UltraGridThemeColor(sender, e);
        }

        /// <summary>
        /// Standard designer disposal: components is disposed only when disposing is true and it
        /// was created, and then the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
