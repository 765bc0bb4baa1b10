/*
 * Event handlers for a Windows Forms screen that turns selected open receiving lines into one
 * accounts payable record. btnAdd_Click runs a chain of guards, then collects every visible,
 * ticked grid row into product details and reversing entries. It joins their document numbers onto
 * the header, asks the user to confirm the detail lines in ConfirmTransactionAP, saves, and
 * closes. The link labels open a chart-of-account search and use their Tag to pick which account
 * combo gets the result. Leaving the supplier combo loads that supplier's open lines and fills in
 * default accounts, and the delivery date sets the due date for new records.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Vellaza.Pelnonix.Utilities;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Bll;
using Vellaza.Pelnonix.ChartOfAccount;
using Infragistics.Win.UltraWinGrid;

namespace Vellaza.Pelnonix.AccountsPayable
{
    public partial class SearchListOpenReversing : Form
    {
        /// <summary>
        /// Each guard shows a message and returns, so nothing is built or saved until every check
        /// passes, and the checks run in the order written.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Needs at least one BIR prefix entry whose module prefix is "AP" and whose mState and
            // mDocType are both true.
            if (BIRPrefixNoManager.GetList().Where(x => x.mModulePrefix == "AP" && x.mState && x.mDocType).Count() == 0)
            {
                MessageUtil.Message("Set first the series of AP in BIR Prefix No Module. Thank you");
                return;
            }

            // A non-empty transaction-close list for the creation date means the period is closed,
            // which blocks the save.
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

            // Checked reflects the picker's checkbox, so an unticked delivery date counts as not
            // given even though the picker still holds a value.
            if (!DeliverydateTimePicker.Checked)
            {
                MessageUtil.Message("Please select delivery date");
                return;
            }

            if (!DueDatedateTimePicker.Checked)
            {
                MessageUtil.Message("Please select due date");
                return;
            }

            if (TransactionBookultraCombo.Value == null)
            {
                MessageUtil.Message("Please select transaction book");
                return;
            }

            if (TaxRatetextBox.Text == null)
            {
                MessageUtil.Message("Input purchase (%)");
                return;
            }

            TransactionBookDetailsCriteria tbc = new TransactionBookDetailsCriteria();
            tbc.mTransactionBookId = (int)TransactionBookultraCombo.Value;

            // Any detail line of the chosen transaction book with an empty formula string blocks
            // the save. A null formula is not equal to string.Empty, so this comparison does not
            // catch it.
            if (TransactionBookDetailsManager.GetList(tbc).Where(x => x.mFormulaString == string.Empty).Count() > 0)
            {
                MessageUtil.Message("Please complete the formula first");
                return;
            }

            // Counts rows that are not filtered out and have mSelect set. The build loop below
            // uses the same two tests, so a count of zero means it would produce no details.
            int Selected = 0;

            foreach (UltraGridRow row in ultraGrid1.Rows)
            {
                if (row.IsFilteredOut)
                    continue;

                if ((bool)row.Cells["mSelect"].Value != true)
                    continue;

                Selected++;
            }

            if (Selected == 0)
            {
                MessageUtil.Message("Please select a record firsts.");
                return;
            }

            // The new header is passed to LoadAccountsPayableFromFromControls before the
            // collections and document numbers below are attached to it.
            BusinessEntities.AccountsPayable AccountsPayable = new BusinessEntities.AccountsPayable();
            LoadAccountsPayableFromFromControls(AccountsPayable);

            //details per product selected
            AccountsPayableProductDetailsCollection AccountsPayableProductDetailsCollection = new AccountsPayableProductDetailsCollection();

            AccountsPayableReversingEntriesCollection AccountsPayableReversingEntriesCollection = new AccountsPayableReversingEntriesCollection();
            foreach (UltraGridRow _row in ultraGrid1.Rows)
            {
                if (_row.IsFilteredOut)
                    continue;

                if ((bool)_row.Cells["mSelect"].Value != true)
                    continue;

                // Each selected row gives one product detail and one reversing entry, added in
                // grid order. Discount is fixed at zero, so mTotalAmount equals mAmount.
                AccountsPayableProductDetails details = new AccountsPayableProductDetails();
                details.mId = 0;
                details.mProductId = ((AccountsPayableReversingEntries)_row.ListObject).mProductId;
                details.mProductIdName = ((AccountsPayableReversingEntries)_row.ListObject).mProductName;
                details.mQuantity = ((AccountsPayableReversingEntries)_row.ListObject).mQuantity;
                details.mUnitPrice = ((AccountsPayableReversingEntries)_row.ListObject).mPrice;
                details.mAmount = ((AccountsPayableReversingEntries)_row.ListObject).mAmount;
                details.mDiscount = 0;
                details.mDiscountAmount = 0;
                details.mTotalAmount = ((AccountsPayableReversingEntries)_row.ListObject).mAmount;
                details.mUserFullName = SessionUtil.user_full_name;
                details.mConcurrencyId = null;
                AccountsPayableProductDetailsCollection.Add(details);

                // The reversing entry copies the source, receiving and receiving-detail ids from
                // the grid row. It also keeps the row's DR, SI, RR and PR numbers so the header
                // strings below can be built from them.
                AccountsPayableReversingEntries _entry = new AccountsPayableReversingEntries();
                _entry.mId = 0;
                _entry.mAccountsPayableSourceId = ((AccountsPayableReversingEntries)_row.ListObject).mAccountsPayableSourceId;
                _entry.mReceivingId = ((AccountsPayableReversingEntries)_row.ListObject).mReceivingId;
                _entry.mReceivingDetailId = ((AccountsPayableReversingEntries)_row.ListObject).mReceivingDetailId;
                _entry.mUserFullName = SessionUtil.user_full_name;

                _entry.mDrNo = ((AccountsPayableReversingEntries)_row.ListObject).mDrNo;
                _entry.mSiNo = ((AccountsPayableReversingEntries)_row.ListObject).mSiNo;
                _entry.mRrNo = ((AccountsPayableReversingEntries)_row.ListObject).mRrNo;
                _entry.mPrNo = ((AccountsPayableReversingEntries)_row.ListObject).mPrNo;
                AccountsPayableReversingEntriesCollection.Add(_entry);
            }//end foreach

            //concat sources
            AccountsPayable.mDrNo = string.Empty;
            // Keeps the first entry of each distinct non-empty number, in first-seen order, and
            // adds each number followed by a space. For example, "D1", "D2", "D1" and "" give "D1
            // D2 " with a trailing space. The SI, RR and PR loops below work the same way.
            foreach (AccountsPayableReversingEntries _DrNo in AccountsPayableReversingEntriesCollection.Where(x => x.mDrNo != string.Empty).GroupBy(g => g.mDrNo).Select(s => s.First()).ToList())
                AccountsPayable.mDrNo += _DrNo.mDrNo + " ";

            AccountsPayable.mSiNo = string.Empty;
            foreach (AccountsPayableReversingEntries _SiNo in AccountsPayableReversingEntriesCollection.Where(x => x.mSiNo != string.Empty).GroupBy(g => g.mSiNo).Select(s => s.First()).ToList())
                AccountsPayable.mSiNo += _SiNo.mSiNo + " ";

            AccountsPayable.mRrNo = string.Empty;
            foreach (AccountsPayableReversingEntries _RrNo in AccountsPayableReversingEntriesCollection.Where(x => x.mRrNo != string.Empty).GroupBy(g => g.mRrNo).Select(s => s.First()).ToList())
                AccountsPayable.mRrNo += _RrNo.mRrNo + " ";

            AccountsPayable.mPrNo = string.Empty;
            foreach (AccountsPayableReversingEntries _PrNo in AccountsPayableReversingEntriesCollection.Where(x => x.mPrNo != string.Empty).GroupBy(g => g.mPrNo).Select(s => s.First()).ToList())
                AccountsPayable.mPrNo += _PrNo.mPrNo + " ";

            AccountsPayable.mAccountsPayableProductDetailsCollection = AccountsPayableProductDetailsCollection;
            AccountsPayable.mAccountsPayableReversingEntriesCollection = AccountsPayableReversingEntriesCollection;

            // The dialog opens modally and is given the header's details collection. If the user
            // does not confirm, the method returns with nothing saved and the form stays open.
            ConfirmTransactionAP ctap = new ConfirmTransactionAP();
            ctap.items = AccountsPayable.mAccountsPayableDetailsCollection;
            ctap.ShowDialog();

            if (ctap.mConfirm == false)
                return;
            // After confirmation, the dialog's confirmed items replace the details collection that
            // is saved.
            AccountsPayable.mAccountsPayableDetailsCollection = ctap.items_confirm;
            
            //save
            int _result = AccountsPayableManager.Save(AccountsPayable);

            if (_result > 0)
                MessageUtil.Message(AccountsPayableManager.GetItem(_result).mTrxNo);
            Close();
        }

        /// <summary>
        /// Opens the chart-of-account search modally. The id chooses the target combo: 1 is the
        /// payee account, 2 the tax account, 3 discount and 4 vatable. Any other id, or closing the
        /// search with no account chosen, leaves the combos unchanged.
        /// </summary>
        private void LoadChartOfAccount(int id)
        {
            SearchChartOfAccount SearchChartOfAccount = new SearchChartOfAccount();
            SearchChartOfAccount.ShowDialog();

            if (SearchChartOfAccount.mChartOfAccount == null)
                return;

            switch (id)
            {
                case 1:
                    CoaIdultraCombo.Value = SearchChartOfAccount.mChartOfAccount.mId;
                    break;
                case 2:
                    TaxCoaIdultraCombo.Value = SearchChartOfAccount.mChartOfAccount.mId;
                    break;
                case 3:
                    DiscountultraCombo.Value = SearchChartOfAccount.mChartOfAccount.mId;
                    break;
                case 4:
                    VatableAccountIdultraCombo.Value = SearchChartOfAccount.mChartOfAccount.mId;
                    break;
                default:
                    break;
            }
        }

        private void PayeeAccountlinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The combo is cleared before the search, so cancelling the search leaves it empty.
            // The label's Tag must parse as an integer, or int.Parse throws.
            CoaIdultraCombo.Value = null;
            CoaIdultraCombo.Text = string.Empty;
            LoadChartOfAccount(int.Parse(PayeeAccountlinkLabel.Tag.ToString()));
        }

        private void EwtAccountlinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            TaxCoaIdultraCombo.Value = null;
            TaxCoaIdultraCombo.Text = string.Empty;
            LoadChartOfAccount(int.Parse(EwtAccountlinkLabel.Tag.ToString()));
        }

        private void DiscountlinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DiscountultraCombo.Value = null;
            DiscountultraCombo.Text = string.Empty;
            LoadChartOfAccount(int.Parse(DiscountlinkLabel.Tag.ToString()));
        }

        private void VatableAccountlinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            VatableAccountIdultraCombo.Value = null;
            VatableAccountIdultraCombo.Text = string.Empty;
            LoadChartOfAccount(int.Parse(VatableAccountlinkLabel.Tag.ToString()));
        }

        private void DeliverydateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            // Runs only while Idlabel reads "0" and a supplier is chosen, so the due date is
            // filled in for new records only.
            if (Idlabel.Text != "0")
                return;

            if (SupplierultraCombo.Value == null)
                return;

            PayeeInformation supplier = PayeeInformationManager.GetItem((int)SupplierultraCombo.Value);
            
            // The due date is the delivery date plus the supplier's terms in days, or 30 days when
            // terms are 0. For example, delivery on the 1st with terms of 15 gives the 16th. The
            // due-date checkbox is ticked in both cases.
            if(supplier.mTerms != 0)
            {
                DueDatedateTimePicker.Checked = true;
                DueDatedateTimePicker.Value = DeliverydateTimePicker.Value.AddDays(supplier.mTerms);
            }
            else
            {
                DueDatedateTimePicker.Checked = true;
                DueDatedateTimePicker.Value = DeliverydateTimePicker.Value.AddDays(30);
            }
        }

        private void SupplierultraCombo_Leave(object sender, EventArgs e)
        {
            if (SupplierultraCombo.Value == null)
                return;

            // The supplier is fetched again by the combo's value, and its open receiving lines are
            // loaded into the grid.
            PayeeInformation supplier = PayeeInformationManager.GetItem((int)SupplierultraCombo.Value);

            SupplierultraCombo.Value = supplier.mId;

            //entries
            LoadSearchListOpenReceiving(supplier.mId);

            // When m_with_ds is true, the grid is reloaded but the account and tax-rate fields are
            // left as they are.
            if (m_with_ds == true)
                return;

            // Copies the supplier's default payee, vatable and tax accounts and its tax rate into
            // the form.
            CoaIdultraCombo.Value = supplier.mCoaId;
            VatableAccountIdultraCombo.Value = supplier.mVatableCoaId;
            TaxCoaIdultraCombo.Value = supplier.mTaxCoaId;
            TaxRatetextBox.Text = supplier.mTaxRate.ToString();
        }

        private void AtcCodeultraCombo_Leave(object sender, EventArgs e)
        {
            if (AtcCodeultraCombo.Value == null)
                return;

            // The tax rate comes from the percentage of the ATC code behind the combo's active
            // row, and it overwrites any rate set from the supplier.
            AtcCode atc = (AtcCode)AtcCodeultraCombo.ActiveRow.ListObject;
            TaxRatetextBox.Text = atc.mPercentage.ToString();
        }

        private void PurchasePanelClearlinkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Clears the contents of the purchase panel's controls through
            // ControlUtil.ClearConent.
            ControlUtil.ClearConent(Purchasepanel);
        }

        private void PostingPanelClearlinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ControlUtil.ClearConent(Postingpanel);
        }

        private void CurrencyIdultraCombo_Leave(object sender, EventArgs e)
        {
            if (CurrencyIdultraCombo.Value == null)
                return;

            // Fetches the rate for the chosen currency as of the creation date, not today's date.
            CurrencyRatetextBox.Text = CompanyNamesManager.GetListCurrencyRate((int)CurrencyIdultraCombo.Value, DateCreateddateTimePicker.Value).ToString();
        }

        protected override void Dispose(bool disposing)
        {
            // Follows the standard Form disposal pattern: designer components are released only on
            // explicit disposal, then the base form is disposed.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
