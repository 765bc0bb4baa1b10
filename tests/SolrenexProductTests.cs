/*
 * Opens the product-related plugin forms the way the main window does, drives them through their
 * handlers, and checks what the managers read back. A product can be given account lines from a
 * transaction book. The purchases, sales and cash-disbursement lines are stored against the
 * Pelnonix product item that is linked to the product when it is saved. Several tests save one
 * product, reopen it from the list, switch to another product and save again, to check that lines
 * queued or deleted on the first stay as stored. One test follows a product's purchases lines into
 * the entries of an AP built from a receiving.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Bll;
using Vellaza.Pelnonix.PluginInterface;
using Vellaza.Solrenex.Bll;
using Xunit;
using P = Vellaza.Solrenex.Product;
using S = Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Tests
{
    /// <summary>
    /// The product modules (part 017): the Product form saves through ProductManager and keeps the
    /// Pelnonix product item's account lines in step; Inventory Category and Product Tracking save
    /// through their own forms.
    /// </summary>
    public class SolrenexProductTests : FreshStore
    {
        public SolrenexProductTests()
        {
            // Both session classes get user 1, and the Solrenex user also carries a full name.
            Vellaza.Pelnonix.Utilities.SessionUtil.user_id = 1;
            Vellaza.Solrenex.Utilities.SessionUtil.mUser = new S.Users { mId = 1, mUserFullName = "System Administrator" };
        }

        /// <summary>The plugin's form as the main window gets it, loaded, with its list fetched.</summary>
        private static Form Open(IPlugin plugin)
        {
            plugin.Initialize();
            Form form = plugin.mForm;
            // GetMethod is called without binding flags, so it finds only a public Default_Load.
            // That load handler is called directly, so the list is fetched without showing the
            // form.
            form.GetType().GetMethod("Default_Load").Invoke(form, new object[] { null, EventArgs.Empty });
            return form;
        }

        private static T Field<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        private static int Save(Form form)
        {
            // SaveRecords returns the stored id, or 0 when the save is refused. ClosingDialogs
            // keeps any message it raises from blocking the test.
            return ClosingDialogs(() => ((ICRUD)form).SaveRecords());
        }

        private static void Handle(Form form, string handler, EventArgs e = null)
        {
            // Only non-public instance handlers are found. The form is passed as sender, and
            // EventArgs.Empty is used when no arguments are given.
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, e ?? EventArgs.Empty });
        }

        private static void DoubleClickRow(Form form, int row)
        {
            UltraGrid grid = Field<UltraGrid>(form, "ultraGrid1");
            grid.ActiveRow = grid.Rows[row];
            // The grid's first child control receives the double-click. That child is a
            // DataGridView, as the casts in later tests show, and its protected OnCellDoubleClick
            // is reached by reflection.
            grid.Controls[0].GetType().GetMethod("OnCellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid.Controls[0], new object[] { new DataGridViewCellEventArgs(0, row) });
        }

        /// <summary>A new General item with the category it needs and the seed's unit and home currency.</summary>
        private Form NewItem(string name)
        {
            // Each call saves a new category with code CAT. A test that calls NewItem twice
            // therefore saves it twice.
            int category = ClosingDialogs(() => ProductCategoryManager.Save(new S.ProductCategory { mCode = "CAT", mName = "Office Supplies", mUserId = 1 }));
            // The unit "Piece" and the currency "PHP" must already exist in the seeded data, or
            // First throws.
            int unit = UnitManager.GetList().First(u => u.mName == "Piece").mId;
            int currency = Vellaza.Solrenex.Bll.CurrencyManager.GetList().First(c => c.mCode == "PHP").mId;
            Form form = Open(new P.ProductPlugin());
            ((ICRUD)form).NewRecord();
            Field<TextBox>(form, "NametextBox").Text = name;
            Field<UltraCombo>(form, "CategoryultraCombo").Value = category;
            Field<UltraCombo>(form, "UnitultraCombo").Value = unit;
            // The same unit is used for both the unit combo and the inventory combo.
            Field<UltraCombo>(form, "InventoryultraCombo").Value = unit;
            Field<UltraCombo>(form, "CurrencyultraCombo").Value = currency;
            return form;
        }

        [Fact]
        public void ProductIsSavedWithItsPurchasesBookLineOnItsProductItem()
        {
            Form form = NewItem("Ballpen blue");
            // The first save creates the product, and its id comes back.
            int id = Save(form);
            // The product item of a product is written by the database when the product is stored.
            int item = ProductItemManager.GetProductItemId(id);
            // The Purchases book, with one normal-balance line on account 7, is created only after
            // the product exists. The reopened form therefore has to refresh its lists before it
            // can offer this book.
            int book = ClosingDialogs(() => TransactionBookManager.Save(new TransactionBook
            {
                mModuleType = "AP",
                mName = "Purchases",
                mTransactionBookDetailsCollection = new TransactionBookDetailsCollection { new TransactionBookDetails { mChartOfAccountId = 7, mNormalBalance = true, mRemarks = "Inventory" } }
            }));
            ToolStrip toolStrip = Field<ToolStrip>(form, "toolStrip1");
            // Refresh reloads the lists, toolStripButton1 shows the product list, and the
            // double-click reopens the first row.
            toolStrip.Items["refreshtoolStripButton"].PerformClick();
            toolStrip.Items["toolStripButton1"].PerformClick();
            DoubleClickRow(form, 0);
            Field<UltraCombo>(form, "PurchasesTransactionBookultraCombo").Value = book;
            // Leaving the book combo copies the book's lines onto the product. A second save of
            // the same product returns the same id.
            Handle(form, "PurchasesTransactionBookultraCombo_Leave");
            Assert.Equal(id, Save(form));

            // The product's payable field holds the chosen book's id, and its product item holds
            // one purchases line on the book's account 7.
            Assert.Equal(book, ProductManager.GetItem(id).mChartOfAccountIdPayable);
            Assert.Equal("Ballpen blue", ProductManager.GetItem(id).mName);
            ProductItemPurchase line = ProductItemPurchaseManager.GetList(new ProductItemPurchaseCriteria { mProductItem = item }).Single();
            Assert.Equal(7, line.mChartOfAccountId);
        }

        /// <summary>Saves "Ballpen blue" with one purchases line (its product item's id in item) and "Ballpen red",
        /// then opens blue from the list; row gives a product's row in the list.</summary>
        private Form BlueWithAPurchasesLineOpenedFromTheListAfterRed(out int item, out Func<string, int> row)
        {
            // The book is saved without ClosingDialogs, because the book has its remarks set.
            int book = TransactionBookManager.Save(new TransactionBook { mModuleType = "AP", mName = "Purchases", mRemarks = "",
                mTransactionBookDetailsCollection = new TransactionBookDetailsCollection { new TransactionBookDetails { mChartOfAccountId = 7, mNormalBalance = true, mRemarks = "Inventory" } } });
            Form first = NewItem("Ballpen blue");
            Field<UltraCombo>(first, "PurchasesTransactionBookultraCombo").Value = book;
            Handle(first, "PurchasesTransactionBookultraCombo_Leave");
            // Blue is saved with its purchases line, and the id of blue's product item is passed
            // out through item.
            item = ProductItemManager.GetProductItemId(Save(first));
            Form form = NewItem("Ballpen red");
            Save(form);
            Field<ToolStrip>(form, "toolStrip1").Items["toolStripButton1"].PerformClick();
            UltraGrid list = Field<UltraGrid>(form, "ultraGrid1");
            // A row's index is found by product name, so no list order is assumed.
            row = name => list.Rows.Single(r => ((S.Product)r.ListObject).mName == name).Index;

            DoubleClickRow(form, row("Ballpen blue"));
            return form;
        }

        [Fact]
        public void CancelledProductsQueuedLinesAreNotDeletedByAnotherProductsSave()
        {
            Form form = BlueWithAPurchasesLineOpenedFromTheListAfterRed(out int item, out Func<string, int> row);
            // Leaving the combo on the reopened blue runs the book-line step again. The cancel is
            // then confirmed with Yes before red is opened and saved.
            Handle(form, "PurchasesTransactionBookultraCombo_Leave");
            Answering("Yes", ((ICRUD)form).CancelTransaction);
            DoubleClickRow(form, row("Ballpen red"));
            Save(form);

            // Blue's product item still has exactly the one purchases line it was saved with.
            Assert.Single(ProductItemPurchaseManager.GetList(new ProductItemPurchaseCriteria { mProductItem = item }));
        }

        [Fact]
        public void LineDeletedOnAProductIsNotDeletedByTheSaveOfAnotherOpenedFromTheList()
        {
            Form form = BlueWithAPurchasesLineOpenedFromTheListAfterRed(out int item, out Func<string, int> row);
            UltraGrid lines = Field<UltraGrid>(form, "ultraGrid2");
            lines.ActiveRow = lines.Rows[0];
            // The delete button of blue's first purchases line is clicked, and its confirmation is
            // answered Yes.
            Answering("Yes", () => Handle(form, "ultraGrid2_ClickCellButton", new CellEventArgs(lines.Rows[0].Cells["mDeleteButton"])));
            // The panel is hidden before switching to red, which is the path a user takes before
            // picking another product.
            Handle(form, "collapsePanelControl1__HidePanel");
            DoubleClickRow(form, row("Ballpen red"));
            Save(form);

            // Red's save must not carry out the line deletion left on blue, so blue keeps its
            // single line.
            Assert.Single(ProductItemPurchaseManager.GetList(new ProductItemPurchaseCriteria { mProductItem = item }));
        }

        [Fact]
        public void NewProductsPurchasesLinesGiveTheEntriesOfItsApFromReceiving()
        {
            // This sets up AP document numbering from 1 to 9999, padded to five digits, so an AP
            // can get a number.
            BIRPrefixNoManager.Save(new BIRPrefixNo { mModulePrefix = "AP", mDocType = true, mStartNumber = 1, mEndNumber = 9999, mPadLeftValue = 5, mInstanceNumber = "", mState = true });
            // The payee and the supplier share a code, so the supplier appears on both the
            // receiving side and the AP side.
            int payee = PayeeInformationManager.Save(new PayeeInformation { mCode = "SUP", mName = "Santos Trading", mPayeeType = "S", mActive = true, mRemarks = "" });
            int supplier = ClosingDialogs(() => SupplierManager.Save(new S.Supplier { mCode = "SUP", mName = "Santos Trading", mUserId = 1 }));
            // Both book lines use the formula "amount". Account 7 is the normal-balance line and
            // account 8 the payable line.
            int book = TransactionBookManager.Save(new TransactionBook
            {
                mModuleType = "AP", mName = "Purchases", mRemarks = "",
                mTransactionBookDetailsCollection = new TransactionBookDetailsCollection
                {
                    new TransactionBookDetails { mChartOfAccountId = 7, mNormalBalance = true, mNoSequence = 1, mFormulaString = "amount", mRemarks = "" },
                    new TransactionBookDetails { mChartOfAccountId = 8, mIsPayable = true, mNoSequence = 2, mFormulaString = "amount", mRemarks = "" }
                }
            });
            Form form = NewItem("Ballpen blue");
            Field<UltraCombo>(form, "PurchasesTransactionBookultraCombo").Value = book;
            Handle(form, "PurchasesTransactionBookultraCombo_Leave");
            int product = Save(form);
            // Saving the product also gives its product item the product's name.
            Assert.Equal("Ballpen blue", ProductItemManager.GetItem(ProductItemManager.GetProductItemId(product)).mName);
            ClosingDialogs(() => ReceivingManager.Save(new S.Receiving
            {
                mSupplierId = supplier, mDate = DateTime.Today, mUserId = 1,
                mReceivingDetailCollection = new S.ReceivingDetailCollection { new S.ReceivingDetail { mProductId = product, mQuantity = 10, mPrice = 25 } }
            }));

            // The Pelnonix session user is set here, before the accounts-payable window opens.
            Vellaza.Pelnonix.Utilities.SessionUtil.mUser = new User { mId = 1, mUserFullName = "System Administrator" };
            using (var fromReceiving = new Vellaza.Pelnonix.AccountsPayable.SearchListOpenReceiving())
            {
                fromReceiving.Show();
                Field<UltraCombo>(fromReceiving, "CompanyultraCombo").Value = 1;
                Field<UltraCombo>(fromReceiving, "BranchultraCombo").Value = BranchManager.GetList().First().mId;
                Field<UltraCombo>(fromReceiving, "SupplierultraCombo").Value = payee;
                Field<DateTimePicker>(fromReceiving, "DeliverydateTimePicker").Checked = true;
                Field<DateTimePicker>(fromReceiving, "DueDatedateTimePicker").Checked = true;
                Field<TextBox>(fromReceiving, "RemarkstextBox").Text = "Ballpens";
                Field<UltraCombo>(fromReceiving, "TransactionBookultraCombo").Value = book;
                // Leaving the supplier combo loads that supplier's open receivings. The one
                // receiving is then selected, added and confirmed.
                Handle(fromReceiving, "SupplierultraCombo_Leave");
                Field<UltraGrid>(fromReceiving, "ultraGrid1").Rows.Single().Cells["mSelect"].Value = true;
                Answering(() => Handle(fromReceiving, "btnAdd_Click"), dialog => dialog.Controls.Find("Confirmbutton", true).OfType<Button>().Single().PerformClick());
            }

            AccountsPayable ap = AccountsPayableManager.GetList().Single();
            // Each line is checked as "account amount". Account 7 gets +250 and the payable
            // account 8 gets -250, so the entry balances.
            Assert.Equal(new[] { "7 250", "8 -250" }, AccountsPayableDetailsManager.GetList(new AccountsPayableDetailsCriteria { mAccountsPayableId = ap.mId }).Select(l => l.mChartOfAccountId + " " + l.mAmount));
        }

        [Fact]
        public void SalesLinePickedByAccountSearchKeepsItsTypedFormula()
        {
            // The account is saved directly, then handed to the search control as if the user had
            // picked it.
            int account = ChartOfAccountManager.Save(new ChartOfAccount { mCode = "4010", mName = "Sales" });
            Form form = NewItem("Ballpen blue");
            var search = Field<Vellaza.Pelnonix.Controls.SearchAccountsControl>(form, "searchAccountsControl12");
            search.mChartOfAccount = ChartOfAccountManager.GetItem(account);
            // This handler adds a sales line for the picked account to ultraGrid3.
            Handle(form, "searchAccountsControl12__GetChartOfAccount");
            // The formula cell is edited through the grid's inner DataGridView. BeginEdit must
            // succeed, or the typed text would never reach the line.
            var view = (DataGridView)Field<UltraGrid>(form, "ultraGrid3").Controls[0];
            view.CurrentCell = view["mFormulaString", 0];
            Assert.True(view.BeginEdit(true));
            view.EditingControl.Text = "amount / 1.12";
            view.EndEdit();
            Save(form);

            ToolStrip toolStrip = Field<ToolStrip>(form, "toolStrip1");
            toolStrip.Items["refreshtoolStripButton"].PerformClick();
            toolStrip.Items["toolStripButton1"].PerformClick();
            // The product is reloaded from the list, so the asserted line comes from storage, not
            // from the form's memory.
            DoubleClickRow(form, 0);
            var line = (ProductItemSales)Field<UltraGrid>(form, "ultraGrid3").Rows.Single().ListObject;
            // The reloaded line keeps both the searched account and the typed formula "amount /
            // 1.12".
            Assert.Equal((account, "amount / 1.12"), (line.mChartOfAccountId, line.mFormulaString));
        }

        [Fact]
        public void EditedDisbursementLineOfAReopenedProductSurvivesLeavingItsUnchangedBookCombo()
        {
            // The PV book has one line on account 7 with the formula "amount", and that line
            // becomes the product's cash-disbursement line.
            int book = TransactionBookManager.Save(new TransactionBook { mModuleType = "PV", mName = "Disbursements", mRemarks = "",
                mTransactionBookDetailsCollection = new TransactionBookDetailsCollection { new TransactionBookDetails { mChartOfAccountId = 7, mFormulaString = "amount", mRemarks = "" } } });
            Form form = NewItem("Ballpen blue");
            Field<UltraCombo>(form, "CashDisbursementTransactionBookultraCombo").Value = book;
            Handle(form, "CashDisbursementTransactionBookultraCombo_Leave");
            int item = ProductItemManager.GetProductItemId(Save(form));
            // A fresh plugin form is opened, so the product is edited with no state carried over
            // from the form that created it.
            form = Open(new P.ProductPlugin());
            Field<ToolStrip>(form, "toolStrip1").Items["toolStripButton1"].PerformClick();
            DoubleClickRow(form, 0);
            var view = (DataGridView)Field<UltraGrid>(form, "ultraGrid4").Controls[0];
            view.CurrentCell = view["mFormulaString", 0];
            Assert.True(view.BeginEdit(true));
            view.EditingControl.Text = "amount / 1.12";
            view.EndEdit();
            // The book combo is left again without being changed. The edited formula must survive
            // this step and the save.
            Handle(form, "CashDisbursementTransactionBookultraCombo_Leave");
            Save(form);

            ProductItemCashDisbursement line = ProductItemCashDisbursementManager.GetList(new ProductItemCashDisbursementCriteria { mProductItem = item }).Single();
            Assert.Equal("amount / 1.12", line.mFormulaString);
        }

        [Fact]
        public void CodeCanBeTypedAgainAfterSwitchingFromFixedAssetToGeneral()
        {
            Form form = NewItem("Ballpen blue");
            // Choosing fixed asset and then General must leave the code box editable again.
            Field<RadioButton>(form, "fixedAssetradioButton").Checked = true;
            Field<RadioButton>(form, "ItemradioButton").Checked = true;

            Assert.False(Field<TextBox>(form, "CodetextBox").ReadOnly);
        }

        [Fact]
        public void ProductWithoutANameIsRefused()
        {
            Form form = NewItem("");

            // A refused save returns 0 and stores no product.
            Assert.Equal(0, Save(form));
            Assert.Empty(ProductManager.GetList());
        }

        [Fact]
        public void GeneralItemWithoutCategoryIsRefused()
        {
            Form form = NewItem("Ballpen blue");
            // Clearing the category of a General item is enough for the save to be refused.
            Field<UltraCombo>(form, "CategoryultraCombo").Value = null;

            Assert.Equal(0, Save(form));
            Assert.Empty(ProductManager.GetList());
        }

        [Fact]
        public void ProductIsDeletedFromTheList()
        {
            Form form = NewItem("Ballpen blue");
            Save(form);
            Field<ToolStrip>(form, "toolStrip1").Items["toolStripButton1"].PerformClick();
            UltraGrid grid = Field<UltraGrid>(form, "ultraGrid1");
            // The stored product is made the active row, and the delete is confirmed with Yes.
            grid.ActiveRow = grid.Rows[0];

            Answering("Yes", ((ICRUD)form).DeleteRecords);

            Assert.Empty(ProductManager.GetList());
        }

        [Fact]
        public void CategoryRegisteredFromTheProductFormIsSelectedThere()
        {
            Form form = NewItem("Ballpen blue");
            UltraCombo category = Field<UltraCombo>(form, "CategoryultraCombo");
            // A category name that does not exist is typed before the combo's editor button is
            // pressed.
            category.Text = "Writing Instruments";
            Answering(() => Handle(form, "CategoryultraCombo_EditorButtonClick", new Infragistics.Win.UltraWinEditors.EditorButtonEventArgs(null)), open =>
            {
                // Only the category form is filled in and saved; any other window that opens is
                // closed.
                if (!(open is P.ProductCategory.Default)) { open.Close(); return; }
                Field<TextBox>(open, "CodetextBox").Text = "WRT";
                Field<Button>(open, "Savebutton").PerformClick();
            });

            S.ProductCategory stored = ProductCategoryManager.GetList().Single(c => c.mCode == "WRT");
            Assert.Equal("Writing Instruments", stored.mName);
            // The new category takes its name from the text typed in the combo, and the combo then
            // selects the new category's id.
            Assert.Equal(stored.mId, category.Value);
        }

        [Fact]
        public void InventoryCategoryFormSavesItsRow()
        {
            Form form = Open(new P.InventoryCategory.InventoryCategory());
            ((ICRUD)form).NewRecord();
            Field<TextBox>(form, "CodetextBox").Text = "INV";
            Field<TextBox>(form, "NametextBox").Text = "Inventoriable goods";

            int id = Save(form);

            Assert.Equal("Inventoriable goods", InventoryCategoryManager.GetItem(id).mName);
            // The plugin hands out its Default form, and its save returns the id of the stored
            // row.
            Assert.IsType<P.InventoryCategory.Default>(form);
        }

        [Fact]
        public void ProductTrackingFormSavesItsRow()
        {
            Form form = Open(new P.ProductTracking.ProductTracking());
            ((ICRUD)form).NewRecord();
            Field<TextBox>(form, "CodetextBox").Text = "SER";
            Field<TextBox>(form, "NametextBox").Text = "Serial number";

            int id = Save(form);

            Assert.Equal("Serial number", ProductTrackingManager.GetItem(id).mName);
            Assert.IsType<P.ProductTracking.Default>(form);
        }
    }
}
