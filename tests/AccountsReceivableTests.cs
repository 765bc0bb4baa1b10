/*
 * Drives the Accounts Receivable voucher form and the A.R Outstanding form through their plugins,
 * as the main window would, and checks what reaches the store through the managers. Each voucher
 * test first calls Setup, which creates the document series, a customer, two accounts and a
 * transaction book. It then calls Fill to populate a new record, and saves, reopens or cancels
 * through the form's public methods or through private handlers reached by reflection. Setup must
 * run before Fill, because Fill binds the ids that Setup stores in the four fields and the
 * assertions compare against them. Answering handles the prompts a call raises, and the tests
 * compare the texts it returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Vellaza.Pelnonix.Bll;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.PluginInterface;
using Vellaza.Pelnonix.Utilities;
using Xunit;
using ArForm = Vellaza.Pelnonix.AccountsReceivable.Default;
using ArPlugin = Vellaza.Pelnonix.AccountsReceivable.AccountsReceivable;
using ArFromSales = Vellaza.Pelnonix.AccountsReceivable.SearchListOpenReceiving;
using OutstandingForm = Vellaza.Pelnonix.AccountsReceivable.AROutstanding.Default;
using OutstandingPlugin = Vellaza.Pelnonix.AccountsReceivable.AROutstanding.AROutstanding;

namespace Vellaza.Tests
{
    /// <summary>
    /// Part 016 as the main window drives it: the Accounts Receivable voucher and A.R Outstanding,
    /// each through its plugin and its own form.
    /// </summary>
    public class AccountsReceivableTests : FreshStore
    {
        /// <summary>
        /// Ids the managers return in Setup for the customer payee, the receivable account, the
        /// sales account and the transaction book. They stay zero until Setup runs.
        /// </summary>
        private int customer, receivable, sales, book;

        /// <summary>
        /// The session user is set before Initialize, and the assertions expect this user's full
        /// name as the prepared-by and cancelled-by values. The user record also carries the admin
        /// flag. The method returns the plugin's own form, already shown.
        /// </summary>
        private static Form Open(IPlugin plugin)
        {
            SessionUtil.user_id = 1;
            SessionUtil.user_name = "admin";
            SessionUtil.user_full_name = "System Administrator";
            SessionUtil.mUser = new User { mId = 1, mUserFullName = "System Administrator", mDesignation = "Accountant", mCheckIfAdmin = true };
            plugin.Initialize();
            plugin.mForm.Show();
            return plugin.mForm;
        }

        /// <summary>
        /// Searches all nested controls by name and takes the first match; a name with no match
        /// throws instead of returning null.
        /// </summary>
        private static T Find<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Saves an AP series that is always active and an AR series whose active flag the caller
        /// chooses; with false, both the voucher and the from-sales form refuse to save. Both
        /// accounts and the book are tagged with module type "AR".
        /// </summary>
        private void Setup(bool activeArSeries)
        {
            BIRPrefixNoManager.Save(new BIRPrefixNo { mModulePrefix = "AP", mDocType = true, mStartNumber = 1, mEndNumber = 9999, mInstanceNumber = "", mState = true });
            BIRPrefixNoManager.Save(new BIRPrefixNo { mModulePrefix = "AR", mDocType = true, mStartNumber = 1, mEndNumber = 9999, mInstanceNumber = "", mState = activeArSeries });
            customer = PayeeInformationManager.Save(new PayeeInformation { mName = "Acme Trading", mPayeeType = "C", mActive = true, mRemarks = "" });
            receivable = ChartOfAccountManager.Save(new ChartOfAccount { mCode = "1100", mName = "Accounts Receivable", mParentId = 1, mModuleType = "AR" });
            sales = ChartOfAccountManager.Save(new ChartOfAccount { mCode = "4000", mName = "Sales", mParentId = 1, mModuleType = "AR" });
            book = TransactionBookManager.Save(new TransactionBook { mName = "Sales Book", mModuleType = "AR", mRemarks = "" });
        }

        /// <summary>The header a user fills in, one product line, and the entries (debit, credit).</summary>
        private void Fill(ArForm form, double debit, double credit, bool receivableLine = true)
        {
            // Each call starts with NewRecord, so a test can call Fill twice on one form and the
            // second attempt does not inherit anything from the first.
            form.NewRecord();
            Find<UltraCombo>(form, "CompanyultraCombo").Value = 1;
            // Single throws unless the store holds exactly one branch.
            Find<UltraCombo>(form, "BranchultraCombo").Value = BranchManager.GetList().Single().mId;
            Find<UltraCombo>(form, "SupplierultraCombo").Value = customer;
            Find<DateTimePicker>(form, "DeliverydateTimePicker").Checked = true;
            Find<DateTimePicker>(form, "DueDatedateTimePicker").Checked = true;
            Find<TextBox>(form, "SiNotextBox").Text = "SI-0001";
            Find<TextBox>(form, "RemarkstextBox").Text = "Sale of goods";
            Find<UltraCombo>(form, "TransactionBookultraCombo").Value = book;
            // With this option checked, the saved voucher is expected to carry sales type "VS".
            Find<RadioButton>(form, "radioButton1").Checked = true;
            Find<UltraGrid>(form, "ultraGrid2").SetDataBinding(new AccountsReceivableProductDetailsCollection
            {
                new AccountsReceivableProductDetails { mProductId = 7, mProductIdName = "Widget", mQuantity = 10, mUnitPrice = 100, mAmount = 1000, mTotalAmount = 1000 }
            }, null, true);
            // The credit line is bound as a negative amount, so a balanced voucher nets to zero.
            // Fill(form, 1000, 900) binds 1000 and -900, which leaves 100 and is refused.
            // receivableLine sets the receivable mark on the first line only.
            Find<UltraGrid>(form, "ultraGrid3").SetDataBinding(new AccountsReceivableDetailsCollection
            {
                new AccountsReceivableDetails { mChartOfAccountId = receivable, mChartOfAccountIdCode = "1100", mAmount = debit, mIsReceivable = receivableLine, mRemarks = "" },
                new AccountsReceivableDetails { mChartOfAccountId = sales, mChartOfAccountIdCode = "4000", mAmount = -credit, mRemarks = "" }
            }, null, true);
            // ComputeTotal is private, so it is reached through reflection; it brings the form's
            // totals in line with the two lines just bound.
            typeof(ArForm).GetMethod("ComputeTotal", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);
        }

        [Fact]
        public void VoucherIsSavedWithItsLinesAndReadBackThroughItsManager()
        {
            Setup(activeArSeries: true);
            using (var form = (ArForm)Open(new ArPlugin()))
            {
                Fill(form, 1000, 1000);
                int id = 0;
                // no ATC code: the save asks first
                List<string> texts = Answering("Yes", () => id = form.SaveRecords());
                Assert.Equal("Are you sure you want save without atc code?", texts[0]);
                Assert.True(id > 0);

                Pelnonix.BusinessEntities.AccountsReceivable stored = AccountsReceivableManager.GetItem(id);
                Assert.Equal(customer, stored.mPayeeInformation);
                Assert.Equal(book, stored.mTransactionBookId);
                Assert.Equal("SI-0001", stored.mSiNo);
                Assert.Equal("VS", stored.mSalesType);
                Assert.Equal("System Administrator", stored.mPreaparedBy);
                Assert.Equal(1000, AccountsReceivableProductDetailsManager.GetList(new AccountsReceivableProductDetailsCriteria { mAccountsReceivableId = id }).Single().mTotalAmount);
                // Amounts come back in store order, so they are sorted descending before the
                // comparison: debit 1000 first, credit -1000 last.
                Assert.Equal(new double[] { 1000, -1000 },
                    AccountsReceivableDetailsManager.GetList(new AccountsReceivableDetailsCriteria { mAccountsReceivableId = id }).Select(x => x.mAmount).OrderByDescending(x => x).ToArray());
                // After the save the list grid shows the voucher, and the id label reads "0", so
                // the form no longer holds the saved record's id.
                Assert.Equal(1, Find<UltraGrid>(form, "ultraGrid1").Rows.Count);
                Assert.Equal("0", Find<Label>(form, "Idlabel").Text);
            }
        }

        [Fact]
        public void AReopenedVoucherShowsItsLinesRemarksAndAccountCodes()
        {
            Setup(activeArSeries: true);
            using (var form = (ArForm)Open(new ArPlugin()))
            {
                Fill(form, 1000, 1000);
                // The entries grid's first child is a DataGridView. Writing the Remarks cell of
                // row 0 through it sets the remark on the receivable line, which Fill bound first.
                DataGridView view = (DataGridView)Find<UltraGrid>(form, "ultraGrid3").Controls[0];
                view[view.Columns.Cast<DataGridViewColumn>().First(c => c.HeaderText == "Remarks").Index, 0].Value = "Widgets sold";
                Answering("Yes", () => form.SaveRecords());

                UltraGrid list = Find<UltraGrid>(form, "ultraGrid1");
                // Calls the private row double-click handler to reopen the saved voucher from the
                // list, as a user double-click would.
                form.GetType().GetMethod("ultraGrid1_DoubleClickRow", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { list, new DoubleClickRowEventArgs(list.Rows[0]) });

                // Sorting by mId restores the order in which the lines were saved, so remarks and
                // codes line up: receivable line first, sales line second.
                var lines = Find<UltraGrid>(form, "ultraGrid3").Rows.Select(r => (AccountsReceivableDetails)r.ListObject).OrderBy(x => x.mId).ToList();
                Assert.Equal(new[] { "Widgets sold", "" }, lines.Select(x => x.mRemarks));
                Assert.Equal(new[] { "1100", "4000" }, lines.Select(x => x.mChartOfAccountIdCode));
            }
        }

        [Fact]
        public void AnUnpostedVoucherWithACashReceiptsVoucherOpensLocked()
        {
            Setup(activeArSeries: true);
            using (var form = (ArForm)Open(new ArPlugin()))
            {
                Fill(form, 1000, 1000);
                int id = 0;
                Answering("Yes", () => id = form.SaveRecords());
                UltraGrid list = Find<UltraGrid>(form, "ultraGrid1");
                // Both reopens use the same handler and the list's first row, so the only
                // difference between them is the row update in between.
                Action doubleClick = () => form.GetType().GetMethod("ultraGrid1_DoubleClickRow", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { list, new DoubleClickRowEventArgs(list.Rows[0]) });
                Control tabs = Find<Control>(form, "ultraTabControl1");

                // With no cash receipts voucher number yet, the reopened voucher leaves the tabs
                // enabled for editing.
                doubleClick();
                Assert.True(tabs.Enabled);

                // the number of the cash receipts voucher made from it, as its select procedure joins it in
                Rows("UPDATE AccountsReceivable SET crv_trx_no = 'CRV0001' WHERE id = " + id);
                // The same voucher, still unposted, now opens with its tab control disabled.
                doubleClick();
                Assert.False(tabs.Enabled);
            }
        }

        [Fact]
        public void OutstandingOpensItsOwnFormAndListsThroughItsManager()
        {
            using (var form = Open(new OutstandingPlugin()))
            {
                // The plugin must hand back its own form type, not the voucher form.
                Assert.IsType<OutstandingForm>(form);
                Assert.Equal("A.R Outstanding", form.Text);
                // With no vouchers in the store, the list is empty and the total label shows zero
                // with two decimals.
                Assert.Equal(0, Find<UltraGrid>(form, "ultraGrid1").Rows.Count);
                Assert.Equal("0.00", Find<Label>(form, "Totallabel").Text);
            }
        }

        [Fact]
        public void SaveIsRefusedWithoutAnActiveArSeriesOnTheVoucherAndFromSales()
        {
            Setup(activeArSeries: false);
            using (var form = (ArForm)Open(new ArPlugin()))
            {
                Fill(form, 1000, 1000);
                // Starting at -1 proves that SaveRecords really returned 0 instead of leaving the
                // variable untouched.
                int id = -1;
                // The series message is the only prompt, so the ATC code question is never
                // reached.
                Assert.Equal(new[] { "Set first the series of AR in BIR Prefix No Module. Thank you" }, Answering("OK", () => id = form.SaveRecords()));
                Assert.Equal(0, id);
            }
            using (var fromSales = new ArFromSales())
            {
                // The from-sales list refuses as soon as its add button is clicked, with the same
                // message.
                fromSales.Show();
                Assert.Equal(new[] { "Set first the series of AR in BIR Prefix No Module. Thank you" },
                    Answering("OK", () => Find<Button>(fromSales, "btnAdd").PerformClick()));
            }
            // Neither path stored a voucher.
            Assert.Empty(AccountsReceivableManager.GetList());
        }

        [Fact]
        public void CancelledVoucherIsStampedWithTheUserAndRemarksAndCannotBeCancelledAgain()
        {
            Setup(activeArSeries: true);
            using (var form = (ArForm)Open(new ArPlugin()))
            {
                Fill(form, 1000, 1000);
                Answering("Yes", () => form.SaveRecords());
                UltraGrid grid = Find<UltraGrid>(form, "ultraGrid1");
                // DeleteRecords acts on the list's active row, so the row is activated first.
                grid.ActiveRow = grid.Rows[0];

                // Yes answers the confirmation. The callback then types the remarks into the next
                // dialog's only text box and presses its OK button.
                Answering("Yes", form.DeleteRecords, dialog =>
                {
                    dialog.Controls.OfType<TextBox>().Single().Text = "wrong customer";
                    dialog.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
                });

                // Cancelling keeps the voucher in the store and stamps it with the session user's
                // full name and the typed remarks.
                Pelnonix.BusinessEntities.AccountsReceivable stored = AccountsReceivableManager.GetList().Single();
                Assert.Equal("System Administrator", stored.mCancelledBy);
                Assert.Equal("wrong customer", stored.mCancelledRemarks);

                grid.ActiveRow = grid.Rows[0];
                // A second cancel on the same row is refused with a single message and no prompt
                // for remarks.
                Assert.Equal(new[] { "You are not allowed to cancel this record because it's already cancelled." }, Answering("OK", form.DeleteRecords));
            }
        }

        [Fact]
        public void EntriesThatDoNotBalanceOrHaveNoReceivableLineAreRefused()
        {
            Setup(activeArSeries: true);
            using (var form = (ArForm)Open(new ArPlugin()))
            {
                Fill(form, 1000, 900);
                // A debit of 1000 against a credit of 900 nets to 100, which is refused.
                Assert.Equal(new[] { "Please review accounting entries" }, Answering("OK", () => form.SaveRecords()));

                // Balanced amounts with no line marked receivable are refused for a different
                // reason, so balancing alone is not enough.
                Fill(form, 1000, 1000, receivableLine: false);
                Assert.Equal(new[] { "Please select receivable accounts" }, Answering("OK", () => form.SaveRecords()));
            }
            // Neither refused attempt stored a voucher.
            Assert.Empty(AccountsReceivableManager.GetList());
        }
    }
}
