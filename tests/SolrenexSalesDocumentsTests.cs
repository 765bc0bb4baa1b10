/*
 * Drives the Solrenex sales forms the way a user would and checks what they save and show:
 * delivery receipts, billing statements, sales and service invoices, collection receipts,
 * statements of accounts and quotations. The constructor seeds session users, one customer, two
 * products, a currency and the company records. The helpers open each plugin's form, pump its
 * message loop, and reach its non-public fields and event handlers through reflection while
 * answering any modal boxes. The builders chain into each other: saved delivery receipt, approved
 * receipt, billing statement, approved statement, sales invoice. Each test starts from the step it
 * needs and registers the document series before saving.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Vellaza.Solrenex.Bll;
using Vellaza.Solrenex.BusinessEntities;
using Xunit;
using PSession = Vellaza.Pelnonix.Utilities.SessionUtil;

namespace Vellaza.Tests
{
    /// <summary>
    /// The Solrenex sales documents through their plugins: delivery receipt, billing statement,
    /// sales invoice, collection receipt and statement of accounts.
    /// </summary>
    public class SolrenexSalesDocumentsTests : FreshStore
    {
        /// <summary>
        /// Id returned by saving the customer in the constructor. Tests put it into the forms'
        /// customer combos and compare saved documents against it.
        /// </summary>
        private int customerId;
        /// <summary>
        /// The prices 112 and 56 drive every worked total in the tests. A receipt of 2 pens and 3
        /// inks comes to 2 × 112 + 3 × 56 = 392.
        /// </summary>
        private Product pen, ink;

        /// <summary>
        /// xUnit builds a new instance for each test, so this seeding runs again before every fact
        /// and theory row.
        /// </summary>
        public SolrenexSalesDocumentsTests()
        {
            // Both session classes are filled so that code reading either one sees user 1 as the
            // current user. The noting test later turns this same user into a non-admin.
            PSession.user_id = 1;
            PSession.mUser = Vellaza.Pelnonix.Bll.UserManager.GetItem(1);
            PSession.user_full_name = "System Administrator";
            Vellaza.Solrenex.Utilities.SessionUtil.mUser = new Users { mId = 1, mUsername = "admin" };
            // The terms 30, address "Cebu" and TIN "123" are asserted again on the delivery
            // receipt built from this customer, so changing them here breaks that assertion.
            customerId = Vellaza.Solrenex.Dal.CustomerDB.Save(new Customer { mCode = "C1", mName = "Maria Cruz", mAddress = "Cebu", mTinNo = "123", mPaymentTerms = 30 });
            pen = new Product { mCode = "P1", mName = "Pen", mUnitPrice = 112m, mUnitName = "pc", mUnitId = 1, mCurrencyId = 1 };
            // Save returns the new id, which is written back so that AddProduct and the line
            // assertions refer to the stored product.
            pen.mId = Vellaza.Solrenex.Dal.ProductDB.Save(pen);
            ink = new Product { mCode = "P2", mName = "Ink", mUnitPrice = 56m, mUnitName = "btl", mUnitId = 1, mCurrencyId = 1 };
            ink.mId = Vellaza.Solrenex.Dal.ProductDB.Save(ink);
            // Adds a currency row by code and name through a stored procedure. The products and
            // the company point at currency id 1.
            Procedure("syBa_spCurrencyInsertUpdateSingleItem", ("@code", "PHP"), ("@name", "Peso"));
            // The company record with id 1 is read, given currency 1 and saved back.
            var company = Vellaza.Pelnonix.Dal.CompanyNamesDB.GetItem(1);
            company.mCurrencyId = 1;
            Vellaza.Pelnonix.Dal.CompanyNamesDB.Save(company);
            Vellaza.Pelnonix.Dal.CompanyProfileDB.Save(new Vellaza.Pelnonix.BusinessEntities.CompanyProfile { mName = "Vellaza", mAddress = "Makati City" });
        }

        #region helpers

        /// <summary>
        /// Runs a stored procedure with each (name, value) pair bound as one parameter. The
        /// connection is opened just before execution. If the call throws, Close is not reached and
        /// the exception fails the test.
        /// </summary>
        private static void Procedure(string name, params (string, object)[] values)
        {
            using (DbCommand command = Vellaza.Solrenex.Dal.AppConfiguration.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = name;
                foreach (var (key, value) in values)
                {
                    DbParameter p = command.CreateParameter();
                    p.ParameterName = key;
                    p.Value = value;
                    command.Parameters.Add(p);
                }
                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        /// <summary>
        /// Registers an active document-number prefix for each module prefix given. Saving a
        /// document whose module has no active prefix is refused with "Set first the series of …",
        /// as the delivery receipt theory shows. A row with mState false does not count as active.
        /// </summary>
        private static void Series(params string[] prefixes)
        {
            foreach (string prefix in prefixes)
                Vellaza.Pelnonix.Dal.BIRPrefixNoDB.Save(new Vellaza.Pelnonix.BusinessEntities.BIRPrefixNo { mModulePrefix = prefix, mState = true, mDocType = true });
        }

        /// <summary>
        /// Runs an action that asks questions and shows messages: a question is answered Yes, a
        /// message OK, a remarks dialog given a reason; the texts of the boxes go to shown.
        /// </summary>
        private static T Answering<T>(Func<T> action, Action<string> shown = null)
        {
            // The generic result is caught in this local because the inner Answering only takes an
            // action and yields the texts shown.
            T result = default(T);
            foreach (string text in Answering(() => result = action(), dialog =>
            {
                // A dialog is treated as the remarks dialog only if it has both a TextBox and a
                // button whose text is "OK". The first TextBox then gets the reason and OK is
                // clicked. Any other dialog handed to this callback is simply closed.
                var remarks = dialog.Controls.OfType<TextBox>().FirstOrDefault();
                var ok = dialog.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "OK");
                if (remarks != null && ok != null) { remarks.Text = "Wrong customer"; ok.PerformClick(); }
                else dialog.Close();
            }))
                shown?.Invoke(text);
            // Holds whatever the action returned, or default(T) if the action never finished.
            return result;
        }

        /// <summary>
        /// Initialize builds the plugin's form, and the cast throws if that form is not a T.
        /// Showing and then pumping lets the form's load handlers run before the caller touches any
        /// control.
        /// </summary>
        private static T Open<T>(Vellaza.Pelnonix.PluginInterface.IPlugin plugin) where T : Form
        {
            plugin.Initialize();
            var form = (T)plugin.mForm;
            form.Show();
            Pump();
            return form;
        }

        private static void Pump()
        {
            // Gives the message loop 20 rounds 25 ms apart, about half a second. Work posted later
            // than that has not run when the caller goes on.
            for (int i = 0; i < 20; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(25);
            }
        }

        /// <summary>
        /// Reads an instance field, public or private, of the form's runtime type by name. A wrong
        /// name makes GetField return null and GetValue throw. A private field declared only on a
        /// base class is not found.
        /// </summary>
        private static T Get<T>(object form, string field)
        {
            return (T)form.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>
        /// Invokes an instance method by name, which is how the tests fire private event handlers
        /// directly. An overloaded name makes GetMethod throw. Exceptions from the handler arrive
        /// wrapped in a TargetInvocationException.
        /// </summary>
        private static object Call(object form, string method, params object[] args)
        {
            return form.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(form, args);
        }

        /// <summary>
        /// Fills the form's product search control and then calls the form's handler as though the
        /// control had raised its event. Each call adds one line, as the delivery receipt test
        /// confirms.
        /// </summary>
        private void AddProduct(Form form, Product product, decimal quantity)
        {
            var search = Get<Vellaza.Solrenex.Controls.SearchProductUserControl>(form, "searchProductUserControl1");
            search.mProduct = product;
            search.mQuantity = quantity;
            Call(form, "searchProductControl1__GetProduct", search, EventArgs.Empty);
        }

        private int SaveDeliveryReceipt()
        {
            return SaveDeliveryReceiptCapturing(null);
        }

        /// <summary>
        /// Saves a delivery receipt with two product lines; the messages shown go to shown.
        /// </summary>
        private int SaveDeliveryReceiptCapturing(Action<string> shown)
        {
            // A new form is opened for every save and closed afterwards, so no state carries from
            // one receipt to the next.
            var form = Open<Vellaza.Solrenex.Sales.DeliveryReceipts.Default>(new Vellaza.Solrenex.Sales.DeliveryReceipts.DeliveryReceipts());
            form.NewRecord();
            Get<UltraCombo>(form, "CustomerultraCombo").Value = customerId;
            AddProduct(form, pen, 2);
            AddProduct(form, ink, 3);
            // SaveRecords returns the new id, or 0 when the save is refused, as the series theory
            // asserts.
            int id = Answering(() => form.SaveRecords(), shown);
            form.Close();
            return id;
        }

        /// <summary>
        /// Opens a saved document in its form and signs it as checked, then as approved.
        /// </summary>
        private static void CheckAndApprove(Form form, string load, Func<object> document)
        {
            // The document is fetched through a Func so that each load reads the row as stored
            // after the previous step, not a copy taken before signing.
            Call(form, load, document());
            Answering(() => Call(form, "CheckedpictureBox_Click", form, EventArgs.Empty));
            // Reloads after checking so that the form shows the checked state the approval click
            // works from.
            Call(form, load, document());
            // The checker's name is joined in by the database; the stand-in leaves it empty.
            foreach (string box in new[] { "CheckedBytextBox", "NotedBytextBox" })
                if (form.GetType().GetField(box, BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(form) is TextBox name && name.Text == "")
                    name.Text = "admin";
            Answering(() => Call(form, "ApprovedpictureBox_Click", form, EventArgs.Empty));
        }

        private int ApprovedDeliveryReceipt()
        {
            // The DR series must exist before the receipt is saved, or the save returns 0.
            Series("DR");
            int id = SaveDeliveryReceipt();
            var form = Open<Vellaza.Solrenex.Sales.DeliveryReceipts.Default>(new Vellaza.Solrenex.Sales.DeliveryReceipts.DeliveryReceipts());
            // The receipt list form is opened again so that the approval signs the receipt just
            // saved.
            CheckAndApprove(form, "LoadFormControlsFromDeliveryReceipts", () => DeliveryReceiptsManager.GetItem(id));
            form.Close();
            return id;
        }

        /// <summary>
        /// Builds a billing statement form from a delivery receipt by calling the picker's closing
        /// handler with a picker that is never shown, standing for the user's choice. The form is
        /// returned still open and unsaved, and the caller must close it.
        /// </summary>
        private Vellaza.Solrenex.Sales.BillingStatement.Default BillingStatementFrom(int deliveryReceiptId)
        {
            var form = Open<Vellaza.Solrenex.Sales.BillingStatement.Default>(new Vellaza.Solrenex.Sales.BillingStatement.BillingStatement());
            form.NewRecord();
            var picker = new Vellaza.Solrenex.Sales.DeliveryReceipts.Default { mDeliveryReceipts = DeliveryReceiptsManager.GetItem(deliveryReceiptId) };
            // The closing handler gets null event args. It is run under Answering in case taking
            // the receipt shows a box.
            Answering(() => Call(form, "BrowseDeliveryReceipts_FormClosing", picker, null));
            return form;
        }

        private int ApprovedBillingStatement()
        {
            var form = BillingStatementFrom(ApprovedDeliveryReceipt());
            // Only the BS series is registered here, after the receipt's lines have been loaded
            // into the form and before the statement is saved.
            Series("BS");
            int id = Answering(() => form.SaveRecords());
            CheckAndApprove(form, "LoadFormControlsFromSalesBillingStatement", () => SalesBillingStatementManager.GetItem(id));
            form.Close();
            return id;
        }

        /// <summary>
        /// Runs the full chain and saves a sales invoice from the approved billing statement.
        /// beforeSave lets a test change controls, such as VAT or the credit memo, after the lines
        /// are loaded and before saving.
        /// </summary>
        private int SalesInvoiceFromBillingStatement(Action<Form> beforeSave = null)
        {
            int billingId = ApprovedBillingStatement();
            var form = Open<Vellaza.Solrenex.Sales.SalesInvoice.Default>(new Vellaza.Solrenex.Sales.SalesInvoice.SalesInvoice());
            // NewRecord runs under Answering so that any box it shows is answered rather than left
            // blocking.
            Answering(() => { form.NewRecord(); return 0; });
            var picker = new Vellaza.Solrenex.Sales.BillingStatement.Default();
            // Sets the picked statement through reflection, which also reaches a property setter
            // that is not public.
            typeof(Vellaza.Solrenex.Sales.BillingStatement.Default).GetProperty("mSalesBillingStatement").SetValue(picker, SalesBillingStatementManager.GetItem(billingId));
            Answering(() => Call(form, "BrowseBillingStatement_FormClosing", picker, null));
            beforeSave?.Invoke(form);
            // The invoice save is given both the SI and OR series.
            Series("SI", "OR");
            int id = Answering(() => form.SaveRecords());
            form.Close();
            return id;
        }

        /// <summary>
        /// Label texts in the order total amount, VAT, amount due. This is the shape every totals
        /// assertion compares against.
        /// </summary>
        private static string[] Totals(Form form)
        {
            return new[] { "TotalAmountlabel", "Vatlabel", "TotalAmountDuelabel" }.Select(n => Get<Label>(form, n).Text).ToArray();
        }

        /// <summary>The ids that the D.R. picker lists, opened as the sales invoice (or the billing statement) opens it.</summary>
        private static int[] Offered(bool forInvoice)
        {
            // The two flags are opposites, so the picker lists either what the sales invoice may
            // take or what the billing statement may take.
            var picker = new Vellaza.Solrenex.Sales.DeliveryReceipts.Default { mFromSalesInvoice = forInvoice, mFromSalesBillingStatement = !forInvoice };
            Answering(() => { picker.Show(); return 0; });
            Pump();
            // Ids of the receipts bound to the picker's grid rows, in the grid's order.
            int[] ids = Get<UltraGrid>(picker, "ultraGrid1").Rows.Cast<UltraGridRow>().Select(r => ((DeliveryReceipts)r.ListObject).mId).ToArray();
            picker.Close();
            return ids;
        }

        #endregion

        [Fact]
        public void DeliveryReceiptIsSavedWithTwoProductLines()
        {
            // Without an active DR series the save is refused, so it is registered first.
            Series("DR");
            int id = SaveDeliveryReceipt();

            Assert.True(id > 0);
            Assert.Equal(customerId, DeliveryReceiptsManager.GetItem(id).mCustomerId);
            var lines = DeliveryReceiptsDetailManager.GetList(new DeliveryReceiptsDetailCriteria { mDeliveryreceiptsId = id });
            // Lines are ordered by quantity so that the comparison does not depend on the order
            // they were stored: pen with 2 comes before ink with 3.
            Assert.Equal(new[] { (pen.mId, 2m), (ink.mId, 3m) }, lines.Select(l => (l.mProductId, l.mQuantity)).OrderBy(l => l.Item2));
        }

        [Fact]
        public void BillingStatementTakesTheLinesOfAnApprovedDeliveryReceipt()
        {
            int billingId = ApprovedBillingStatement();

            var billing = SalesBillingStatementManager.GetItem(billingId);
            // A positive approver id shows that the approval click was stored, not merely
            // displayed.
            Assert.True(billing.mApprovedById > 0);
            var lines = SalesBillingStatementDetailManager.GetList(new SalesBillingStatementDetailCriteria { mSalesbillingStatementId = billingId });
            Assert.Equal(new[] { pen.mId, ink.mId }, lines.Select(l => l.mProductId).OrderBy(p => p));
        }

        [Fact]
        public void SalesInvoiceIsBuiltFromABillingStatement()
        {
            int id = SalesInvoiceFromBillingStatement();

            Assert.True(id > 0);
            Assert.Equal(customerId, SalesInvoiceManager.GetItem(id).mCustomerId);
            var lines = SalesInvoiceDetailManager.GetList(new SalesInvoiceDetailCriteria { mSalesinvoiceId = id });
            // The invoice keeps the quantities of the delivery receipt it traces back to through
            // the billing statement.
            Assert.Equal(new[] { 2m, 3m }, lines.Select(l => l.mQuantity).OrderBy(q => q));
        }

        [Fact]
        public void AReopenedSalesInvoiceTotalsAllItsLines()
        {
            int id = SalesInvoiceFromBillingStatement();
            var form = Open<Vellaza.Solrenex.Sales.SalesInvoice.Default>(new Vellaza.Solrenex.Sales.SalesInvoice.SalesInvoice());

            // Loads a stored invoice into a fresh form, so the totals come from the saved lines
            // alone.
            Call(form, "LoadFormControlsFromSalesInvoice", SalesInvoiceManager.GetItem(id));

            // 2 × 112.00 + 3 × 56.00
            Assert.Equal(new[] { "392.00", "0.00", "392.00" }, Totals(form));
            form.Close();
        }

        [Fact]
        public void SalesInvoiceIsSavedWithItsCreditMemo()
        {
            // The text "5" typed into the credit memo box is saved as the number 5.
            int id = SalesInvoiceFromBillingStatement(form => Get<TextBox>(form, "CreditMemotextBox").Text = "5");

            Assert.Equal(5, SalesInvoiceManager.GetItem(id).mCreditmemoById);
        }

        [Fact]
        public void SalesInvoiceWhoseNotingLoginIsClosedIsNeitherNotedNorSaved()
        {
            int id = SalesInvoiceFromBillingStatement();
            // A signer who is no admin signs off through the login window.
            var user = Vellaza.Pelnonix.Dal.UserDB.GetItem(1);
            // User 1 is saved as a non-admin after the invoice exists, so only the noting click
            // meets the login window.
            user.mCheckIfAdmin = false;
            Vellaza.Pelnonix.Dal.UserDB.Save(user);
            var form = Open<Vellaza.Solrenex.Sales.SalesInvoice.Default>(new Vellaza.Solrenex.Sales.SalesInvoice.SalesInvoice());
            Call(form, "LoadFormControlsFromSalesInvoice", SalesInvoiceManager.GetItem(id));

            // The dialog callback closes the login window without signing in. No message box
            // follows, and the noted-by box stays empty.
            var texts = Answering(() => { Call(form, "CheckedpictureBox_Click", form, EventArgs.Empty); }, login => login.Close());
            Assert.Empty(texts);
            Assert.Equal("", Get<TextBox>(form, "NotedBytextBox").Text);
            form.Close();
        }

        [Fact]
        public void ServiceInvoiceKeepsAPercentageDiscountAndVatAfterReopenAndClearsTheDiscount()
        {
            // Creates a project and a work accomplishment for the customer, which the service
            // invoice takes its line from.
            int project = Vellaza.Solrenex.Dal.ProjectDB.Save(new Project { mCode = "PRJ", mName = "Tower A", mUserId = 1 });
            int wac = Vellaza.Solrenex.Dal.WorkAccomplishmentDB.Save(new Vellaza.Solrenex.BusinessEntities.WorkAccomplishment { mDate = DateTime.Today, mCustomerId = customerId, mProjectById = project, mAccomplishmentDescription = "Foundation works", mUserId = 1 });
            Series("SI");
            var form = Open<Vellaza.Solrenex.Sales.ServiceInvoice.Default>(new Vellaza.Solrenex.Sales.ServiceInvoice.ServiceInvoice());
            form.NewRecord();
            var picker = new Vellaza.Solrenex.Sales.WorkAccomplishment.Default { SelectedItems = new System.Collections.Generic.List<Vellaza.Solrenex.BusinessEntities.WorkAccomplishment> { WorkAccomplishmentManager.GetItem(wac) } };
            Call(form, "BrowseWorkAccomplishment_FormClosing", picker, null);
            var grid = Get<DataGridView>(form, "ItemsdataGridView");
            // The gross amount is put straight into the cell, and CellEndEdit is not raised. The
            // amounts are set before the save that follows.
            grid.Rows[0].Cells["mGrossAmount"].Value = 1120m;
            Get<RadioButton>(form, "PercentageradioButton").Checked = true;
            Get<TextBox>(form, "DiscountValuetextBox").Text = "10";
            Get<RadioButton>(form, "VatcheckBox").Checked = true;
            Get<TextBox>(form, "VATValuetextBox").Text = "12";
            // The invoice is saved with a 10 percent discount on 1,120.00 and 12 percent VAT, then
            // reloaded from storage at the next line.
            int id = Answering(() => form.SaveRecords());
            Call(form, "LoadFormControlsFromServiceInvoice", ServiceInvoiceManager.GetItem(id));

            Assert.Equal((true, true, "10"), (Get<RadioButton>(form, "PercentageradioButton").Checked, Get<RadioButton>(form, "VatcheckBox").Checked, Get<TextBox>(form, "DiscountValuetextBox").Text));
            // Switching to a peso discount after reopening must reset the line's discount to 0.
            Get<RadioButton>(form, "PesoradioButton").Checked = true;
            Assert.Equal(0m, ((ServiceInvoiceDetail)grid.Rows[0].DataBoundItem).mDiscount);
            form.Close();
        }

        /// <summary>
        /// Builds an unsaved service invoice holding one work accomplishment line. No series is
        /// registered, so callers only check computed values and never save.
        /// </summary>
        private Vellaza.Solrenex.Sales.ServiceInvoice.Default ServiceInvoiceOfOneWorkAccomplishment()
        {
            int project = Vellaza.Solrenex.Dal.ProjectDB.Save(new Project { mCode = "PRJ", mName = "Tower A", mUserId = 1 });
            int wac = Vellaza.Solrenex.Dal.WorkAccomplishmentDB.Save(new Vellaza.Solrenex.BusinessEntities.WorkAccomplishment { mDate = DateTime.Today, mCustomerId = customerId, mProjectById = project, mAccomplishmentDescription = "Foundation works", mUserId = 1 });
            var form = Open<Vellaza.Solrenex.Sales.ServiceInvoice.Default>(new Vellaza.Solrenex.Sales.ServiceInvoice.ServiceInvoice());
            form.NewRecord();
            Call(form, "BrowseWorkAccomplishment_FormClosing", new Vellaza.Solrenex.Sales.WorkAccomplishment.Default { SelectedItems = new System.Collections.Generic.List<Vellaza.Solrenex.BusinessEntities.WorkAccomplishment> { WorkAccomplishmentManager.GetItem(wac) } }, null);
            return form;
        }

        [Fact]
        public void ServiceInvoicePercentageDiscountFollowsAnEditedGrossAmount()
        {
            var form = ServiceInvoiceOfOneWorkAccomplishment();
            Get<RadioButton>(form, "PercentageradioButton").Checked = true;
            Get<TextBox>(form, "DiscountValuetextBox").Text = "10";
            var grid = Get<DataGridView>(form, "ItemsdataGridView");

            grid.Rows[0].Cells["mGrossAmount"].Value = 1000m;
            // Setting a cell's Value in code does not raise CellEndEdit, so the handler is invoked
            // here to make the form recompute the line.
            Call(form, "ItemsdataGridView_CellEndEdit", grid, new DataGridViewCellEventArgs(grid.Columns["mGrossAmount"].Index, 0));

            // 10% of 1,000.00
            Assert.Equal(100m, ((ServiceInvoiceDetail)grid.Rows[0].DataBoundItem).mDiscount);
            form.Close();
        }

        [Fact]
        public void ServiceInvoiceAddedVatFollowsAnEditedGrossAmount()
        {
            var form = ServiceInvoiceOfOneWorkAccomplishment();
            // VAT is chosen before the gross amount changes, so the recomputation after the edit
            // uses the 12 percent rate.
            Get<RadioButton>(form, "VatcheckBox").Checked = true;
            Get<TextBox>(form, "VATValuetextBox").Text = "12";
            var grid = Get<DataGridView>(form, "ItemsdataGridView");

            grid.Rows[0].Cells["mGrossAmount"].Value = 1000m;
            Call(form, "ItemsdataGridView_CellEndEdit", grid, new DataGridViewCellEventArgs(grid.Columns["mGrossAmount"].Index, 0));

            // 12% of the net of recoupment, 1,000.00 × 0.85 = 850.00
            Assert.Equal("102.00", Get<Label>(form, "vatAmountlabel").Text);
            form.Close();
        }

        [Fact]
        public void CollectionReceiptCollectsASalesInvoice()
        {
            int invoiceId = SalesInvoiceFromBillingStatement();
            var form = Open<Vellaza.Solrenex.Sales.CollectionReceipts.Default>(new Vellaza.Solrenex.Sales.CollectionReceipts.CollectionReceipts());
            form.NewRecord();
            // A picker that is never shown carries the chosen invoice into the closing handler.
            var picker = new Vellaza.Solrenex.Sales.SalesInvoice.Default { mSalesInvoice = SalesInvoiceManager.GetItem(invoiceId) };
            Call(form, "BrowseSalesInvoice_FormClosing", picker, null);
            int id = Answering(() => form.SaveRecords());
            form.Close();

            // Single also asserts that the receipt has exactly one line, pointing back at the
            // invoice.
            var line = CollectionReceiptsDetailManager.GetList(new CollectionReceiptsDetailCriteria { mCollectionReceiptsId = id }).Single();
            Assert.Equal(invoiceId, line.mAccountsReceivableId);
        }

        [Fact]
        public void CollectionReceiptAndStatementShowTheInvoiceTotalAndWhatIsStillOwed()
        {
            // 12 percent VAT is added before saving: 392.00 + 47.04 = 439.04, the total asserted
            // below.
            int invoiceId = SalesInvoiceFromBillingStatement(invoiceForm =>
            {
                Get<TextBox>(invoiceForm, "VATValuetextBox").Text = "12";
                Get<RadioButton>(invoiceForm, "VatcheckBox").Checked = true;
            });
            var invoice = SalesInvoiceManager.GetItem(invoiceId);
            // The chain saves exactly one billing statement, so Single finds it without a
            // criterion.
            var billing = SalesBillingStatementManager.GetList(new SalesBillingStatementCriteria()).Single();
            var delivery = DeliveryReceiptsManager.GetItem(billing.mDeliveryReceiptsId);
            // The customer's terms, address and TIN are copied onto the delivery receipt.
            Assert.Equal((30, "Cebu", "123"), (delivery.mTerms, delivery.mAddress, delivery.mTinNo));
            Assert.Equal(("Maria Cruz", "Cebu", delivery.mNumber), (billing.mCustomerName, billing.mCustomerAddress, billing.mDRNo));
            Assert.Equal(439.04m, invoice.mTotalAmount);

            var form = Open<Vellaza.Solrenex.Sales.CollectionReceipts.Default>(new Vellaza.Solrenex.Sales.CollectionReceipts.CollectionReceipts());
            form.NewRecord();
            Call(form, "BrowseSalesInvoice_FormClosing", new Vellaza.Solrenex.Sales.SalesInvoice.Default { mSalesInvoice = invoice }, null);
            var grid = Get<DataGridView>(form, "ItemsdataGridView");
            ((CollectionReceiptsDetail)grid.Rows[0].DataBoundItem).mAmountPaid = 200m;
            Answering(() => form.SaveRecords());
            var line = (CollectionReceiptsDetail)Get<DataGridView>(form, "ItemsdataGridView").Rows[0].DataBoundItem;
            // 439.04 − 200.00 leaves a balance of 239.04.
            Assert.Equal((439.04m, 200m, 239.04m), (line.mAmount, line.mAmountPaid, line.mBalance));
            // A second receipt for the same invoice is opened and never saved. It offers the
            // 239.04 still owed as both amount and payment, leaving 0.
            form.NewRecord();
            Call(form, "BrowseSalesInvoice_FormClosing", new Vellaza.Solrenex.Sales.SalesInvoice.Default { mSalesInvoice = invoice }, null);
            // The same grid object read before the first save is used, so the form keeps its grid
            // control across NewRecord.
            line = (CollectionReceiptsDetail)grid.Rows[0].DataBoundItem;
            Assert.Equal((239.04m, 239.04m, 0m), (line.mAmount, line.mAmountPaid, line.mBalance));
            form.Close();

            var statement = Open<Vellaza.Solrenex.Sales.StatementOfAccounts.Default>(new Vellaza.Solrenex.Sales.StatementOfAccounts.StatementOfAccounts());
            statement.NewRecord();
            // Choosing the customer fills the statement with what is still owed. It reflects only
            // the saved first receipt: 439.04 − 200.00 = 239.04.
            Get<UltraCombo>(statement, "CustomerultraCombo").Value = customerId;
            var owed = (SortableBindingList<StatementOfAccountsDetail>)Get<DataGridView>(statement, "ItemsdataGridView").DataSource;
            Assert.Equal(239.04m, Math.Round(owed.Sum(l => l.mAmount + l.mVat), 2));
            // Every owed line carries the invoice number as both billing number and document
            // number.
            Assert.All(owed, l => Assert.Equal((invoice.mNumber, invoice.mNumber), (l.mBillingNo, l.mDocNo)));
            statement.Close();
        }

        [Fact]
        public void StatementOfAccountsIsSavedAndPrintedThroughItsViewer()
        {
            var form = Open<Vellaza.Solrenex.Sales.StatementOfAccounts.Default>(new Vellaza.Solrenex.Sales.StatementOfAccounts.StatementOfAccounts());
            form.NewRecord();
            Get<UltraCombo>(form, "CustomerultraCombo").Value = customerId;
            Get<TextBox>(form, "AttentiontextBox").Text = "Accounting";
            var lines = (SortableBindingList<StatementOfAccountsDetail>)Get<DataGridView>(form, "ItemsdataGridView").DataSource;
            // The line is added straight to the grid's binding list rather than through the form's
            // product search.
            lines.Add(new StatementOfAccountsDetail { mProductId = pen.mId, mQuantity = 2, mUnitPrice = 112, mAmount = 224, mBillingNo = "BS-1" });
            int id = Answering(() => form.SaveRecords());
            form.Close();

            Assert.Equal("Accounting", StatementOfAccountsManager.GetItem(id).mAttention);
            // The viewer is given the statement's id both as the record and as the row, along with
            // the module's table id.
            var viewer = new Vellaza.Solrenex.Sales.StatementOfAccounts.Viewer { mId = id, m_TableId = (int)Modules.StatementOfAccounts, m_RowId = id };
            viewer.Show();
            Pump();
            var report = (CrystalDecisions.CrystalReports.Engine.ReportDocument)Get<CrystalDecisions.Windows.Forms.CrystalReportViewer>(viewer, "crv").ReportSource;
            Assert.IsType<Vellaza.Solrenex.Sales.StatementOfAccounts.StatementOfAccountsRpt>(report);
            // Exports the report to PDF and reads at most 1 << 20 = 1,048,576 bytes as ASCII, so
            // bytes above 127 become '?'. The text checks below search this string.
            string printed = System.Text.Encoding.ASCII.GetString(new System.IO.BinaryReader(report.ExportToStream(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat)).ReadBytes(1 << 20));
            Assert.Contains(StatementOfAccountsManager.GetItem(id).mNumber, printed);
            Assert.Contains("Cebu", printed);
            Assert.Contains("224", printed);
            viewer.Close();
        }

        [Fact]
        public void StatementLineTakenOutByItsCrossIsLeftOutOfTheTotalAndTheSave()
        {
            var form = Open<Vellaza.Solrenex.Sales.StatementOfAccounts.Default>(new Vellaza.Solrenex.Sales.StatementOfAccounts.StatementOfAccounts());
            form.NewRecord();
            Get<UltraCombo>(form, "CustomerultraCombo").Value = customerId;
            var grid = Get<DataGridView>(form, "ItemsdataGridView");
            var lines = (SortableBindingList<StatementOfAccountsDetail>)grid.DataSource;
            lines.Add(new StatementOfAccountsDetail { mProductId = pen.mId, mAmount = 224, mBillingNo = "BS-1" });
            lines.Add(new StatementOfAccountsDetail { mProductId = ink.mId, mAmount = 168, mBillingNo = "BS-2" });
            // A click on the delete column of row 0 takes out the 224.00 pen line, leaving only
            // the 168.00 ink line in the total.
            Call(form, "ItemsdataGridView_CellClick", grid, new DataGridViewCellEventArgs(grid.Columns["mDelete"].Index, 0));

            Assert.Equal("168.00", Get<Label>(form, "TotalAmountlabel").Text);
            int id = Answering(() => form.SaveRecords());
            var saved = StatementOfAccountsDetailManager.GetList(new StatementOfAccountsDetailCriteria { mSoaId = id });
            // Only the ink line remains, so the removed line was not saved either.
            Assert.Equal(new[] { ink.mId }, saved.Select(l => l.mProductId));
            form.Close();
        }

        [Fact]
        public void ClickOnTheDeleteColumnsHeaderKeepsTheDeliveryReceiptsLine()
        {
            var form = Open<Vellaza.Solrenex.Sales.DeliveryReceipts.Default>(new Vellaza.Solrenex.Sales.DeliveryReceipts.DeliveryReceipts());
            form.NewRecord();
            AddProduct(form, pen, 2);
            var grid = Get<DataGridView>(form, "ItemsdataGridView");
            // Row 0 is made current so that a handler working from the current row would find the
            // line there.
            grid.CurrentCell = grid.Rows[0].Cells["mQuantity"];
            // Row index -1 is the column header. A header click must leave the line in place.
            Call(form, "ProductdataGridView_CellClick", grid, new DataGridViewCellEventArgs(grid.Columns["mDelete"].Index, -1));

            Assert.Single((SortableBindingList<DeliveryReceiptsDetail>)grid.DataSource);
            form.Close();
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void DeliveryReceiptIsRefusedWithoutAnActiveSeries(bool inactiveSeries)
        {
            // With true, an inactive DR prefix exists; with false, none exists. Both cases must
            // refuse the save the same way.
            if (inactiveSeries)
                Vellaza.Pelnonix.Dal.BIRPrefixNoDB.Save(new Vellaza.Pelnonix.BusinessEntities.BIRPrefixNo { mModulePrefix = "DR", mState = false, mDocType = true });
            // The SI series is registered so that some active series exists, just not the DR one.
            Series("SI");
            string shown = null;
            // Only the first text shown is kept, which is the refusal message.
            int id = SaveDeliveryReceiptCapturing(text => shown = shown ?? text);

            Assert.Equal(0, id);
            Assert.StartsWith("Set first the series of DR", shown);
            // The refused save left no receipt at all in storage.
            Assert.Empty(DeliveryReceiptsManager.GetList(new DeliveryReceiptsCriteria()));
        }

        [Fact]
        public void CancelledDeliveryReceiptIsShownAsCancelled()
        {
            int id = ApprovedDeliveryReceipt();
            var form = Open<Vellaza.Solrenex.Sales.DeliveryReceipts.Default>(new Vellaza.Solrenex.Sales.DeliveryReceipts.DeliveryReceipts());
            var grid = Get<UltraGrid>(form, "ultraGrid1");
            // Making the approved receipt the active row picks it for DeleteRecords. Answering
            // gives the remarks dialog its reason, and the receipt is stored as cancelled rather
            // than removed.
            grid.ActiveRow = grid.Rows.Cast<UltraGridRow>().Single(r => ((DeliveryReceipts)r.ListObject).mId == id);
            Answering(() => { form.DeleteRecords(); return 0; });
            Pump();

            Assert.False(string.IsNullOrEmpty(DeliveryReceiptsManager.GetItem(id).mCancelledBy));
            // The grid field is read again after deleting and pumping, so the check looks at the
            // grid the form holds now.
            grid = Get<UltraGrid>(form, "ultraGrid1");
            var row = grid.Rows.Cast<UltraGridRow>().Single(r => ((DeliveryReceipts)r.ListObject).mId == id);
            // A cancelled receipt's number cell is painted OrangeRed.
            Assert.Equal(System.Drawing.Color.OrangeRed, row.Cells["mNumber"].Appearance.BackColor);
            form.Close();
        }

        [Fact]
        public void InvoicedDeliveryReceiptIsNotOfferedToABillingStatement()
        {
            // Two approved receipts are made. Only the first is turned into a sales invoice, taken
            // straight from the receipt.
            int invoiced = ApprovedDeliveryReceipt(), open = ApprovedDeliveryReceipt();
            var form = Open<Vellaza.Solrenex.Sales.SalesInvoice.Default>(new Vellaza.Solrenex.Sales.SalesInvoice.SalesInvoice());
            Answering(() => { form.NewRecord(); return 0; });
            Answering(() => Call(form, "BrowseDeliveryReceipts_FormClosing", new Vellaza.Solrenex.Sales.DeliveryReceipts.Default { mDeliveryReceipts = DeliveryReceiptsManager.GetItem(invoiced) }, null));
            Series("SI", "OR");
            Assert.True(Answering(() => form.SaveRecords()) > 0);
            form.Close();

            // The billing statement's picker now lists only the receipt that was never invoiced.
            Assert.Equal(new[] { open }, Offered(false));
        }

        [Fact]
        public void CancelledDeliveryReceiptIsOfferedToNeitherPicker()
        {
            int cancelled = ApprovedDeliveryReceipt(), open = ApprovedDeliveryReceipt();
            var form = Open<Vellaza.Solrenex.Sales.DeliveryReceipts.Default>(new Vellaza.Solrenex.Sales.DeliveryReceipts.DeliveryReceipts());
            var grid = Get<UltraGrid>(form, "ultraGrid1");
            grid.ActiveRow = grid.Rows.Cast<UltraGridRow>().Single(r => ((DeliveryReceipts)r.ListObject).mId == cancelled);
            Answering(() => { form.DeleteRecords(); return 0; });
            form.Close();

            // The cancelled receipt is missing from both pickers, while the open one stays in
            // both.
            Assert.Equal(new[] { open }, Offered(true));
            Assert.Equal(new[] { open }, Offered(false));
        }

        [Fact]
        public void VatInclusiveAddVatAndExemptTotalsOfALineSet()
        {
            var form = BillingStatementFrom(ApprovedDeliveryReceipt());
            var grid = Get<DataGridView>(form, "ItemsdataGridView");
            // CellEndEdit on each quantity cell makes the form compute every line's amount before
            // the totals are read.
            foreach (DataGridViewRow row in grid.Rows)
                Call(form, "ItemsdataGridView_CellEndEdit", grid, new DataGridViewCellEventArgs(grid.Columns["mQuantity"].Index, row.Index));

            Get<RadioButton>(form, "VatPricecheckBox").Checked = true;
            // VAT-inclusive: 392.00 / 1.12 = 350.00 net, and 392.00 − 350.00 = 42.00 VAT.
            Assert.Equal(new[] { "350.00", "42.00", "392.00" }, Totals(form));

            // Added VAT at 12 percent on 392.00 gives 47.04, and 392.00 + 47.04 = 439.04 due.
            Get<TextBox>(form, "VATValuetextBox").Text = "12";
            Get<RadioButton>(form, "VatcheckBox").Checked = true;
            Assert.Equal(new[] { "392.00", "47.04", "439.04" }, Totals(form));

            // Exempt keeps the 392.00 total but charges no VAT.
            Get<RadioButton>(form, "ExemptcheckBox").Checked = true;
            Assert.Equal(new[] { "392.00", "0.00", "392.00" }, Totals(form));
            form.Close();
        }

        [Fact]
        public void QuotationMailCarriesItsLineAmounts()
        {
            var form = Open<Vellaza.Solrenex.Sales.Quotation.Default>(new Vellaza.Solrenex.Sales.Quotation.SalesQuotation());
            form.NewRecord();
            Get<UltraCombo>(form, "CustomerultraCombo").Value = customerId;
            // Currency 1 is the one the constructor gave the company and the products.
            Get<UltraCombo>(form, "CurrencyultraCombo").Value = 1;
            AddProduct(form, pen, 2);
            ((SalesQuotationDetail)Get<DataGridView>(form, "ItemsdataGridView").Rows[0].DataBoundItem).mDiscount = 4;
            int id = Answering(() => form.SaveRecords());
            var grid = Get<UltraGrid>(form, "ultraGrid1");
            // The saved quotation is made the active row and loaded into the form before the mail
            // label is clicked.
            grid.ActiveRow = grid.Rows.Cast<UltraGridRow>().Single(r => ((SalesQuotation)r.ListObject).mId == id);
            Call(form, "LoadFormControlsFromSalesQuotation", SalesQuotationManager.GetItem(id));
            string body = null;
            // The callback expects the first dialog to be the MailViewer and throws on the cast if
            // it is not. It keeps the mail body before closing the dialog.
            Answering(() => Call(form, "MailViewerlabel_Click", form, EventArgs.Empty), dialog =>
            {
                body = ((Vellaza.Solrenex.Sales.MailViewer)dialog).mBody;
                dialog.Close();
            });

            // 2 × 112.00 − 4.00
            Assert.Contains("<td align=\"right\">220.00</td></tr>", body);
            form.Close();
        }
    }
}
