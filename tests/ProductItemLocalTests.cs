/*
 * Tests the product item form, its bulk settings dialog and the ATC Code form, each opened through
 * its plugin. Book stores AP transaction books, and a test then picks a book on the form and runs
 * the combo's Leave handler so that the book's lines load into the line grid. SaveRecords stores
 * the record, and the test reads the result back through the managers. EnabledLines gives the
 * account ids an item currently uses, sorted. DoubleClickRow reopens a listed record in the editor
 * the way a double-click does. Bulk settings run as a dialog opened from the list's context menu,
 * and Answering is handed a second delegate that fills the dialog and confirms it.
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
using ItemForm = Vellaza.Pelnonix.ProductItemLocal.Default;
using ItemPlugin = Vellaza.Pelnonix.ProductItemLocal.ProductItemLocal;
using AtcForm = Vellaza.Pelnonix.ProductItemLocal.AtcCode.Default;
using AtcPlugin = Vellaza.Pelnonix.ProductItemLocal.AtcCode.AtcCode;
using BulkSettings = Vellaza.Pelnonix.ProductItemLocal.BulkSettings;

namespace Vellaza.Tests
{
    /// <summary>
    /// Part 014 as the main window drives it: the product item form (with its bulk settings) and
    /// ATC Code, each through its plugin.
    /// </summary>
    public class ProductItemLocalTests : FreshStore
    {
        /// <summary>
        /// Fills the session user, then initializes the plugin and returns its shown form.
        /// </summary>
        private static Form Open(IPlugin plugin)
        {
            SessionUtil.user_id = 1;
            SessionUtil.user_name = "admin";
            SessionUtil.user_full_name = "System Administrator";
            plugin.Initialize();
            plugin.mForm.Show();
            return plugin.mForm;
        }

        private static T Find<T>(Control form, string name) where T : Control
        {
            // Returns the first control with that name, nested ones included; this throws when
            // nothing matches.
            return (T)form.Controls.Find(name, true)[0];
        }

        private static void Handle(Form form, string handler)
        {
            // The form is always passed as the sender with empty event arguments.
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });
        }

        /// <summary>An AP (purchases) book with one line per account.</summary>
        private static int Book(string name, params int[] accounts)
        {
            // lines.Count is read before each Add, so only the first account becomes the
            // normal-balance line and every later one becomes payable. For example,
            // Book("Purchases", 501, 201) gives 501 as normal and not payable, and 201 as payable
            // and not normal.
            var lines = new TransactionBookDetailsCollection();
            foreach (int account in accounts)
                lines.Add(new TransactionBookDetails { mChartOfAccountId = account, mNormalBalance = lines.Count == 0, mIsPayable = lines.Count > 0, mRemarks = "", mFormulaString = "" });
            // Returns the id Save gives the new book, which the tests put into the book combo.
            return TransactionBookManager.Save(new TransactionBook { mModuleType = "AP", mName = name, mRemarks = "", mTransactionBookDetailsCollection = lines });
        }

        private static int[] EnabledLines(int item)
        {
            // Disabled lines are left out, and the ids are sorted so that the comparisons do not
            // depend on stored order; 501 and 201 come back as {201, 501}.
            return ProductItemPurchaseManager.GetList(new ProductItemPurchaseCriteria { mProductItem = item })
                .Where(x => !x.mDisable).Select(x => x.mChartOfAccountId).OrderBy(x => x).ToArray();
        }

        private static void DoubleClickRow(Form form, int row)
        {
            // The active row is set first so that a handler reading ActiveRow sees the same row
            // that the double-click names.
            UltraGrid grid = Find<UltraGrid>(form, "ultraGrid1");
            grid.ActiveRow = grid.Rows[row];
            // The double-click is raised through the protected OnCellDoubleClick of the grid's
            // first child control, with column 0 and the given row.
            grid.Controls[0].GetType().GetMethod("OnCellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid.Controls[0], new object[] { new DataGridViewCellEventArgs(0, row) });
        }

        [Fact]
        public void ProductItemIsSavedWithItsBookLinesAndReadBack()
        {
            int book = Book("Purchases", 501, 201);
            using (var form = (ItemForm)Open(new ItemPlugin()))
            {
                form.NewRecord();
                Find<TextBox>(form, "CodetextBox").Text = "PI-01";
                Find<TextBox>(form, "NametextBox").Text = "Bond paper";
                Find<TextBox>(form, "PricetextBox").Text = "250";
                Find<UltraCombo>(form, "PurchasesTransactionBookultraCombo").Value = book;
                // Leaving the combo loads the chosen book's two lines into the line grid.
                Handle(form, "PurchasesTransactionBookultraCombo_Leave");
                Assert.Equal(2, Find<UltraGrid>(form, "ultraGrid2").Rows.Count);

                int id = 0;
                // The id is captured inside the action, and no message may appear during the save.
                Assert.Empty(Answering(() => id = form.SaveRecords()));

                ProductItem stored = ProductItemManager.GetItem(id);
                Assert.Equal("Bond paper", stored.mName);
                Assert.Equal(250.0, stored.mPrice);
                // The item's mChartOfAccountIdPayable holds the chosen book's id.
                Assert.Equal(book, stored.mChartOfAccountIdPayable);
                Assert.Equal(new[] { 201, 501 }, EnabledLines(id));
                // the editor closes and the saved item is listed; opening it shows its lines again
                Assert.Equal(1, Find<UltraGrid>(form, "ultraGrid1").Rows.Count);
                // After the save the list shows the item, and double-clicking it loads its code
                // and its two lines again.
                DoubleClickRow(form, 0);
                Assert.Equal("PI-01", Find<TextBox>(form, "CodetextBox").Text);
                Assert.Equal(2, Find<UltraGrid>(form, "ultraGrid2").Rows.Count);
            }
        }

        [Fact]
        public void AtcCodeIsSavedOnItsOwnForm()
        {
            using (var form = (Form)Open(new AtcPlugin()))
            {
                // The ATC plugin's form is its own Default form type, which is also used as an
                // ICRUD.
                Assert.IsType<AtcForm>(form);
                ((ICRUD)form).NewRecord();
                Find<TextBox>(form, "NametextBox").Text = "WC158";
                Find<TextBox>(form, "PercentagetextBox").Text = "1.5";
                // SaveRecords returns the new row's id, and the read-back below uses that id.
                int id = ((ICRUD)form).SaveRecords();

                AtcCode stored = AtcCodeManager.GetItem(id);
                Assert.Equal("WC158", stored.mName);
                Assert.Equal(1.5, stored.mPercentage);
                Assert.Equal(1, Find<UltraGrid>(form, "ultraGrid1").Rows.Count);
            }
        }

        [Fact]
        public void AnAtcCodeRenamedOnItsFormIsSavedWithItsAuditRow()
        {
            using (var form = (Form)Open(new AtcPlugin()))
            {
                ((ICRUD)form).NewRecord();
                Find<TextBox>(form, "NametextBox").Text = "WC158";
                int id = ((ICRUD)form).SaveRecords();

                // The saved row is reopened and renamed, and saving it returns the same id, so the
                // row is updated rather than added.
                DoubleClickRow(form, 0);
                Find<TextBox>(form, "NametextBox").Text = "WC160";
                Assert.Equal(id, ((ICRUD)form).SaveRecords());

                Assert.Equal("WC160", AtcCodeManager.GetItem(id).mName);
                // Exactly one audit row with action 2 is expected for this id, and it records the
                // name going from WC158 to WC160.
                var change = Rows("SELECT * FROM qaQt_Audit WHERE row_id = " + id + " AND action = 2").Rows.Cast<System.Data.DataRow>().Single();
                Assert.Equal("name: WC158 -> WC160", change["field"] + ": " + change["old_value"] + " -> " + change["new_value"]);
            }
        }

        [Fact]
        public void ProductItemSaveIsRefusedUntilCodeNamePriceAndABookAreGiven()
        {
            using (var form = (ItemForm)Open(new ItemPlugin()))
            {
                form.NewRecord();
                // All four saves run inside one Answering, so the messages are collected in order.
                // Each refused save names the next missing field, and a cost of 200 satisfies the
                // price-or-cost rule without a price.
                var texts = Answering(() =>
                {
                    form.SaveRecords();
                    Find<TextBox>(form, "CodetextBox").Text = "PI-01";
                    form.SaveRecords();
                    Find<TextBox>(form, "NametextBox").Text = "Bond paper";
                    form.SaveRecords();
                    Find<TextBox>(form, "CosttextBox").Text = "200";
                    form.SaveRecords();
                });
                Assert.Equal(new[] { "Enter code.", "Enter name.", "Enter price or cost.", "Select purchases account or sales account" }, texts);
                // None of the refused saves stored an item.
                Assert.Empty(ProductItemManager.GetList());
            }
        }

        [Fact]
        public void ChoosingAnotherBookForASavedItemReplacesItsLines()
        {
            int first = Book("Purchases", 501, 201);
            int second = Book("Imports", 502, 202);
            using (var form = (ItemForm)Open(new ItemPlugin()))
            {
                form.NewRecord();
                Find<TextBox>(form, "CodetextBox").Text = "PI-01";
                Find<TextBox>(form, "NametextBox").Text = "Bond paper";
                Find<TextBox>(form, "CosttextBox").Text = "200";
                Find<UltraCombo>(form, "PurchasesTransactionBookultraCombo").Value = first;
                Handle(form, "PurchasesTransactionBookultraCombo_Leave");
                // The first save stores the item with the first book's lines, 501 and 201.
                int id = form.SaveRecords();

                DoubleClickRow(form, 0);
                Find<UltraCombo>(form, "PurchasesTransactionBookultraCombo").Value = second;
                // Picking the second book and leaving the combo loads its lines in place of the
                // first book's.
                Handle(form, "PurchasesTransactionBookultraCombo_Leave");
                Assert.Equal(id, form.SaveRecords());

                Assert.Equal(second, ProductItemManager.GetItem(id).mChartOfAccountIdPayable);
                // Only the second book's lines remain enabled, sorted as {202, 502}.
                Assert.Equal(new[] { 202, 502 }, EnabledLines(id));
            }
        }

        [Fact]
        public void ItemReopenedAfterBulkSettingsShowsOnlyTheNewLines()
        {
            int book = Book("Purchases", 501, 201);
            // The item starts with a single line on account 999, which is not part of the book.
            ProductItemManager.Save(new ProductItem
            {
                mCode = "PI-01", mName = "Bond paper", mRemarks = "",
                mProductItemPurchaseCollection = new ProductItemPurchaseCollection { new ProductItemPurchase { mChartOfAccountId = 999, mRemarks = "", mFormulaString = "" } }
            });

            using (var form = (ItemForm)Open(new ItemPlugin()))
            {
                UltraGrid list = Find<UltraGrid>(form, "ultraGrid1");
                list.Rows[0].Cells["mSelect"].Value = true;
                // The second delegate drives the dialog that the menu click opens: it picks the
                // book, loads its lines and confirms.
                Answering(() => ((ToolStripMenuItem)list.ContextMenuStrip.Items["bulkSettingsToolStripMenuItem"]).PerformClick(), bulk =>
                {
                    Find<UltraCombo>(bulk, "PurchasesTransactionBookultraCombo").Value = book;
                    Handle(bulk, "PurchasesTransactionBookultraCombo_Leave");
                    Find<Button>(bulk, "Confirmbutton").PerformClick();
                });

                DoubleClickRow(form, 0);
                // After the bulk change, the reopened item shows the book's lines in book order,
                // 501 then 201, and the 999 line is gone.
                Assert.Equal(new[] { 501, 201 }, Find<UltraGrid>(form, "ultraGrid2").Rows.Select(r => ((ProductItemPurchase)r.ListObject).mChartOfAccountId));
            }
        }

        [Fact]
        public void BulkSettingsApplyTheChosenBooksLinesToEveryTickedItem()
        {
            int book = Book("Purchases", 501, 201);
            int[] items = Enumerable.Range(1, 3).Select(i => ProductItemManager.Save(new ProductItem
            {
                mCode = "PI-0" + i, mName = "Item " + i, mRemarks = "",
                mProductItemPurchaseCollection = new ProductItemPurchaseCollection { new ProductItemPurchase { mChartOfAccountId = 999, mRemarks = "", mFormulaString = "" } }
            })).ToArray();

            using (var form = (ItemForm)Open(new ItemPlugin()))
            {
                UltraGrid list = Find<UltraGrid>(form, "ultraGrid1");
                ((ToolStripMenuItem)list.ContextMenuStrip.Items["selectAllToolStripMenuItem"]).PerformClick();
                list.Rows[2].Cells["mSelect"].Value = false;

                // confirming with no lines is refused and changes nothing
                var refused = Answering(() => ((ToolStripMenuItem)list.ContextMenuStrip.Items["bulkSettingsToolStripMenuItem"]).PerformClick(),
                    bulk => { Find<Button>(bulk, "Confirmbutton").PerformClick(); bulk.Close(); });
                Assert.Equal(new[] { "Please add settings for purchase or sales tab" }, refused);
                // The refused confirm left the first item on its own 999 line.
                Assert.Equal(new[] { 999 }, EnabledLines(items[0]));

                int listed = 0;
                Answering(() => ((ToolStripMenuItem)list.ContextMenuStrip.Items["bulkSettingsToolStripMenuItem"]).PerformClick(), bulk =>
                {
                    // The dialog lists only the two ticked items.
                    listed = Find<UltraGrid>(bulk, "ultraGrid1").Rows.Count;
                    Find<UltraCombo>(bulk, "PurchasesTransactionBookultraCombo").Value = book;
                    Handle(bulk, "PurchasesTransactionBookultraCombo_Leave");
                    Find<TextBox>(bulk, "RemarktextBox").Text = "Office supplies";
                    Find<Button>(bulk, "Confirmbutton").PerformClick();
                });
                Assert.Equal(2, listed);
            }

            // Each of the two ticked items now uses the book's lines, records the book's id and
            // carries the remark typed into the dialog.
            foreach (int item in items.Take(2))
            {
                Assert.Equal(new[] { 201, 501 }, EnabledLines(item));
                Assert.Equal(book, ProductItemManager.GetItem(item).mChartOfAccountIdPayable);
                Assert.Equal("Office supplies", ProductItemManager.GetItem(item).mRemarks);
            }
            // the unticked item keeps its own line
            Assert.Equal(new[] { 999 }, EnabledLines(items[2]));
        }
    }
}
