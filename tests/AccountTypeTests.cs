/*
 * Drives the account type form the way the main window does. Each test sets the static session
 * user, lets the plugin initialize and build its form, and shows it. It then calls the form's new,
 * save and delete actions and checks the outcome through AccountTypeManager and the list grid.
 * Open has to run before any control lookup, because controls are found by name on the shown form.
 * The assertions count exact rows, so each test expects to start with an empty store.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Vellaza.Pelnonix.Bll;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Utilities;
using Xunit;
using AccountTypeForm = Vellaza.Pelnonix.AccountType.Default;
using AccountTypePlugin = Vellaza.Pelnonix.AccountType.AccountType;

namespace Vellaza.Tests
{
    /// <summary>
    /// The Account Type module (024) as the main window drives it: the plugin builds the form, the
    /// toolbar calls its ICRUD actions.
    /// </summary>
    public class AccountTypeTests : FreshStore
    {
        private static AccountTypeForm Open()
        {
            // Session values are static, so each test sets them again before the plugin
            // initializes instead of relying on an earlier test.
            SessionUtil.user_id = 1;
            SessionUtil.user_full_name = "System Administrator";
            var plugin = new AccountTypePlugin();
            plugin.Initialize();
            // mForm is read only after Initialize, and the cast throws if the plugin builds a
            // different form type.
            var form = (AccountTypeForm)plugin.mForm;
            form.Show();
            return form;
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            // The search covers all nested controls; indexing [0] throws IndexOutOfRangeException
            // when no control has that name, so a renamed control fails the test at lookup.
            return (T)form.Controls.Find(name, true)[0];
        }

        [Fact]
        public void NewAccountTypeIsSavedAndListed()
        {
            using (AccountTypeForm form = Open())
            {
                // Fields are filled only after NewRecord, in the order a user follows from the
                // toolbar.
                form.NewRecord();
                Find<TextBox>(form, "NametextBox").Text = "Assets";
                Find<RadioButton>(form, "DebitradioButton").Checked = true;
                Find<CheckBox>(form, "GetPreviousMonthcheckBox").Checked = true;
                Find<TextBox>(form, "SortBytextBox").Text = "2";
                Find<TextBox>(form, "RemarkstextBox").Text = "current";
                // The returned id is the key the assertions use to read the stored record back.
                int id = form.SaveRecords();

                Vellaza.Pelnonix.BusinessEntities.AccountType stored = AccountTypeManager.GetItem(id);
                Assert.Equal("Assets", stored.mName);
                // Choosing the Debit radio button stores a normal balance whose name reads Debit.
                Assert.Equal("Debit", stored.mNormalBalanceName);
                Assert.True(stored.mGetPreviousMonth);
                Assert.Equal(2, stored.mSortBy);
                Assert.Equal("current", stored.mRemarks);
                // One row in the list grid shows that the form refreshed its list after saving.
                Assert.Equal(1, Find<UltraGrid>(form, "ultraGrid1").Rows.Count);
            }
        }

        [Fact]
        public void SaveWithoutNameOrNormalBalanceSaysWhyAndStoresNothing()
        {
            using (AccountTypeForm form = Open())
            {
                form.NewRecord();
                int id = 0;
                // Name is checked before normal balance: with both empty, only the name message
                // appears, and id stays 0 because the refused save returns 0.
                Assert.Equal(new[] { "Enter name." }, Answering("OK", () => id = form.SaveRecords()));
                Assert.Equal(0, id);

                Find<TextBox>(form, "NametextBox").Text = "Assets";
                Assert.Equal(new[] { "Select normal balance." }, Answering("OK", () => id = form.SaveRecords()));
                Assert.Equal(0, id);
                // Neither refused attempt left a row behind.
                Assert.Empty(AccountTypeManager.GetList());
            }
        }

        [Fact]
        public void DoubleClickedRowIsEditedInPlace()
        {
            // A normal balance of false is expected to load as Credit when the row is opened.
            int id = AccountTypeManager.Save(new Vellaza.Pelnonix.BusinessEntities.AccountType { mName = "Liabilities", mRemarks = "", mNormalBalance = false });
            using (AccountTypeForm form = Open())
            {
                DataGridView view = (DataGridView)Find<UltraGrid>(form, "ultraGrid1").Controls[0];
                // OnCellDoubleClick is protected, so it is invoked by reflection on the grid's
                // inner DataGridView at column 1, row 0, to open that row for editing.
                typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { new DataGridViewCellEventArgs(1, 0) });
                Assert.True(Find<RadioButton>(form, "CreditradioButton").Checked);

                Find<TextBox>(form, "NametextBox").Text = "Current liabilities";
                // Saving after the double-click returns the same id, so the row is updated in
                // place rather than inserted again.
                Assert.Equal(id, form.SaveRecords());

                AccountTypeCollection all = AccountTypeManager.GetList();
                Assert.Single(all);
                Assert.Equal("Current liabilities", all[0].mName);
                Assert.Equal("Credit", all[0].mNormalBalanceName);
            }
        }

        [Fact]
        public void DeleteRemovesTheActiveRowOnlyWhenConfirmed()
        {
            AccountTypeManager.Save(new Vellaza.Pelnonix.BusinessEntities.AccountType { mName = "Equity", mRemarks = "" });
            using (AccountTypeForm form = Open())
            {
                UltraGrid grid = Find<UltraGrid>(form, "ultraGrid1");
                // Delete acts on the active row, so that row is set first.
                grid.ActiveRow = grid.Rows[0];
                // Answering No to the confirmation leaves the row stored; answering Yes afterwards
                // removes it and empties the grid.
                Answering("No", form.DeleteRecords);
                Assert.Single(AccountTypeManager.GetList());

                Answering("Yes", form.DeleteRecords);
                Assert.Empty(AccountTypeManager.GetList());
                Assert.Equal(0, grid.Rows.Count);
            }
        }
    }
}
