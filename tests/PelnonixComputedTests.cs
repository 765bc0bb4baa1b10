using System;
using System.Collections;
using System.Collections.Specialized;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using Infragistics.Win.UltraWinGrid;
using Vellaza.Pelnonix.Bll;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.PluginInterface;
using Vellaza.Pelnonix.Utilities;
using Xunit;
using ApForm = Vellaza.Pelnonix.AccountsPayable.Default;
using ApPlugin = Vellaza.Pelnonix.AccountsPayable.AccountsPayableCollection;
using ApOutstandingPlugin = Vellaza.Pelnonix.AccountsPayable.APOutstanding.APOutstanding;
using PayOpenAp = Vellaza.Pelnonix.AccountsPayable.SearchListOpen;
using ArFromSales = Vellaza.Pelnonix.AccountsReceivable.SearchListOpenReceiving;
using ArOutstandingPlugin = Vellaza.Pelnonix.AccountsReceivable.AROutstanding.AROutstanding;
using BookPlugin = Vellaza.Pelnonix.PaymentVoucher.CashDisbursement.CashDisbursement;

namespace Vellaza.Tests
{
    /// <summary>
    /// What the missing database computes for the Pelnonix vouchers, as the jobs reach it on the
    /// stand-in: currency rates, voucher numbers and prints, open and outstanding payables, paying
    /// them into a payment voucher, the cash disbursement book, receivables and the account lists.
    /// </summary>
    public class PelnonixComputedTests : FreshStore
    {
        /// <summary>
        /// Ids saved by Setup (and branch, also by the A.R test) that SaveVoucher and Pay read.
        /// xUnit makes a new instance for each test, so they start at zero every time.
        /// </summary>
        private int branch, supplier, expense, payable, cash, apBook, pvBook;

        /// <summary>
        /// Signs in before Initialize, so the session fields are already set when the plugin and
        /// its form run. The form is shown so that its controls get handles before a test sets
        /// them.
        /// </summary>
        private static Form Open(IPlugin plugin)
        {
            SignIn();
            plugin.Initialize();
            plugin.mForm.Show();
            return plugin.mForm;
        }

        private static void SignIn()
        {
            // Sets the static session fields for user 1, flagged as admin. Being static, they
            // outlive a test, and every opening sets them again.
            SessionUtil.user_id = 1;
            SessionUtil.user_name = "admin";
            SessionUtil.user_full_name = "System Administrator";
            SessionUtil.mUser = new User { mId = 1, mUserFullName = "System Administrator", mDesignation = "Accountant", mCheckIfAdmin = true };
        }

        private static T Find<T>(Control form, string name) where T : Control
        {
            // Searches the whole control tree (searchAllChildren is true) and takes the first
            // match. A missing name throws IndexOutOfRangeException and a control of another type
            // throws InvalidCastException.
            return (T)form.Controls.Find(name, true)[0];
        }

        private static void Handle(Form form, string handler)
        {
            // Calls a non-public instance event handler by name with the form as sender and empty
            // args, as if the event had fired. An exception in the handler comes back wrapped in
            // TargetInvocationException.
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });
        }

        private static int Currency(string code)
        {
            // Looks a currency's id up by its code among the currencies Solrenex lists. Single
            // throws if the code is missing or repeated.
            return Vellaza.Solrenex.Bll.CurrencyManager.GetList().Single(c => c.mCode == code).mId;
        }

        private static void Rate(DateTime date, int from, int to, decimal valueFrom, decimal valueTo)
        {
            // Saves an exchange rate in which valueFrom units of the from currency equal valueTo
            // units of the to currency. For example, 1 and 56.25 from USD to PHP.
            Vellaza.Solrenex.Bll.ExchangeRateManager.Save(new Vellaza.Solrenex.BusinessEntities.ExchangeRate { mDate = date, mCurrencyFromId = from, mCurrencyToId = to, mValueFrom = valueFrom, mValueTo = valueTo, mRemarks = "" });
        }

        /// <summary>A.P and P.V series, a supplier, accounts, an A.P book and a P.V book that debits the payable and credits cash.</summary>
        private void Setup()
        {
            // The A.P series starts at 1001 and pads to 6 digits, so the first voucher is
            // AP001001. The P.V series starts at 1 and pads to 4, giving PV0001.
            BIRPrefixNoManager.Save(new BIRPrefixNo { mModulePrefix = "AP", mDocType = true, mStartNumber = 1001, mEndNumber = 5000, mPadLeftValue = 6, mInstanceNumber = "", mState = true });
            BIRPrefixNoManager.Save(new BIRPrefixNo { mModulePrefix = "PV", mDocType = true, mStartNumber = 1, mEndNumber = 5000, mPadLeftValue = 4, mInstanceNumber = "", mState = true });
            branch = BranchManager.Save(new Branch { mName = "Makati", mRemarks = "" });
            supplier = PayeeInformationManager.Save(new PayeeInformation { mCode = "S1", mName = "Santos Trading", mPayeeType = "S", mActive = true, mTerms = 30, mTinNo = "123-456" });
            expense = ChartOfAccountManager.Save(new ChartOfAccount { mCode = "5010", mName = "Supplies", mModuleType = "AP" });
            payable = ChartOfAccountManager.Save(new ChartOfAccount { mCode = "2010", mName = "Accounts Payable", mModuleType = "AP PV" });
            cash = ChartOfAccountManager.Save(new ChartOfAccount { mCode = "1010", mName = "Cash on Hand", mModuleType = "PV" });
            apBook = TransactionBookManager.Save(new TransactionBook { mName = "Purchases", mModuleType = "AP", mRemarks = "" });
            pvBook = TransactionBookManager.Save(new TransactionBook { mName = "Disbursements", mModuleType = "PV", mRemarks = "" });
            // The P.V book's two lines, both taking the formula amount: the payable debited
            // (normal balance true) first, then cash credited. The cash line is flagged as the
            // check amount.
            TransactionBookDetailsManager.Save(new TransactionBookDetails { mTransactionBookId = pvBook, mChartOfAccountId = payable, mNormalBalance = true, mNoSequence = 1, mFormulaString = "amount", mRemarks = "" });
            TransactionBookDetailsManager.Save(new TransactionBookDetails { mTransactionBookId = pvBook, mChartOfAccountId = cash, mNormalBalance = false, mNoSequence = 2, mFormulaString = "amount", mCheckAmount = true, mRemarks = "" });
        }

        /// <summary>An A.P voucher entered on its form: supplies debited, the payable credited.</summary>
        private int SaveVoucher(ApForm form, double amount, DateTime due)
        {
            // NewRecord starts a blank record, so a second save in the same form does not build on
            // the first voucher.
            form.NewRecord();
            // Company 1 comes from the store's seed, since no test saves one.
            Find<UltraCombo>(form, "CompanyultraCombo").Value = 1;
            Find<UltraCombo>(form, "BranchultraCombo").Value = branch;
            Find<UltraCombo>(form, "SupplierultraCombo").Value = supplier;
            Find<DateTimePicker>(form, "DeliverydateTimePicker").Checked = true;
            // Checked makes the picker give a date rather than none. The due date decides whether
            // the outstanding list picks the voucher up.
            Find<DateTimePicker>(form, "DueDatedateTimePicker").Checked = true;
            Find<DateTimePicker>(form, "DueDatedateTimePicker").Value = due;
            Find<TextBox>(form, "RemarkstextBox").Text = "Office supplies";
            Find<UltraCombo>(form, "TransactionBookultraCombo").Value = apBook;
            UltraGrid entries = Find<UltraGrid>(form, "ultraGrid3");
            // The two entry lines are appended to the collection the grid is bound to, and the
            // grid is rebound. The amounts and the payable flag are then typed into the cells of
            // the DataGridView that the grid hosts, not set on the objects.
            var lines = (AccountsPayableDetailsCollection)entries.DataSource;
            lines.Add(new AccountsPayableDetails { mChartOfAccountId = expense, mChartOfAccountIdCode = "5010", mChartOfAccountIdName = "Supplies", mRemarks = "" });
            lines.Add(new AccountsPayableDetails { mChartOfAccountId = payable, mChartOfAccountIdCode = "2010", mChartOfAccountIdName = "Accounts Payable", mRemarks = "" });
            entries.SetDataBinding(lines, null, true);
            DataGridView view = (DataGridView)entries.Controls[0];
            // Maps a header text to its column index. First throws if no column carries that
            // header.
            Func<string, int> column = header => view.Columns.Cast<DataGridViewColumn>().First(c => c.HeaderText == header).Index;
            // Row 0 is the supplies debit and row 1 the payable credit. Row 1 is flagged as the
            // payable line, which Pay later links to.
            view[column("Debit"), 0].Value = amount;
            view[column("Credit"), 1].Value = amount;
            view[column("Payable"), 1].Value = true;
            int id = 0;
            // SaveRecords runs under Answering, so its message boxes are answered Yes. The id it
            // returns is captured through the closure.
            Answering(() => id = form.SaveRecords());
            return id;
        }

        /// <summary>A payment voucher for part of an A.P, linked to its payable line as Pay Open A.P links it.</summary>
        private int Pay(int ap, double amount, string pvNo = "")
        {
            // Read back only for its series number, which both payment lines put in their remarks.
            AccountsPayable voucher = AccountsPayableManager.GetItem(ap);
            // The A.P's one payable line. Single throws if the voucher has no payable line or more
            // than one.
            int line = AccountsPayableDetailsManager.GetList(new AccountsPayableDetailsCriteria { mAccountsPayableId = ap }).Single(l => l.mIsPayable).mId;
            // A payable debit of the amount and a cash line of its negative. The PaymentVoucherAP
            // row ties the payment to the A.P and its payable line, and the tests expect the open
            // amount to drop by exactly what such linked vouchers pay.
            return PaymentVoucherManager.Save(new PaymentVoucher
            {
                mCompanyNamesId = 1, mBranchId = branch, mTransactionDate = DateTime.Today, mPayeeInformation = supplier, mTransactionBookId = pvBook,
                mTrxNo = "", mOrNumber = "", mApNo = "", mInvoiceNo = "", mCheckNo = "", mRemarks = "", mPaySource = "", mCancelledBy = "", mCancelledRemarks = "", mValidateBy = "", mUserFullName = "admin",
                mPaymentVoucherDetailCollection = new PaymentVoucherDetailCollection
                {
                    new PaymentVoucherDetail { mChartOfAccountId = payable, mNormalBalance = true, mAmount = amount, mAmountPhp = amount, mRemarks = "Payment for : " + voucher.mTrxNo },
                    new PaymentVoucherDetail { mChartOfAccountId = cash, mAmount = -amount, mAmountPhp = -amount, mRemarks = "Payment for : " + voucher.mTrxNo },
                },
                mPaymentVoucherAPCollection = new PaymentVoucherAPCollection { new PaymentVoucherAP { mAccountsPayableId = ap, mAccountPayableDetailsId = line } },
            });
        }

        [Fact]
        public void PickingACurrencyOnTheApVoucherGivesItsPesoRate()
        {
            // One dollar to 56.25 pesos, dated today.
            Rate(DateTime.Today, Currency("USD"), Currency("PHP"), 1, 56.25m);
            using (var form = (ApForm)Open(new ApPlugin()))
            {
                form.NewRecord();
                Find<UltraCombo>(form, "CurrencyIdultraCombo").Value = Currency("USD");
                // Picking USD and leaving the combo runs its handler, which is expected to fill
                // the rate box with the stored 56.25.
                Handle(form, "CurrencyIdultraCombo_Leave");
                Assert.Equal("56.25", Find<TextBox>(form, "CurrencyRatetextBox").Text);
            }
        }

        [Fact]
        public void ApVoucherIsNumberedFromItsSeriesPrintsAndIsOutstanding()
        {
            // Two vouchers are saved: 1500 due today and 200 due in 40 days.
            Setup();
            using (var form = (ApForm)Open(new ApPlugin()))
            {
                int first = SaveVoucher(form, 1500, DateTime.Today);
                int second = SaveVoucher(form, 200, DateTime.Today.AddDays(40));
                // Numbers follow the A.P series in save order. 1001 and then 1002 are padded to
                // six digits after the AP prefix.
                Assert.Equal(new[] { "AP001001", "AP001002" }, new[] { first, second }.Select(id => AccountsPayableManager.GetItem(id).mTrxNo));

                // Selects the first voucher's row in the list by setting the current cell to its
                // first visible cell, so that PrintRecords prints that voucher.
                UltraGrid grid = Find<UltraGrid>(form, "ultraGrid1");
                int row = grid.Rows.ToList().FindIndex(r => ((AccountsPayable)r.ListObject).mId == first);
                DataGridView list = (DataGridView)grid.Controls[0];
                list.CurrentCell = list.Rows[row].Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                crptViewer viewer = null;
                object printNo = null;
                // The report viewer opens as a modal window. The report's private parameter table
                // is read for the print number before the viewer is closed.
                Answering(() => form.PrintRecords(), dialog =>
                {
                    viewer = (crptViewer)dialog;
                    printNo = ((OrderedDictionary)typeof(ReportDocument).GetField("parameters", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(viewer.rd_Rpt))["param_PrintNo"];
                    dialog.Close();
                });
                // The voucher's first print is numbered 1.
                Assert.Equal(1, printNo);
                // The viewer gets one row per entry line, with the payee name and account code
                // joined in. The expected rows are 1500 debited on supplies and 1500 credited on
                // the payable.
                Assert.Equal(new[] { "AP001001 Santos Trading 5010 1500/0", "AP001001 Santos Trading 2010 0/1500" },
                    viewer.m_Items.Cast<AccountsPayable>().Select(l => l.mTrxNo + " " + l.mPayeeInformationName + " " + l.mChartOfAccountIdCode + " " + l.mDebitAmount + "/" + l.mCreditAmount));
            }
            using (var outstanding = Open(new ApOutstandingPlugin()))
            {
                // due today, so listed; the second one falls due after the date asked for
                var rows = Find<UltraGrid>(outstanding, "ultraGrid1").Rows.Select(r => (AccountsPayable)r.ListObject).ToList();
                // The open amount is the full 1500, and the terms shown come from the payee's 30
                // days.
                Assert.Equal(new[] { "AP001001 Santos Trading 1500 30 days" }, rows.Select(r => r.mTrxNo + " " + r.mPayeeInformationName + " " + r.mAmount + " " + r.mPaymentTerms));
            }
        }

        [Fact]
        public void PayingAnOpenApMakesAPaymentVoucherThatTheCashDisbursementBookLists()
        {
            Setup();
            int ap;
            using (var form = (ApForm)Open(new ApPlugin()))
                ap = SaveVoucher(form, 1500, DateTime.Today);

            // The Pay Open A.P form is built directly rather than through a plugin. The session is
            // still the one Open set a few lines above.
            using (var pay = new PayOpenAp())
            {
                pay.Show();
                Find<UltraCombo>(pay, "CompanyultraCombo").Value = 1;
                Find<UltraCombo>(pay, "BranchultraCombo").Value = branch;
                // A payment type is saved on the spot and picked at once.
                Find<UltraCombo>(pay, "PaymentTypeultraCombo").Value = PaymentTypeManager.Save(new PaymentType { mName = "Cash", mRemarks = "" });
                Find<UltraCombo>(pay, "CurrencyIdultraCombo").Value = Currency("PHP");
                Find<UltraCombo>(pay, "SupplierultraCombo").Value = supplier;
                // Leaving the supplier combo fills ultraGrid1 with that supplier's open A.P
                // vouchers.
                Handle(pay, "SupplierultraCombo_Leave");
                Find<UltraCombo>(pay, "TransactionBookultraCombo").Value = pvBook;
                Find<TextBox>(pay, "RemarkstextBox").Text = "Payment of supplies";
                UltraGrid open = Find<UltraGrid>(pay, "ultraGrid1");
                // One open row is expected: the voucher with its full 1500 still to pay.
                Assert.Equal(new[] { "AP001001 1500" }, open.Rows.Select(r => r.Cells["mTrxNo"].Value + " " + r.Cells["mAmount"].Value));
                DataGridView view = (DataGridView)open.Controls[0];
                // Ticking Select on row 0 totals the P.V book's lines for that amount: 1500 debit,
                // 1500 credit and a 0.00 difference.
                view[view.Columns.Cast<DataGridViewColumn>().First(c => c.HeaderText == "Select").Index, 0].Value = true;
                Assert.Equal(new[] { "1,500.00", "1,500.00", "0.00" }, new[] { "TotalDebitlabel", "TotalCreditlabel", "TotalDifflabel" }.Select(n => Find<Label>(pay, n).Text));

                // btnAdd opens a confirmation window that is not a message box, so its
                // Confirmbutton is clicked. Any message boxes that follow are answered Yes.
                Answering(() => Handle(pay, "btnAdd_Click"), dialog => dialog.Controls.Find("Confirmbutton", true).OfType<Button>().Single().PerformClick());
            }

            // Exactly one payment voucher is expected, numbered first in the PV series.
            PaymentVoucher pv = PaymentVoucherManager.GetList().Single();
            Assert.Equal("PV0001", pv.mTrxNo);
            // Paid in full, so nothing is open for the supplier. Book 0 lists across every book,
            // as the partial-payment test also relies on.
            Assert.Empty(AccountsPayableManager.GetListOpen(supplier, 0));
            using (var book = Open(new BookPlugin()))
            {
                // Searching the book is expected to list the payment voucher's lines as
                // debit/credit pairs. The account codes and the payee's name are joined in, and
                // the remarks name the A.P that was paid.
                Handle(book, "Searchbutton_Click");
                var lines = Find<UltraGrid>(book, "ultraGrid1").Rows.Select(r => (CashDisbursementAndReceipt)r.ListObject).ToList();
                Assert.Equal(new[] { "PV0001 2010 1500/0 Payment for : AP001001", "PV0001 1010 0/1500 Payment for : AP001001" },
                    lines.Select(l => l.mTrxNo + " " + l.mChartOfAccountIdCode + " " + l.mDebitAmount + "/" + l.mCreditAmount + " " + l.mRemarks2));
                Assert.All(lines, l => Assert.Equal("Santos Trading", l.mPayeeInformationName));
            }
        }

        [Fact]
        public void ArFromSalesMakesAnArVoucherWithItsEntriesThatIsOutstanding()
        {
            // The A.R series starts at 1 and pads to 5 digits, giving AR00001.
            BIRPrefixNoManager.Save(new BIRPrefixNo { mModulePrefix = "AR", mDocType = true, mStartNumber = 1, mEndNumber = 9999, mPadLeftValue = 5, mInstanceNumber = "", mState = true });
            branch = BranchManager.Save(new Branch { mName = "Makati", mRemarks = "" });
            // The Pelnonix payee and the Solrenex customer share the code C1. The payee's 15-day
            // terms show up on the outstanding list.
            int payee = PayeeInformationManager.Save(new PayeeInformation { mCode = "C1", mName = "Acme Trading", mPayeeType = "C", mActive = true, mRemarks = "", mTerms = 15 });
            // The customer save confirms with a message box, so it runs under ClosingDialogs.
            int customer = ClosingDialogs(() => Vellaza.Solrenex.Bll.CustomerManager.Save(new Vellaza.Solrenex.BusinessEntities.Customer { mCode = "C1", mName = "Acme Trading", mUserId = 1 }));
            int receivable = ChartOfAccountManager.Save(new ChartOfAccount { mCode = "1100", mName = "Accounts Receivable", mModuleType = "AR" });
            int sales = ChartOfAccountManager.Save(new ChartOfAccount { mCode = "4000", mName = "Sales", mModuleType = "AR" });
            int book = TransactionBookManager.Save(new TransactionBook { mName = "Sales Book", mModuleType = "AR", mRemarks = "" });
            // the product item made from Solrenex product 77, with the lines of its sales book
            ProductItemManager.Save(new ProductItem
            {
                mCode = "PI-1", mName = "Widget", mRefId = 77, mRefTable = "Product", mRemarks = "",
                mProductItemSalesCollection = new ProductItemSalesCollection
                {
                    new ProductItemSales { mChartOfAccountId = receivable, mNormalBalance = true, mIsPayable = true, mNoSequence = 1, mFormulaString = "amount", mRemarks = "" },
                    new ProductItemSales { mChartOfAccountId = sales, mNoSequence = 2, mFormulaString = "amount", mRemarks = "" }
                }
            });
            // A Solrenex invoice for the customer with one line of product 77: 4 at 600. Both are
            // saved straight through the Dal classes.
            int invoice = Vellaza.Solrenex.Dal.SalesInvoiceDB.Save(new Vellaza.Solrenex.BusinessEntities.SalesInvoice { mCustomerId = customer, mDate = DateTime.Today, mCompanyNamesId = 1 });
            Vellaza.Solrenex.Dal.SalesInvoiceDetailDB.Save(new Vellaza.Solrenex.BusinessEntities.SalesInvoiceDetail { mSalesinvoiceId = invoice, mProductId = 77, mQuantity = 4, mUnitPrice = 600 });

            SignIn();
            using (var fromSales = new ArFromSales())
            {
                fromSales.Show();
                Find<UltraCombo>(fromSales, "CompanyultraCombo").Value = 1;
                Find<UltraCombo>(fromSales, "BranchultraCombo").Value = branch;
                Find<UltraCombo>(fromSales, "SupplierultraCombo").Value = payee;
                Find<DateTimePicker>(fromSales, "DeliverydateTimePicker").Checked = true;
                Find<DateTimePicker>(fromSales, "DueDatedateTimePicker").Checked = true;
                Find<TextBox>(fromSales, "RemarkstextBox").Text = "Sale of widgets";
                Find<UltraCombo>(fromSales, "TransactionBookultraCombo").Value = book;
                // The private loader is invoked with the payee id. It fills ultraGrid1 with the
                // sales lines not yet taken into a receivable.
                fromSales.GetType().GetMethod("LoadSearchListOpenReceiving", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(fromSales, new object[] { payee });
                UltraGrid lines = Find<UltraGrid>(fromSales, "ultraGrid1");
                // The line's amount is its quantity times its price: 4 × 600 = 2400.
                Assert.Equal(new[] { "4 x 600 = 2400" }, lines.Rows.Select(r => r.Cells["mQuantity"].Value + " x " + r.Cells["mPrice"].Value + " = " + r.Cells["mAmount"].Value));
                DataGridView view = (DataGridView)lines.Controls[0];
                view[view.Columns.Cast<DataGridViewColumn>().First(c => c.HeaderText == "Select").Index, 0].Value = true;
                // Confirmed the same way as the payment: Confirmbutton in the confirmation window,
                // Yes on any box after it.
                Answering(() => Handle(fromSales, "btnAdd_Click"), dialog => dialog.Controls.Find("Confirmbutton", true).OfType<Button>().Single().PerformClick());
            }

            AccountsReceivable ar = AccountsReceivableManager.GetList().Single();
            // The one receivable is numbered first in its series.
            Assert.Equal("AR00001", ar.mTrxNo);
            // The entries follow the product item's sales lines. The receivable is debited 2400
            // and flagged, and sales carries -2400.
            Assert.Equal(new[] { "1100 2400 True", "4000 -2400 False" },
                AccountsReceivableDetailsManager.GetList(new AccountsReceivableDetailsCriteria { mAccountsReceivableId = ar.mId }).Select(l => ChartOfAccountManager.GetItem(l.mChartOfAccountId).mCode + " " + l.mAmount + " " + l.mIsReceivable));
            // the invoice line is taken
            Assert.Empty(AccountsReceivableSalesManager.GetListReceiving(payee));
            // Listed as outstanding at 2400 with the payee's 15 days. The total label sums the
            // listed amounts.
            using (var outstanding = Open(new ArOutstandingPlugin()))
            {
                var rows = Find<UltraGrid>(outstanding, "ultraGrid1").Rows.Select(r => (AccountsReceivable)r.ListObject).ToList();
                Assert.Equal(new[] { "AR00001 Acme Trading 2400 15 days" }, rows.Select(r => r.mTrxNo + " " + r.mPayeeInformationName + " " + r.mAmount + " " + r.mPaymentTerms));
                Assert.Equal("2,400.00", Find<Label>(outstanding, "Totallabel").Text);
            }
        }

        [Fact]
        public void WhatIsOpenOnAnApIsItsAmountLessWhatLivePaymentVouchersPaid()
        {
            Setup();
            int ap;
            using (var form = (ApForm)Open(new ApPlugin()))
                ap = SaveVoucher(form, 1500, DateTime.Today);

            // Paying 600 of 1500 leaves 1500 − 600 = 900, both on the open list and on today's
            // outstanding list.
            int pv = Pay(ap, 600);
            Assert.Equal(900, AccountsPayableManager.GetListOpen(supplier, 0).Single().mAmount);
            Assert.Equal(900, AccountsPayableManager.GetListOutstanding(new AccountsPayableCriteria { mDueDate = DateTime.Today }).Single().mAmount);
            // another book's list leaves it out
            Assert.Empty(AccountsPayableManager.GetListOpen(supplier, pvBook));

            // a cancelled payment voucher pays nothing
            PaymentVoucher voucher = PaymentVoucherManager.GetItem(pv);
            // Saving the payment voucher with a canceller's name marks it cancelled. Its 600 then
            // no longer counts, so the full 1500 is open again.
            voucher.mCancelledBy = "System Administrator";
            voucher.mUserFullName = "admin";
            PaymentVoucherManager.Save(voucher);
            Assert.Equal(1500, AccountsPayableManager.GetListOpen(supplier, 0).Single().mAmount);

            // A live payment of the remaining 1500 leaves nothing open or outstanding.
            Pay(ap, 1500);
            Assert.Empty(AccountsPayableManager.GetListOpen(supplier, 0));
            Assert.Empty(AccountsPayableManager.GetListOutstanding(new AccountsPayableCriteria { mDueDate = DateTime.Today }));
        }

        [Fact]
        public void CancellingAnApRecordsItAndTakesItOffTheOpenListsButAPaidOneStays()
        {
            Setup();
            using (var form = (ApForm)Open(new ApPlugin()))
            {
                // Both vouchers are due today. Only the 1500 one is paid, in full.
                int paid = SaveVoucher(form, 1500, DateTime.Today), other = SaveVoucher(form, 200, DateTime.Today);
                Pay(paid, 1500);
                UltraGrid grid = Find<UltraGrid>(form, "ultraGrid1");
                DataGridView list = (DataGridView)grid.Controls[0];
                // Selects a voucher's row in the list by its id, through its first visible cell,
                // so that DeleteRecords acts on that voucher.
                Action<int> select = id => list.CurrentCell = list.Rows[grid.Rows.ToList().FindIndex(r => ((AccountsPayable)r.ListObject).mId == id)].Cells.Cast<DataGridViewCell>().First(c => c.Visible);

                select(paid);
                // Cancelling the paid voucher is refused with this one message, and the voucher
                // keeps the number of the payment voucher that paid it.
                Assert.Equal(new[] { "You are not allowed to cancel this record because the payment voucher has already been processed." }, Answering(() => form.DeleteRecords()));
                Assert.Equal("PV0001", AccountsPayableManager.GetItem(paid).mPvTrxNo);

                select(other);
                // The unpaid voucher asks for a reason in a window that is not a message box. The
                // reason goes in its first text box and OK confirms.
                Answering(() => form.DeleteRecords(), dialog =>
                {
                    dialog.Controls.OfType<TextBox>().First().Text = "Duplicate";
                    dialog.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
                });
                // The cancellation is recorded with the voucher's id as its reference, each of its
                // lines is flagged cancelled, and it keeps its number.
                Assert.Equal(other, AccountsPayableCancelledManager.GetList().Single().mReferenceId);
                Assert.All(AccountsPayableDetailsManager.GetList(new AccountsPayableDetailsCriteria { mAccountsPayableId = other }), l => Assert.True(l.mIsCancelled));
                Assert.Equal("AP001002", AccountsPayableManager.GetItem(other).mTrxNo);
                // With one voucher paid and the other cancelled, both lists are empty.
                Assert.Empty(AccountsPayableManager.GetListOpen(supplier, 0));
                Assert.Empty(AccountsPayableManager.GetListOutstanding(new AccountsPayableCriteria { mDueDate = DateTime.Today }));
            }
        }

        [Fact]
        public void AVoucherLineEditedToZeroIsStoredAsZeroAndABlankNewLineIsNotStored()
        {
            // One line carries 150. The other has no amount at all.
            var line = new PettyCashVoucherDetail { mChartOfAccountId = 1, mRemarks = "", mAmount = 150 };
            var blank = new PettyCashVoucherDetail { mChartOfAccountId = 1, mRemarks = "" };
            int id = PettyCashVoucherManager.Save(new PettyCashVoucher { mDateCreated = DateTime.Today, mRemarks = "", mUserFullName = "System Administrator",
                mPettyCashVoucherDetailCollection = new PettyCashVoucherDetailCollection { line, blank } });
            PettyCashVoucher voucher = PettyCashVoucherManager.GetItem(id);
            voucher.mUserFullName = "System Administrator";
            voucher.mPettyCashVoucherDetailCollection = new PettyCashVoucherDetailCollection { line, blank };
            // The line is zeroed after being put in the new collection, and the voucher is saved
            // again. One line is expected back, holding 0: the edited line is kept as 0, and the
            // blank line is stored on neither save.
            line.mAmount = 0;
            PettyCashVoucherManager.Save(voucher);
            Assert.Equal(new[] { 0.0 }, PettyCashVoucherDetailManager.GetList(new PettyCashVoucherDetailCriteria { mPettyCashVoucherId = id }).Select(l => l.mAmount));

            // the A.P and A.R vouchers keep their lines the same way
            var apLine = new AccountsPayableDetails { mChartOfAccountId = 1, mRemarks = "", mAmount = 150 };
            var ap = new AccountsPayable { mCompanyNamesId = 1, mBranchId = 1, mDateCreated = DateTime.Today, mUserFullName = "admin", mCancelledBy = "",
                mAccountsPayableDetailsCollection = new AccountsPayableDetailsCollection { apLine, new AccountsPayableDetails { mChartOfAccountId = 1, mRemarks = "" } } };
            ap.mId = AccountsPayableManager.Save(ap);
            ap = AccountsPayableManager.GetItem(ap.mId);
            ap.mUserFullName = "admin";
            // Only the edited line goes on the second save, and it is zeroed before that save.
            ap.mAccountsPayableDetailsCollection = new AccountsPayableDetailsCollection { apLine };
            apLine.mAmount = 0;
            AccountsPayableManager.Save(ap);
            Assert.Equal(new[] { 0.0 }, AccountsPayableDetailsManager.GetList(new AccountsPayableDetailsCriteria { mAccountsPayableId = ap.mId }).Select(l => l.mAmount));

            var arLine = new AccountsReceivableDetails { mChartOfAccountId = 1, mAmount = 150 };
            var ar = new AccountsReceivable { mCompanyNamesId = 1, mBranchId = 1, mDateCreated = DateTime.Today, mUserFullName = "admin", mCancelledBy = "",
                mAccountsReceivableDetailsCollection = new AccountsReceivableDetailsCollection { arLine, new AccountsReceivableDetails { mChartOfAccountId = 1 } } };
            ar.mId = AccountsReceivableManager.Save(ar);
            ar = AccountsReceivableManager.GetItem(ar.mId);
            ar.mUserFullName = "admin";
            // The receivable repeats the same two saves and expects a single stored 0 as well.
            ar.mAccountsReceivableDetailsCollection = new AccountsReceivableDetailsCollection { arLine };
            arLine.mAmount = 0;
            AccountsReceivableManager.Save(ar);
            Assert.Equal(new[] { 0.0 }, AccountsReceivableDetailsManager.GetList(new AccountsReceivableDetailsCriteria { mAccountsReceivableId = ar.mId }).Select(l => l.mAmount));
        }

        [Fact]
        public void TransactionCloseListsTheEntriesThatCloseThePeriodsAccountsIntoTheirClosingAccount()
        {
            // The income summary account, into which sales closes through mClosingAccountId.
            int summary = ChartOfAccountManager.Save(new ChartOfAccount { mCode = "3900", mName = "Income Summary" });
            int sales = ChartOfAccountManager.Save(new ChartOfAccount { mCode = "4000", mName = "Sales", mClosingAccountId = summary });
            int receivable = ChartOfAccountManager.Save(new ChartOfAccount { mCode = "1100", mName = "Accounts Receivable" });
            // A receivable with sales credited 2400 (stored as -2400). This is the balance the
            // close is expected to move.
            AccountsReceivableManager.Save(new AccountsReceivable
            {
                mCompanyNamesId = 1, mBranchId = 1, mDateCreated = DateTime.Today, mUserFullName = "admin", mCancelledBy = "",
                mAccountsReceivableDetailsCollection = new AccountsReceivableDetailsCollection
                {
                    new AccountsReceivableDetails { mChartOfAccountId = receivable, mAmount = 2400, mAmountPhp = 2400, mIsReceivable = true },
                    new AccountsReceivableDetails { mChartOfAccountId = sales, mAmount = -2400, mAmountPhp = -2400 }
                }
            });

            SignIn();
            using (var form = new Vellaza.Pelnonix.Win.TransactionCloseForm())
            {
                form.Show();
                // Searching lists closing entries that reverse the period's sales balance: 4000 at
                // +2400 and the summary at -2400.
                Handle(form, "Searchbutton_Click");
                Assert.Equal(new[] { "4000 2400", "3900 -2400" },
                    ((UltraGrid)form.GetType().GetField("ClosingEntriesultraGrid", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).Rows.Select(r => ((GeneralJournalDetails)r.ListObject).mChartOfAccountIdCode + " " + ((GeneralJournalDetails)r.ListObject).mAmount));
            }
        }

        [Fact]
        public void PesoRateIsOneForPesosAndTheLastRateOnOrBeforeTheDateOtherwise()
        {
            int usd = Currency("USD"), php = Currency("PHP");
            // Pesos always rate 1. A currency with no saved rate rates 0.
            Assert.Equal(1.0, CompanyNamesManager.GetListCurrencyRate(php, DateTime.Today));
            Assert.Equal(0.0, CompanyNamesManager.GetListCurrencyRate(usd, DateTime.Today));

            // One rate is saved as dollars to pesos (55.5) and a later one as pesos to dollars (57
            // to 1).
            Rate(new DateTime(2026, 3, 2), usd, php, 1, 55.5m);
            Rate(new DateTime(2026, 3, 9), php, usd, 57, 1);
            // A date between the two rates takes the earlier one, 55.5.
            Assert.Equal(55.5, CompanyNamesManager.GetListCurrencyRate(usd, new DateTime(2026, 3, 5)));
            // entered the other way round (pesos to dollars): read inverted
            Assert.Equal(57.0, CompanyNamesManager.GetListCurrencyRate(usd, new DateTime(2026, 3, 9)));
            // A date before any rate gives 0.
            Assert.Equal(0.0, CompanyNamesManager.GetListCurrencyRate(usd, new DateTime(2026, 3, 1)));
        }

        [Fact]
        public void ParentIdOneListsEveryAccountAndTheSubAccountPickerOnlyTheSubAccounts()
        {
            // Saved in this order, which the full list keeps. Only Cash on Hand has a parent.
            ChartOfAccountManager.Save(new ChartOfAccount { mCode = "2000", mName = "Liabilities" });
            int assets = ChartOfAccountManager.Save(new ChartOfAccount { mCode = "1000", mName = "Assets" });
            ChartOfAccountManager.Save(new ChartOfAccount { mCode = "1010", mName = "Cash on Hand", mParentId = assets });

            var all = new UltraCombo();
            UltraComboUtil.ChartOfAccount(all);
            // The full picker lists every account in save order.
            Assert.Equal(new[] { "Liabilities", "Assets", "Cash on Hand" }, ((IEnumerable)all.DataSource).Cast<ChartOfAccount>().Select(a => a.mName));
            var sub = new UltraCombo();
            UltraComboUtil.ChartOfAccountSub(sub);
            // The sub-account picker keeps only accounts with a parent.
            Assert.Equal(new[] { "Cash on Hand" }, ((IEnumerable)sub.DataSource).Cast<ChartOfAccount>().Select(a => a.mName));
            // a real parent id still lists that parent's accounts
            Assert.Equal(new[] { "Cash on Hand" }, ChartOfAccountManager.GetList(new ChartOfAccountCriteria { mParentId = assets }).Select(a => a.mName));
        }

        [Fact]
        public void AuditTrailLeavesOutTheRowsOutsideItsDateRange()
        {
            // The profile save is the only activity in the test, so the rows the trail holds carry
            // today's date.
            CompanyProfileManager.Save(new CompanyProfile { mName = "Vellaza", mUserFullName = "System Administrator" });
            using (Form form = Open(new Vellaza.Pelnonix.CompanyProfile.AuditTrail.AuditTrail()))
            {
                // Sets the range in days relative to today, runs the search and counts the rows
                // the grid shows.
                Func<int, int, int> listed = (from, to) =>
                {
                    Find<DateTimePicker>(form, "StartdateTimePicker").Value = DateTime.Today.AddDays(from);
                    Find<DateTimePicker>(form, "EnddateTimePicker").Value = DateTime.Today.AddDays(to);
                    Handle(form, "Searchbutton_Click");
                    return Find<UltraGrid>(form, "ultraGrid1").Rows.Count;
                };
                // Ranges wholly before or wholly after today list nothing. A range that spans
                // today lists rows.
                Assert.Equal(0, listed(-30, -1));
                Assert.Equal(0, listed(1, 30));
                Assert.NotEqual(0, listed(-1, 1));
            }
        }
    }
}
