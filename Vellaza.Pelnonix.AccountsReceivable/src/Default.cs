/*
 * Drives a Windows Forms screen for accounts receivable records: a paged list grid on the left and
 * an editing panel on the right that opens for new or existing records. Paging handlers set the
 * page fields and call LoadAccountsReceivable, while double-clicking a row loads the record into
 * the panel through LoadFormControlsFromAccountsReceivable. That method fills two detail grids:
 * ultraGrid2 holds product lines and ultraGrid3 holds accounting entries. SaveRecords runs its
 * checks in order and stops at the first failure with a message and a return of 0. EndEditing
 * resets the panel and grids. Default_Load must run first, because it sets the allow_* permission
 * flags that the CRUD methods read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using Vellaza.Pelnonix.PluginInterface;
using Vellaza.Pelnonix.Utilities;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Bll;
using Infragistics.Win.UltraWinGrid;
using System.Xml.Serialization;

namespace Vellaza.Pelnonix.AccountsReceivable
{
    public partial class Default : Form, ICRUD
    {
        /// <summary>
        /// Copies a loaded record into the panel, then rebinds both detail grids from the database
        /// by the record's id. The tab control is disabled when mCrvTrxNo is not empty, so a record
        /// that already has that number opens read-only.
        /// </summary>
        private void LoadFormControlsFromAccountsReceivable(BusinessEntities.AccountsReceivable myAccountsReceivable)
        {
            // UI
            Idlabel.Text = myAccountsReceivable.mId.ToString();
            CompanyultraCombo.Value = myAccountsReceivable.mCompanyNamesId;
            BranchultraCombo.Value = myAccountsReceivable.mBranchId;
            SupplierultraCombo.Value = myAccountsReceivable.mPayeeInformation;
            DateCreateddateTimePicker.Value = myAccountsReceivable.mDateCreated;
            DeliverydateTimePicker.Value = myAccountsReceivable.mDeliveryDate;
            DueDatedateTimePicker.Value = myAccountsReceivable.mDueDate;
            DrNotextBox.Text = myAccountsReceivable.mDrNo;
            SiNotextBox.Text= myAccountsReceivable.mSiNo;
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
            TransactionBookultraCombo.Value = myAccountsReceivable.mTransactionBookId;
            SetOptionSalesType (myAccountsReceivable.mSalesType);
            PostedByultraCombo.Value = myAccountsReceivable.mPostedBy;
            // Uses Text rather than Value, so a designation string not in the combo's list is
            // still shown.
            this.PostedByDesignationultraCombo.Text = myAccountsReceivable.mPostedByDesignation;
            // Stores the record's concurrency id in form state rather than in a control.
            concurrency_id = myAccountsReceivable.mConcurrencyId;
            // GetOptionType returns the current list filter as a string; the status label shows
            // that filter.
            RecordStatuslabel.Text = GetOptionType();
            // Product lines load before accounting entries, and the accounting loader ends with
            // ComputeTotal, so totals are computed only after ultraGrid3 holds this record's rows.
            LoadFormControlsFromAccountsReceivableProductDetails(myAccountsReceivable);
            LoadFormControlsFromAccountsReceivableDetails(myAccountsReceivable);
            // Any non-empty mCrvTrxNo locks the tabs; an empty one leaves them editable.
            ultraTabControl1.Enabled = myAccountsReceivable.mCrvTrxNo != string.Empty ? false : true;
        }

        /// <summary>
        /// Binds ultraGrid2 to the product lines fetched with a criteria object whose only set
        /// field is the parent id.
        /// </summary>
        private void LoadFormControlsFromAccountsReceivableProductDetails(BusinessEntities.AccountsReceivable myAccountsReceivable)
        {
            AccountsReceivableProductDetailsCriteria myAccountsReceivableProductDetailsCriteria = new AccountsReceivableProductDetailsCriteria();
            myAccountsReceivableProductDetailsCriteria.mAccountsReceivableId = myAccountsReceivable.mId;
            // SaveRecords and AddProductDetails cast ultraGrid2.DataSource back to
            // AccountsReceivableProductDetailsCollection, so this grid must always be bound to
            // that type.
            ultraGrid2.SetDataBinding(AccountsReceivableProductDetailsManager.GetList(myAccountsReceivableProductDetailsCriteria), null, true);
            ultraGrid2.Refresh();
        }

        /// <summary>
        /// Binds ultraGrid3 to the accounting entries of the parent record.
        /// </summary>
        private void LoadFormControlsFromAccountsReceivableDetails(BusinessEntities.AccountsReceivable myAccountsReceivable)
        {
            AccountsReceivableDetailsCriteria myAccountsReceivableDetailsCriteria = new AccountsReceivableDetailsCriteria();
            myAccountsReceivableDetailsCriteria.mAccountsReceivableId = myAccountsReceivable.mId;
            // SaveRecords casts ultraGrid3.DataSource to AccountsReceivableDetailsCollection, so
            // this binding type must stay the same.
            ultraGrid3.SetDataBinding(AccountsReceivableDetailsManager.GetList(myAccountsReceivableDetailsCriteria), null, true);
            ultraGrid3.Refresh();
            // Recalculated right after the rebind, so the total labels match the entries just
            // loaded.
            ComputeTotal();
        }

        /// <summary>
        /// Returns the panel to a blank new-record state. It is used both by NewRecord and by a
        /// confirmed cancel.
        /// </summary>
        private void EndEditing()
        {
            ControlUtil.ClearConent(this.splitContainer1.Panel2);
            ControlUtil.HidePanel2(this.splitContainer1);
            // An Id of "0" marks a new record; leftArrow1__ExpandPanel reads it to decide between
            // insert and update permission.
            Idlabel.Text = "0";
            // Re-enables the tabs, which a loaded record with a voucher number or a posted status
            // may have disabled.
            this.ultraTabControl1.Enabled = true;
            
            // Binds empty collections instead of clearing the DataSource, so later casts in
            // SaveRecords and AddProductDetails still find the expected collection types.
            ultraGrid2.SetDataBinding(new AccountsReceivableProductDetailsCollection(), null, true);
            ultraGrid2.Refresh();

            ultraGrid3.SetDataBinding(new AccountsReceivableDetailsCollection(), null, true);
            ultraGrid3.Refresh();
            // Recalculates totals over the now-empty entries, so the total labels hold values for
            // an empty grid rather than the previous record's figures.
            ComputeTotal();

            LoadDefaultModuleSettings("AR");
            // The signatories panel is shown only for existing records and hidden again for new
            // ones.
            Signatoriespanel.Visible = false;

            RecordStatuslabel.Text = "";
        }

        /// <summary>
        /// Recomputes the page count from the total record count and jumps to the first page. A
        /// page size of "ALL" becomes 0, which means a single page holding everything.
        /// </summary>
        private void pagingControl1__FillGrid(object sender, EventArgs e)
        {
            mintPageSize = pagingControl1._PageSize == "ALL" ? 0 : int.Parse(pagingControl1._PageSize);
            AccountsReceivableCriteria myAccountsReceivableCriteria = new AccountsReceivableCriteria();
            // The count uses a fresh, empty criteria object, so it counts without any filter set.
            mintTotalRecords = AccountsReceivableManager.SelectCountForGetList(myAccountsReceivableCriteria);
            if (mintPageSize != 0)
            {
                // Rounds up: for example, 45 records at 20 per page gives 45 / 20 = 2, remainder
                // 5, so 3 pages.
                mintPageCount = mintTotalRecords / mintPageSize;
                if (mintTotalRecords % mintPageSize > 0) mintPageCount++;
            }
            else
                mintPageCount = 1;
            // Pages are zero-based, so 0 is the first page and mintPageCount - 1 is the last.
            mintCurrentPage = 0;
            LoadAccountsReceivable();
        }
        
        private void pagingControl1__FirstRecord(object sender, EventArgs e)
        {
            mintCurrentPage = 0;
            LoadAccountsReceivable();
        }
        /// <summary>
        /// Steps back one page, clamping at page 0. For example, page 3 of 5 goes to 2, and page 0
        /// stays at 0 because -1 is below 1.
        /// </summary>
        private void pagingControl1__PreviousRecord(object sender, EventArgs e)
        {
            // If the current page has reached the page count, it is first pulled back to the last
            // valid index before the decrement.
            if (mintCurrentPage == mintPageCount) mintCurrentPage = mintPageCount - 1;
            mintCurrentPage--;
            if (mintCurrentPage < 1) mintCurrentPage = 0;
            LoadAccountsReceivable();
        }
        /// <summary>
        /// Steps forward and clamps at the last page. For example, with 3 pages, page 2 stays at 2.
        /// </summary>
        private void pagingControl1__NextRecord(object sender, EventArgs e)
        {
            mintCurrentPage++;
            if (mintCurrentPage > mintPageCount - 1) mintCurrentPage = mintPageCount - 1;
            LoadAccountsReceivable();
        }
        /// <summary>
        /// Jumps straight to the last zero-based page.
        /// </summary>
        private void pagingControl1__LastRecord(object sender, EventArgs e)
        {
            mintCurrentPage = mintPageCount - 1;
            LoadAccountsReceivable();
        }

        #region ICRUD Members

        /// <summary>
        /// Opens a blank panel for a new record when the user has insert permission. Otherwise it
        /// only shows a warning.
        /// </summary>
        public void NewRecord()
        {
            if (allow_insert == false)
            {
                MessageBox.Show(MessageUtil.add_exemption, SessionUtil.business_name + " - AccountsReceivable", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                EndEditing();
                ControlUtil.ExpandPanel2(this.splitContainer1);
            }
        }

        /// <summary>
        /// Checks the form in a fixed order and returns 0 at the first failure, after showing a
        /// message. Only when every check passes does it return what SaveAccountsReceivable
        /// returns.
        /// </summary>
        public int SaveRecords()
        {
            // Requires at least one AR prefix series whose mState and mDocType are both true
            // before anything else is checked.
            if (BIRPrefixNoManager.GetList().Where(x => x.mModulePrefix == "AR" && x.mState == true && x.mDocType == true).Count() == 0)
            {
                MessageUtil.Message("Set first the series of AR in BIR Prefix No Module. Thank you");
                return 0;
            }

            // Any close entry returned for the created date blocks the save.
            if (TransactionCloseManager.GetListCheck(DateCreateddateTimePicker.Value.Date).Count > 0)
            {
                MessageUtil.Message("Transaction already close. Thank you");
                return 0;
                
            }
            
            if (CompanyultraCombo.Value == null)
            {
                MessageUtil.Message("Please select company");
                return 0;
            }
            else if (BranchultraCombo.Value == null)
            {
                MessageUtil.Message("Please select branch");
                return 0;
            }
            else if(RemarkstextBox.Text == null)
            {
                MessageUtil.Message("Input details");
                return 0;
            }
            else if (SupplierultraCombo.Value == null)
            {
                MessageUtil.Message("Please select customer");
                return 0;
            }
            else if (!DeliverydateTimePicker.Checked)
            {
                MessageUtil.Message("Please select sales date");
                return 0;
            }
            else if (!DueDatedateTimePicker.Checked)
            {
                MessageUtil.Message("Please select due date");
                return 0;
            }
            else if (ultraGrid2.Rows.Count == 0 && ultraGrid3.Rows.Count == 0)
            {
                MessageUtil.Message("Please input details or accounting entry");
                return 0;
            }
            else if (TransactionBookultraCombo.Value == null)
            {
                MessageUtil.Message("Select book set");
                return 0;
            }

            // The cast expects the customer combo to hold a boxed int; the null check above
            // ensures a value is there.
            PayeeInformation myPayeeInformation = PayeeInformationManager.GetItem((int)SupplierultraCombo.Value);
            // Only vatable customers need a vatable account. A combo text of "0" counts as no
            // selection, the same as a null value.
            if (myPayeeInformation.mVatable == true)
                if (VatableAccountIdultraCombo.Value == null || VatableAccountIdultraCombo.Text == "0")
                {
                    MessageUtil.Message("Please select account for vatable");
                    return 0;
                }

            #region Validate if amount is zero
            // When product lines exist, their mTotalAmount values must not sum to zero. For
            // example, two lines at 0 are refused.
            AccountsReceivableProductDetailsCollection myAccountsReceivableProductDetailsCollection;

            myAccountsReceivableProductDetailsCollection = (AccountsReceivableProductDetailsCollection)this.ultraGrid2.DataSource;
            if (ultraGrid2.Rows.Count > 0)
                if (myAccountsReceivableProductDetailsCollection.Sum(x => x.mTotalAmount) == 0)
                {
                    MessageUtil.Message("Please input total amount");
                    return 0;
                }

            
            

            // The total labels are parsed as doubles, so they must hold numeric text. This branch
            // refuses entries that exist only in ultraGrid3 while both debit and credit are zero.
            if (ultraGrid2.Rows.Count == 0 && ultraGrid3.Rows.Count > 0 && double.Parse(TotalDebitlabel.Text) == 0 && double.Parse(TotalCreditlabel.Text) == 0)
            {
                MessageUtil.Message("Please input accounting entries");
                return 0;
            }

            // Refuses unbalanced entries. For example, debit 1000 and credit 900 leave a
            // difference of 100, which blocks the save; debit and credit both 0 skip this check.
            if ((double.Parse(TotalDebitlabel.Text) != 0 || double.Parse(TotalCreditlabel.Text) != 0) && double.Parse(TotalDifflabel.Text) != 0 && ultraGrid3.Rows.Count>0)
            {
                MessageUtil.Message("Please review accounting entries");
                return 0;
            }
            #endregion

            #region Validate if it has AAR
            // At least one accounting entry must be flagged mIsReceivable. The cast works because
            // ultraGrid3 is always bound to this collection type.
            AccountsReceivableDetailsCollection myAccountsReceivableDetailsCollection;
            
            myAccountsReceivableDetailsCollection = (AccountsReceivableDetailsCollection)this.ultraGrid3.DataSource;
            if (myAccountsReceivableDetailsCollection.Where(x => x.mIsReceivable == true).Count() == 0)
            {
                MessageUtil.Message("Please select receivable accounts");
                return 0;
            }
            #endregion

            // A missing ATC code is allowed only after the user confirms the question.
            if (AtcCodeultraCombo.Value == null)
            {
                if (MessageUtil.MessageQuestion("Are you sure you want save without atc code?") == false) return 0;
            }

            return SaveAccountsReceivable();
        }

        /// <summary>
        /// Asks first; the panel is reset only on a yes answer.
        /// </summary>
        public void CancelTransaction()
        {
            if (MessageUtil.MessageQuestion("Cancel transaction?")) EndEditing();
        }

        /// <summary>
        /// Cancels the record instead of removing it. It sets the cancel fields, saves the record,
        /// logs the cancellation, and then reloads the list.
        /// </summary>
        public void DeleteRecords()
        {
            if (allow_delete == false)
            {
                MessageBox.Show(MessageUtil.delete_exemption, SessionUtil.business_name + " - AccountsReceivable", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                BusinessEntities.AccountsReceivable myAccountsReceivable=AccountsReceivableManager.GetItem(this._mAccountsReceivableId);
                // A non-empty mCancelledBy means the record was cancelled before.
                if (myAccountsReceivable.mCancelledBy != string.Empty)
                {
                    MessageUtil.Message("You are not allowed to cancel this record because it's already cancelled.");
                }
                else if (myAccountsReceivable.mCrvTrxNo != string.Empty)
                {
                    MessageUtil.Message("You are not allowed to cancel this record because the cash receipts voucher has already been processed.");
                }
                else
                {
                    if (MessageUtil.MessageQuestion("Are you sure you want to cancelled this " + myAccountsReceivable.mTrxNo))
                    {
                        // The remarks dialog must be confirmed; closing it any other way leaves
                        // the record unchanged.
                        Utilities.RemarksCancelled myRemarksCancelled = new Utilities.RemarksCancelled();
                        myRemarksCancelled.ShowDialog();
                        if (myRemarksCancelled.m_Confirm != true)
                            return;

                        // mCancelledBy receives the full name, while mUserFullName receives the
                        // login name, as the code assigns them.
                        myAccountsReceivable.mCancelledBy = SessionUtil.user_full_name;
                        myAccountsReceivable.mCancelledRemarks = myRemarksCancelled.mMessage;
                        myAccountsReceivable.mUserFullName = SessionUtil.user_name;
                        // The record is saved first and the cancellation log entry is written
                        // after it, both keyed by the same id.
                        AccountsReceivableManager.Save(myAccountsReceivable);
                        AccountsReceivableCancelledManager.SaveByIdEncodedBy(myAccountsReceivable.mId, SessionUtil.user_name);
                        LoadAccountsReceivable();
                    }
                }
            }
        }

        /// <summary>
        /// Opens the report dialog for the selected record id when the user has print permission.
        /// </summary>
        public void PrintRecords()
        {
            if (allow_print == false)
            {
                MessageBox.Show(MessageUtil.print_exemption, SessionUtil.business_name + " - AccountsReceivable", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                BusinessEntities.AccountsReceivable myAccountsReceivable = AccountsReceivableManager.GetItem(this._mAccountsReceivableId);
                
                ViewReportSummary myViewReportSummary = new ViewReportSummary();
                myViewReportSummary.m_AccountsReceivableId = this._mAccountsReceivableId;
                myViewReportSummary.ShowDialog();
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Applies the theme colours to the list grid, then sizes all columns to fit and wraps the
        /// header text.
        /// </summary>
        private void ultraGrid1_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
        {
            ThemeUtil.UltraGridThemeColor(sender, e);
            e.Layout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
            e.Layout.Override.WrapHeaderText = Infragistics.Win.DefaultableBoolean.True;
        }

        /// <summary>
        /// Opens the clicked record for editing after several checks in turn: update permission, a
        /// list filter other than "ALL", and a record that is not cancelled. Users who are neither
        /// admin nor superadmin must also pass a credentials dialog.
        /// </summary>
        private void ultraGrid1_DoubleClickRow(object sender, Infragistics.Win.UltraWinGrid.DoubleClickRowEventArgs e)
        {
            // An index of -1 is not a data row, so nothing opens.
            if (e.Row.Index == -1) return;

            if (allow_update == false)
            {
                MessageBox.Show(MessageUtil.edit_exemption, SessionUtil.business_name + " - AccountsReceivable", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                if (GetOptionType() == "ALL")
                {
                    MessageUtil.Message("Please select other option");
                }
                else
                {
                    // The record is fetched by _mAccountsReceivableId, not taken from the clicked
                    // row's data.
                    BusinessEntities.AccountsReceivable myAccountsReceivable = AccountsReceivableManager.GetItem(_mAccountsReceivableId);
                    if (myAccountsReceivable.mCancelledBy != string.Empty)
                    {
                        MessageUtil.Message("You are not allowed to edit this record because it's already cancelled.");
                    }
                    else
                    {
                        if (SessionUtil.mUser.mCheckIfAdmin == false && SessionUtil.mUser.mCheckIfSuperadmin == false)
                        {
                            Utilities.LoginCredentials myLoginCredentials = new Utilities.LoginCredentials();
                            myLoginCredentials.ShowDialog();
                            if (myLoginCredentials.m_Confirm != true)
                                return;
                        }

                        LoadFormControlsFromAccountsReceivable(myAccountsReceivable);
                        // Posted records open read-only. This runs after
                        // LoadFormControlsFromAccountsReceivable and keeps the lock that
                        // method set from the voucher number.
                        ultraTabControl1.Enabled = GetOptionType() == "POSTED" || myAccountsReceivable.mCrvTrxNo != string.Empty ? false : true;
                        // The signatories panel is shown only when an existing record is opened.
                        Signatoriespanel.Visible = true;
                        ControlUtil.ExpandPanel2(this.splitContainer1);
                    }
                }
            }
        }

        /// <summary>
        /// Always cancels the grid's own delete, so rows are never removed from the grid directly.
        /// When the user has delete permission, the soft cancel in DeleteRecords runs instead.
        /// </summary>
        private void ultraGrid1_BeforeRowsDeleted(object sender, BeforeRowsDeletedEventArgs e)
        {
            if (allow_delete == false)
                MessageBox.Show(MessageUtil.delete_exemption, SessionUtil.business_name + " - AccountsReceivable", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            else
                DeleteRecords();
            e.Cancel = true;
        }
        #endregion

        #region Plugin code


        public Vellaza.Pelnonix.PluginInterface.IPluginHost PluginHost { get; set; }

        public Vellaza.Pelnonix.PluginInterface.IPlugin Plugin { get; set; }

        #endregion

        #region Events
        /// <summary>
        /// Opens the panel only with the right permission: insert permission for a new record (Id
        /// "0") or update permission for a loaded one.
        /// </summary>
        private void leftArrow1__ExpandPanel(object sender, EventArgs e)
        {
            if (Idlabel.Text == "0")
            {
                if (allow_insert == true)
                { 
                    ControlUtil.ExpandPanel2(this.splitContainer1);
                }
            } 
            else
            {
                if (allow_update == true)
                { 
                    ControlUtil.ExpandPanel2(this.splitContainer1);
                }
            }
        }

        /// <summary>
        /// Collapses the editing panel without clearing its contents.
        /// </summary>
        private void rightArrow1__HidePanel(object sender, EventArgs e)
        {
            ControlUtil.HidePanel2(this.splitContainer1);
        }

        /// <summary>
        /// Loads permissions before anything else, wires the paging and arrow events, and runs the
        /// first list fill. It then fills the combos and stores shared lists in SessionUtil. When
        /// mICRUDToServer is set, it also opens a new or existing record directly.
        /// </summary>
        private void Default_Load(object sender, EventArgs e)
        {
            // Fills every allow_* flag by reference for the AccountsReceivable module; the checks
            // elsewhere read these flags.
            SessionUtil.UserValidate(ref allow_select, ref allow_insert, ref allow_update, ref allow_delete, ref allow_print,
                            ref allow_approved, ref allow_checked, ref allow_noted, ref allow_prepared, ref allow_received,
                            (int)SystemModuleModel.AccountsReceivable); 

            pagingControl1._FillGrid += new EventHandler(pagingControl1__FillGrid);
            pagingControl1._FirstRecord += new EventHandler(pagingControl1__FirstRecord);
            pagingControl1._PreviousRecord += new EventHandler(pagingControl1__PreviousRecord);
            pagingControl1._NextRecord += new EventHandler(pagingControl1__NextRecord);
            pagingControl1._LastRecord += new EventHandler(pagingControl1__LastRecord);
            // The handlers are attached before this first call, so the list is filled once during
            // load.
            pagingControl1__FillGrid(this, e);

            leftArrow1._ExpandPanel += new EventHandler(leftArrow1__ExpandPanel);
            rightArrow1._HidePanel += new EventHandler(rightArrow1__HidePanel);
            splitContainer1.Panel2Collapsed = true;
            splitContainer1.SplitterWidth = 1;
            splitContainer1.BackColor = ThemeUtil.back_color; 
            ControlUtil.TextBoxEnterLeaveEventHandler(this.splitContainer1.Panel2);

            UltraComboUtil.ChartOfAccount(CoaIdultraCombo);
            UltraComboUtil.ChartOfAccount(TaxCoaIdultraCombo);
            UltraComboUtil.ChartOfAccount(DiscountultraCombo);
            UltraComboUtil.ChartOfAccount(VatableAccountIdultraCombo);
            UltraComboUtil.AtcCode(AtcCodeultraCombo);
            UltraComboUtil.CompanyNames(CompanyultraCombo);
            UltraComboUtil.Branch(BranchultraCombo);
            UltraComboUtil.Customer(SupplierultraCombo);
            UltraComboUtil.TransactionBook(TransactionBookultraCombo,"AR");
            // Only chart-of-account entries whose mModuleType contains "AR" are stored in
            // SessionUtil.
            ChartOfAccountCollection myChartOfAccountCollectiontmp = new ChartOfAccountCollection(ChartOfAccountManager.GetList().Where(x => x.mModuleType.Contains("AR")).ToList());
            SessionUtil.mChartOfAccountCollection = myChartOfAccountCollectiontmp;

            // Only active payees of type "C" are stored as the customer list.
            PayeeInformationCollection myPayeeInformationCollection = new PayeeInformationCollection(PayeeInformationManager.GetList().Where(x => x.mPayeeType == "C" && x.mActive == true).ToList());
            SessionUtil.mPayeeInformationCollection = myPayeeInformationCollection;

            UltraComboUtil.CompanyNames(this.SearchCompanyNameultraCombo);
            // The search company combo starts on the entry with value 1.
            SearchCompanyNameultraCombo.Value = 1;

            // Year and month come from the server's clock rather than the local one, read with two
            // separate calls.
            YeartextBox.Text = UserManager.GetServerDateTime().Year.ToString();
            MonthcomboBox.Text=UserManager.GetServerDateTime().ToString("MMMM");
            UltraComboUtil.UserUserFullName(this.PostedByultraCombo);
            UltraComboUtil.UserDesignation(this.PostedByDesignationultraCombo);
            UltraComboUtil.Currency(this.CurrencyIdultraCombo);

            // With mICRUDToServer set, an id of 0 opens a blank record and any other id loads that
            // record.
            if (mICRUDToServer)
            {
                if (this.mAccountsReceivableId == 0)
                {
                    // Insert permission is forced on here, overriding what UserValidate set.
                    allow_insert = true;
                    NewRecord();
                }
                else
                {
                    LoadFormControlsFromAccountsReceivable(AccountsReceivableManager.GetItem(this.mAccountsReceivableId));
                    Signatoriespanel.Visible = true;
                    ControlUtil.ExpandPanel2(this.splitContainer1);
                }
            }
        }

        /// <summary>
        /// When mICRUDToServer is set, the form closes whether or not the cancel question was
        /// answered yes.
        /// </summary>
        private void icrudButton1__CancelTransaction(object sender, EventArgs e)
        {
            CancelTransaction();
            if (mICRUDToServer) Close();
        }

        /// <summary>
        /// The id is stored and the form closed whatever SaveRecords returned, so 0 reaches the
        /// caller when a check stops the save.
        /// </summary>
        private void icrudButton1__SaveRecord(object sender, EventArgs e)
        {
            int myId = SaveRecords();
            if (mICRUDToServer)
            {
                mAccountsReceivableId = myId;
                Close();
            }
        }
        #endregion

        #region Search Chart of Account

        /// <summary>
        /// Shows the account search dialog and writes the chosen account into the combo selected by
        /// id: 1 payee, 2 EWT, 3 discount, 4 vatable. A null result or any other id changes
        /// nothing.
        /// </summary>
        private void LoadChartOfAccount(int id)
        {
            ChartOfAccount.SearchChartOfAccount mySearchChartOfAccount = new ChartOfAccount.SearchChartOfAccount();
            mySearchChartOfAccount.ShowDialog();
            if (mySearchChartOfAccount.mChartOfAccount == null) return;

            switch (id)
            {
                case 1: 
                    CoaIdultraCombo.Value = mySearchChartOfAccount.mChartOfAccount.mId;
                    break;
                case 2:
                    TaxCoaIdultraCombo.Value = mySearchChartOfAccount.mChartOfAccount.mId;
                    // Choosing an EWT account also copies its mVatableRate into the tax rate box.
                    TaxRatetextBox.Text=mySearchChartOfAccount.mChartOfAccount.mVatableRate.ToString();
                    break;
                case 3: 
                    DiscountultraCombo.Value = mySearchChartOfAccount.mChartOfAccount.mId;
                    break;
                case 4:
                    VatableAccountIdultraCombo.Value = mySearchChartOfAccount.mChartOfAccount.mId;
                    break;
            }
        }
        /// <summary>
        /// The target combo is cleared before the search, so cancelling the dialog leaves it empty.
        /// The id comes from the link label's Tag.
        /// </summary>
        private void PayeeAccountlinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            CoaIdultraCombo.Value = null;
            CoaIdultraCombo.Text = string.Empty; 
            LoadChartOfAccount(int.Parse(PayeeAccountlinkLabel.Tag.ToString()));
        }
        /// <summary>
        /// Clears the EWT combo, then opens the search with the EWT link's Tag as the id.
        /// </summary>
        private void EwtAccountlinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            TaxCoaIdultraCombo.Value = null;
            TaxCoaIdultraCombo.Text = string.Empty; 
            LoadChartOfAccount(int.Parse(EwtAccountlinkLabel.Tag.ToString()));
        }
        #endregion

        #region Product List

        /// <summary>
        /// Appends one line for the product chosen in searchProductItemControl1 to the bound
        /// collection, or starts a new collection when the grid is empty, and then rebinds.
        /// </summary>
        private void AddProductDetails(AccountsReceivableProductDetails myAccountsReceivableProductDetails)
        {
            AccountsReceivableProductDetailsCollection myAccountsReceivableProductDetailsCollection = new AccountsReceivableProductDetailsCollection();
            // When rows exist, the bound collection instance itself gets the new line appended.
            if (ultraGrid2.Rows.Count > 0)
                myAccountsReceivableProductDetailsCollection = (AccountsReceivableProductDetailsCollection)this.ultraGrid2.DataSource;

            BusinessEntities.AccountsReceivableProductDetails myAccountsReceivableProductDetailsTmp = new BusinessEntities.AccountsReceivableProductDetails();
            myAccountsReceivableProductDetailsTmp.mId = 0;
            myAccountsReceivableProductDetailsTmp.mProductId = this.searchProductItemControl1.mProductItem.mId;
            myAccountsReceivableProductDetailsTmp.mProductIdName = this.searchProductItemControl1.mProductItem.mName;
            myAccountsReceivableProductDetailsTmp.mQuantity = 0;
            // The unit price starts from the product's mCost, while the quantity and all amounts
            // start at 0. SaveRecords refuses product lines whose total amounts sum to 0, so these
            // zeros must be filled in before a save succeeds.
            myAccountsReceivableProductDetailsTmp.mUnitPrice = searchProductItemControl1.mProductItem.mCost;
            myAccountsReceivableProductDetailsTmp.mAmount =0;
            myAccountsReceivableProductDetailsTmp.mDiscount =0;
            myAccountsReceivableProductDetailsTmp.mDiscountAmount = 0;
            myAccountsReceivableProductDetailsTmp.mTotalAmount = 0;
            myAccountsReceivableProductDetailsCollection.Add(myAccountsReceivableProductDetailsTmp);

            // Rebinding and refreshing ensure the grid shows the appended line.
            ultraGrid2.SetDataBinding(myAccountsReceivableProductDetailsCollection, null, true);
            ultraGrid2.Refresh();
        }
        #endregion
    }
}
