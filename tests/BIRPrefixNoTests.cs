/*
 * Drives the document series form and the default module settings form through their plugins and
 * checks the stored records through the managers. The series tests fill the form, save and read
 * back, check the validation messages in the order they come, and reopen a row by raising the
 * grid's cell double-click. The settings tests save one record of ids and then remove it through a
 * confirmed delete. Open sets the session user before Initialize, and after each change the form's
 * list grid is compared with the store.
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
using SeriesForm = Vellaza.Pelnonix.BIRPrefixNo.Default;
using SeriesPlugin = Vellaza.Pelnonix.BIRPrefixNo.BIRPrefixNo;
using SettingsForm = Vellaza.Pelnonix.BIRPrefixNo.DefaultModuleSettings.Default;
using SettingsPlugin = Vellaza.Pelnonix.BIRPrefixNo.DefaultModuleSettings.DefaultModuleSettings;

namespace Vellaza.Tests
{
    /// <summary>
    /// Part 026 as the main window drives it: BIR Prefix No (document series) and Default Module
    /// Settings, each through its plugin and its own form.
    /// </summary>
    public class BIRPrefixNoTests : FreshStore
    {
        /// <summary>
        /// Only the user id and full name are put in the session here, and Initialize runs after
        /// them.
        /// </summary>
        private static Form Open(IPlugin plugin)
        {
            SessionUtil.user_id = 1;
            SessionUtil.user_full_name = "System Administrator";
            plugin.Initialize();
            plugin.mForm.Show();
            return plugin.mForm;
        }

        /// <summary>
        /// Takes the first control with this name anywhere under the form; no match throws.
        /// </summary>
        private static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        [Fact]
        public void NewSeriesIsSavedAndCountsAsTheActiveSeries()
        {
            using (var form = (SeriesForm)Open(new SeriesPlugin()))
            {
                form.NewRecord();
                Find<UltraCombo>(form, "ModulePrefixultraCombo").Value = "AP";
                // This option is stored as the doc type and reads back as "W. Conversion".
                Find<RadioButton>(form, "WithConversionradioButton").Checked = true;
                Find<TextBox>(form, "StartNumbertextBox").Text = "1";
                Find<TextBox>(form, "EndNumbertextBox").Text = "5000";
                Find<TextBox>(form, "InstanceNumbertextBox").Text = "01";
                Find<TextBox>(form, "PadLeftValuetextBox").Text = "6";
                Find<CheckBox>(form, "StatecheckBox").Checked = true;
                int id = form.SaveRecords();

                BIRPrefixNo stored = BIRPrefixNoManager.GetItem(id);
                Assert.Equal("AP", stored.mModulePrefix);
                Assert.Equal("W. Conversion", stored.mDocTypeName);
                // The start, end and pad-left values are compared together as longs.
                Assert.Equal(new long[] { 1, 5000, 6 }, new[] { stored.mStartNumber, stored.mEndNumber, stored.mPadLeftValue });
                Assert.Equal("01", stored.mInstanceNumber);
                // the check every AP/AR/PV/sales save makes before it numbers a document
                Assert.Single(BIRPrefixNoManager.GetList(), x => x.mModulePrefix == "AP" && x.mState && x.mDocType);
                // The saved series is also the one row of the form's list.
                Assert.Equal(1, Find<UltraGrid>(form, "ultraGrid1").Rows.Count);
            }
        }

        [Fact]
        public void SeriesWithoutPrefixOrDocTypeSaysWhyAndStoresNothing()
        {
            using (var form = (SeriesForm)Open(new SeriesPlugin()))
            {
                form.NewRecord();
                int id = 0;
                // With nothing chosen, the prefix is the first check to fail; SaveRecords returns
                // 0, so the id stays 0.
                Assert.Equal(new[] { "Select module prefix." }, Answering("OK", () => id = form.SaveRecords()));
                Assert.Equal(0, id);

                Find<UltraCombo>(form, "ModulePrefixultraCombo").Value = "PV";
                // Once a prefix is set, the doc type is the next check to fail, and again nothing
                // is saved.
                Assert.Equal(new[] { "Select doc type." }, Answering("OK", () => id = form.SaveRecords()));
                Assert.Equal(0, id);
                Assert.Empty(BIRPrefixNoManager.GetList());
            }
        }

        [Fact]
        public void DoubleClickedSeriesOfATypedPrefixIsEditedInPlace()
        {
            // The series is saved through the manager, not the form, so the list already shows it
            // when the form opens.
            int id = BIRPrefixNoManager.Save(new BIRPrefixNo { mModulePrefix = "SI", mDocType = true, mStartNumber = 1, mEndNumber = 100, mInstanceNumber = "", mState = true });
            using (var form = (SeriesForm)Open(new SeriesPlugin()))
            {
                // The list grid hosts a DataGridView as its first child. OnCellDoubleClick is
                // protected, so reflection raises the double-click on column 1 of row 0, which
                // loads that series into the editor.
                DataGridView view = (DataGridView)Find<UltraGrid>(form, "ultraGrid1").Controls[0];
                typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { new DataGridViewCellEventArgs(1, 0) });
                Assert.Equal("SI", Find<UltraCombo>(form, "ModulePrefixultraCombo").Text);

                Find<TextBox>(form, "EndNumbertextBox").Text = "200";
                Find<CheckBox>(form, "StatecheckBox").Checked = false;
                // Saving the reopened series returns its existing id, so the series is updated,
                // not added.
                Assert.Equal(id, form.SaveRecords());

                // Single confirms that no second series was created, and the new end number and
                // the cleared active flag were stored.
                BIRPrefixNo stored = BIRPrefixNoManager.GetList().Single();
                Assert.Equal("SI", stored.mModulePrefix);
                Assert.Equal(200, stored.mEndNumber);
                Assert.False(stored.mState);
            }
        }

        [Fact]
        public void ModuleDefaultsAreSavedOnTheirOwnForm()
        {
            // These rows are what the settings refer to; company 1 is used without being saved
            // here.
            int branch = BranchManager.Save(new Branch { mName = "Main", mRemarks = "" });
            int paymentType = PaymentTypeManager.Save(new PaymentType { mName = "Check", mRemarks = "" });
            int payee = ChartOfAccountManager.Save(new ChartOfAccount { mCode = "2010", mName = "Accounts Payable", mParentId = 1 });
            int vatable = ChartOfAccountManager.Save(new ChartOfAccount { mCode = "1150", mName = "Input VAT", mParentId = 1 });
            int ewt = ChartOfAccountManager.Save(new ChartOfAccount { mCode = "2150", mName = "EWT Payable", mParentId = 1 });
            using (var form = (SettingsForm)Open(new SettingsPlugin()))
            {
                form.NewRecord();
                Find<UltraCombo>(form, "ModuleTypeultraCombo").Value = "PV";
                Find<UltraCombo>(form, "CompanyultraCombo").Value = 1;
                Find<UltraCombo>(form, "BranchultraCombo").Value = branch;
                Find<UltraCombo>(form, "PaymentTypeultraCombo").Value = paymentType;
                Find<UltraCombo>(form, "PayeeAccountultraCombo").Value = payee;
                Find<UltraCombo>(form, "VatableultraCombo").Value = vatable;
                Find<UltraCombo>(form, "EwtAccountultraCombo").Value = ewt;
                // Entered as text and stored as the number 2.
                Find<TextBox>(form, "EwtRatetextBox").Text = "2";
                int id = form.SaveRecords();

                DefaultModuleSettings stored = DefaultModuleSettingsManager.GetItem(id);
                Assert.Equal("PV", stored.mModuleType);
                // Every expected value is an int, so the stored ids and the rate are compared as
                // one array in field order.
                Assert.Equal(new[] { 1, branch, paymentType, payee, vatable, ewt, 2 },
                    new[] { stored.mCompanyNamesId, stored.mBranchId, stored.mPaymentTypeId, stored.mPayeeAccountId, stored.mVatableId, stored.mEwtAccountId, stored.mEwtRate });
                Assert.Equal(1, Find<UltraGrid>(form, "ultraGrid1").Rows.Count);
            }
        }

        [Fact]
        public void DeleteRemovesTheModuleDefaultsOnlyWhenConfirmed()
        {
            DefaultModuleSettingsManager.Save(new DefaultModuleSettings { mModuleType = "AP", mCompanyNamesId = 1 });
            using (var form = (SettingsForm)Open(new SettingsPlugin()))
            {
                UltraGrid grid = Find<UltraGrid>(form, "ultraGrid1");
                // DeleteRecords acts on the active row.
                grid.ActiveRow = grid.Rows[0];
                // Answering No leaves the record in the store.
                Answering("No", form.DeleteRecords);
                Assert.Single(DefaultModuleSettingsManager.GetList());

                // Answering Yes removes the record, and the list grid refreshes to empty.
                Answering("Yes", form.DeleteRecords);
                Assert.Empty(DefaultModuleSettingsManager.GetList());
                Assert.Equal(0, grid.Rows.Count);
            }
        }
    }
}
