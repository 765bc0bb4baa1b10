/*
 * Maintains supplier ("S") and customer ("C") payee records in a Windows Forms screen that a
 * plugin host can drive through ICRUD. Default_Load reads the user's permissions, fills the lookup
 * combos and loads the first page of payees into the grid. A double click loads the stored payee
 * into the editor and into mPayeeInformation. Save copies the controls back onto that same object,
 * validates it and saves it through PayeeInformationManager. After a successful save or delete,
 * EndEditing replaces the object with a new empty one and the current grid page is reloaded.
 */
using System;
using System.Data;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Bll;
using Vellaza.Pelnonix.ChartOfAccount;
using Vellaza.Pelnonix.PluginInterface;
using Vellaza.Pelnonix.Utilities;

namespace Vellaza.Pelnonix.PayeeInformation
{
    /// <summary>
    /// Suppliers ("S") and customers ("C"): the list on the left, the payee with its accounts on the right.
    /// </summary>
    public partial class Default : Form, ICRUD
    {
        /// <summary>
        /// The payee in the editor; a new one after New or Save, the stored one after a double click.
        /// </summary>
        private BusinessEntities.PayeeInformation mPayeeInformation = new BusinessEntities.PayeeInformation();

        /// <summary>
        /// Paging state shared by the pager handlers and LoadPayeeInformation. mintCurrentPage is
        /// zero-based, and a page size of 0 stands for the "ALL" choice.
        /// </summary>
        private int mintTotalRecords = 0;
        private int mintPageSize = 0;
        private int mintPageCount = 0;
        private int mintCurrentPage = 0;

        /// <summary>
        /// Filled by reference in Default_Load. The insert, update, delete and print flags decide
        /// whether the actions below run or show a refusal message.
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

        #region Plugin
        public IPluginHost PluginHost { get; set; }
        public IPlugin Plugin { get; set; }
        #endregion

        #region Methods
        private void LoadPayeeInformation()
        {
            // The label is one-based, so page index 1 of 3 reads "2 / 3".
            pagingControl1._LabelPage = (mintCurrentPage + 1).ToString() + " / " + mintPageCount.ToString();

            // The criteria are empty, so the list is unfiltered. The skip is page index times page
            // size, so page index 2 with a page size of 20 skips 40 rows and takes 20.
            PayeeInformationCollection col = PayeeInformationManager.GetList(new PayeeInformationCriteria(), string.Empty, mintCurrentPage * mintPageSize, mintPageSize);
            ultraGrid1.SetDataBinding(col, null, true);
            ultraGrid1.Refresh();
        }

        /// <summary>
        /// Returns the saved id, or 0 when validation fails or a concurrency conflict is reported.
        /// Other exceptions from the save are not caught here. On success the grid stays on the
        /// current page.
        /// </summary>
        private int SavePayeeInformation()
        {
            // The controls are copied first so Validate sees the edited values, not the ones
            // loaded.
            LoadPayeeInformationFromControls(mPayeeInformation);

            if (!mPayeeInformation.Validate())
            {
                MessageUtil.Message("Record not saved");
                return 0;
            }
            try
            {
                int id = PayeeInformationManager.Save(mPayeeInformation);
                EndEditing();
                LoadPayeeInformation();
                return id;
            }
            catch (DBConcurrencyException ex)
            {
                MessageBox.Show(ex.Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return 0;
            }
        }

        /// <summary>
        /// Id and code are not read from the controls, so they stay as held on the object passed
        /// in. Only supplier is tested, so any other state becomes "C"; SaveRecords makes sure one
        /// of the two is checked.
        /// </summary>
        private void LoadPayeeInformationFromControls(BusinessEntities.PayeeInformation myPayeeInformation)
        {
            myPayeeInformation.mPayeeType = SupplierradioButton.Checked ? "S" : "C";
            myPayeeInformation.mName = NametextBox.Text;
            myPayeeInformation.mIsIndividual = IsIndividualcheckBox.Checked;
            myPayeeInformation.mLastname = LastnametextBox.Text;
            myPayeeInformation.mFirstname = FirstnametextBox.Text;
            myPayeeInformation.mMiddlename = MiddlenametextBox.Text;
            myPayeeInformation.mPayableTo = PayableTotextBox.Text;
            myPayeeInformation.mAddress1 = Address1textBox.Text;
            myPayeeInformation.mAddress2 = Address2textBox.Text;
            myPayeeInformation.mContactNo = ContactNotextBox.Text;
            myPayeeInformation.mFaxNo = FaxNotextBox.Text;
            myPayeeInformation.mTinNo = TinNotextBox.Text;
            // Empty text becomes 0. Other text goes to int.Parse, which throws on text it can't
            // parse, for example "1.5".
            myPayeeInformation.mTerms = TermstextBox.Text == string.Empty ? 0 : int.Parse(TermstextBox.Text);
            // A combo with no selection gives 0. A selection is cast straight to int, so the combo
            // values must be boxed ints.
            myPayeeInformation.mPaymentTypeId = PaymentTypeultraCombo.Value == null ? 0 : (int)PaymentTypeultraCombo.Value;
            myPayeeInformation.mBankBranchId = BankBranchultraCombo.Value == null ? 0 : (int)BankBranchultraCombo.Value;
            myPayeeInformation.mCoaId = CoaIdultraCombo.Value == null ? 0 : (int)CoaIdultraCombo.Value;
            myPayeeInformation.mTaxCoaId = TaxCoaIdultraCombo.Value == null ? 0 : (int)TaxCoaIdultraCombo.Value;
            myPayeeInformation.mTaxRate = TaxRatetextBox.Text == string.Empty ? 0 : double.Parse(TaxRatetextBox.Text);
            myPayeeInformation.mAtcCodeId = AtcCodeultraCombo.Value == null ? 0 : (int)AtcCodeultraCombo.Value;
            myPayeeInformation.mVatable = VatablecheckBox.Checked;
            myPayeeInformation.mVatableCoaId = VatableAccountIdultraCombo.Value == null ? 0 : (int)VatableAccountIdultraCombo.Value;
            myPayeeInformation.mActive = ActivecheckBox.Checked;
            myPayeeInformation.mPost = PostcheckBox.Checked;
            // The current session user is stamped on every save.
            myPayeeInformation.mUserFullName = SessionUtil.user_full_name;
        }

        /// <summary>
        /// The reverse of LoadPayeeInformationFromControls: an id of 0 is shown as no selection.
        /// Replacing mPayeeInformation makes a later save act on this loaded object. A payee type
        /// other than "S" or "C" leaves both radio buttons unchecked, and SaveRecords then refuses
        /// to save.
        /// </summary>
        private void LoadFormControlsFromPayeeInformation(BusinessEntities.PayeeInformation myPayeeInformation)
        {
            mPayeeInformation = myPayeeInformation;
            Idlabel.Text = myPayeeInformation.mId.ToString();
            CodetextBox.Text = myPayeeInformation.mCode;
            SupplierradioButton.Checked = myPayeeInformation.mPayeeType == "S";
            CustomerradioButton.Checked = myPayeeInformation.mPayeeType == "C";
            NametextBox.Text = myPayeeInformation.mName;
            IsIndividualcheckBox.Checked = myPayeeInformation.mIsIndividual;
            LastnametextBox.Text = myPayeeInformation.mLastname;
            FirstnametextBox.Text = myPayeeInformation.mFirstname;
            MiddlenametextBox.Text = myPayeeInformation.mMiddlename;
            PayableTotextBox.Text = myPayeeInformation.mPayableTo;
            Address1textBox.Text = myPayeeInformation.mAddress1;
            Address2textBox.Text = myPayeeInformation.mAddress2;
            ContactNotextBox.Text = myPayeeInformation.mContactNo;
            FaxNotextBox.Text = myPayeeInformation.mFaxNo;
            TinNotextBox.Text = myPayeeInformation.mTinNo;
            TermstextBox.Text = myPayeeInformation.mTerms.ToString();
            PaymentTypeultraCombo.Value = myPayeeInformation.mPaymentTypeId == 0 ? null : (object)myPayeeInformation.mPaymentTypeId;
            BankBranchultraCombo.Value = myPayeeInformation.mBankBranchId == 0 ? null : (object)myPayeeInformation.mBankBranchId;
            CoaIdultraCombo.Value = myPayeeInformation.mCoaId == 0 ? null : (object)myPayeeInformation.mCoaId;
            TaxCoaIdultraCombo.Value = myPayeeInformation.mTaxCoaId == 0 ? null : (object)myPayeeInformation.mTaxCoaId;
            TaxRatetextBox.Text = myPayeeInformation.mTaxRate.ToString();
            AtcCodeultraCombo.Value = myPayeeInformation.mAtcCodeId == 0 ? null : (object)myPayeeInformation.mAtcCodeId;
            VatablecheckBox.Checked = myPayeeInformation.mVatable;
            VatableAccountIdultraCombo.Value = myPayeeInformation.mVatableCoaId == 0 ? null : (object)myPayeeInformation.mVatableCoaId;
            ActivecheckBox.Checked = myPayeeInformation.mActive;
            PostcheckBox.Checked = myPayeeInformation.mPost;
        }

        private void EndEditing()
        {
            // Idlabel "0" marks a new record for leftArrow1__ExpandPanel. The new object means the
            // next save does not reuse the previous record.
            ControlUtil.ClearConent(this.splitContainer1.Panel2);
            ControlUtil.HidePanel2(this.splitContainer1);
            Idlabel.Text = "0";
            mPayeeInformation = new BusinessEntities.PayeeInformation();
        }

        /// <summary>
        /// Picks an account with the chart-of-account search; closing it without a choice keeps the account shown.
        /// </summary>
        private void SearchAccount(UltraCombo myUltraCombo)
        {
            using (SearchChartOfAccount mySearchChartOfAccount = new SearchChartOfAccount())
            {
                mySearchChartOfAccount.ShowDialog();
                // Closing the dialog without picking an account leaves it null.
                if (mySearchChartOfAccount.mChartOfAccount == null) return;
                // The account's mId is used as the combo value, which matches the chart-of-account
                // lists filled in Default_Load.
                myUltraCombo.Value = mySearchChartOfAccount.mChartOfAccount.mId;
            }
        }
        #endregion

        #region ICRUD Members
        public void NewRecord()
        {
            if (!allow_insert)
            {
                MessageBox.Show(MessageUtil.add_exemption, SessionUtil.business_name + " - Payee Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                // Clearing first means a record left open in the editor is dropped, not saved. A
                // new payee then starts with Active checked.
                EndEditing();
                ActivecheckBox.Checked = true;
                ControlUtil.ExpandPanel2(splitContainer1);
                NametextBox.Focus();
            }
        }

        /// <summary>
        /// Returns 0 when a required choice or the name is missing. In that case the message is
        /// shown and SavePayeeInformation is not called.
        /// </summary>
        public int SaveRecords()
        {
            if (!SupplierradioButton.Checked && !CustomerradioButton.Checked)
            {
                MessageUtil.Message("Select payee type.");
                return 0;
            }
            if (NametextBox.Text == string.Empty)
            {
                MessageUtil.Message("Enter name.");
                return 0;
            }
            return SavePayeeInformation();
        }

        public void CancelTransaction()
        {
            // The editor is cleared only when the user answers yes. Otherwise the edits stay in
            // place.
            if (MessageUtil.MessageQuestion("Cancel transaction?")) EndEditing();
        }

        public void DeleteRecords()
        {
            if (!allow_delete)
            {
                MessageBox.Show(MessageUtil.delete_exemption, SessionUtil.business_name + " - Payee Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else if (ultraGrid1.ActiveRow != null)
            {
                if (MessageUtil.MessageQuestion("Are you sure you want to delete this record?"))
                {
                    // The record is fetched again by the active row's mId cell, so the full stored
                    // payee is passed to Delete, stamped with the current user.
                    BusinessEntities.PayeeInformation myPayeeInformation = PayeeInformationManager.GetItem((int)ultraGrid1.ActiveRow.Cells["mId"].Value);
                    myPayeeInformation.mUserFullName = SessionUtil.user_full_name;
                    PayeeInformationManager.Delete(myPayeeInformation);
                    // The editor is cleared after any delete, even if it held a different payee.
                    EndEditing();
                    LoadPayeeInformation();
                }
            }
        }

        public void PrintRecords()
        {
            if (!allow_print)
            {
                MessageBox.Show(MessageUtil.print_exemption, SessionUtil.business_name + " - Payee Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        #endregion

        #region Events
        private void Default_Load(object sender, EventArgs e)
        {
            // The permission flags must be set before any handler checks them.
            SessionUtil.UserValidate(ref allow_select, ref allow_insert, ref allow_update, ref allow_delete, ref allow_print, ref allow_approved, ref allow_checked, ref allow_noted, ref allow_prepared, ref allow_received, Convert.ToInt32(Modules.PayeeInformation));

            // The editor starts hidden. It opens through New, a double click or the expand arrow.
            this.splitContainer1.Panel2Collapsed = true;
            this.splitContainer1.SplitterWidth = 1;
            this.splitContainer1.BackColor = ThemeUtil.back_color;
            ControlUtil.TextBoxEnterLeaveEventHandler(this.splitContainer1.Panel2);

            // The combos are filled here, before any record is loaded, so the id values set later
            // in LoadFormControlsFromPayeeInformation have lists to match.
            UltraComboUtil.PaymentType(PaymentTypeultraCombo);
            UltraComboUtil.BankBranch(BankBranchultraCombo);
            UltraComboUtil.ChartOfAccount(CoaIdultraCombo);
            UltraComboUtil.ChartOfAccount(TaxCoaIdultraCombo);
            UltraComboUtil.ChartOfAccount(VatableAccountIdultraCombo);
            UltraComboUtil.AtcCode(AtcCodeultraCombo);

            pagingControl1__FillGrid(this, e);
        }

        private void pagingControl1__FillGrid(object sender, EventArgs e)
        {
            // "ALL" becomes 0. Any other value goes to int.Parse.
            mintPageSize = pagingControl1._PageSize == "ALL" ? 0 : int.Parse(pagingControl1._PageSize);
            // The total uses the same empty criteria as the list.
            mintTotalRecords = PayeeInformationManager.SelectCountForGetList(new PayeeInformationCriteria());

            if (mintPageSize != 0)
            {
                // Ceiling division: 45 records with a page size of 20 gives 45 / 20 = 2, and the
                // remainder 5 adds one page, so 3 pages. With 0 records the count is 0 and the
                // label shows "1 / 0".
                mintPageCount = mintTotalRecords / mintPageSize;
                if (mintTotalRecords % mintPageSize > 0) mintPageCount++;
            }
            else
                mintPageCount = 1;

            // Back to the first page, because the page count may have shrunk.
            mintCurrentPage = 0;
            LoadPayeeInformation();
        }

        private void pagingControl1__FirstRecord(object sender, EventArgs e)
        {
            mintCurrentPage = 0;
            LoadPayeeInformation();
        }

        private void pagingControl1__PreviousRecord(object sender, EventArgs e)
        {
            mintCurrentPage = mintCurrentPage - 1;
            // Clamped so Previous on the first page stays at 0.
            if (mintCurrentPage < 0) mintCurrentPage = 0;
            LoadPayeeInformation();
        }

        private void pagingControl1__NextRecord(object sender, EventArgs e)
        {
            mintCurrentPage = mintCurrentPage + 1;
            // Clamped to the last page. Math.Max keeps the index at 0 when there are no pages.
            if (mintCurrentPage > mintPageCount - 1) mintCurrentPage = Math.Max(mintPageCount - 1, 0);
            LoadPayeeInformation();
        }

        private void pagingControl1__LastRecord(object sender, EventArgs e)
        {
            mintCurrentPage = Math.Max(mintPageCount - 1, 0);
            LoadPayeeInformation();
        }

        private void leftArrow1__ExpandPanel(object sender, EventArgs e)
        {
            // An Idlabel of "0" means a new record, which needs insert permission. Any other id
            // means an edit, which needs update permission.
            if (Idlabel.Text == "0" && allow_insert)
                ControlUtil.ExpandPanel2(splitContainer1);
            else if (Idlabel.Text != "0" && allow_update)
                ControlUtil.ExpandPanel2(splitContainer1);
        }

        private void rightArrow1__HidePanel(object sender, EventArgs e)
        {
            ControlUtil.HidePanel2(splitContainer1);
        }

        private void icrudButton1__SaveRecord(object sender, EventArgs e)
        {
            SaveRecords();
        }

        private void icrudButton1__CancelTransaction(object sender, EventArgs e)
        {
            CancelTransaction();
        }

        private void ultraGrid1_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            ThemeUtil.UltraGridThemeColor(sender, e);
            // Clicking selects whole rows, and cells can't be edited in place.
            e.Layout.Override.CellClickAction = CellClickAction.RowSelect;
            e.Layout.Override.AllowUpdate = DefaultableBoolean.False;
        }

        private void ultraGrid1_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            // A row index of -1 is ignored, so only data rows open the editor.
            if (e.Row.Index == -1) return;

            if (!allow_update)
            {
                MessageBox.Show(MessageUtil.edit_exemption, SessionUtil.business_name + " - Payee Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                // The payee is read fresh from the store by the row's mId, not taken from the
                // bound grid row.
                LoadFormControlsFromPayeeInformation(PayeeInformationManager.GetItem((int)e.Row.Cells["mId"].Value));
                ControlUtil.ExpandPanel2(splitContainer1);
                NametextBox.Focus();
            }
        }

        private void ultraGrid1_BeforeRowsDeleted(object sender, BeforeRowsDeletedEventArgs e)
        {
            // A delete in the grid goes through the permission check and confirmation in
            // DeleteRecords. Cancelling stops the grid from removing rows itself, and the list is
            // reloaded after a real delete.
            DeleteRecords();
            e.Cancel = true;
        }

        private void TermstextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Input filtering for the terms box, which is parsed with int.Parse on save.
            ControlUtil.TextBoxNumericInt_KeyPress(sender, e);
        }

        private void TaxRatetextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Input filtering for the tax rate box, which is parsed with double.Parse on save.
            ControlUtil.TextBoxNumericDecimal_KeyPress(sender, e);
        }

        private void CoaIdlinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SearchAccount(CoaIdultraCombo);
        }

        private void TaxCoaIdlinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SearchAccount(TaxCoaIdultraCombo);
        }

        private void VatableAccountIdlinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SearchAccount(VatableAccountIdultraCombo);
        }
        #endregion
    }
}
