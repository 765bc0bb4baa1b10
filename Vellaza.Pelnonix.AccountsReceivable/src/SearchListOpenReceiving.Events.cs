/*
 * Event handlers for a form that turns selected open receiving rows into a new accounts receivable
 * entry. The Add button checks setup, the closed-period status of the creation date, the header
 * fields and the row selection. It then builds product detail and sales rows from the selected
 * grid rows, joins their distinct reference numbers, passes details through a confirmation dialog
 * and saves. Link labels open a chart of account search and route the chosen account to one of
 * four combos by the label's Tag number. Leave and value-changed handlers fill the due date,
 * accounts, tax rate and currency rate from the payee, currency and ATC code.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Utilities;
using Vellaza.Pelnonix.Controls;
using System.Linq;
using Vellaza.Pelnonix.ChartOfAccount;
using Vellaza.Pelnonix.Bll;

namespace Vellaza.Pelnonix.AccountsReceivable
{
    public partial class SearchListOpenReceiving : Form
    {
        private void btnAdd_Click(object sender, EventArgs e)
        {
            #region Initialize BIR Prefix No
            // At least one BIR prefix entry with module prefix "AR", state true and doc type true
            // must exist before any entry can be built.
            if (Bll.BIRPrefixNoManager.GetList().Where(x => x.mModulePrefix == "AR" && x.mState == true && x.mDocType == true).Count() == 0)
            {
                MessageUtil.Message("Set first the series of AR in BIR Prefix No Module. Thank you");
                return;
            }
            #endregion

            #region Check if date is already close
            // Any entry returned for the creation date blocks the save, so nothing is posted to
            // that date.
            if (TransactionCloseManager.GetListCheck(DateCreateddateTimePicker.Value.Date).Count > 0)
            {
                MessageUtil.Message("Transaction already close. Thank you");
                return;
            }
            #endregion

            #region Initialize Validation
            
            // Checks run in order and the first failure shows its message and returns, so the user
            // sees one problem at a time.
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
                MessageUtil.Message("Please select customer");
                return;
            } 
            if (DeliverydateTimePicker.Checked == false)
            {
                MessageUtil.Message("Please select delivery date");
                return;
            }
            if (DueDatedateTimePicker.Checked == false)
            {
                MessageUtil.Message("Please select due date");
                return;
            }
            if (TransactionBookultraCombo.Value == null)
            {
                MessageUtil.Message("Please select transaction book");
                return;
            }
            
            // Only rows that are checked and not filtered out count. A checked row hidden by a
            // filter is ignored. The mSelect cell is cast straight to bool, so it must hold a bool
            // value.
            int counter = 0;
            foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in ultraGrid1.Rows)
            {
                // Skip the row if it is the whole band is filtered out.
                if (row.IsFilteredOut)
                    continue;

                if (!(bool)row.Cells["mSelect"].Value)
                    continue;

                counter++;
            }
            if (counter == 0)
            {
                MessageUtil.Message("Please select a record firsts.");
                return;
            }
            #endregion

            #region FillIn Details
            // Header values come from the form's controls first; the grid loop below then adds
            // details and may overwrite the delivery date.
            BusinessEntities.AccountsReceivable item = new BusinessEntities.AccountsReceivable();
            LoadAccountsReceivableFromFromControls(item);

            AccountsReceivableProductDetailsCollection prod_item = new AccountsReceivableProductDetailsCollection();
            AccountsReceivableSalesCollection sales_item = new AccountsReceivableSalesCollection();

            foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in ultraGrid1.Rows)
            {
                // Skip the row if it is the whole band is filtered out.
                if (row.IsFilteredOut)
                    continue;

                if (!(bool)row.Cells["mSelect"].Value)
                    continue; 
                // A selected row whose product has no product-item sales records is skipped here,
                // although it passed the selection count above. If every selected row is skipped,
                // both collections stay empty.
                ProductItemSalesCriteria criteria = new ProductItemSalesCriteria();
                criteria.mProductItem = ((AccountsReceivableSales)row.ListObject).mProductId;
                if (Bll.ProductItemSalesManager.GetList(criteria).Count == 0)
                {
                    continue;
                }
                // No discount is applied, so the total amount is copied from the row amount
                // unchanged.
                AccountsReceivableProductDetails prod_row = new AccountsReceivableProductDetails();
                prod_row.mId = 0;
                prod_row.mProductId = ((AccountsReceivableSales)row.ListObject).mProductId;
                prod_row.mProductIdName = ((AccountsReceivableSales)row.ListObject).mProductName;
                prod_row.mQuantity = ((AccountsReceivableSales)row.ListObject).mQuantity;
                prod_row.mUnitPrice = ((AccountsReceivableSales)row.ListObject).mPrice;
                prod_row.mAmount = ((AccountsReceivableSales)row.ListObject).mAmount;
                prod_row.mDiscount = 0;
                prod_row.mDiscountAmount = 0;
                prod_row.mTotalAmount = ((AccountsReceivableSales)row.ListObject).mAmount;
                prod_row.mUserFullName = SessionUtil.user_full_name;
                prod_row.mConcurrencyId = null;

                // This is set once per qualifying row, so the SI date of the last qualifying row
                // in grid order becomes the delivery date.
                item.mDeliveryDate = ((AccountsReceivableSales)row.ListObject).mSiDate;

                
                prod_item.Add(prod_row);

                // The sales row keeps the receiving and receiving detail ids of the source row
                // plus its four reference numbers.
                AccountsReceivableSales sales_row = new AccountsReceivableSales();
                sales_row.mId = 0;
                sales_row.mReceivingId = ((AccountsReceivableSales)row.ListObject).mReceivingId;
                sales_row.mReceivingDetailId = ((AccountsReceivableSales)row.ListObject).mReceivingDetailId;
                sales_row.mUserFullName = SessionUtil.user_full_name;
                sales_row.mDrNo = ((AccountsReceivableSales)row.ListObject).mDrNo;
                sales_row.mSiNo = ((AccountsReceivableSales)row.ListObject).mSiNo;
                sales_row.mRrNo = ((AccountsReceivableSales)row.ListObject).mRrNo;
                sales_row.mPrNo = ((AccountsReceivableSales)row.ListObject).mPrNo;
                sales_item.Add(sales_row);

            }
            #region Reference Fields
            // Each reference field collects the distinct non-empty numbers in first-seen order,
            // each followed by a space. For DR numbers "D1", "D1", "" and "D2", the result is "D1
            // D2 ", with a trailing space.
            item.mDrNo = string.Empty;

            foreach (AccountsReceivableSales sales_row in sales_item.Where(x => x.mDrNo != string.Empty).GroupBy(g => g.mDrNo).Select(s => s.First()).ToList())
            {
                item.mDrNo = item.mDrNo + sales_row.mDrNo + " ";
            }
            item.mSiNo = string.Empty;
            foreach (AccountsReceivableSales sales_row in sales_item.Where(x => x.mSiNo != string.Empty).GroupBy(g => g.mSiNo).Select(s => s.First()).ToList())
            {
                item.mSiNo = item.mSiNo + sales_row.mSiNo + " ";
            }
            item.mRrNo = string.Empty;
            foreach (AccountsReceivableSales sales_row in sales_item.Where(x => x.mRrNo != string.Empty).GroupBy(g => g.mRrNo).Select(s => s.First()).ToList())
            {
                item.mRrNo = item.mRrNo + sales_row.mRrNo + " ";
            }
            item.mPrNo = string.Empty;
            foreach (AccountsReceivableSales sales_row in sales_item.Where(x => x.mPrNo != string.Empty).GroupBy(g => g.mPrNo).Select(s => s.First()).ToList())
            {
                item.mPrNo = item.mPrNo + sales_row.mPrNo + " ";
            } 

            #endregion
            item.mAccountsReceivableProductDetailsCollection = prod_item;
            item.mAccountsReceivableSalesCollection = sales_item;
            #endregion

            // The dialog works on the details collection. If it closes without confirmation,
            // nothing is saved and the form stays open.
            ConfirmTransactionAR frm = new ConfirmTransactionAR();
            frm.items = item.mAccountsReceivableDetailsCollection;
            frm.ShowDialog();

            if (!frm.mConfirm)
                return;

            // The confirmed details from the dialog replace the collection before saving.
            item.mAccountsReceivableDetailsCollection = frm.items_confirm;

            #region Save

            // A positive id shows the saved entry's transaction number, read back from storage.
            // The form closes after the save call whatever id comes back.
            int id = Bll.AccountsReceivableManager.Save(item);
            if (id > 0)
                MessageUtil.Message(Bll.AccountsReceivableManager.GetItem(id).mTrxNo);
            this.Close();

            #endregion

        }

        /// <summary>
        /// Ids 1 to 4 pick the payee, tax, discount or vatable account combo. Any other id changes
        /// nothing, and a cancelled search returns before any combo is touched.
        /// </summary>
        private void LoadChartOfAccount(int id)
        {
            SearchChartOfAccount frm = new SearchChartOfAccount();
            frm.ShowDialog();
            if (frm.mChartOfAccount == null)
                return;

            switch (id)
            {
                case 1:
                    CoaIdultraCombo.Value = frm.mChartOfAccount.mId;
                    break;
                case 2:
                    TaxCoaIdultraCombo.Value = frm.mChartOfAccount.mId;
                    break;
                case 3:
                    DiscountultraCombo.Value = frm.mChartOfAccount.mId;
                    break;
                case 4:
                    VatableAccountIdultraCombo.Value = frm.mChartOfAccount.mId;
                    break;
            }
        }

        /// <summary>
        /// The combo is cleared before the search, so cancelling the search leaves it empty. The
        /// label's Tag must hold numeric text, or int.Parse throws.
        /// </summary>
        private void PayeeAccountlinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            CoaIdultraCombo.Value = null;
            CoaIdultraCombo.Text = string.Empty;
            LoadChartOfAccount(int.Parse(PayeeAccountlinkLabel.Tag.ToString()));
        }

        /// <summary>
        /// The tax account link clears its combo the same way before the search.
        /// </summary>
        private void EwtAccountlinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            TaxCoaIdultraCombo.Value = null;
            TaxCoaIdultraCombo.Text = string.Empty;
            LoadChartOfAccount(int.Parse(EwtAccountlinkLabel.Tag.ToString()));
        }

        /// <summary>
        /// The discount link clears its combo the same way before the search.
        /// </summary>
        private void DiscountlinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DiscountultraCombo.Value = null;
            DiscountultraCombo.Text = string.Empty;
            LoadChartOfAccount(int.Parse(DiscountlinkLabel.Tag.ToString()));
        }

        /// <summary>
        /// The vatable account link clears its combo the same way before the search.
        /// </summary>
        private void VatableAccountlinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            VatableAccountIdultraCombo.Value = null;
            VatableAccountIdultraCombo.Text = string.Empty;
            LoadChartOfAccount(int.Parse(VatableAccountlinkLabel.Tag.ToString()));
        }

        /// <summary>
        /// This runs only while Idlabel shows "0" and a customer is chosen. The due date becomes
        /// the delivery date plus the payee's terms in days, or 30 days when the terms are 0. For
        /// example, terms of 15 put the due date 15 days after delivery.
        /// </summary>
        private void DeliverydateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            if (Idlabel.Text != "0")
                return;

            if (SupplierultraCombo.Value == null)
                return;

            PayeeInformation item = PayeeInformationManager.GetItem((int)SupplierultraCombo.Value);
            if (item.mTerms != 0)
            {
                DueDatedateTimePicker.Checked = true;
                DueDatedateTimePicker.Value = DeliverydateTimePicker.Value.AddDays(item.mTerms);
            }
            else
            {
                DueDatedateTimePicker.Checked = true;
                DueDatedateTimePicker.Value = DeliverydateTimePicker.Value.AddDays(30);
            }
        }

        /// <summary>
        /// The payee is read again and its id written back to the combo, and then its open
        /// receiving rows are loaded. When m_with_ds is set, the handler stops there and keeps the
        /// current account and tax values.
        /// </summary>
        private void SupplierultraCombo_Leave(object sender, EventArgs e)
        {
            if (SupplierultraCombo.Value == null)
                return;

            PayeeInformation payee = PayeeInformationManager.GetItem((int)SupplierultraCombo.Value);
            SupplierultraCombo.Value = payee.mId;

            LoadSearchListOpenReceiving(payee.mId);

            if (m_with_ds)
                return;

            CoaIdultraCombo.Value = payee.mCoaId;
            VatableAccountIdultraCombo.Value = payee.mVatableCoaId;
            TaxCoaIdultraCombo.Value = payee.mTaxCoaId;
            TaxRatetextBox.Text = payee.mTaxRate.ToString();

        }

        /// <summary>
        /// The rate is looked up for the selected currency as of the creation date, not the
        /// delivery date.
        /// </summary>
        private void CurrencyIdultraCombo_Leave(object sender, EventArgs e)
        {
            if (CurrencyIdultraCombo.Value == null)
                return;

            CurrencyRatetextBox.Text = CompanyNamesManager.GetListCurrencyRate((int)CurrencyIdultraCombo.Value, DateCreateddateTimePicker.Value).ToString();
        }

        /// <summary>
        /// The tax rate comes from the active row's ATC code percentage. It overwrites any rate set
        /// when the customer combo was left, so whichever combo was left last decides the rate.
        /// </summary>
        private void AtcCodeultraCombo_Leave(object sender, EventArgs e)
        {
            if (AtcCodeultraCombo.Value == null)
                return;
            AtcCode atcCode = (AtcCode)AtcCodeultraCombo.ActiveRow.ListObject;

            TaxRatetextBox.Text = atcCode.mPercentage.ToString();
        }

        /// <summary>
        /// The designer components container is disposed only on an explicit dispose, before the
        /// base form releases its own resources.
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
