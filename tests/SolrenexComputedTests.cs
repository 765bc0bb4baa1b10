/*
 * Tests what the Solrenex lists, forms and data classes return once related rows are joined and
 * summed. The tests cover canvass quotes, the canvass date filter, statements of accounts, the
 * Purchase Book, the notification bell, the product import and the delivery receipt to billing to
 * invoice chain. The constructor signs in user 1 in both session classes and saves one customer
 * and two products, whose ids each test reuses. The helpers open a plugin's form, pump its message
 * loop, reach non-public fields and handlers by reflection, and build canvasses, invoices and
 * payments directly through the managers and DB classes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Vellaza.Solrenex.Bll;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Dal;
using Xunit;
using P = Vellaza.Pelnonix.BusinessEntities;
using PSession = Vellaza.Pelnonix.Utilities.SessionUtil;

namespace Vellaza.Tests
{
    /// <summary>
    /// What the missing database computes for Solrenex, as the forms reach it: the
    /// names and amounts joined into the lists, the statement of accounts, the Purchase Book,
    /// notifications, the audit trail and the product import.
    /// </summary>
    public class SolrenexComputedTests : FreshStore
    {
        /// <summary>
        /// Ids of the rows the constructor saves; each test builds its own invoices and canvasses
        /// on top of them.
        /// </summary>
        private readonly int customer, bolt, nut;

        public SolrenexComputedTests()
        {
            // Both session classes are set because the Pelnonix forms read SessionUtil.user_id and
            // user_full_name, while the Solrenex managers read their own SessionUtil.mUser.
            PSession.user_id = 1;
            PSession.mUser = Vellaza.Pelnonix.Bll.UserManager.GetItem(1);
            PSession.user_full_name = "Administrator";
            Vellaza.Solrenex.Utilities.SessionUtil.mUser = new Users { mId = 1, mUsername = "admin" };
            customer = CustomerDB.Save(new Customer { mCode = "C1", mName = "Maria Cruz", mAddress = "Cebu", mTinNo = "123" });
            bolt = ProductDB.Save(new Product { mCode = "B-1", mName = "Hex Bolt", mUnitId = 1, mCurrencyId = 1 });
            nut = ProductDB.Save(new Product { mCode = "N-1", mName = "Hex Nut", mUnitId = 1, mCurrencyId = 1 });
        }

        #region helpers
        /// <summary>
        /// Initialize has to run first, since the form is read from plugin.mForm afterwards and
        /// cast to the form type the test expects; a wrong T throws InvalidCastException.
        /// </summary>
        private static T Open<T>(Vellaza.Pelnonix.PluginInterface.IPlugin plugin) where T : Form
        {
            plugin.Initialize();
            return Shown((T)plugin.mForm);
        }

        private static T Shown<T>(T form) where T : Form
        {
            // Show is run inside Answering, and the loop below then pumps the message queue 30
            // times with a 25 ms pause, about 750 ms in all, so that Load handlers and queued
            // events finish before the test reads the form.
            Answering(() => form.Show());
            for (int i = 0; i < 30; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(25);
            }
            return form;
        }

        private static T Field<T>(Form form, string name)
        {
            // Reads an instance field, public or not, by its exact name; GetField returns null for
            // an unknown name, so a misspelled field fails here with a NullReferenceException.
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(form);
        }

        private static void Call(object target, string method, params object[] args)
        {
            // Invokes an instance method, public or not, by name; because no parameter types are
            // given, an overloaded name throws AmbiguousMatchException, and args must match the
            // handler's parameters.
            target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(target, args);
        }

        /// <summary>A canvass with one line of product and a quote per supplier (price, quantity).</summary>
        private int Canvass(int product, params (int supplier, decimal price, decimal quantity)[] quotes)
        {
            // Every canvass gets exactly one detail line of quantity 10, so the Single() below can
            // find that line's id; with no quotes passed, the canvass has a line but no supplier
            // quotes.
            var canvass = new Canvass { mDatePrepared = DateTime.Today, mDateNeeded = DateTime.Today, mDepartmentId = 1, mRequestedById = 1, mPreparedById = 1, mStatus = "For Canvassing", mUserId = 1,
                mCanvassDetailCollection = new CanvassDetailCollection { new CanvassDetail { mProductId = product, mQuantity = 10, mUnitId = 1, mCurrencyId = 1 } } };
            int id = ClosingDialogs(() => CanvassManager.Save(canvass));
            int line = CanvassDetailManager.GetList(new CanvassDetailCriteria { mCanvassId = id }).Single().mId;
            foreach (var quote in quotes)
                ClosingDialogs(() => CanvassDetailSupplierManager.Save(new CanvassDetailSupplier { mCanvassDetailId = line, mSupplierId = quote.supplier, mPrice = quote.price, mSupplierQuantity = quote.quantity, mCurrencyId = 2, mUnitId = 1 }));
            return id;
        }

        /// <summary>An invoice of the customer with lines (product, quantity, price); paid through collection receipts.</summary>
        private int Invoice(string cancelledBy, params (int product, decimal quantity, decimal price)[] lines)
        {
            // An empty cancelledBy marks a live invoice, and any other value marks it as
            // cancelled; the outstanding-balance test relies on that difference.
            int id = SalesInvoiceDB.Save(new SalesInvoice { mCustomerId = customer, mDate = DateTime.Today, mCancelledBy = cancelledBy, mCompanyNamesId = 1 });
            foreach (var line in lines)
                SalesInvoiceDetailDB.Save(new SalesInvoiceDetail { mSalesinvoiceId = id, mProductId = line.product, mQuantity = line.quantity, mUnitPrice = line.price });
            return id;
        }

        /// <summary>
        /// Each payment gets its own collection receipt with one detail, and the invoice id goes
        /// into mAccountsReceivableId.
        /// </summary>
        private static void Pay(int invoice, decimal amount)
        {
            int receipt = CollectionReceiptsDB.Save(new CollectionReceipts { mDate = DateTime.Today });
            CollectionReceiptsDetailDB.Save(new CollectionReceiptsDetail { mCollectionReceiptsId = receipt, mAccountsReceivableId = invoice, mAmountPaid = amount });
        }
        #endregion

        [Fact]
        public void CanvassWithTwoQuotesReopensWithSuppliersProductsAndAmounts()
        {
            int acme = SupplierDB.Save(new Supplier { mCode = "SUP1", mName = "Acme Hardware" });
            int zenith = SupplierDB.Save(new Supplier { mCode = "SUP2", mName = "Zenith Supply" });
            // This extra canvass on another product shares the Zenith supplier, so the reopened
            // canvass must show only its own quotes and not every quote of that supplier.
            Canvass(nut, (zenith, 1m, 1m));
            int id = Canvass(bolt, (acme, 12.50m, 4m), (zenith, 11.75m, 2m));

            var form = Open<Vellaza.Solrenex.Procurement.Canvass.Default>(new Vellaza.Solrenex.Procurement.Canvass.Canvass());
            form.RefreshTransaction(id);

            // Quotes are sorted by supplier id, and Acme was saved first, so the expected names
            // and amounts follow that order.
            var quotes = ((IEnumerable<CanvassDetailSupplier>)Field<DataGridView>(form, "SupplierdataGridView").DataSource).OrderBy(q => q.mSupplierId).ToList();
            Assert.Equal(new[] { "Acme Hardware", "Zenith Supply" }, quotes.Select(q => q.mSupplierName));
            Assert.All(quotes, q => Assert.Equal("Hex Bolt", q.mProductName));
            Assert.All(quotes, q => Assert.Equal("US Dollar", q.mCurrencyName));
            // The amount is price times the supplier's quantity: 12.50 × 4 = 50 and 11.75 × 2 =
            // 23.50.
            Assert.Equal(new[] { 50m, 23.50m }, quotes.Select(q => q.mAmount));
            form.Close();
        }

        [Fact]
        public void CanvassListKeepsTheCanvassesPreparedInItsRange()
        {
            int id = Canvass(bolt);
            Func<DateTime, int> listed = from => CanvassManager.GetList(new CanvassCriteria { mStartDatePrepared = from, mEndDatePrepared = DateTime.Today.AddDays(30) }).Count(c => c.mId == id);
            // A canvass prepared today is counted once when the range starts today and is left out
            // when the range starts tomorrow, so the start date bound is inclusive.
            Assert.Equal((1, 0), (listed(DateTime.Today), listed(DateTime.Today.AddDays(1))));
        }

        [Fact]
        public void StatementOfAccountsOfAnInvoicedCustomerListsTheInvoice()
        {
            int invoice = Invoice("", (bolt, 2m, 100m));
            var form = Open<Vellaza.Solrenex.Sales.StatementOfAccounts.Default>(new Vellaza.Solrenex.Sales.StatementOfAccounts.StatementOfAccounts());
            Answering(() => ((Vellaza.Pelnonix.PluginInterface.ICRUD)form).NewRecord());
            // No search call follows this assignment; setting the combo's Value is expected on its
            // own to fill the items grid with the customer's invoices.
            Field<UltraCombo>(form, "CustomerultraCombo").Value = customer;

            var line = ((IEnumerable<StatementOfAccountsDetail>)Field<DataGridView>(form, "ItemsdataGridView").DataSource).Single();
            Assert.Equal(SalesInvoiceManager.GetItem(invoice).mNumber, line.mRefNo);
            Assert.Equal("Hex Bolt", line.mProductName);
            // 2 units at 100 give the line amount of 200.
            Assert.Equal(200m, line.mAmount);
            form.Close();
        }

        [Fact]
        public void PurchaseBookListsAPurchaseInItsRange()
        {
            int payee = Vellaza.Pelnonix.Dal.PayeeInformationDB.Save(new P.PayeeInformation { mName = "Acme Hardware", mTinNo = "111-222" });
            // Two vouchers a month apart are saved, and only the first falls inside the range
            // searched below, so Single() also checks the date filter.
            foreach (DateTime date in new[] { new DateTime(2026, 1, 15), new DateTime(2026, 2, 15) })
            {
                int voucher = Vellaza.Pelnonix.Dal.AccountsPayableDB.Save(new P.AccountsPayable { mDateCreated = date, mPayeeInformation = payee, mTransactionBookId = 1, mCompanyNamesId = 1, mSiNo = "SI-" + date.Month, mVatableAccountId = 7, mRemarks = "Bolts" });
                // The payable line is stored as a negative 1120, and the line on the vatable
                // account (id 7, the same as mVatableAccountId) holds 120.
                Vellaza.Pelnonix.Dal.AccountsPayableDetailsDB.Save(new P.AccountsPayableDetails { mAccountsPayableId = voucher, mChartOfAccountId = 5, mAmount = -1120, mIsPayable = true });
                Vellaza.Pelnonix.Dal.AccountsPayableDetailsDB.Save(new P.AccountsPayableDetails { mAccountsPayableId = voucher, mChartOfAccountId = 7, mAmount = 120 });
            }
            var form = Open<Vellaza.Solrenex.Procurement.Default>(new Vellaza.Solrenex.Procurement.PurchaseJournal());
            Field<DateTimePicker>(form, "StartdateTimePicker").Value = new DateTime(2026, 1, 1);
            Field<DateTimePicker>(form, "EnddateTimePicker").Value = new DateTime(2026, 1, 31);
            Field<ComboBox>(form, "TransactionBookcomboBox").SelectedValue = 1;
            Call(form, "searchbutton_Click", form, EventArgs.Empty);

            var purchase = form.mPurchaseJournals.Single();
            Assert.Equal(("Acme Hardware", "111-222", "SI-1"), (purchase.mSuppliersName, purchase.mSuppliersTin, purchase.mRefNo));
            // The expected row shows the payable as a positive 1120 and the vatable line's 120 as
            // VAT; the net purchase is 1120 − 120 = 1000.
            Assert.Equal((1120m, 120m, 1000m), (purchase.mAmount, purchase.mVat, purchase.mNetPurchase));
            form.Close();
        }

        [Fact]
        public void SavedPurchaseRequestsNotificationReachesTheBell()
        {
            int id = ClosingDialogs(() => PurchaseRequestManager.Save(new PurchaseRequest { mDate = DateTime.Today, mDateRequired = DateTime.Today, mUserId = 1, mRequestedById = 1, mDepartmentById = 1 }));
            // This second notification is saved with different user and reference values, and the
            // bell must leave it out, because it is expected to show only the purchase request's
            // notification.
            NotificationLogsDB.SaveNotif(2, 99, "Another user's", "PurchaseRequest", "Transactions");

            var bell = new Vellaza.Pelnonix.Win.SystemNotification();
            bell.Show();
            // The bell is expected to hold exactly one DataGridView, whose data source lists its
            // notifications.
            var notification = ((IEnumerable<NotificationLogs>)bell.Controls.OfType<DataGridView>().Single().DataSource).Single();
            Assert.Equal(id, notification.mTransactionRefId);
            Assert.StartsWith(PurchaseRequestManager.GetItem(id).mNumber + " has been posted successfully.", notification.mNotifMsg);
            Assert.Equal(DateTime.Today, notification.mDatetime.Date);
            bell.Close();
        }

        [Fact]
        public void ImportedProductsAreListed()
        {
            var form = new Vellaza.Solrenex.Product.ImportProduct();
            var grid = Field<DataGridView>(form, "dataGridView1");
            // The cells are positional: the code and name sit in the sixth and seventh cells, the
            // currency code and unit name in the fourteenth and fifteenth, and the unit price in
            // the twenty-fifth; the second row leaves its price and later cells empty.
            grid.Rows.Add("Inventory", "", "", "", "", "W-1", "Washer", "", "", "", "", "", "", "PHP", "Piece", "", "", "", "", "", "", "", "", "", "5.50");
            grid.Rows.Add("Inventory", "", "", "", "", "S-1", "Screw", "", "", "", "", "", "", "USD", "Box");
            Answering(() => Call(form, "Importbutton_Click", form, EventArgs.Empty));

            // Codes ending in "-1" with ids above the nut keep only the two imported rows and drop
            // the bolt and nut saved by the constructor.
            var products = ProductManager.GetList(new ProductCriteria()).Where(p => p.mCode.EndsWith("-1") && p.mId > nut).OrderBy(p => p.mId).ToList();
            Assert.Equal(new[] { "Washer", "Screw" }, products.Select(p => p.mName));
            // The currency codes are expected to resolve to ids 1 and 2 in row order.
            Assert.Equal(new[] { 1, 2 }, products.Select(p => p.mCurrencyId));
            Assert.Equal(new[] { "Piece", "Box" }, products.Select(p => p.mUnitName));
            Assert.Equal(5.50m, products[0].mUnitPrice);
        }

        [Fact]
        public void StatementListsWhatIsStillOwedOnInvoicesThatAreNotCancelled()
        {
            // This invoice totals 2 × 100 + 1 × 50 = 250; after paying 230, 20 remains.
            int partly = Invoice("", (bolt, 2m, 100m), (nut, 1m, 50m));
            Pay(partly, 230m);
            // The second invoice is fully paid (10 of 10), and the third is cancelled, so neither
            // may show a line.
            Pay(Invoice("", (bolt, 1m, 10m)), 10m);
            Invoice("admin", (nut, 1m, 70m));

            var lines = StatementOfAccountsDetailDB.GetArOutstandingBalanceList(new StatementOfAccountsDetailCriteria { mCustomerId = customer, is_filter = true });
            // The only expected line is the nut's 20: the 230 paid covers the 200 bolt line first
            // and 30 of the 50 nut line, and the bolt line, with nothing left owing, does not
            // appear.
            Assert.Equal(new[] { ("Hex Nut", 20m) }, lines.Select(l => (l.mProductName, l.mAmount)));
        }

        [Fact]
        public void ListsJoinTheNamesTheirIdsNameAndTheSignersName()
        {
            int type = Vellaza.Pelnonix.Dal.AccountTypeDB.Save(new P.AccountType { mName = "Asset" });
            int main = Vellaza.Pelnonix.Dal.ChartOfAccountDB.Save(new P.ChartOfAccount { mCode = "1000", mName = "Cash", mAccountTypeId = type });
            int child = Vellaza.Pelnonix.Dal.ChartOfAccountDB.Save(new P.ChartOfAccount { mCode = "1010", mName = "Cash on Hand", mAccountTypeId = type, mParentId = main });
            P.ChartOfAccount account = Vellaza.Pelnonix.Dal.ChartOfAccountDB.GetItem(child);
            // The child account is expected to show its type's name and its parent's code, not its
            // own code "1010".
            Assert.Equal(("Asset", "1000"), (account.mAccountTypeName, account.mMainAccountCode));

            int invoice = Invoice("", (bolt, 3m, 2.5m));
            SalesInvoiceDetail line = SalesInvoiceDetailManager.GetList(new SalesInvoiceDetailCriteria { mSalesinvoiceId = invoice }).Single();
            // The line amount is the quantity times the unit price: 3 × 2.5 = 7.5.
            Assert.Equal(("Hex Bolt", 7.5m), (line.mProductName, line.mAmount));

            var receipt = DeliveryReceiptsDB.GetItem(DeliveryReceiptsDB.Save(new DeliveryReceipts { mCustomerId = customer, mDate = DateTime.Today, mPreparedById = 1, mCheckedById = 1, mDeliveredById = 1 }));
            // The checker and the deliverer are both personnel id 1, whose name is expected to
            // read "Administrator".
            Assert.Equal(("Maria Cruz", "Administrator", "Administrator"), (receipt.mCustomerName, receipt.mCheckedByName, receipt.mDeliveredByName));
        }

        [Fact]
        public void SalesInvoiceFromADeliveryReceiptAndSavedStatementLinesKeepTheNumbersTheyName()
        {
            // The receipt is saved as approved and posted, which the invoice form expects before
            // it can take the receipt.
            int dr = DeliveryReceiptsDB.Save(new DeliveryReceipts { mCustomerId = customer, mDate = DateTime.Today, mPreparedById = 1, mApprovedById = 1, mPost = true });
            DeliveryReceiptsDetailDB.Save(new DeliveryReceiptsDetail { mDeliveryreceiptsId = dr, mProductId = bolt, mQuantity = 2, mUnitPrice = 100 });
            // Active prefixes are registered for the SI and OR document types that this flow
            // saves.
            foreach (string prefix in new[] { "SI", "OR" })
                Vellaza.Pelnonix.Dal.BIRPrefixNoDB.Save(new P.BIRPrefixNo { mModulePrefix = prefix, mState = true, mDocType = true });
            var form = Open<Vellaza.Solrenex.Sales.SalesInvoice.Default>(new Vellaza.Solrenex.Sales.SalesInvoice.SalesInvoice());
            Answering(() => form.NewRecord());
            // Calls the handler the invoice form runs when its receipt picker closes, passing a
            // picker that already holds the receipt; the invoice lines come from that receipt.
            Answering(() => Call(form, "BrowseDeliveryReceipts_FormClosing", new Vellaza.Solrenex.Sales.DeliveryReceipts.Default { mDeliveryReceipts = DeliveryReceiptsManager.GetItem(dr) }, null));
            int invoice = 0, soa = 0;
            Answering(() => invoice = form.SaveRecords());
            form.Close();
            Pay(invoice, 50m);

            string drNo = DeliveryReceiptsManager.GetItem(dr).mNumber, siNo = SalesInvoiceManager.GetItem(invoice).mNumber;
            Assert.Equal(drNo, SalesInvoiceManager.GetItem(invoice).mDRNo);
            // The single collection receipt detail comes from Pay and is expected to report the
            // delivery receipt behind the invoice, reached through the invoice.
            Assert.Equal(drNo, CollectionReceiptsDetailManager.GetList(new CollectionReceiptsDetailCriteria()).Single().mDrNo);

            var statement = Open<Vellaza.Solrenex.Sales.StatementOfAccounts.Default>(new Vellaza.Solrenex.Sales.StatementOfAccounts.StatementOfAccounts());
            Answering(() => ((Vellaza.Pelnonix.PluginInterface.ICRUD)statement).NewRecord());
            Field<UltraCombo>(statement, "CustomerultraCombo").Value = customer;
            Answering(() => soa = statement.SaveRecords());
            statement.Close();
            var line = StatementOfAccountsDetailManager.GetList(new StatementOfAccountsDetailCriteria { mSoaId = soa }).Single();
            // No billing statement sits between these documents, and the statement line is
            // expected to carry the invoice number as its billing, reference and document number
            // alike.
            Assert.Equal((siNo, siNo, siNo), (line.mBillingNo, line.mRefNo, line.mDocNo));
        }

        [Fact]
        public void BilledAndInvoicedDocumentsArePaintedSoListedByTheirButtonAndNotOfferedAgain()
        {
            // Three posted receipts of 2 × 100 each: the first is billed, the second is invoiced
            // directly and the third is left untouched.
            int[] dr = Enumerable.Range(0, 3).Select(i => DeliveryReceiptsDB.Save(new DeliveryReceipts { mCustomerId = customer, mDate = DateTime.Today, mPreparedById = 1, mCheckedById = 1, mApprovedById = 1, mPost = true })).ToArray();
            foreach (int id in dr)
                DeliveryReceiptsDetailDB.Save(new DeliveryReceiptsDetail { mDeliveryreceiptsId = id, mProductId = bolt, mQuantity = 2, mUnitPrice = 100 });
            foreach (string prefix in new[] { "BS", "SI", "OR" })
                Vellaza.Pelnonix.Dal.BIRPrefixNoDB.Save(new P.BIRPrefixNo { mModulePrefix = prefix, mState = true, mDocType = true });
            var billing = Open<Vellaza.Solrenex.Sales.BillingStatement.Default>(new Vellaza.Solrenex.Sales.BillingStatement.BillingStatement());
            Answering(() => billing.NewRecord());
            Answering(() => Call(billing, "BrowseDeliveryReceipts_FormClosing", new Vellaza.Solrenex.Sales.DeliveryReceipts.Default { mDeliveryReceipts = DeliveryReceiptsManager.GetItem(dr[0]) }, null));
            int bs = 0;
            Answering(() => bs = billing.SaveRecords());
            billing.Close();
            // The saved billing statement is checked, approved and posted here so that the invoice
            // form will accept it in the loop below.
            SalesBillingStatement approved = SalesBillingStatementManager.GetItem(bs);
            (approved.mCheckedById, approved.mApprovedById, approved.mPost) = (1, 1, true);
            SalesBillingStatementDB.Save(approved);
            // The first pass invoices the second receipt directly; the second pass invoices the
            // billing statement that covers the first receipt.
            foreach (string from in new[] { "DeliveryReceipts", "BillingStatement" })
            {
                var invoice = Open<Vellaza.Solrenex.Sales.SalesInvoice.Default>(new Vellaza.Solrenex.Sales.SalesInvoice.SalesInvoice());
                Answering(() => invoice.NewRecord());
                var picker = new Vellaza.Solrenex.Sales.BillingStatement.Default();
                // mSalesBillingStatement is assigned through reflection on the picker type, and
                // the picker is handed to the BrowseBillingStatement handler.
                typeof(Vellaza.Solrenex.Sales.BillingStatement.Default).GetProperty("mSalesBillingStatement").SetValue(picker, SalesBillingStatementManager.GetItem(bs));
                Answering(() => Call(invoice, "Browse" + from + "_FormClosing", from == "BillingStatement" ? picker : new Vellaza.Solrenex.Sales.DeliveryReceipts.Default { mDeliveryReceipts = DeliveryReceiptsManager.GetItem(dr[1]) }, null));
                Answering(() => invoice.SaveRecords());
                invoice.Close();
            }

            var receipts = Open<Vellaza.Solrenex.Sales.DeliveryReceipts.Default>(new Vellaza.Solrenex.Sales.DeliveryReceipts.DeliveryReceipts());
            var rows = Field<UltraGrid>(receipts, "ultraGrid1").Rows.Cast<UltraGridRow>().OrderBy(r => ((DeliveryReceipts)r.ListObject).mId).ToList();
            // Rows are sorted by id, so the colours belong in order to the billed-then-invoiced
            // receipt, the directly invoiced receipt and the untouched receipt.
            Assert.Equal(new[] { System.Drawing.Color.FromArgb(102, 162, 216), System.Drawing.Color.SteelBlue, System.Drawing.Color.ForestGreen }, rows.Select(r => r.Cells["mNumber"].Appearance.BackColor));
            Call(receipts, "filteredButton_Click", Field<ToolStripButton>(receipts, "toolStripButton2"), EventArgs.Empty);
            // After the button's handler runs, only the first receipt, the one on a billing
            // statement, stays visible.
            Assert.Equal(new[] { dr[0] }, rows.Where(r => !r.Hidden).Select(r => ((DeliveryReceipts)r.ListObject).mId));
            receipts.Close();
            var statements = Open<Vellaza.Solrenex.Sales.BillingStatement.Default>(new Vellaza.Solrenex.Sales.BillingStatement.BillingStatement());
            Assert.Equal(System.Drawing.Color.SteelBlue, Field<UltraGrid>(statements, "ultraGrid1").Rows[0].Cells["mNumber"].Appearance.BackColor);
            statements.Close();

            Func<DeliveryReceiptsCriteria, int[]> offered = criteria => DeliveryReceiptsManager.GetList(criteria).Select(d => d.mId).OrderBy(d => d).ToArray();
            // With mForBs set, only the untouched receipt is offered for billing; the billed and
            // the invoiced receipts are both left out.
            Assert.Equal(new[] { dr[2] }, offered(new DeliveryReceiptsCriteria { mForBs = true }));
            // The picker opened for an invoice must also list only the untouched receipt, because
            // the other two are already invoiced.
            var offeredForInvoice = Shown(new Vellaza.Solrenex.Sales.DeliveryReceipts.Default { mFromSalesInvoice = true });
            Assert.Equal(new[] { dr[2] }, Field<UltraGrid>(offeredForInvoice, "ultraGrid1").Rows.Cast<UltraGridRow>().Select(r => ((DeliveryReceipts)r.ListObject).mId).OrderBy(d => d));
            offeredForInvoice.Close();
            // With an empty criteria, all three receipts are returned in id order.
            Assert.Equal(dr, offered(new DeliveryReceiptsCriteria()));
            // The only billing statement is already invoiced, so none is left to offer for a new
            // invoice.
            Assert.Empty(SalesBillingStatementManager.GetList(new SalesBillingStatementCriteria { mForSi = true }));
        }
    }
}
