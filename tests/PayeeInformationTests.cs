/*
 * Drives the Payee Information form as its plugin builds it, against a fresh store. A supplier is
 * entered and given an account through the chart-of-account search dialog. A save that lacks a
 * type or a name is refused with a message, and an existing customer is reopened from the list and
 * edited. Open prepares the session and shows the form; Find, Handle and Search reach controls,
 * private handlers and the search box by name; Answering answers each modal window that a step
 * opens.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Vellaza.Pelnonix.Bll;
using Vellaza.Pelnonix.ChartOfAccount;
using Vellaza.Pelnonix.Utilities;
using Xunit;
using PayeeForm = Vellaza.Pelnonix.PayeeInformation.Default;
using PayeePlugin = Vellaza.Pelnonix.PayeeInformation.PayeeInformation;

namespace Vellaza.Tests
{
    /// <summary>
    /// The Payee Information module (011) as the main window drives it: suppliers and customers
    /// with their accounts, picked through the chart-of-account search.
    /// </summary>
    public class PayeeInformationTests : FreshStore
    {
        private static PayeeForm Open()
        {
            SessionUtil.user_id = 1;
            SessionUtil.user_full_name = "System Administrator";
            // the account search lists what another module left here (the AR and item forms do)
            SessionUtil.mChartOfAccountCollection = null;
            // Initialize builds mForm, which is then cast to the payee form and shown.
            var plugin = new PayeePlugin();
            plugin.Initialize();
            var form = (PayeeForm)plugin.mForm;
            form.Show();
            return form;
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            // Controls.Find searches the whole tree by Name; indexing [0] throws when no control
            // has that name.
            return (T)form.Controls.Find(name, true)[0];
        }

        private static void Handle(Form form, string handler, params object[] args)
        {
            // Only non-public instance handlers are found this way; for a public one, GetMethod
            // gives null and the call throws a NullReferenceException.
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
        }

        /// <summary>Types text into the account search and presses Enter.</summary>
        private static void Search(Form dialog, string text)
        {
            // The dialog's first control must hold exactly one TextBox, or Single() throws.
            TextBox box = dialog.Controls[0].Controls.OfType<TextBox>().Single();
            box.Text = text;
            // OnKeyDown is protected, so an Enter key press is raised through reflection, which
            // runs the box's KeyDown handlers.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { new KeyEventArgs(Keys.Enter) });
        }

        [Fact]
        public void NewSupplierIsSavedWithTheAccountPickedAndListed()
        {
            ChartOfAccountManager.Save(new Vellaza.Pelnonix.BusinessEntities.ChartOfAccount { mCode = "1010", mName = "Cash on Hand" });
            int payable = ChartOfAccountManager.Save(new Vellaza.Pelnonix.BusinessEntities.ChartOfAccount { mCode = "2010", mName = "Accounts Payable" });
            using (PayeeForm form = Open())
            {
                form.NewRecord();
                Find<RadioButton>(form, "SupplierradioButton").Checked = true;
                Find<TextBox>(form, "NametextBox").Text = "Santos Trading";
                Find<TextBox>(form, "Address1textBox").Text = "Cebu City";
                Find<TextBox>(form, "TermstextBox").Text = "30";
                // The link opens the account search as a modal window; Answering hands it to
                // Search, which looks for "payable" so that Accounts Payable, not Cash on Hand, is
                // the account picked.
                Answering(() => Handle(form, "CoaIdlinkLabel_LinkClicked", null, null), dialog => Search(dialog, "payable"));

                // This call runs without Answering, so the save must open no modal window.
                int id = form.SaveRecords();

                Vellaza.Pelnonix.BusinessEntities.PayeeInformation stored = PayeeInformationManager.GetItem(id);
                Assert.Equal("S", stored.mPayeeType);
                Assert.Equal("Santos Trading", stored.mName);
                Assert.Equal("Cebu City", stored.mAddress1);
                Assert.Equal(30, stored.mTerms);
                Assert.Equal(payable, stored.mCoaId);
                Assert.True(stored.mActive);
                // The saved payee also appears as the list's only row.
                Assert.Equal(id, (int)Find<UltraGrid>(form, "ultraGrid1").Rows.Single().Cells["mId"].Value);
            }
        }

        [Fact]
        public void SaveWithoutPayeeTypeOrNameSaysWhyAndStoresNothing()
        {
            using (PayeeForm form = Open())
            {
                form.NewRecord();
                Find<TextBox>(form, "NametextBox").Text = "Cruz Hardware";
                int id = -1;
                // With no type chosen, the save returns 0 and shows exactly this one message.
                Assert.Equal(new[] { "Select payee type." }, Answering(() => id = form.SaveRecords()));
                Assert.Equal(0, id);

                Find<TextBox>(form, "NametextBox").Text = "";
                Find<RadioButton>(form, "CustomerradioButton").Checked = true;
                // With a type but an empty name, the save is refused again, with only the name
                // message.
                Assert.Equal(new[] { "Enter name." }, Answering(() => id = form.SaveRecords()));
                Assert.Equal(0, id);
                // Neither of the refused saves left a payee in the store.
                Assert.Empty(PayeeInformationManager.GetList());
            }
        }

        [Fact]
        public void EditingACustomerKeepsItACustomerWithItsAccounts()
        {
            int receivable = ChartOfAccountManager.Save(new Vellaza.Pelnonix.BusinessEntities.ChartOfAccount { mCode = "1200", mName = "Accounts Receivable" });
            int id = PayeeInformationManager.Save(new Vellaza.Pelnonix.BusinessEntities.PayeeInformation { mName = "Reyes Store", mPayeeType = "C", mCoaId = receivable, mTaxRate = 2, mActive = true });
            using (PayeeForm form = Open())
            {
                UltraGrid grid = Find<UltraGrid>(form, "ultraGrid1");
                // Loads the stored customer into the form, as a double-click on its row would.
                Handle(form, "ultraGrid1_DoubleClickRow", grid, new DoubleClickRowEventArgs(grid.Rows[0]));
                Find<TextBox>(form, "NametextBox").Text = "Reyes General Store";

                // Saving the edit returns the same id, and the stored row keeps its type, account,
                // tax rate and active flag.
                Assert.Equal(id, form.SaveRecords());

                Vellaza.Pelnonix.BusinessEntities.PayeeInformation stored = PayeeInformationManager.GetList().Single();
                Assert.Equal("Reyes General Store", stored.mName);
                Assert.Equal("C", stored.mPayeeType);
                Assert.Equal(receivable, stored.mCoaId);
                Assert.Equal(2, stored.mTaxRate);
                Assert.True(stored.mActive);
            }
        }
    }
}
