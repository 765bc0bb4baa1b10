/*
 * Drives the Chart of Account, Company Names and Transaction Prefix forms through their plugins,
 * plus the account and payee pick dialogs, and checks the store through the managers after each
 * action. Forms are opened with a session user and used through ICRUD: NewRecord, fields set by
 * control name, then SaveRecords, whose returned id is read back. Rows are reopened through the
 * private double-click handler via Handle. That lets the tests check that an edit keeps fields it
 * did not touch, that a stale second edit is refused, and that a delete follows the active row.
 * ClosingDialogs and Answering handle the message boxes a call raises.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Vellaza.Pelnonix.Bll;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.ChartOfAccount;
using Vellaza.Pelnonix.PluginInterface;
using Vellaza.Pelnonix.Utilities;
using Xunit;

namespace Vellaza.Tests
{
    /// <summary>
    /// Part 022: the Chart of Account, Company Names and Transaction Prefix modules, driven as the
    /// main window drives them, and the account and payee pick dialogs.
    /// </summary>
    public class ChartOfAccountTests : FreshStore
    {
        /// <summary>
        /// userId defaults to 1; the rights test passes 99 to open as a user who is refused a new
        /// record.
        /// </summary>
        private static Form Open(IPlugin plugin, int userId = 1)
        {
            SessionUtil.user_id = userId;
            SessionUtil.user_full_name = "System Administrator";
            plugin.Initialize();
            Form form = plugin.mForm;
            form.Show();
            return form;
        }

        /// <summary>
        /// Single throws when the name matches no control or more than one, so a test cannot
        /// quietly act on the wrong control.
        /// </summary>
        private static T Find<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Invokes a private instance event handler by name. If the name does not exist, GetMethod
        /// returns null and the Invoke call throws.
        /// </summary>
        private static void Handle(Form form, string handler, params object[] args)
        {
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
        }

        [Fact]
        public void ChartOfAccountModuleSavesAnAccountAndListsIt()
        {
            Form form = Open(new Vellaza.Pelnonix.ChartOfAccount.ChartOfAccount());
            ((ICRUD)form).NewRecord();
            Find<TextBox>(form, "CodetextBox").Text = "1010";
            Find<TextBox>(form, "NametextBox").Text = "Cash on Hand";
            Find<TextBox>(form, "VatableRatetextBox").Text = "12";
            Find<CheckBox>(form, "VatcheckBox").Checked = true;

            // The form returns the id, which is then read back through the manager, so the check
            // covers the whole save path.
            int id = ((ICRUD)form).SaveRecords();

            Vellaza.Pelnonix.BusinessEntities.ChartOfAccount saved = ChartOfAccountManager.GetItem(id);
            Assert.Equal("Cash on Hand", saved.mName);
            Assert.Equal(12, saved.mVatableRate);
            Assert.True(saved.mIsVat);
            // The list grid holds exactly one row, and its id matches the one returned.
            Assert.Equal(id, (int)Find<UltraGrid>(form, "ultraGrid1").Rows.Single().Cells["mId"].Value);
            form.Close();
        }

        [Fact]
        public void CompanyNamesModuleSavesACompany()
        {
            Form form = Open(new Vellaza.Pelnonix.ChartOfAccount.CompanyNames.CompanyNames());
            ((ICRUD)form).NewRecord();
            Find<TextBox>(form, "CodetextBox").Text = "BR2";
            Find<TextBox>(form, "NametextBox").Text = "Vellaza Cebu";
            Find<TextBox>(form, "ReportTinNotextBox").Text = "123-456";
            Find<CheckBox>(form, "RequiredBankcheckBox").Checked = true;

            int id = ((ICRUD)form).SaveRecords();

            CompanyNames saved = CompanyNamesManager.GetItem(id);
            Assert.Equal("Vellaza Cebu", saved.mName);
            Assert.Equal("123-456", saved.mReportTinNo);
            Assert.True(saved.mRequiredBank);
            // A fresh store already holds one company, so one save brings the count to two.
            Assert.Equal(2, CompanyNamesManager.GetList().Count);
            form.Close();
        }

        [Fact]
        public void TransactionPrefixModuleSavesThePrefixWithItsAccounts()
        {
            // Both accounts are saved first so that their ids can be chosen in the form's combos.
            int debit = ChartOfAccountManager.Save(new Vellaza.Pelnonix.BusinessEntities.ChartOfAccount { mCode = "1010", mName = "Cash" });
            int credit = ChartOfAccountManager.Save(new Vellaza.Pelnonix.BusinessEntities.ChartOfAccount { mCode = "2010", mName = "Payable" });
            Form form = Open(new Vellaza.Pelnonix.ChartOfAccount.TransactionPrefix.TransactionPrefix());
            ((ICRUD)form).NewRecord();
            Find<UltraCombo>(form, "ModulePrefixultraCombo").Value = "AP";
            Find<UltraCombo>(form, "DebitAccountultraCombo").Value = debit;
            Find<UltraCombo>(form, "CreditAccountultraCombo").Value = credit;

            int id = ((ICRUD)form).SaveRecords();

            TransactionPrefix saved = TransactionPrefixManager.GetItem(id);
            Assert.Equal("AP", saved.mModulePrefix);
            Assert.Equal(debit, saved.mDebitAccountId);
            Assert.Equal(credit, saved.mCreditAccountId);
            form.Close();
        }

        [Fact]
        public void AnAccountWithoutANameIsRefusedAndNothingIsStored()
        {
            Form form = Open(new Vellaza.Pelnonix.ChartOfAccount.ChartOfAccount());
            ((ICRUD)form).NewRecord();
            Find<TextBox>(form, "CodetextBox").Text = "1010";

            // Without a name the save is refused and returns 0; ClosingDialogs dismisses the
            // message it raises and hands back that result.
            Assert.Equal(0, ClosingDialogs(() => ((ICRUD)form).SaveRecords()));
            Assert.Empty(ChartOfAccountManager.GetList());
        }

        [Fact]
        public void EditingAnAccountKeepsTheFieldsTheFormDoesNotShow()
        {
            // mDiscount and mAtcCode are set through the manager so the test can check that a form
            // edit keeps them.
            int id = ChartOfAccountManager.Save(new Vellaza.Pelnonix.BusinessEntities.ChartOfAccount { mCode = "4010", mName = "Sales", mDiscount = true, mAtcCode = "WC158" });
            Form form = Open(new Vellaza.Pelnonix.ChartOfAccount.ChartOfAccount());
            UltraGrid grid = Find<UltraGrid>(form, "ultraGrid1");
            // Loads the saved row into the editor, as a user double-click would.
            Handle(form, "ultraGrid1_DoubleClickRow", grid, new DoubleClickRowEventArgs(grid.Rows[0]));
            Find<TextBox>(form, "NametextBox").Text = "Sales Revenue";

            // Saving returns the same id, so the edit updates the account instead of inserting
            // one.
            Assert.Equal(id, ((ICRUD)form).SaveRecords());

            Vellaza.Pelnonix.BusinessEntities.ChartOfAccount saved = ChartOfAccountManager.GetItem(id);
            Assert.Equal("Sales Revenue", saved.mName);
            Assert.True(saved.mDiscount);
            Assert.Equal("WC158", saved.mAtcCode);
            // Single confirms that the edit added no second account.
            Assert.Single(ChartOfAccountManager.GetList());
        }

        [Fact]
        public void AStaleEditIsRefusedAndKeepsTheOtherUsersChange()
        {
            ChartOfAccountManager.Save(new Vellaza.Pelnonix.BusinessEntities.ChartOfAccount { mCode = "4010", mName = "Sales" });
            Form first = Open(new Vellaza.Pelnonix.ChartOfAccount.ChartOfAccount());
            Form second = Open(new Vellaza.Pelnonix.ChartOfAccount.ChartOfAccount());
            // Both forms load the same row before either one saves, so they start from the same
            // state.
            foreach (Form form in new[] { first, second })
            {
                UltraGrid grid = Find<UltraGrid>(form, "ultraGrid1");
                Handle(form, "ultraGrid1_DoubleClickRow", grid, new DoubleClickRowEventArgs(grid.Rows[0]));
            }
            Find<TextBox>(first, "NametextBox").Text = "Sales Revenue";
            ((ICRUD)first).SaveRecords();
            Find<TextBox>(second, "NametextBox").Text = "Revenue";

            // The second form still holds the state it loaded before that change, so its save is
            // refused and returns 0.
            Assert.Equal(0, ClosingDialogs(() => ((ICRUD)second).SaveRecords()));
            // The store keeps the name from the first form.
            Assert.Equal("Sales Revenue", ChartOfAccountManager.GetList().Single().mName);
        }

        [Fact]
        public void DeleteRemovesTheChosenRow()
        {
            ChartOfAccountManager.Save(new Vellaza.Pelnonix.BusinessEntities.ChartOfAccount { mCode = "1010", mName = "Cash" });
            ChartOfAccountManager.Save(new Vellaza.Pelnonix.BusinessEntities.ChartOfAccount { mCode = "2010", mName = "Payable" });
            Form form = Open(new Vellaza.Pelnonix.ChartOfAccount.ChartOfAccount());
            UltraGrid grid = Find<UltraGrid>(form, "ultraGrid1");
            // Index 1 holds the second saved account, so Cash is the one expected to remain.
            grid.ActiveRow = grid.Rows[1];

            Answering("Yes", ((ICRUD)form).DeleteRecords);

            Assert.Equal("Cash", ChartOfAccountManager.GetList().Single().mName);
            Assert.Equal(1, grid.Rows.Count);
            form.Close();
        }

        [Fact]
        public void AUserWithoutRightsCannotOpenANewRecord()
        {
            Form form = Open(new Vellaza.Pelnonix.ChartOfAccount.TransactionPrefix.TransactionPrefix(), userId: 99);

            // The refused NewRecord shows a message, which is answered with OK.
            Answering("OK", ((ICRUD)form).NewRecord);

            // The detail panel stays collapsed, so no editing area was opened.
            Assert.True(Find<SplitContainer>(form, "splitContainer1").Panel2Collapsed);
            form.Close();
        }

        [Fact]
        public void PickDialogsHandBackTheRowChosen()
        {
            ChartOfAccountManager.Save(new Vellaza.Pelnonix.BusinessEntities.ChartOfAccount { mCode = "1010", mName = "Cash on Hand" });
            ChartOfAccountManager.Save(new Vellaza.Pelnonix.BusinessEntities.ChartOfAccount { mCode = "2010", mName = "Accounts Payable" });
            PayeeInformationManager.Save(new PayeeInformation { mCode = "S1", mName = "Santos Trading", mPayeeType = "S", mActive = true });
            PayeeInformationManager.Save(new PayeeInformation { mCode = "S2", mName = "Cruz Hardware", mPayeeType = "S", mActive = true });
            // The session collections are cleared after the saves, so the session holds no list
            // from before them.
            SessionUtil.mChartOfAccountCollection = null;
            SessionUtil.mPayeeInformationCollection = null;

            var accounts = new SearchChartOfAccount();
            accounts.Show();
            Search(accounts, "payable");
            var payees = new SearchSupplier();
            payees.Show();
            Search(payees, "cruz");

            // Each dialog hands back the single row its search matched, and the lower-case text
            // found the mixed-case names.
            Assert.Equal("Accounts Payable", accounts.mChartOfAccount.mName);
            Assert.Equal("Cruz Hardware", payees.mPayeeInformation.mName);
            // Both dialogs closed themselves after the pick.
            Assert.False(accounts.Visible || payees.Visible);
        }

        /// <summary>Types text into the dialog's search box and presses Enter.</summary>
        private static void Search(Form dialog, string text)
        {
            // The search box is the only TextBox inside the dialog's first child control.
            TextBox box = dialog.Controls[0].Controls.OfType<TextBox>().Single();
            box.Text = text;
            // OnKeyDown is protected, so reflection raises Enter on the box as a keypress would.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { new KeyEventArgs(Keys.Enter) });
        }
    }
}
