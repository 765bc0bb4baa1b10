/*
 * Lists sales billing statements in a grid and edits one statement, with its detail lines, in a
 * side panel. LoadSalesBillingStatement queries the list and the status counts, then binds either
 * every row or only rows still waiting on a step, depending on the allow_ flags. Saving copies the
 * panel controls into a new SalesBillingStatement, validates it, stores it, then clears the panel
 * through EndEditing and reloads the list. Ids travel between load and save as text in hidden
 * labels, which are parsed back with int.Parse. Detail totals are recomputed from the detail
 * grid's cells by CalculateTotalAmount.
 */
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Bll;
using Vellaza.Solrenex.Controls;
using Vellaza.Solrenex.Utilities;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.PluginInterface;
using Vellaza.Pelnonix.Utilities;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ControlUtil = Vellaza.Solrenex.Utilities.ControlUtil;


namespace Vellaza.Solrenex.Sales.BillingStatement
{
    public partial class Default : Form, ICRUD, IComboSelection, IRowCountUpdater
    {



        public IPluginHost PluginHost { get; set; }
        public IPlugin Plugin { get; set; }


        /// <summary>
        /// Id of the statement bound to the active row of the main grid, or 0 when there is no
        /// active row or the row carries no bound object.
        /// </summary>
        private int _mId
        {
            get
            {
                if (ultraGrid1.ActiveRow == null || ultraGrid1.ActiveRow.ListObject == null)
                    return 0;
                else
                    return ((SalesBillingStatement)ultraGrid1.ActiveRow.ListObject).mId;
            }
        }

        /// <summary>
        /// Id of the current detail line. It is 0 when there is no current row, when the row index
        /// is -1, or when nothing is bound to the row.
        /// </summary>
        private int itemId
        {
            get
            {
                if (ItemsdataGridView.CurrentRow == null || ItemsdataGridView.CurrentRow.Index == -1 || ItemsdataGridView.CurrentRow.DataBoundItem == null)
                {
                    return 0;
                }
                return ((SalesBillingStatementDetail)ItemsdataGridView.CurrentRow.DataBoundItem).mId;
            }
        }

        /// <summary>
        /// Of these flags, LoadSalesBillingStatement reads only checked, approved, noted, prepared
        /// and received, to decide which statements reach the grid.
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
        private int lastrecordId;
        /// <summary>
        /// When true, LoadSalesBillingStatement swaps in a criteria with mForSi and mForDm set and
        /// both dates at DateTime.MinValue. It binds that list only for users with the checked or
        /// approved flag.
        /// </summary>
        public bool mFromSalesBillingStatement { get; set; }

        public bool mFromSalesInvoice { get; set; }
        public SalesBillingStatement mSalesBillingStatement { get; set; }

        /// <summary>
        /// Overwritten for every row that CalculateTotalAmount totals. It ends up holding the mVat
        /// cell of the last row whose five cells all parsed.
        /// </summary>
        private decimal holdVatAmount;

        public Default()
        {
            InitializeComponent();

        }





        /// <summary>
        /// All control access and both queries run inside this.Invoke, so they run on the thread
        /// that owns the form. UpdateRowCount is called after the Invoke returns and reads the
        /// grid's row count.
        /// </summary>
        private void LoadSalesBillingStatement()
        {

            FetchData_LoadingUtil.LoadDataWithLoadingForm(() =>
            {
                SalesBillingStatementCriteria criteria = null;
                this.Invoke((MethodInvoker)(() =>
                {
                    criteria = new SalesBillingStatementCriteria();
                    // The date range is applied only when both pickers are checked. If either one
                    // is unchecked, the criteria keeps its default dates.
                    if (dateTimePicker1.Checked && dateTimePicker2.Checked)
                    {
                        criteria.mStartDate = dateTimePicker1.Value.Date;
                        criteria.mEndDate = dateTimePicker2.Value.Date;
                    }

                    // The list and the status counts are both fetched with this date criteria
                    // before the branch below can replace it. The counter buttons therefore always
                    // reflect the date filter.
                    var info = SalesBillingStatementManager.GetList(criteria);
                    var items = Vellaza.Solrenex.Dal.SalesBillingStatementDB.GetTransactionCount(criteria);
                    if (mFromSalesBillingStatement)
                    {
                        criteria = new SalesBillingStatementCriteria();
                        criteria.mForSi = mFromSalesBillingStatement;
                        criteria.mForDm = mFromSalesBillingStatement;
                        criteria.mStartDate = DateTime.MinValue;
                        criteria.mEndDate = DateTime.MinValue;


                        // With neither the checked nor the approved flag, the grid keeps whatever
                        // binding it already had.
                        if (allow_checked || allow_approved)
                        {
                            ultraGrid1.SetDataBinding(SalesBillingStatementManager.GetList(criteria), null, true, true);
                            ultraGrid1.Refresh();

                        }


                    }
                    else
                    {
                        // Order matters here: a user with all five flags sees everything. A user
                        // with the checked flag but not all five sees only rows with mCheckedById
                        // == 0, even if that user also has the approved flag.
                        if (allow_approved && allow_checked && allow_noted && allow_prepared && allow_received)
                        {
                            ultraGrid1.SetDataBinding(info, null, true, true);
                            ultraGrid1.Refresh();
                        }
                        else if (allow_checked)
                        {
                            ultraGrid1.SetDataBinding(info.Where(x => x.mCheckedById == 0).ToList(), null, true, true);
                            ultraGrid1.Refresh();
                        }

                        else if (allow_approved)
                        {
                            // Reached only without the checked flag. Approvers see rows with
                            // mApprovedById == 0.
                            ultraGrid1.SetDataBinding(info.Where(x => x.mApprovedById == 0).ToList(), null, true, true);
                            ultraGrid1.Refresh();
                        }
                        else
                        {
                            ultraGrid1.SetDataBinding(info, null, true, true);
                            ultraGrid1.Refresh();
                        }
                    }



                    // Only the first row returned by GetTransactionCount feeds the six counter
                    // buttons.
                    var functionType = items.FirstOrDefault();


                    toolStripButton1.Text = $"For Checking: {functionType.mForChecking}";
                    toolStripButton3.Text = $"For Approval: {functionType.mForApproval}";
                    toolStripButton4.Text = $"Approved: {functionType.mApproved}";
                    toolStripButton6.Text = $"Cancelled: {functionType.mCancelled}";
                    toolStripButton7.Text = $"Invoiced: {functionType.mInvoiced}";
                    toolStripButton8.Text = $"All: {functionType.mTotal}";



                }));
                UpdateRowCount(ultraGrid1.Rows.Count);
            });
        }







        /// <summary>
        /// Returns the saved id, or 0 when validation fails. On failure the broken rules are shown
        /// in a dialog and the panel is left filled so the user can correct it. On success the
        /// panel is cleared and the list reloaded.
        /// </summary>
        private int SaveSalesBillingStatement()
        {
            var mySalesBillingStatement = new SalesBillingStatement();
            LoadSalesBillingStatementFromFormControls(mySalesBillingStatement);
            if (mySalesBillingStatement.Validate())
            {
                int id = SalesBillingStatementManager.Save(mySalesBillingStatement);
                EndEditing();
                LoadSalesBillingStatement();
                return id;
            }
            else
            {
                var dialog = new ValidationListForm();
                dialog.mBrokenRules = mySalesBillingStatement.BrokenRules;
                dialog.ShowDialog();
                return 0;
            }
        }
        private void LoadSalesBillingStatementFromFormControls(SalesBillingStatement mySalesBillingStatement)
        {
            // The hidden labels hold ints as text. EndEditing resets them to "0", so a freshly
            // cleared panel saves with mId 0.
            mySalesBillingStatement.mId = int.Parse(Idlabel.Text);
            mySalesBillingStatement.mDate = dateTimePicker.Value;
            mySalesBillingStatement.mNumber = SalesBillingStatementNotextBox.Text;
            // This second assignment wins, so the stored date has its time of day cut off.
            mySalesBillingStatement.mDate = dateTimePicker.Value.Date;
            mySalesBillingStatement.mDeliveryReceiptsId = int.Parse(DeliveryReceiptsIdlabel.Text);
            mySalesBillingStatement.mDRNo = DRNotextBox.Text;
            mySalesBillingStatement.mPaymentTerms = PaymentTermstextBox.Text;
            // Prepared-by comes from the Pelnonix session user and mUserId from the Solrenex session user.
            mySalesBillingStatement.mPreparedById = Vellaza.Pelnonix.Utilities.SessionUtil.mUser.mId;
            mySalesBillingStatement.mApprovedById = int.Parse(ApprovedByIdlabel.Text);
            mySalesBillingStatement.mCheckedById = int.Parse(CheckedByIdlabel.Text);
            mySalesBillingStatement.mRemarks = RemarksultraTextEditor.Text;
            mySalesBillingStatement.mPost = PostcheckBox.Checked;
            mySalesBillingStatement.mVatInclusive = VatPricecheckBox.Checked;

            mySalesBillingStatement.mIsCwt = CWTcheckBox.Checked;
            int cwt;
            // CWT and VAT are parsed as whole numbers. Empty text or a value like "12.5" fails
            // int.TryParse and is stored as 0.
            mySalesBillingStatement.mCwtValue = int.TryParse(CWTValuetextBox.Text, out cwt) ? cwt : 0;
            mySalesBillingStatement.mIsVat = VatcheckBox.Checked;
            int vat;
            mySalesBillingStatement.mVatValue = int.TryParse(VATValuetextBox.Text, out vat) ? vat : 0;
            mySalesBillingStatement.mIsExempt = ExemptcheckBox.Checked;
            // Any state other than Percentage being checked is saved as "Peso".
            // LoadFormControlsFromSalesBillingStatement turns the string back into the two radio
            // buttons.
            mySalesBillingStatement.mDiscountType = PercentageradioButton.Checked ? "Percentage" : "Peso";
            decimal discountvalue;
            mySalesBillingStatement.mDiscountValue = decimal.TryParse(DiscountValuetextBox.Text, out discountvalue) ? discountvalue : 0.00M;
            mySalesBillingStatement.mModeOfPaymentId = ControlUtil.UltraComboReturnValue(ModeOfPaymentultraCombo);
            mySalesBillingStatement.mShippingMethodId = ControlUtil.UltraComboReturnValue(ShippingMethodultraCombo);
            mySalesBillingStatement.mCurrencyId = ControlUtil.UltraComboReturnValue(CurrencyultraCombo);
            mySalesBillingStatement.mUserId = Vellaza.Solrenex.Utilities.SessionUtil.mUser.mId;
            // The detail lines are taken from the grid first, and then the pending deletions are
            // attached to the same entity.
            LoadSalesBillingStatementDetailFromFormControls(mySalesBillingStatement);

            mySalesBillingStatement.mDeletedSalesBillingStatementDetailCollection = deleted_items;

        }

        /// <summary>
        /// Casts each grid row's bound object to a detail line and collects them. The grid is then
        /// rebound to that same collection, so it shows the objects handed to the entity.
        /// </summary>
        private void LoadSalesBillingStatementDetailFromFormControls(SalesBillingStatement mySalesBillingStatement)
        {

            var items = new SalesBillingStatementDetailCollection();

            foreach (System.Windows.Forms.DataGridViewRow row in ItemsdataGridView.Rows)
            {

                items.Add((SalesBillingStatementDetail)row.DataBoundItem);
            }

            mySalesBillingStatement.mSalesBillingStatementDetailCollection = items;

            ItemsdataGridView.AutoGenerateColumns = false;
            ItemsdataGridView.DataSource = items;
            ItemsdataGridView.Refresh();
        }

        /// <summary>
        /// Reverse of LoadSalesBillingStatementFromFormControls for the header fields. Note that
        /// the checked-by name is shown in NotedBytextBox.
        /// </summary>
        private void LoadFormControlsFromSalesBillingStatement(SalesBillingStatement mySalesBillingStatement)
        {

            Idlabel.Text = mySalesBillingStatement.mId.ToString();

            dateTimePicker.Value = mySalesBillingStatement.mDate;

            DeliveryReceiptsIdlabel.Text = mySalesBillingStatement.mDeliveryReceiptsId.ToString();
            DRNotextBox.Text = mySalesBillingStatement.mDRNo.ToString();
            SalesBillingStatementNotextBox.Text = mySalesBillingStatement.mNumber.ToString();
            PaymentTermstextBox.Text = mySalesBillingStatement.mPaymentTerms;

            PreparedBytextBox.Text = mySalesBillingStatement.mPreparedByName;

            CheckedByIdlabel.Text = mySalesBillingStatement.mCheckedById.ToString();
            NotedBytextBox.Text = mySalesBillingStatement.mCheckedByName;

            ApprovedByIdlabel.Text = mySalesBillingStatement.mApprovedById.ToString();
            ApprovedBytextBox.Text = mySalesBillingStatement.mApprovedByName;


            RemarksultraTextEditor.Text = mySalesBillingStatement.mRemarks;
            PostcheckBox.Checked = mySalesBillingStatement.mPost;
            VatPricecheckBox.Checked = mySalesBillingStatement.mVatInclusive;

            CWTcheckBox.Checked = mySalesBillingStatement.mIsCwt;
            CWTValuetextBox.Text = mySalesBillingStatement.mCwtValue.ToString();
            VatcheckBox.Checked = mySalesBillingStatement.mIsVat;
            VATValuetextBox.Text = mySalesBillingStatement.mVatValue.ToString();
            ExemptcheckBox.Checked = mySalesBillingStatement.mIsExempt;
            // A discount type other than these two strings leaves both radio buttons unchecked.
            PercentageradioButton.Checked = mySalesBillingStatement.mDiscountType == "Percentage";
            PesoradioButton.Checked = mySalesBillingStatement.mDiscountType == "Peso";
            DiscountValuetextBox.Text = mySalesBillingStatement.mDiscountValue.ToString();

            ModeOfPaymentultraCombo.Value = mySalesBillingStatement.mModeOfPaymentId;
            ShippingMethodultraCombo.Value = mySalesBillingStatement.mShippingMethodId;
            CurrencyultraCombo.Value = mySalesBillingStatement.mCurrencyId;


            CustomerNametextBox.Text = mySalesBillingStatement.mCustomerName;
            AddresstextBox.Text = mySalesBillingStatement.mCustomerAddress;
            LoadFormControlsFromSalesBillingStatementDetail(mySalesBillingStatement);
        }

        /// <summary>
        /// Reloads the detail lines from storage by statement id rather than using any collection
        /// on the passed entity. After binding the grid, it refreshes the total labels.
        /// </summary>
        private void LoadFormControlsFromSalesBillingStatementDetail(SalesBillingStatement
        mySalesBillingStatement)
        {
            var criteria = new SalesBillingStatementDetailCriteria();
            criteria.mSalesbillingStatementId = mySalesBillingStatement.mId;
            decimal netVatAmount = 0;
            decimal DiscountAmount = 0;
            decimal vatAmount = 0;

            var item = new SortableBindingList<SalesBillingStatementDetail>();
            foreach (var myDocument in SalesBillingStatementDetailManager.GetList(criteria))
            {
                // Line amount is recomputed as quantity times price, for example 3 × 12.50 =
                // 37.50, replacing whatever was stored.
                myDocument.mAmount = myDocument.mQuantity * myDocument.mPrice;

                // These locals are replaced on each pass. The displayed totals come from
                // CalculateTotalAmount reading the grid cells.
                netVatAmount = myDocument.mQuantity * myDocument.mPrice;
                DiscountAmount = myDocument.mDiscountAmount;
                vatAmount = myDocument.mVat;

                item.Add(myDocument);
            }


            ItemsdataGridView.AutoGenerateColumns = false;
            ItemsdataGridView.DataSource = item;
            ItemsdataGridView.Refresh();
            CalculateTotalAmount();

        }

        /// <summary>
        /// Builds new billing detail lines from a delivery receipt's lines. It fetches each receipt
        /// line again by id and links the new line to it through mDeliveryreceiptsDetailId. It also
        /// fills the customer, VAT, date and remarks fields from the receipt.
        /// </summary>
        private void LoadFormControlsDeliveryReceipts(Vellaza.Solrenex.BusinessEntities.DeliveryReceipts myDeliveryReceipts)
        {

            var criteria = new DeliveryReceiptsDetailCriteria();
            criteria.mDeliveryreceiptsId = myDeliveryReceipts.mId;

            var item = new SortableBindingList<SalesBillingStatementDetail>();
            foreach (var myDocument in DeliveryReceiptsDetailManager.GetList(criteria))
            {
                var mybill = DeliveryReceiptsDetailManager.GetItem(myDocument.mId);

                var criteria1 = new SalesBillingStatementDetailCriteria();
                criteria1.mDeliveryreceiptsDetailId = mybill.mId;

                var new_items = new SalesBillingStatementDetail();
                new_items.mDeliveryreceiptsDetailId = myDocument.mId;
                new_items.mProductId = mybill.mProductId;
                new_items.mProductName = mybill.mProductName;
                new_items.mCurrency = mybill.mCurrency;
                new_items.mPrice = mybill.mUnitPrice;
                new_items.mQuantity = mybill.mQuantity;
                new_items.mUnitName = mybill.mUnitName;
                new_items.mAmount = mybill.mAmount;
                new_items.mRemarks = mybill.mRemarks;
                item.Add(new_items);
            }
            // Payment terms come from the customer record, while the name and address come from
            // the receipt itself.
            var customer = CustomerManager.GetItem(myDeliveryReceipts.mCustomerId);
            CustomerNametextBox.Text = myDeliveryReceipts.mCustomerName;
            AddresstextBox.Text = myDeliveryReceipts.mAddress;
            VatPricecheckBox.Checked = myDeliveryReceipts.mVAT;
            DRNotextBox.Text = myDeliveryReceipts.mNumber.ToString();
            PaymentTermstextBox.Text = customer.mTerms.ToString();
            dateTimePicker.Value = myDeliveryReceipts.mDate;
            RemarksultraTextEditor.Text = myDeliveryReceipts.mRemarks;
            ItemsdataGridView.AutoGenerateColumns = false;
            // This method binds the grid but does not call CalculateTotalAmount, so the total
            // labels are not refreshed here.
            ItemsdataGridView.DataSource = item;
            DRNotextBox.Focus();
        }



        /// <summary>
        /// Totals only visible, non-new rows, and a row counts only if all five cells parse as
        /// decimals. A null cell gives a null string, which fails TryParse and drops the whole row.
        /// Total amount is the sum of mNetAmountVat. Amount due is net + sales charge + VAT −
        /// discount. For example, 1,000 + 50 + 120 − 100 = 1,070.00.
        /// </summary>
        private void CalculateTotalAmount()
        {
            decimal amountTotal = 0;
            decimal total_DiscountAmount = 0;
            decimal total_Vat = 0;
            decimal total_SalesCharge = 0;

            foreach (DataGridViewRow row in ItemsdataGridView.Rows)
            {
                if (!row.IsNewRow && row.Visible)
                {
                    decimal amountValue = 0;
                    decimal netVatAmount = 0;
                    decimal vatAmount = 0;
                    decimal discountsAmount = 0;
                    decimal sCharge = 0;

                    if (decimal.TryParse(row.Cells["mAmount"].Value?.ToString(), out amountValue) &&
                        decimal.TryParse(row.Cells["mSalesChargeAmount"].Value?.ToString(), out sCharge) &&
                        decimal.TryParse(row.Cells["mNetAmountVat"].Value?.ToString(), out netVatAmount) &&
                        decimal.TryParse(row.Cells["mDiscountAmount"].Value?.ToString(), out discountsAmount) &&
                        decimal.TryParse(row.Cells["mVat"].Value?.ToString(), out vatAmount))
                    {
                        amountTotal += netVatAmount;
                        total_SalesCharge += sCharge;

                        total_DiscountAmount += discountsAmount;
                        total_Vat += vatAmount;

                        holdVatAmount = Convert.ToDecimal(row.Cells["mVat"].Value);

                    }

                }
            }

            decimal totalAmountDue = amountTotal + total_SalesCharge + total_Vat - total_DiscountAmount;

            decimal total = amountTotal;

            // "N2" formats the value with group separators and two decimals, using the current
            // culture.
            Vatlabel.Text = total_Vat.ToString("N2");
            LessDiscountlabel.Text = total_DiscountAmount.ToString("N2");
            TotalAmountlabel.Text = total.ToString("N2");
            TotalAmountDuelabel.Text = totalAmountDue.ToString("N2");
            SalesChargelabel.Text = total_SalesCharge.ToString("N2");


        }



        /// <summary>
        /// Clears and hides the edit panel and puts the hidden id labels back to "0". It sets
        /// prepared-by to the session user, ticks Post, and picks the currency of the first company
        /// record. The detail grid gets an empty list and the pending deletions are dropped.
        /// </summary>
        private void EndEditing()
        {
            ControlUtil.ClearConent(splitContainer1.Panel2);
            ControlUtil.HidePanel(splitContainer1);
            ControlUtil.DisableControlContent(splitContainer1.Panel2, false);

            // Reset total labels
            Idlabel.Text = "0";

            TotalAmountlabel.Text = "0";
            Vatlabel.Text = "0";
            TotalAmountDuelabel.Text = "0";
            ApprovedByIdlabel.Text = "0";
            CheckedByIdlabel.Text = "0";
            PreparedBytextBox.Text = Vellaza.Pelnonix.Utilities.SessionUtil.mUser.mUserFullName;
            PostcheckBox.Checked = true;
            CurrencyultraCombo.Value = Vellaza.Pelnonix.Bll.CompanyNamesManager.GetList().First().mCurrencyId;

            ItemsdataGridView.AutoGenerateColumns = false;
            ItemsdataGridView.DataSource = new SortableBindingList<SalesBillingStatementDetail>();
            ItemsdataGridView.Refresh();
            deleted_items = null;
        }

        /// <summary>
        /// Whatever this holds at save time is passed to the entity as its deleted detail
        /// collection. EndEditing sets it to null.
        /// </summary>
        private SalesBillingStatementDetailCollection deleted_items;
        private TextBox clickedTextBox;


    }
}
