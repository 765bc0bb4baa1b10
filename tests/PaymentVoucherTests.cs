/*
 * Tests the Cash Disbursement Journal and the Payroll Entry form by driving each plugin's form as
 * the main window would. Open checks the plugin's module id, fills the session user, then
 * initializes and shows the form. From there a test sets controls found by name and calls the
 * form's private handlers by reflection, then reads the grid's bound objects or the labels.
 * Journal tests first store payment vouchers through JournalLine, and Search then runs the form's
 * own search over a date range. Payroll tests bind a one-row payroll list to the combo by hand
 * before the Leave and search handlers read it.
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
using JournalPlugin = Vellaza.Pelnonix.PaymentVoucher.CashDisbursement.CashDisbursement;
using PayrollPlugin = Vellaza.Pelnonix.PaymentVoucher.PayrollEntry;

namespace Vellaza.Tests
{
    /// <summary>
    /// Part 009 as the main window drives it: the Cash Disbursement Journal and the Payroll Entry
    /// form, each through its plugin.
    /// </summary>
    public class PaymentVoucherTests : FreshStore
    {
        /// <summary>
        /// Returns the plugin's own form, shown, so a test can find its controls and call its
        /// handlers.
        /// </summary>
        private static Form Open(IPlugin plugin, int moduleId)
        {
            // Fails at once if the plugin reports another module id, so a test can never drive the
            // wrong module by mistake.
            Assert.Equal(moduleId, plugin.mModuleId);
            // The session user is filled before Initialize, so anything the plugin reads from
            // SessionUtil while it builds its form finds user 1.
            SessionUtil.user_id = 1;
            SessionUtil.user_full_name = "System Administrator";
            plugin.Initialize();
            plugin.mForm.Show();
            return plugin.mForm;
        }

        private static T Find<T>(Control form, string name) where T : Control
        {
            // Searches nested controls too; Single throws when the name matches no control or more
            // than one, so a renamed or duplicated control fails the test instead of returning the
            // wrong one.
            return (T)form.Controls.Find(name, true).Single();
        }

        private static void Handle(Form form, string handler, params object[] args)
        {
            // Handlers are private instance methods, so they are looked up with NonPublic and
            // Instance; a misspelt name yields null and the call throws, and an exception inside
            // the handler arrives wrapped in a TargetInvocationException.
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
        }

        /// <summary>A payment voucher of one entry line (its OR number, account and amount), which the journal lists.</summary>
        private static void JournalLine(DateTime date, string refNo, string account, double debit, double credit, int company = 1, int branch = 1)
        {
            // The payee is looked up by name, so repeated calls share one "Santos Trading" payee
            // and only the first call saves it.
            PayeeInformation payee = PayeeInformationManager.GetList().FirstOrDefault(p => p.mName == "Santos Trading");
            int payeeId = payee != null ? payee.mId : PayeeInformationManager.Save(new PayeeInformation { mCode = "S1", mName = "Santos Trading", mPayeeType = "S", mActive = true, mTinNo = "123-456" });
            // Accounts are reused by code in the same way, so two lines on "5010" point at one
            // account.
            ChartOfAccount coa = ChartOfAccountManager.GetList().FirstOrDefault(a => a.mCode == account);
            int coaId = coa != null ? coa.mId : ChartOfAccountManager.Save(new ChartOfAccount { mCode = account, mName = "Account " + account });
            // The single detail's amount is debit minus credit and its normal balance is true only
            // for a positive debit; for example debit 0 and credit 1500 store -1500 with a false
            // normal balance, which the journal test expects to see as "1010 Credit 0/1500".
            PaymentVoucherManager.Save(new PaymentVoucher
            {
                mCompanyNamesId = company, mBranchId = branch, mTransactionDate = date, mPayeeInformation = payeeId, mOrNumber = refNo,
                mTrxNo = "", mApNo = "", mInvoiceNo = "", mCheckNo = "", mRemarks = "Payment", mPaySource = "", mCancelledBy = "", mCancelledRemarks = "", mValidateBy = "", mUserFullName = "admin",
                mPaymentVoucherDetailCollection = new PaymentVoucherDetailCollection
                {
                    new PaymentVoucherDetail { mChartOfAccountId = coaId, mNormalBalance = debit > 0, mAmount = debit - credit, mAmountPhp = debit - credit, mRemarks = "" }
                }
            });
        }

        /// <summary>
        /// Runs the form's own search, passing the form as the sender, and returns the grid rows as
        /// the journal objects they are bound to; the cast throws if the grid holds anything else.
        /// </summary>
        private static List<CashDisbursementAndReceipt> Search(Form form, DateTime start, DateTime end)
        {
            Find<DateTimePicker>(form, "StartdateTimePicker").Value = start;
            Find<DateTimePicker>(form, "EnddateTimePicker").Value = end;
            Handle(form, "Searchbutton_Click", form, EventArgs.Empty);
            return Find<UltraGrid>(form, "ultraGrid1").Rows.Select(r => (CashDisbursementAndReceipt)r.ListObject).ToList();
        }

        /// <summary>Picks payroll setup 7 (group 3, Dec 1-15), bound as the load binds the payroll list.</summary>
        private static void ChoosePayrollSetup(UltraCombo payroll)
        {
            // The list holds one payroll, setup 7 for group 3 covering Dec 1 to Dec 15 2026, which
            // the label test later reads back.
            payroll.SetDataBinding(new PaymentVoucherPayrollCollection { new PaymentVoucherPayroll { mPayrollSetupId = 7, mGroupPayrollId = 3, mGroupPayrollIdName = "Office Staff", mStartDate = new DateTime(2026, 12, 1), mEndDate = new DateTime(2026, 12, 15) } }, null, true);
            payroll.DisplayMember = "mGroupPayrollIdName";
            // With the setup id as the value member, setting Value to 7 selects that one row,
            // while the combo shows the group name.
            payroll.ValueMember = "mPayrollSetupId";
            payroll.Value = 7;
        }

        [Fact]
        public void CashDisbursementModuleListsTheJournalOfTheDateRange()
        {
            // The Nov 30 line falls outside the searched range, while the PV-0002 pair is a 1500
            // debit on Dec 1 and a 1500 credit on Dec 10.
            JournalLine(new DateTime(2026, 11, 30), "PV-0001", "5010", 700, 0);
            JournalLine(new DateTime(2026, 12, 1), "PV-0002", "5020", 1500, 0);
            JournalLine(new DateTime(2026, 12, 10), "PV-0002", "1010", 0, 1500);

            using (Form form = Open(new JournalPlugin(), 57))
            {
                // Dec 10 is the end date and its credit line is still listed, so both ends of the
                // range count.
                var lines = Search(form, new DateTime(2026, 12, 1), new DateTime(2026, 12, 10));

                Assert.Equal(new[] { "PV-0002", "PV-0002" }, lines.Select(l => l.mRefNo));
                Assert.Equal(new[] { "5020 Debit 1500/0", "1010 Credit 0/1500" },
                    lines.Select(l => l.mChartOfAccountIdCode + " " + l.mNormalBalanceName + " " + l.mDebitAmount + "/" + l.mCreditAmount));
                Assert.All(lines, l => Assert.Equal("Santos Trading", l.mPayeeInformationName));
                // The line's date is the voucher's transaction date, Dec 1.
                Assert.Equal(new DateTime(2026, 12, 1), lines[0].mDateCreated);
            }
        }

        [Fact]
        public void CashDisbursementJournalKeepsToTheChosenCompanyAndBranch()
        {
            // Two branches are stored, and one voucher is saved under each of them with the same
            // company and date.
            int main = BranchManager.Save(new Branch { mName = "Main", mRemarks = "" });
            int branch = BranchManager.Save(new Branch { mName = "Cebu", mRemarks = "" });
            JournalLine(DateTime.Today, "PV-0001", "5010", 100, 0, 1, main);
            JournalLine(DateTime.Today, "PV-0002", "5010", 200, 0, 1, branch);

            using (Form form = Open(new JournalPlugin(), 57))
            {
                // With no company or branch picked, both vouchers are listed.
                Assert.Equal(2, Search(form, DateTime.Today, DateTime.Today).Count);

                // Once company 1 and the Cebu branch are picked, only the voucher saved under that
                // branch remains.
                Find<UltraCombo>(form, "CompanyultraCombo").Value = 1;
                Find<UltraCombo>(form, "BranchultraCombo").Value = branch;
                Assert.Equal(new[] { "PV-0002" }, Search(form, DateTime.Today, DateTime.Today).Select(l => l.mRefNo));
            }
        }

        [Fact]
        public void PayrollEntryModuleOpensWithThePaymentVoucherDefaultsAndItsPayees()
        {
            int branchAp = BranchManager.Save(new Branch { mName = "Main", mRemarks = "" });
            int branchPv = BranchManager.Save(new Branch { mName = "Cebu", mRemarks = "" });
            int check = PaymentTypeManager.Save(new PaymentType { mName = "Check", mRemarks = "" });
            // The AP and PV defaults name different branches, so the assertion below shows that
            // the form takes the PV row.
            DefaultModuleSettingsManager.Save(new DefaultModuleSettings { mModuleType = "AP", mCompanyNamesId = 1, mBranchId = branchAp });
            DefaultModuleSettingsManager.Save(new DefaultModuleSettings { mModuleType = "PV", mCompanyNamesId = 1, mBranchId = branchPv, mPaymentTypeId = check });
            PayeeInformationManager.Save(new PayeeInformation { mCode = "S1", mName = "Santos Trading", mPayeeType = "S", mActive = true });
            // An inactive supplier and an active payee of type "C" are stored next to Santos
            // Trading, and only Santos Trading is expected in the session payee list.
            PayeeInformationManager.Save(new PayeeInformation { mCode = "S2", mName = "Old Supplier", mPayeeType = "S", mActive = false });
            PayeeInformationManager.Save(new PayeeInformation { mCode = "C1", mName = "Acme Trading", mPayeeType = "C", mActive = true });

            using (Form form = Open(new PayrollPlugin(), 74))
            {
                Assert.Equal(new object[] { 1, branchPv, check },
                    new[] { "CompanyultraCombo", "BranchultraCombo", "PaymentTypeultraCombo" }.Select(n => Find<UltraCombo>(form, n).Value));
                Assert.Equal(new[] { "Santos Trading" }, SessionUtil.mPayeeInformationCollection.Select(p => p.mName));
            }
        }

        [Fact]
        public void PayrollSearchNeedsAPayrollSetupACompanyAndABranch()
        {
            using (Form form = Open(new PayrollPlugin(), 74))
            {
                UltraCombo payroll = Find<UltraCombo>(form, "PaymentVoucherPayrollultraCombo");
                // Each search shows exactly one message, naming the first field still missing, in
                // the order payroll setup, company, then branch.
                Assert.Equal(new[] { "Please select payroll setup" }, Answering(() => Handle(form, "Searchbutton_Click", form, EventArgs.Empty)));

                ChoosePayrollSetup(payroll);
                Assert.Equal(new[] { "Please select company name" }, Answering(() => Handle(form, "Searchbutton_Click", form, EventArgs.Empty)));

                Find<UltraCombo>(form, "CompanyultraCombo").Value = 1;
                Assert.Equal(new[] { "Please select branch" }, Answering(() => Handle(form, "Searchbutton_Click", form, EventArgs.Empty)));
            }
        }

        [Fact]
        public void LeavingThePayrollComboShowsItsPeriodAndGroupAndSearchReadsThem()
        {
            int branch = BranchManager.Save(new Branch { mName = "Main", mRemarks = "" });
            using (Form form = Open(new PayrollPlugin(), 74))
            {
                UltraCombo payroll = Find<UltraCombo>(form, "PaymentVoucherPayrollultraCombo");
                ChoosePayrollSetup(payroll);
                // Leaving the combo copies the chosen payroll into the labels: the setup id 7,
                // group 3, both dates written as "Dec 01, 2026", and the group name.
                Handle(form, "PaymentVoucherPayrollultraCombo_Leave", payroll, EventArgs.Empty);

                Assert.Equal(new[] { "7", "3", "Dec 01, 2026", "Dec 15, 2026", "Office Staff" },
                    new[] { "PaymentVoucherPayrollIdlabel", "GroupPayrollIdlabel", "StartDatelabel", "EndDatelabel", "GroupPayrolllabel" }.Select(n => Find<Label>(form, n).Text));

                Find<UltraCombo>(form, "CompanyultraCombo").Value = 1;
                Find<UltraCombo>(form, "BranchultraCombo").Value = branch;
                // With nothing stored, the search shows no message and the difference label reads
                // "0.00".
                Assert.Empty(Answering(() => Handle(form, "Searchbutton_Click", form, EventArgs.Empty)));
                Assert.Equal("0.00", Find<Label>(form, "lblTotalDiff").Text);

                // Clearing the value and leaving again empties the labels.
                payroll.Value = null;
                Handle(form, "PaymentVoucherPayrollultraCombo_Leave", payroll, EventArgs.Empty);
                Assert.Equal("", Find<Label>(form, "PaymentVoucherPayrollIdlabel").Text + Find<Label>(form, "GroupPayrolllabel").Text);
            }
        }

        [Fact]
        public void LeavingThePayrollComboOnATextThatMatchesNoPayrollClearsItsLabels()
        {
            using (Form form = Open(new PayrollPlugin(), 74))
            {
                UltraCombo payroll = Find<UltraCombo>(form, "PaymentVoucherPayrollultraCombo");
                ChoosePayrollSetup(payroll);
                Handle(form, "PaymentVoucherPayrollultraCombo_Leave", payroll, EventArgs.Empty);

                // The combo hands back a typed text that matches no payroll as its Value, with no active row.
                payroll.Value = "Year-end bonus";
                // A typed text that matches no payroll empties the labels just as a null value
                // does.
                Handle(form, "PaymentVoucherPayrollultraCombo_Leave", payroll, EventArgs.Empty);

                Assert.Equal("", Find<Label>(form, "PaymentVoucherPayrollIdlabel").Text + Find<Label>(form, "GroupPayrolllabel").Text);
            }
        }

        [Fact]
        public void PayrollTotalsCountPositiveAmountsAsDebitsAndNegativeOnesAsCredits()
        {
            using (Form form = Open(new PayrollPlugin(), 74))
            {
                // The grid is bound directly, so the totals are worked out without a search.
                Find<UltraGrid>(form, "ultraGrid1").SetDataBinding(new PaymentVoucherPayrollCollection
                {
                    new PaymentVoucherPayroll { mCode = "5010", mAmount = 1500 },
                    new PaymentVoucherPayroll { mCode = "2010", mAmount = -1200 },
                    new PaymentVoucherPayroll { mCode = "2020", mAmount = 0 }
                }, null, true);
                // ComputeTotal takes no arguments, so Handle passes none.
                Handle(form, "ComputeTotal");

                // 1500 counts as a debit and -1200 as a credit of 1200, while the zero line counts
                // as neither; the difference is 1500 - 1200 = 300, each written with two decimals
                // and a thousands separator.
                Assert.Equal(new[] { "1,500.00", "1,200.00", "300.00" },
                    new[] { "lblTotalDebit", "lblTotalCredit", "lblTotalDiff" }.Select(n => Find<Label>(form, n).Text));
            }
        }
    }
}
