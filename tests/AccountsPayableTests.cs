/*
 * Drives the Accounts Payable voucher form and the A.P Outstanding form through their plugins, as
 * the main window would. Open sets the static session user, initializes the plugin and shows its
 * form. The tests then fill controls found by name, call SaveRecords or DeleteRecords, and read
 * the results back through the managers. A voucher is saved only with an active AP series and
 * outside a closed period, so most tests call ActiveApSeries before saving. FillVoucher creates
 * its own branch, supplier, book and accounts, so it runs once per test.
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
using VoucherForm = Vellaza.Pelnonix.AccountsPayable.Default;
using VoucherPlugin = Vellaza.Pelnonix.AccountsPayable.AccountsPayableCollection;
using OutstandingForm = Vellaza.Pelnonix.AccountsPayable.APOutstanding.Default;
using OutstandingPlugin = Vellaza.Pelnonix.AccountsPayable.APOutstanding.APOutstanding;

namespace Vellaza.Tests
{
    /// <summary>
    /// Part 012 as the main window drives it: the Accounts Payable voucher form and A.P Outstanding,
    /// each through its plugin.
    /// </summary>
    public class AccountsPayableTests : FreshStore
    {
        private static Form Open(IPlugin plugin)
        {
            SessionUtil.user_id = 1;
            SessionUtil.user_name = "admin";
            SessionUtil.user_full_name = "System Administrator";
            // mUser is set along with the id and names; the saved voucher's preparer and canceller
            // are later checked against this full name.
            SessionUtil.mUser = new User { mId = 1, mUserFullName = "System Administrator", mDesignation = "Administrator" };
            plugin.Initialize();
            plugin.mForm.Show();
            return plugin.mForm;
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>Gives the cancel-remarks dialog a reason and confirms it.</summary>
        private static void Remarks(Form dialog)
        {
            // The reason goes in the dialog's first text box, and OK is found by its caption, so
            // renaming that button makes First throw.
            dialog.Controls.OfType<TextBox>().First().Text = "Wrong supplier";
            dialog.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
        }

        private static void ActiveApSeries()
        {
            // mState true makes the series active; the test that needs an inactive series saves
            // the same record with mState false.
            BIRPrefixNoManager.Save(new BIRPrefixNo { mModulePrefix = "AP", mDocType = true, mStartNumber = 1, mEndNumber = 5000, mInstanceNumber = "", mState = true });
        }

        /// <summary>
        /// A new voucher filled as a user fills it: header fields, then a debit and a payable credit
        /// typed into the entry grid.
        /// </summary>
        private static void FillVoucher(VoucherForm form)
        {
            // Lookup records are saved first so the combos can be set to their returned ids.
            int branch = BranchManager.Save(new Branch { mName = "Main", mRemarks = "" });
            int supplier = PayeeInformationManager.Save(new PayeeInformation { mCode = "S1", mName = "Santos Trading", mPayeeType = "S", mActive = true });
            int book = TransactionBookManager.Save(new TransactionBook { mName = "Purchases", mModuleType = "AP", mRemarks = "" });
            int expense = ChartOfAccountManager.Save(new ChartOfAccount { mCode = "5010", mName = "Supplies" });
            int payable = ChartOfAccountManager.Save(new ChartOfAccount { mCode = "2010", mName = "Accounts Payable" });

            form.NewRecord();
            // Company id 1 is not created here; the combo is set to that id directly.
            Find<UltraCombo>(form, "CompanyultraCombo").Value = 1;
            Find<UltraCombo>(form, "BranchultraCombo").Value = branch;
            Find<UltraCombo>(form, "SupplierultraCombo").Value = supplier;
            Find<DateTimePicker>(form, "DeliverydateTimePicker").Checked = true;
            Find<DateTimePicker>(form, "DueDatedateTimePicker").Checked = true;
            Find<TextBox>(form, "SiNotextBox").Text = "SI-0042";
            Find<TextBox>(form, "RemarkstextBox").Text = "Office supplies";
            Find<UltraCombo>(form, "TransactionBookultraCombo").Value = book;

            UltraGrid entries = Find<UltraGrid>(form, "ultraGrid3");
            // Lines are added to the grid's own bound collection and then rebound, so both rows
            // exist in the grid before their cells are typed into.
            var lines = (AccountsPayableDetailsCollection)entries.DataSource;
            lines.Add(new AccountsPayableDetails { mChartOfAccountId = expense, mChartOfAccountIdCode = "5010", mChartOfAccountIdName = "Supplies", mRemarks = "" });
            lines.Add(new AccountsPayableDetails { mChartOfAccountId = payable, mChartOfAccountIdCode = "2010", mChartOfAccountIdName = "Accounts Payable", mRemarks = "" });
            entries.SetDataBinding(lines, null, true);
            DataGridView view = (DataGridView)entries.Controls[0];
            // Column indexes are found by header text, so moving a column does not break the fill,
            // but renaming a header makes First throw.
            int debit = view.Columns.Cast<DataGridViewColumn>().First(c => c.HeaderText == "Debit").Index;
            int credit = view.Columns.Cast<DataGridViewColumn>().First(c => c.HeaderText == "Credit").Index;
            int isPayable = view.Columns.Cast<DataGridViewColumn>().First(c => c.HeaderText == "Payable").Index;
            // A debit of 1500 on the first line and a credit of 1500 on the second balance the
            // voucher, and only the second line is flagged as payable.
            view[debit, 0].Value = 1500.0;
            view[credit, 1].Value = 1500.0;
            view[isPayable, 1].Value = true;
        }

        [Fact]
        public void VoucherIsSavedWithItsEntriesAndReadBackThroughItsManager()
        {
            ActiveApSeries();
            using (var form = (VoucherForm)Open(new VoucherPlugin()))
            {
                FillVoucher(form);
                // Totals show thousands separators and two decimals; a difference of 0.00 means
                // debits equal credits.
                Assert.Equal("1,500.00", Find<Label>(form, "TotalDebitlabel").Text);
                Assert.Equal("0.00", Find<Label>(form, "TotalDifflabel").Text);

                int id = 0;
                Answering(() => id = form.SaveRecords());

                Assert.True(id > 0);
                AccountsPayable stored = AccountsPayableManager.GetItem(id);
                Assert.Equal("SI-0042", stored.mSiNo);
                Assert.Equal("Office supplies", stored.mRemarks);
                Assert.Equal("System Administrator", stored.mPreaparedBy);
                var lines = AccountsPayableDetailsManager.GetList(new AccountsPayableDetailsCriteria { mAccountsPayableId = id });
                // Credits are stored as negative amounts, so 1500 debit and 1500 credit come back
                // as 1500.0 and -1500.0; sorting the amounts keeps the comparison independent of
                // line order.
                Assert.Equal(new[] { 1500.0, -1500.0 }, lines.Select(x => x.mAmount).OrderByDescending(x => x).ToArray());
                // Only the negative line carries the payable flag.
                Assert.Single(lines, x => x.mIsPayable && x.mAmount == -1500.0);
                // the saved voucher is listed
                Assert.Equal(1, Find<UltraGrid>(form, "ultraGrid1").Rows.Count);
            }
        }

        [Fact]
        public void AReopenedVoucherShowsItsLinesRemarksAndAccountCodes()
        {
            ActiveApSeries();
            using (var form = (VoucherForm)Open(new VoucherPlugin()))
            {
                FillVoucher(form);
                DataGridView view = (DataGridView)Find<UltraGrid>(form, "ultraGrid3").Controls[0];
                // A remark is typed on the first line only, so the reopened voucher has to keep it
                // separate from the empty remark on the second line.
                view[view.Columns.Cast<DataGridViewColumn>().First(c => c.HeaderText == "Remarks").Index, 0].Value = "Bond paper";
                Answering(() => form.SaveRecords());

                UltraGrid list = Find<UltraGrid>(form, "ultraGrid1");
                // The list's double-click handler is private, so it is invoked by reflection with
                // the first listed row to reopen that voucher.
                form.GetType().GetMethod("ultraGrid1_DoubleClickRow", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { list, new DoubleClickRowEventArgs(list.Rows[0]) });

                // Lines are sorted by mId before comparing, so the order the grid shows them in
                // does not affect the assertions.
                var lines = Find<UltraGrid>(form, "ultraGrid3").Rows.Select(r => (AccountsPayableDetails)r.ListObject).OrderBy(x => x.mId).ToList();
                Assert.Equal(new[] { "Bond paper", "" }, lines.Select(x => x.mRemarks));
                Assert.Equal(new[] { "5010", "2010" }, lines.Select(x => x.mChartOfAccountIdCode));
            }
        }

        [Fact]
        public void OutstandingListOpensOnItsOwnFormAndLists()
        {
            using (var form = (Form)Open(new OutstandingPlugin()))
            {
                // The plugin has to build the outstanding form type, not the voucher form.
                Assert.IsType<OutstandingForm>(form);
                UltraGrid grid = Find<UltraGrid>(form, "ultraGrid1");
                Assert.IsType<AccountsPayableCollection>(grid.DataSource);
                // After a search the grid is still bound to a voucher collection.
                Find<Button>(form, "Searchbutton").PerformClick();
                Assert.IsType<AccountsPayableCollection>(grid.DataSource);
            }
        }

        [Fact]
        public void SaveIsRefusedWithoutAnActiveApSeriesAndInAClosedPeriod()
        {
            // a series that is not active does not count
            BIRPrefixNoManager.Save(new BIRPrefixNo { mModulePrefix = "AP", mDocType = true, mStartNumber = 1, mEndNumber = 5000, mInstanceNumber = "", mState = false });
            using (var form = (VoucherForm)Open(new VoucherPlugin()))
            {
                FillVoucher(form);
                int id = -1;
                // With only an inactive series, the save is refused with the series message, and
                // id changes from -1 to 0, which shows that SaveRecords returned 0.
                Assert.Equal(new[] { "Set first the series of AP in BIR Prefix No Module. Thank you" }, Answering(() => id = form.SaveRecords()));
                Assert.Equal(0, id);

                ActiveApSeries();
                // A closed period from yesterday to tomorrow covers today, so the save is now
                // refused even though the series is active.
                TransactionCloseManager.Save(new TransactionClose { mEncodedBy = "admin", mStartDate = DateTime.Today.AddDays(-1), mEndDate = DateTime.Today.AddDays(1), mDateCreated = DateTime.Today });
                Assert.Equal(new[] { "Transaction already close. Thank you" }, Answering(() => id = form.SaveRecords()));
                Assert.Equal(0, id);
                // Neither refused save stored a voucher.
                Assert.Empty(AccountsPayableManager.GetList());
            }
        }

        [Fact]
        public void CancelledVoucherIsStampedAsCancelled()
        {
            ActiveApSeries();
            using (var form = (VoucherForm)Open(new VoucherPlugin()))
            {
                FillVoucher(form);
                int id = 0;
                Answering(() => id = form.SaveRecords());

                DataGridView list = (DataGridView)Find<UltraGrid>(form, "ultraGrid1").Controls[0];
                // DataGridView rejects a hidden cell as current, so the first visible cell of the
                // first row is used to make that voucher current for DeleteRecords.
                list.CurrentCell = list.Rows[0].Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                // DeleteRecords cancels the voucher; the Remarks callback fills in the reason
                // dialog and confirms it.
                Answering(() => form.DeleteRecords(), Remarks);

                AccountsPayable stored = AccountsPayableManager.GetItem(id);
                // Cancelling records the session user's full name and the typed reason on the
                // stored voucher.
                Assert.Equal("System Administrator", stored.mCancelledBy);
                Assert.Equal("Wrong supplier", stored.mCancelledRemarks);

                // a second cancel is refused
                Assert.Equal(new[] { "You are not allowed to cancel this record because it's already cancelled." }, Answering(() => form.DeleteRecords()));
            }
        }
    }
}
