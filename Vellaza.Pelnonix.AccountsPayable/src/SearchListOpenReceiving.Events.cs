/*
 * Event handlers for a form that turns checked rows of open receiving into a new accounts-payable
 * record. btnAdd_Click validates the form, collects checked, visible rows from ultraGrid1 and
 * ultraGrid2 into product-detail and receiving-link lists, and joins their document numbers into
 * header fields. It then asks for confirmation through ConfirmTransactionAP, saves with
 * AccountsPayableManager and closes the form. The other handlers fill the form: leaving the
 * supplier combo reloads both grids and the supplier's default accounts, and the delivery date
 * sets the due date from the supplier's terms. The remaining handlers set accounts, tax rate and
 * currency rate.
 */
using System;
using System.Linq;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Bll;
using System.Windows.Forms;
using Vellaza.Pelnonix.Utilities;


namespace Vellaza.Pelnonix.AccountsPayable
{
    public partial class SearchListOpenReceiving : Form
    {

        private void btnAdd_Click(object sender, EventArgs e)
        {

            // Counts BIR prefix entries whose module prefix is "AP" and whose mState and mDocType
            // flags are both true; with none of them the save cannot start.
            var _bir_Prefix_no = BIRPrefixNoManager.GetList().Where(x => x.mModulePrefix == "AP" && x.mState == true && x.mDocType == true).Count();
            if (_bir_Prefix_no == 0)
            {
                MessageUtil.Message("Set first the series of AP in BIR Prefix No Module. Thank you");
                return;
            }

            // A non-empty result from GetListCheck for the creation date stops the save before any
            // other check runs.
            if (TransactionCloseManager.GetListCheck(DateCreateddateTimePicker.Value.Date).Count > 0)
            {
                MessageUtil.Message("Transaction already close. Thank you");
                return;
            }
            // Each required field is checked in turn; the first one that fails shows its message
            // and returns, so nothing is built or saved.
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
            if (string.IsNullOrEmpty(RemarkstextBox.Text))
            {
                MessageUtil.Message("Input details");
                return;
            }
            if (SupplierultraCombo.Value == null)
            {
                MessageUtil.Message("Please select supplier");
                return;
            }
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


            // Only ultraGrid1 is counted here, so at least one checked row that is not filtered
            // out must be in that grid even when ultraGrid2 also has checked rows.
            int _count = 0;
            foreach (Infragistics.Win.UltraWinGrid.UltraGridRow Row in ultraGrid1.Rows)
                if (Row.IsFilteredOut)
                    continue;
                else
                {
                    if (!(bool)Row.Cells["mSelect"].Value)
                        continue;

                    _count++;
                }

            if (_count == 0)
            {
                MessageUtil.Message("Please select a record firsts.");
                return;
            }


            // The user confirms the date in the delivery picker, but the saved mDeliveryDate is
            // taken later from the rows themselves.
            if (!MessageUtil.MessageQuestion("Select YES, if delivery date is correct :" + DeliverydateTimePicker.Value.ToString("MMMM dd, yyyy")))
                return;

            var _data = new Vellaza.Pelnonix.BusinessEntities.AccountsPayable();
            LoadAccountsPayableFromFromControls(_data);

            // LoadAccountsPayableFromFromControls must leave at least one accounting detail line,
            // otherwise the save stops here.
            if (_data.mAccountsPayableDetailsCollection.Count == 0)
            {
                MessageUtil.Message("Invalid accounting details");
                return;
            }

            var _item = new AccountsPayableProductDetailsCollection();
            var Rcvg = new AccountsPayableReceivingCollection();

            foreach (Infragistics.Win.UltraWinGrid.UltraGridRow Row in ultraGrid1.Rows)
                if (Row.IsFilteredOut)
                    continue;
                else
                {
                    if (!(bool)Row.Cells["mSelect"].Value)
                        continue;

                    var _pip_critearia = new ProductItemPurchaseCriteria();
                    _pip_critearia.mProductItem = ((AccountsPayableReceiving)Row.ListObject).mProductId;
                    // Rows whose product has no ProductItemPurchase entries are skipped silently,
                    // even though they passed the selection count above, so the saved record can
                    // end up with fewer lines than were checked.
                    if (ProductItemPurchaseManager.GetList(_pip_critearia).Count == 0)
                        continue;


                    // Discount is fixed at zero, so the line total equals the receiving amount.
                    var ctr = new AccountsPayableProductDetails();
                    ctr.mId = 0;
                    ctr.mProductId = ((AccountsPayableReceiving)Row.ListObject).mProductId;
                    ctr.mProductIdName = ((AccountsPayableReceiving)Row.ListObject).mProductName;
                    ctr.mQuantity = ((AccountsPayableReceiving)Row.ListObject).mQuantity;
                    ctr.mUnitPrice = ((AccountsPayableReceiving)Row.ListObject).mPrice;
                    ctr.mAmount = ((AccountsPayableReceiving)Row.ListObject).mAmount;
                    ctr.mDiscount = 0;
                    ctr.mDiscountAmount = 0;
                    ctr.mTotalAmount = ((AccountsPayableReceiving)Row.ListObject).mAmount;
                    ctr.mUserFullName = SessionUtil.user_full_name;
                    ctr.mConcurrencyId = null;

                    // Every processed row overwrites mDeliveryDate, so the last row handled, from
                    // ultraGrid2 if it has any, sets the saved delivery date.
                    _data.mDeliveryDate = ((AccountsPayableReceiving)Row.ListObject).mDrDate;
                    _item.Add(ctr);

                    // A link record is built from the receiving id, its detail id and the current
                    // module name, alongside the product line.
                    var rcv = new AccountsPayableReceiving();

                    rcv.mId = 0;
                    rcv.mReceivingId = ((AccountsPayableReceiving)Row.ListObject).mReceivingId;
                    rcv.mReceivingDetailId = ((AccountsPayableReceiving)Row.ListObject).mReceivingDetailId;
                    rcv.mModuleName = this.m_ModuleName;
                    rcv.mUserFullName = SessionUtil.user_full_name;
                    rcv.mDrNo = ((AccountsPayableReceiving)Row.ListObject).mDrNo;
                    rcv.mSiNo = ((AccountsPayableReceiving)Row.ListObject).mSiNo;
                    rcv.mRrNo = ((AccountsPayableReceiving)Row.ListObject).mRrNo;
                    rcv.mPrNo = ((AccountsPayableReceiving)Row.ListObject).mPrNo;
                    Rcvg.Add(rcv);


                }

            // Repeats the ultraGrid1 loop for the second grid; a change to one loop needs the same
            // change in the other, or the two grids will save differently.
            foreach (Infragistics.Win.UltraWinGrid.UltraGridRow Row in ultraGrid2.Rows)
                if (Row.IsFilteredOut)
                    continue;
                else
                {
                    if (!(bool)Row.Cells["mSelect"].Value)
                        continue;

                    var _pip_critearia = new ProductItemPurchaseCriteria();
                    _pip_critearia.mProductItem = ((AccountsPayableReceiving)Row.ListObject).mProductId;
                    if (ProductItemPurchaseManager.GetList(_pip_critearia).Count == 0)
                        continue;


                    var ctr = new AccountsPayableProductDetails();
                    ctr.mId = 0;
                    ctr.mProductId = ((AccountsPayableReceiving)Row.ListObject).mProductId;
                    ctr.mProductIdName = ((AccountsPayableReceiving)Row.ListObject).mProductName;
                    ctr.mQuantity = ((AccountsPayableReceiving)Row.ListObject).mQuantity;
                    ctr.mUnitPrice = ((AccountsPayableReceiving)Row.ListObject).mPrice;
                    ctr.mAmount = ((AccountsPayableReceiving)Row.ListObject).mAmount;
                    ctr.mDiscount = 0;
                    ctr.mDiscountAmount = 0;
                    ctr.mTotalAmount = ((AccountsPayableReceiving)Row.ListObject).mAmount;
                    ctr.mUserFullName = SessionUtil.user_full_name;
                    ctr.mConcurrencyId = null;

                    _data.mDeliveryDate = ((AccountsPayableReceiving)Row.ListObject).mDrDate;
                    _item.Add(ctr);

                    var rcv = new AccountsPayableReceiving();

                    rcv.mId = 0;
                    rcv.mReceivingId = ((AccountsPayableReceiving)Row.ListObject).mReceivingId;
                    rcv.mReceivingDetailId = ((AccountsPayableReceiving)Row.ListObject).mReceivingDetailId;
                    rcv.mModuleName = this.m_ModuleName;
                    rcv.mUserFullName = SessionUtil.user_full_name;
                    rcv.mDrNo = ((AccountsPayableReceiving)Row.ListObject).mDrNo;
                    rcv.mSiNo = ((AccountsPayableReceiving)Row.ListObject).mSiNo;
                    rcv.mRrNo = ((AccountsPayableReceiving)Row.ListObject).mRrNo;
                    rcv.mPrNo = ((AccountsPayableReceiving)Row.ListObject).mPrNo;
                    Rcvg.Add(rcv);


                }

            // Joins the distinct non-empty numbers in first-seen order, each followed by a space;
            // for DR numbers "A1", "A1", "" and "B2" the result is "A1 B2 " with a trailing space.
            _data.mDrNo = string.Empty;
            foreach (var g in Rcvg.Where(x => x.mDrNo != string.Empty).GroupBy(g => g.mDrNo).Select(s => s.First()).ToList())
                _data.mDrNo += g.mDrNo + " ";

            _data.mSiNo = string.Empty;
            foreach (var g in Rcvg.Where(x => x.mSiNo != string.Empty).GroupBy(g => g.mSiNo).Select(s => s.First()).ToList())
                _data.mSiNo += g.mSiNo + " ";

            _data.mRrNo = string.Empty;
            foreach (var g in Rcvg.Where(x => x.mRrNo != string.Empty).GroupBy(g => g.mRrNo).Select(s => s.First()).ToList())
                _data.mRrNo += g.mRrNo + " ";

            _data.mPrNo = string.Empty;
            foreach (var g in Rcvg.Where(x => x.mPrNo != string.Empty).GroupBy(g => g.mPrNo).Select(s => s.First()).ToList())
                _data.mPrNo += g.mPrNo + " ";


            _data.mAccountsPayableProductDetailsCollection = _item;
            _data.mAccountsPayableReceivingCollection = Rcvg;

            // The dialog receives the accounting detail lines; if the user does not confirm, the
            // method returns without saving.
            ConfirmTransactionAP Confirm = new ConfirmTransactionAP();
            Confirm.items = _data.mAccountsPayableDetailsCollection;
            Confirm.ShowDialog();

            if (!Confirm.mConfirm)
                return;
            // The confirmed lines returned by the dialog replace the ones built from the controls,
            // so any edits made in the dialog are what gets saved.
            _data.mAccountsPayableDetailsCollection = Confirm.items_confirm;

            // A positive id means the save succeeded, and the stored transaction number is then
            // shown; the form closes whether or not the id is positive.
            int _id = AccountsPayableManager.Save(_data);
            if (_id > 0)
                MessageUtil.Message(AccountsPayableManager.GetItem(_id).mTrxNo);
            Close();

        }

        /// <summary>
        /// Opens the chart-of-account search; id 1 to 4 picks the payee, tax, discount or vatable
        /// account combo, and a closed search with no pick leaves the combo as the caller left it.
        /// </summary>
        private void LoadChartOfAccount(int id)
        {
            Vellaza.Pelnonix.ChartOfAccount.SearchChartOfAccount Search_ = new Vellaza.Pelnonix.ChartOfAccount.SearchChartOfAccount();
            Search_.ShowDialog();

            if (Search_.mChartOfAccount == null)
                return;
            switch (id)
            {
                case 1: CoaIdultraCombo.Value = Search_.mChartOfAccount.mId; break;
                case 2: TaxCoaIdultraCombo.Value = Search_.mChartOfAccount.mId; break;
                case 3: DiscountultraCombo.Value = Search_.mChartOfAccount.mId; break;
                case 4: VatableAccountIdultraCombo.Value = Search_.mChartOfAccount.mId; break;
            }
        }

        /// <summary>
        /// Each link clears its combo first, then passes its Tag to LoadChartOfAccount; the Tag
        /// must hold an integer string or int.Parse throws.
        /// </summary>
        private void PayeeAccountlinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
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

        /// <summary>
        /// Applies only while Idlabel shows "0" and a supplier is chosen; the due date is the
        /// delivery date plus the supplier's terms in days, so terms of 15 give a due date 15 days
        /// after delivery.
        /// </summary>
        private void DeliverydateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            if (Idlabel.Text != "0")
                return;

            if (SupplierultraCombo.Value == null)
                return;

            var _supplier = PayeeInformationManager.GetItem((int)SupplierultraCombo.Value);

            if (_supplier.mTerms != 0)
            {
                DueDatedateTimePicker.Checked = true;
                DueDatedateTimePicker.Value = DeliverydateTimePicker.Value.AddDays(_supplier.mTerms);

            }

            else
            {
                // With terms of zero the due date falls back to 30 days after delivery.
                DueDatedateTimePicker.Checked = true;
                DueDatedateTimePicker.Value = DeliverydateTimePicker.Value.AddDays(30); //default 30 days

            }

        }

        /// <summary>
        /// Leaving the supplier combo reloads both receiving grids for that supplier; when
        /// m_with_ds is set the account and tax fields are left untouched, otherwise they take the
        /// supplier's defaults.
        /// </summary>
        private void SupplierultraCombo_Leave(object sender, EventArgs e)
        {
            if (SupplierultraCombo.Value == null)
                return;
            var _supplier = PayeeInformationManager.GetItem((int)SupplierultraCombo.Value);
            // Writes the supplier's own id back into the combo after loading it, and that id is
            // then used to load the grids.
            SupplierultraCombo.Value = _supplier.mId;


            LoadSearchListOpenReceiving(_supplier.mId, m_ModuleName);
            LoadSearchListOpenReceiving2(_supplier.mId, m_ModuleName);

            if (m_with_ds)
                return;

            CoaIdultraCombo.Value = _supplier.mCoaId;
            VatableAccountIdultraCombo.Value = _supplier.mVatableCoaId;
            TaxCoaIdultraCombo.Value = _supplier.mTaxCoaId;
            TaxRatetextBox.Text = _supplier.mTaxRate.ToString();


        }

        /// <summary>
        /// Takes the tax rate from the percentage of the ATC code row that is currently active in
        /// the combo.
        /// </summary>
        private void AtcCodeultraCombo_Leave(object sender, EventArgs e)
        {
            if (AtcCodeultraCombo.Value == null)
                return;
            var _atc = (AtcCode)AtcCodeultraCombo.ActiveRow.ListObject;
            TaxRatetextBox.Text = _atc.mPercentage.ToString();
        }

        /// <summary>
        /// Clears the controls inside the purchase panel through ControlUtil.
        /// </summary>
        private void PurchasePanelClearlinkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ControlUtil.ClearConent(Purchasepanel);
        }

        /// <summary>
        /// Clears the controls inside the posting panel the same way.
        /// </summary>
        private void PostingPanelClearlinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ControlUtil.ClearConent(Postingpanel);
        }

        private void CurrencyIdultraCombo_Leave(object sender, EventArgs e)
        {
            if (CurrencyIdultraCombo.Value == null)
                return;
            // The rate is looked up for the chosen currency as of the creation date, so changing
            // that date later does not refresh it until the combo is left again.
            CurrencyRatetextBox.Text = CompanyNamesManager.GetListCurrencyRate((int)CurrencyIdultraCombo.Value, DateCreateddateTimePicker.Value).ToString();    
        }

        /// <summary>
        /// Applies the shared grid theme, makes a cell click select the whole row and keeps cells
        /// editable in ultraGrid2.
        /// </summary>
        private void ultraGrid2_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
        {
            ThemeUtil.UltraGridThemeColor(sender, e);
            e.Layout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            e.Layout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
        }

        /// <summary>
        /// Disposes the designer's component container only on an explicit dispose, then lets the
        /// base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
