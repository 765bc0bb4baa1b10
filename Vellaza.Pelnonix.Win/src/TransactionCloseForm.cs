/*
 * Lets the user pick a month and year, preview that period's closing entries and any records still
 * marked for posting, and then record the period as a closed transaction range. The month and year
 * boxes set the start and end date pickers. Every loader and the save read those pickers, so they
 * act as shared state. Search first runs the closing-entry loader, which also fills the totals,
 * then the six for-posting loaders, and only then colours the tabs, because the colouring reads
 * the grids' row counts. Saving asks for confirmation, stores the picker range with the server
 * time and session user, and closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Vellaza.Pelnonix.Bll;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Utilities;

namespace Vellaza.Pelnonix.Win
{
    public partial class TransactionCloseForm : Form
    {
        public TransactionCloseForm()
        {
            InitializeComponent();
        }

        #region Function

        /// <summary>
        /// Turns the chosen month and the year box into the first and last days of that month and
        /// writes them to both pickers.
        /// </summary>
        void MonthcomboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The month number comes from the list position, with position 0 becoming month 1, so
            // the items are read in calendar order: position 2 gives March.
            int intMonth = MonthcomboBox.SelectedIndex + 1;
            // The range is left as it was if the year box is empty, not a number, or outside 1900 to
            // 9998: leaving the box refuses years below 1900, and the pickers end at 9998.
            int intYear;
            if (!int.TryParse(YeartextBox.Text, out intYear) || intYear < 1900 || intYear > 9998) return;

            // The first day is built from the numbers directly, so it does not depend on how the
            // current culture orders dates.
            DateTime dtStartDate = new DateTime(intYear, intMonth, 1);
            StartDatedateTimePicker.Value = dtStartDate;
            // Moving one month past the first day and stepping back one day lands on the month's
            // last day whatever its length: for February 2024, 1 Feb becomes 1 Mar and then 29
            // Feb.
            EndDatedateTimePicker.Value = dtStartDate.AddMonths(1).AddDays(-1);
        }

        /// <summary>
        /// Reapplies the selected month's range once a year has been typed, so changing only the
        /// year still moves both pickers.
        /// </summary>
        void YeartextBox_Leave(object sender, EventArgs e)
        {
            if (YeartextBox.Text == string.Empty) return;
            // Years below 1900 and text that is not a number leave the date range as it was.
            int intYear;
            if (!int.TryParse(YeartextBox.Text, out intYear) || intYear < 1900) return;

            // With no month chosen there is no range to build, so the pickers stay as they were;
            // the upper year bound is left to the month handler's own check.
            if (MonthcomboBox.Text == string.Empty) return;
            MonthcomboBox_SelectedIndexChanged(sender, e);
        }

        #endregion

        /// <summary>
        /// The year is filled before the month so that, if setting the month text raises the month
        /// handler, the year box already holds a valid number. The month name is the current
        /// culture's full month name.
        /// </summary>
        private void TransactionCloseForm_Load(object sender, EventArgs e)
        {
            YeartextBox.Text = UserManager.GetServerDateTime().Year.ToString();
            MonthcomboBox.Text = UserManager.GetServerDateTime().ToString("MMMM");
        }

        /// <summary>
        /// Sums the closing-entry grid into debit, credit and difference labels; it must run after
        /// the grid is bound, as LoadClosing does.
        /// </summary>
        private void ComputeTotal()
        {
            double mTotalDebit = 0;
            double mTotalCredit = 0;

            // Each row's ListObject is cast to GeneralJournalDetails, which holds because
            // LoadClosing binds a GeneralJournalDetailsCollection to this grid.
            foreach (UltraGridRow gridRow in ClosingEntriesultraGrid.Rows)
            {
                Vellaza.Pelnonix.BusinessEntities.GeneralJournalDetails neGeneralJournalDetails = (GeneralJournalDetails)gridRow.ListObject;
                // Positive amounts count as debits and negative ones as credits, so the credit
                // total stays negative and a zero amount adds to neither side.
                mTotalDebit += neGeneralJournalDetails.mAmount > 0 ? neGeneralJournalDetails.mAmount : 0;
                mTotalCredit += neGeneralJournalDetails.mAmount < 0 ? neGeneralJournalDetails.mAmount : 0;
            }

            // Both format sections are the same, so negative values print without a minus sign:
            // amounts 500, -300 and -200 show debit 500.00, credit 500.00 (from -500) and
            // difference 0.00.
            TotalDebitlabel.Text = mTotalDebit.ToString("#,##0.00;#,##0.00");
            TotalCreditlabel.Text = mTotalCredit.ToString("#,##0.00;#,##0.00");
            // Adding the negative credit total to the debits gives the gap between them. With the
            // sign dropped, a surplus on either side looks the same: 400 against -500 shows
            // 100.00.
            TotalDifflabel.Text = (mTotalDebit + mTotalCredit).ToString("#,##0.00;#,##0.00");

        }

        /// <summary>
        /// Marks tabs 1 to 6 in red with light text when their for-posting grid still has rows. The
        /// pairs are tab 1 payables, 2 receivables, 3 payment vouchers, 4 cash receipts, 5 general
        /// journal and 6 petty cash.
        /// </summary>
        private void LoadForPostingColorNotification()
        {
            // Each tab is first reset to an empty colour, so a tab flagged by an earlier search
            // returns to its default look when the new range has no rows.
            this.ultraTabControl1.Tabs[1].Appearance.BackColor = new Color();
            this.ultraTabControl1.Tabs[1].Appearance.ForeColor = new Color();

            if (this.AccountsPayableultraGrid.Rows.Count > 0)
            {
                this.ultraTabControl1.Tabs[1].Appearance.BackColor = System.Drawing.Color.Red;
                this.ultraTabControl1.Tabs[1].Appearance.ForeColor = System.Drawing.Color.WhiteSmoke;
            }

            this.ultraTabControl1.Tabs[2].Appearance.BackColor = new Color();
            this.ultraTabControl1.Tabs[2].Appearance.ForeColor = new Color();
            if (this.AccountsReceivableultraGrid.Rows.Count > 0)
            {
                this.ultraTabControl1.Tabs[2].Appearance.BackColor = System.Drawing.Color.Red;
                this.ultraTabControl1.Tabs[2].Appearance.ForeColor = System.Drawing.Color.WhiteSmoke;
            }

            this.ultraTabControl1.Tabs[3].Appearance.BackColor = new Color();
            this.ultraTabControl1.Tabs[3].Appearance.ForeColor = new Color();
            if (this.PaymentVoucherultraGrid.Rows.Count > 0)
            {
                this.ultraTabControl1.Tabs[3].Appearance.BackColor = System.Drawing.Color.Red;
                this.ultraTabControl1.Tabs[3].Appearance.ForeColor = System.Drawing.Color.WhiteSmoke;
            }

            this.ultraTabControl1.Tabs[4].Appearance.BackColor = new Color();
            this.ultraTabControl1.Tabs[4].Appearance.ForeColor = new Color();
            if (this.CashReceiptsultraGrid.Rows.Count > 0)
            {
                this.ultraTabControl1.Tabs[4].Appearance.BackColor = System.Drawing.Color.Red;
                this.ultraTabControl1.Tabs[4].Appearance.ForeColor = System.Drawing.Color.WhiteSmoke;
            }

            this.ultraTabControl1.Tabs[5].Appearance.BackColor = new Color();
            this.ultraTabControl1.Tabs[5].Appearance.ForeColor = new Color();
            if (this.GeneralJournalultraGrid.Rows.Count > 0)
            {
                this.ultraTabControl1.Tabs[5].Appearance.BackColor = System.Drawing.Color.Red;
                this.ultraTabControl1.Tabs[5].Appearance.ForeColor = System.Drawing.Color.WhiteSmoke;
            }

            this.ultraTabControl1.Tabs[6].Appearance.BackColor = new Color();
            this.ultraTabControl1.Tabs[6].Appearance.ForeColor = new Color();
            if (this.PettyCashultraGrid.Rows.Count > 0)
            {
                this.ultraTabControl1.Tabs[6].Appearance.BackColor = System.Drawing.Color.Red;
                this.ultraTabControl1.Tabs[6].Appearance.ForeColor = System.Drawing.Color.WhiteSmoke;
            }
        }

        /// <summary>
        /// Builds the closing-entry list from the financial statement manager's closing-entry rows.
        /// Each row's account, balance and amount fields are copied into a GeneralJournalDetails
        /// with blank remarks.
        /// </summary>
        private void LoadClosing()
        {
            Vellaza.Pelnonix.BusinessEntities.GeneralJournalDetailsCollection neGeneralJournalDetailsCollection
                = new GeneralJournalDetailsCollection();

            Vellaza.Pelnonix.BusinessEntities.FinancialStatementReportsCriteria neCriteria
                = new FinancialStatementReportsCriteria();

            // Company and branch are both fixed at 1.
            neCriteria.mCompanyNamesId = 1;
            neCriteria.mBranchId = 1;

            // Unlike the for-posting loaders, this uses the picker dates whether or not the
            // pickers are checked.
            neCriteria.mStartDate = StartDatedateTimePicker.Value.Date;
            neCriteria.mEndDate = EndDatedateTimePicker.Value.Date;

            foreach (Vellaza.Pelnonix.BusinessEntities.FinancialStatementReports fsr
                in Vellaza.Pelnonix.Bll.FinancialStatementReportsManager.GetListClosingEntryPopulate(neCriteria))
            {

                Vellaza.Pelnonix.BusinessEntities.GeneralJournalDetails neGeneralJournalDetails = new GeneralJournalDetails();
                neGeneralJournalDetails.mAmount = fsr.mAmount;
                neGeneralJournalDetails.mChartOfAccountId = fsr.mChartOfAccountId;
                neGeneralJournalDetails.mChartOfAccountIdCode = fsr.mChartOfAccountIdCode;
                neGeneralJournalDetails.mNormalBalance = fsr.mNormalBalance;
                neGeneralJournalDetails.mChartOfAccountIdName = fsr.mChartOfAccountIdName;
                neGeneralJournalDetails.mDebitAmount = fsr.mDebitAmount;
                neGeneralJournalDetails.mCreditAmount = fsr.mCreditAmount;
                neGeneralJournalDetails.mRemarks = string.Empty;

                neGeneralJournalDetailsCollection.Add(neGeneralJournalDetails);
            }

            this.ClosingEntriesultraGrid.SetDataBinding(neGeneralJournalDetailsCollection, null, true);
            this.ClosingEntriesultraGrid.Refresh();

            // Totals come after binding because ComputeTotal walks the grid's rows, not the
            // collection.
            this.ComputeTotal();
        }

        /// <summary>
        /// Fetches accounts payable records for company 1 with transaction book 0 and the FOR
        /// POSTING option, then binds them to the grid whose row count decides tab 1's colour.
        /// </summary>
        private void LoadAccountsPayable()
        {
            AccountsPayableCollection LoGridCollection = new AccountsPayableCollection();
            AccountsPayableCriteria NeCriteria = new AccountsPayableCriteria();

            // An unchecked picker leaves that bound at whatever the new criteria object holds.
            if (StartDatedateTimePicker.Checked) NeCriteria.mStartDate = StartDatedateTimePicker.Value.Date;
            if (EndDatedateTimePicker.Checked) NeCriteria.mEndDate = EndDatedateTimePicker.Value.Date;

            NeCriteria.mCompanyNamesId = 1;
            NeCriteria.mTransactionBookId = 0;

            NeCriteria.mOptionType = "FOR POSTING";

            LoGridCollection = Vellaza.Pelnonix.Bll.AccountsPayableManager.GetList(NeCriteria);
            AccountsPayableultraGrid.SetDataBinding(LoGridCollection, null, true, true);
            AccountsPayableultraGrid.Refresh();
        }

        /// <summary>
        /// Follows the payables pattern for accounts receivable, without a transaction book; its
        /// rows decide tab 2's colour.
        /// </summary>
        private void LoadAccountsReceivable()
        {
            AccountsReceivableCollection LoGridCollection = new AccountsReceivableCollection();
            AccountsReceivableCriteria NeCriteria = new AccountsReceivableCriteria();

            if (StartDatedateTimePicker.Checked) NeCriteria.mStartDate = StartDatedateTimePicker.Value.Date;
            if (EndDatedateTimePicker.Checked) NeCriteria.mEndDate = EndDatedateTimePicker.Value.Date;

            NeCriteria.mCompanyNamesId = 1;
            NeCriteria.mOptionType = "FOR POSTING";

            LoGridCollection = Vellaza.Pelnonix.Bll.AccountsReceivableManager.GetList(NeCriteria);
            AccountsReceivableultraGrid.SetDataBinding(LoGridCollection, null, true, true);
            AccountsReceivableultraGrid.Refresh();
        }

        /// <summary>
        /// Follows the same pattern for cash receipt vouchers, whose grid decides tab 4's colour.
        /// </summary>
        private void LoadCashReceiptVoucher()
        {
            CashReceiptVoucherCollection LoGridCollection = new CashReceiptVoucherCollection();
            CashReceiptVoucherCriteria NeCriteria = new CashReceiptVoucherCriteria();

            if (StartDatedateTimePicker.Checked) NeCriteria.mStartDate = StartDatedateTimePicker.Value.Date;
            if (EndDatedateTimePicker.Checked) NeCriteria.mEndDate = EndDatedateTimePicker.Value.Date;

            NeCriteria.mCompanyNamesId = 1;
            NeCriteria.mOptionType = "FOR POSTING";

            LoGridCollection = Vellaza.Pelnonix.Bll.CashReceiptVoucherManager.GetList(NeCriteria);
            CashReceiptsultraGrid.SetDataBinding(LoGridCollection, null, true, true);
            CashReceiptsultraGrid.Refresh();
        }

        /// <summary>
        /// Follows the same pattern for general journal entries, whose grid decides tab 5's colour.
        /// </summary>
        private void LoadGeneralJournal()
        {
            GeneralJournalCollection LoGridCollection = new GeneralJournalCollection();
            GeneralJournalCriteria NeCriteria = new GeneralJournalCriteria();

            if (StartDatedateTimePicker.Checked) NeCriteria.mStartDate = StartDatedateTimePicker.Value.Date;
            if (EndDatedateTimePicker.Checked) NeCriteria.mEndDate = EndDatedateTimePicker.Value.Date;

            NeCriteria.mCompanyNamesId = 1;
            NeCriteria.mOptionType = "FOR POSTING";

            LoGridCollection = Vellaza.Pelnonix.Bll.GeneralJournalManager.GetList(NeCriteria);
            GeneralJournalultraGrid.SetDataBinding(LoGridCollection, null, true, true);
            GeneralJournalultraGrid.Refresh();
        }

        /// <summary>
        /// Follows the same pattern for payment vouchers, whose grid decides tab 3's colour.
        /// </summary>
        private void LoadPaymentVoucher()
        {
            PaymentVoucherCollection LoGridCollection = new PaymentVoucherCollection();
            PaymentVoucherCriteria NeCriteria = new PaymentVoucherCriteria();

            if (StartDatedateTimePicker.Checked) NeCriteria.mStartDate = StartDatedateTimePicker.Value.Date;
            if (EndDatedateTimePicker.Checked) NeCriteria.mEndDate = EndDatedateTimePicker.Value.Date;

            NeCriteria.mCompanyNamesId = 1;
            NeCriteria.mOptionType = "FOR POSTING";

            LoGridCollection = Vellaza.Pelnonix.Bll.PaymentVoucherManager.GetList(NeCriteria);
            
            PaymentVoucherultraGrid.SetDataBinding(LoGridCollection, null, true, true);
            PaymentVoucherultraGrid.Refresh();
        }

        /// <summary>
        /// Follows the payables pattern, with transaction book 0, for petty cash vouchers, whose
        /// grid decides tab 6's colour.
        /// </summary>
        private void LoadPettyCashVoucher()
        {
            PettyCashVoucherCollection LoGridCollection = new PettyCashVoucherCollection();
            PettyCashVoucherCriteria NeCriteria = new PettyCashVoucherCriteria();

            if (StartDatedateTimePicker.Checked) NeCriteria.mStartDate = StartDatedateTimePicker.Value.Date;
            if (EndDatedateTimePicker.Checked) NeCriteria.mEndDate = EndDatedateTimePicker.Value.Date;

            NeCriteria.mCompanyNamesId = 1;
            NeCriteria.mTransactionBookId = 0;

            NeCriteria.mOptionType = "FOR POSTING";

            LoGridCollection = Vellaza.Pelnonix.Bll.PettyCashVoucherManager.GetList(NeCriteria);
            PettyCashultraGrid.SetDataBinding(LoGridCollection, null, true);
            PettyCashultraGrid.Refresh();
        }

        /// <summary>
        /// Asks for confirmation, then saves a new close record with id 0 and no concurrency id.
        /// The record covers the picker dates and is stamped with the server time and the session
        /// user's full name as both encoder and user.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (!MessageUtil.MessageQuestion("Are you sure you want to lock / close the transaction record?")) return;

            Vellaza.Pelnonix.BusinessEntities.TransactionClose neTransactionClose = new Vellaza.Pelnonix.BusinessEntities.TransactionClose();

            neTransactionClose.mId = 0;
            neTransactionClose.mDateCreated = UserManager.GetServerDateTime();
            neTransactionClose.mEncodedBy = SessionUtil.user_full_name;
            // The pickers are read regardless of their checked state, so the saved range is
            // exactly what they show.
            neTransactionClose.mStartDate = StartDatedateTimePicker.Value.Date;
            neTransactionClose.mEndDate = EndDatedateTimePicker.Value.Date;
            neTransactionClose.mUserFullName = SessionUtil.user_full_name;
            neTransactionClose.mConcurrencyId = null;
            TransactionCloseManager.Save(neTransactionClose);

            // If Save throws, this line is not reached and the form stays open with its inputs.
            this.Close();
        }

        /// <summary>
        /// Reloads every grid for the current picker range in one pass.
        /// </summary>
        private void Searchbutton_Click(object sender, EventArgs e)
        {
            this.LoadClosing();
            this.LoadAccountsPayable();
            this.LoadAccountsReceivable();
            this.LoadPaymentVoucher();
            this.LoadCashReceiptVoucher();
            this.LoadGeneralJournal();
            this.LoadPettyCashVoucher();
            // Runs last because it reads the row counts the six for-posting loaders have just
            // bound.
            LoadForPostingColorNotification();
        }

        /// <summary>
        /// Applies the shared theme colours to a grid as its layout is initialised.
        /// </summary>
        private void ultraGrid2_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            ThemeUtil.UltraGridThemeColor(sender, e);
        }

        #region Windows Form Designer generated code

        #region Private variables

        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// The start and end pickers are written by the month handler and read by every loader and
        /// by the save.
        /// </summary>
        private System.Windows.Forms.DateTimePicker StartDatedateTimePicker;
        private System.Windows.Forms.DateTimePicker EndDatedateTimePicker;

        /// <summary>
        /// The month list's position and the year box's number together drive the date range.
        /// </summary>
        private System.Windows.Forms.ComboBox MonthcomboBox;
        private System.Windows.Forms.TextBox YeartextBox;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label26;

        private System.Windows.Forms.Button Searchbutton;

        /// <summary>
        /// Tabs 1 to 6 of this control are coloured from the for-posting grids by index, so
        /// reordering tabs changes which grid flags which tab.
        /// </summary>
        private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private Infragistics.Win.UltraWinGrid.UltraGrid ClosingEntriesultraGrid;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private Infragistics.Win.UltraWinGrid.UltraGrid AccountsPayableultraGrid;

        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;

        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl4;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl5;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl6;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl7;
        private Infragistics.Win.UltraWinGrid.UltraGrid AccountsReceivableultraGrid;
        private Infragistics.Win.UltraWinGrid.UltraGrid PaymentVoucherultraGrid;
        private Infragistics.Win.UltraWinGrid.UltraGrid CashReceiptsultraGrid;
        private Infragistics.Win.UltraWinGrid.UltraGrid GeneralJournalultraGrid;
        private Infragistics.Win.UltraWinGrid.UltraGrid PettyCashultraGrid;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;

        private Panel panel14;
        /// <summary>
        /// ComputeTotal fills these with unsigned debit, credit and difference totals.
        /// </summary>
        private Label TotalDebitlabel;
        private Label TotalCreditlabel;
        private Label TotalDifflabel;
        private Panel panel5;
        #endregion

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose, not during
            // finalisation.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

    }
}
