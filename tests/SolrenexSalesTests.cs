/*
 * Drives the Solrenex sales forms end to end: acknowledgement receipts paid against open
 * receivables, sales quotations, service invoices built from work accomplishments, work
 * accomplishments themselves, list filter counts, and the mails sent for saved documents. The
 * constructor signs user 1 in on both the Pelnonix and the Solrenex side. Helpers prepare data
 * (Insert, Series, NewCustomer, OpenReceivables, WorkAccomplishment), open forms (Open,
 * OpenPlugin, Settle) and reach private members by reflection (Field, Call, Counts). A typical
 * test prepares rows, opens a form, drives a browse dialog through Answering, saves through ICRUD
 * and checks the result through the Manager classes. The mail tests point the Solrenex settings at
 * a local port, where netDumbster's SimpleSmtpServer can receive.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using netDumbster.smtp;
using Vellaza.Pelnonix.PluginInterface;
using Vellaza.Solrenex.Bll;
using Vellaza.Solrenex.BusinessEntities;
using Xunit;
using Sales = Vellaza.Solrenex.Sales;

namespace Vellaza.Tests
{
    /// <summary>
    /// The sales modules of the second Sales issue (part 005): acknowledgement receipts, quotations,
    /// service invoices built from work accomplishments, and the e-mail sent on Save &amp; Post.
    /// </summary>
    public class SolrenexSalesTests : FreshStore
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so this runs before every test and resets
        /// the static session state.
        /// </summary>
        public SolrenexSalesTests()
        {
            Vellaza.Pelnonix.Utilities.SessionUtil.user_id = 1;
            Vellaza.Pelnonix.Utilities.SessionUtil.mUser = Vellaza.Pelnonix.Bll.UserManager.GetItem(1);
            Vellaza.Pelnonix.Utilities.SessionUtil.user_full_name = "Administrator";
            Vellaza.Solrenex.Utilities.SessionUtil.mUser = new Users { mId = 1 };
        }

        #region helpers
        private static Form Open(Form form)
        {
            // Reading Handle creates the window without showing it. Because no Show happens,
            // Default_Load is invoked directly, and then Settle waits for the lists it starts.
            IntPtr handle = form.Handle;
            form.GetType().GetMethod("Default_Load", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance)
                .Invoke(form, new object[] { null, EventArgs.Empty });
            Settle();
            return form;
        }

        /// <summary>Lets the lists that load behind a "loading" window finish.</summary>
        private static void Settle()
        {
            // Settle pauses 200 ms first, then polls while a LoadingGIFForm is open, pumping
            // messages each time: at most 100 rounds of 50 ms, so about 5 s. The final DoEvents
            // handles whatever closing that window queued.
            Thread.Sleep(200);
            for (int i = 0; i < 100 && Application.OpenForms.Cast<Form>().Any(f => f.GetType().Name == "LoadingGIFForm"); i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            Application.DoEvents();
        }

        private static Form OpenPlugin(IPlugin plugin)
        {
            plugin.Initialize();
            return Open(plugin.mForm);
        }

        private static T Field<T>(Form form, string name) where T : Control
        {
            // Find also searches nested controls, and [0] throws if nothing has that name.
            return (T)form.Controls.Find(name, true)[0];
        }

        private static void Call(object target, string method, params object[] args)
        {
            // Call finds public or non-public instance methods. An exception thrown inside the
            // method arrives wrapped in TargetInvocationException.
            target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(target, args);
        }

        /// <summary>A row stored through the stand-in's insert procedure for a table.</summary>
        private static int Insert(string table, params (string name, object value)[] columns)
        {
            // This Insert calls the same per-table procedure as the data tests' helper, with the
            // same "syBa_sp" + table + "InsertUpdateSingleItem" name.
            using (DbCommand command = Vellaza.Solrenex.Dal.AppConfiguration.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "syBa_sp" + table + "InsertUpdateSingleItem";
                DbParameter id = command.CreateParameter();
                id.ParameterName = "@id";
                id.DbType = System.Data.DbType.Int32;
                id.Direction = System.Data.ParameterDirection.InputOutput;
                // @id is typed Int32 and starts as DBNull, so the procedure inserts a new row and
                // writes its id back.
                id.Value = DBNull.Value;
                command.Parameters.Add(id);
                foreach (var (name, value) in columns)
                {
                    DbParameter p = command.CreateParameter();
                    p.ParameterName = "@" + name;
                    p.Value = value;
                    command.Parameters.Add(p);
                }
                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
                // The id is read from the parameter object kept above.
                return Convert.ToInt32(id.Value);
            }
        }

        private static void Series(string prefix)
        {
            // Series opens an active number range from 1 to 999 with four-digit padding. For
            // prefix "AR", the first number expected below is "AR0001".
            ClosingDialogs(() => Vellaza.Pelnonix.Bll.BIRPrefixNoManager.Save(new Vellaza.Pelnonix.BusinessEntities.BIRPrefixNo
            { mModulePrefix = prefix, mState = true, mDocType = true, mStartNumber = 1, mEndNumber = 999, mPadLeftValue = 4 }));
        }

        private static int NewCustomer(string name, string email = "")
        {
            // The code is "C-" plus the name, so different names give different codes. The e-mail
            // defaults to "", so only the mail tests pass an address.
            return ClosingDialogs(() => CustomerManager.Save(new Customer { mCode = "C-" + name, mName = name, mAddress = "Makati", mTinNo = "111", mEmailAddress = email, mUserId = 1 }));
        }

        /// <summary>Two open receivables of one customer, one work-accomplishment line each.</summary>
        private static int OpenReceivables(int customer)
        {
            // the payee row the accounting side keeps for the customer
            int payee = Insert("PayeeInformation", ("name", "Acme Builders"), ("ref_id", customer), ("ref_table", "Customer"));
            // Both receivables share one payee, so a single browse for the customer lists both.
            int ar1 = Insert("AccountsReceivable", ("payee_information", payee), ("trx_no", "0001"), ("si_no", "SI-0001"), ("company_names_id", 1));
            int ar2 = Insert("AccountsReceivable", ("payee_information", payee), ("trx_no", "0002"), ("si_no", "SI-0002"), ("company_names_id", 1));
            // Each receivable gets one work-accomplishment line: net 1000 with 20 EWT, and net 500
            // with 10 EWT.
            Insert("AccountsReceivableWac", ("accounts_receivable_id", ar1), ("wac_no", "WAC-1"), ("net_amount", 1000.0), ("ewt", 20.0));
            Insert("AccountsReceivableWac", ("accounts_receivable_id", ar2), ("wac_no", "WAC-2"), ("net_amount", 500.0), ("ewt", 10.0));
            return payee;
        }

        /// <summary>Picks every line in the open-receivables browser and takes them.</summary>
        private static void PickAllLines(Form browser)
        {
            var grid = (DataGridView)browser.Controls.Find("LinesdataGridView", true)[0];
            // SelectAll runs before Select so the browser takes every line, not only the current
            // one.
            grid.SelectAll();
            ((Button)browser.Controls.Find("Selectbutton", true)[0]).PerformClick();
        }

        private static int SaveReceipt(Form form)
        {
            int id = 0;
            // SaveRecords returns the new id. Another test shows it stays 0 when the save is
            // refused.
            Answering(() => id = ((ICRUD)form).SaveRecords());
            return id;
        }

        /// <summary>The signed-in user's mail account, sending through this machine's port.</summary>
        private static void MailThrough(int port)
        {
            // Settings.Default is one shared instance, so these values stay set for the rest of
            // the test process.
            var settings = Vellaza.Solrenex.Utilities.Properties.Settings.Default;
            settings.smtp_host = "127.0.0.1";
            settings.smtp_port = port;
            settings.smtp_ssl = false;
            using (DbCommand command = Vellaza.Solrenex.Dal.AppConfiguration.CreateCommand())
            {
                // User 1's Personnel row gets the sender address and app password that the mail is
                // sent with.
                command.CommandText = "UPDATE Personnel SET email = 'sales@vellaza.test', app_password = 'app-pass' WHERE id = 1";
                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }
        #endregion

        [Fact]
        public void AcknowledgementReceiptIsSavedAgainstOpenReceivables()
        {
            int customer = NewCustomer("Acme Builders");
            OpenReceivables(customer);
            Series("ACR");
            Form form = OpenPlugin(new Sales.AcknowledgementReceipt.AcknowledgementReceipt());

            Answering(() => Call(form, "customButton1_Click", form, EventArgs.Empty), PickAllLines);
            // each line shows the numbers of its own receivable
            var picked = Field<DataGridView>(form, "ItemsdataGridView").Rows.Cast<DataGridViewRow>().Select(r => (AcknowledgementReceiptDetail)r.DataBoundItem).ToList();
            // The lines appear in insert order, each with its own receivable's SI number.
            Assert.Equal(new[] { "SI-0001", "SI-0002" }, picked.Select(x => x.mServiceInvoiceNo));
            int id = SaveReceipt(form);

            Assert.NotEqual(0, id);
            Assert.Equal(customer, AcknowledgementReceiptManager.GetItem(id).mCustomerId);
            var lines = AcknowledgementReceiptDetailManager.GetList(new AcknowledgementReceiptDetailCriteria { mAcknowledgementReceiptId = id }).OrderBy(x => x.mAmountPaid).ToList();
            // With nothing typed, each line's amount paid is its net amount: 500 and 1000 once
            // sorted.
            Assert.Equal(new[] { 500m, 1000m }, lines.Select(x => x.mAmountPaid));
        }

        [Fact]
        public void CancelIsRefusedBeforeCheckAndApproval()
        {
            OpenReceivables(NewCustomer("Acme Builders"));
            Series("ACR");
            Form form = OpenPlugin(new Sales.AcknowledgementReceipt.AcknowledgementReceipt());
            Answering(() => Call(form, "customButton1_Click", form, EventArgs.Empty), PickAllLines);
            int id = SaveReceipt(form);
            Settle();
            var list = Field<UltraGrid>(form, "ultraGrid1");
            // The saved receipt is the list's only row, and it is made active so DeleteRecords
            // acts on it.
            list.ActiveRow = list.Rows.Single();

            // The receipt was never checked or approved, so the cancel is refused with a message,
            // and mCancelledBy stays empty.
            List<string> messages = Answering(((ICRUD)form).DeleteRecords);

            Assert.Contains(messages, m => m.Contains("still in the checking stage"));
            Assert.True(string.IsNullOrEmpty(AcknowledgementReceiptManager.GetItem(id).mCancelledBy));
        }

        [Fact]
        public void ReceiptMailThatNoServerTakesIsNotReportedAsSent()
        {
            OpenReceivables(NewCustomer("Acme Builders", "buyer@acme.test"));
            Series("ACR");
            Form form = OpenPlugin(new Sales.AcknowledgementReceipt.AcknowledgementReceipt());
            Answering(() => Call(form, "customButton1_Click", form, EventArgs.Empty), PickAllLines);
            int id = SaveReceipt(form);
            Settle();
            // a port that nothing listens on
            var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            MailThrough(((System.Net.IPEndPoint)listener.LocalEndpoint).Port);
            listener.Stop();

            List<string> messages = Answering(() => Call(form, "mail", id));
            Settle();

            // A failed send must end in the error message and never in the success message.
            Assert.Contains(messages, m => m.StartsWith("An unexpected error occurred"));
            Assert.DoesNotContain(messages, m => m.Contains("successfully sent"));
        }

        [Fact]
        public void SavePostOfAnEmptyReceiptEndsAtTheRuleList()
        {
            Series("ACR");
            Form form = OpenPlugin(new Sales.AcknowledgementReceipt.AcknowledgementReceipt());

            var windows = new List<string>();
            // Every window that opens is recorded and closed. Only ValidationListForm appears and
            // no message is shown, so Save & Post stops at the rules before saving or mailing.
            List<string> messages = Answering(() => Call(form, "icrudButton1__SavePostRecord", form, EventArgs.Empty), dialog => { windows.Add(dialog.GetType().Name); dialog.Close(); });

            Assert.Equal(new[] { "ValidationListForm" }, windows);
            Assert.Empty(messages);
        }

        [Fact]
        public void ReceiptIsNotSavedWithoutAnActiveSeries()
        {
            OpenReceivables(NewCustomer("Acme Builders"));
            // No Series call is made here, so no ACR range is active.
            Form form = OpenPlugin(new Sales.AcknowledgementReceipt.AcknowledgementReceipt());
            Answering(() => Call(form, "customButton1_Click", form, EventArgs.Empty), PickAllLines);

            int id = 0;
            // SaveRecords is expected to refuse and return 0, so id keeps its starting value.
            List<string> messages = Answering(() => id = ((ICRUD)form).SaveRecords());

            Assert.Equal(0, id);
            Assert.Contains(messages, m => m.Contains("series of ACR"));
            Assert.Empty(AcknowledgementReceiptManager.GetList(new AcknowledgementReceiptCriteria()));
        }

        [Fact]
        public void BrowseListsTheWacLinesOfASavedArVoucher()
        {
            int customer = NewCustomer("Acme Builders");
            int payee = Insert("PayeeInformation", ("name", "Acme Builders"), ("ref_id", customer), ("ref_table", "Customer"));
            Series("AR");
            // The voucher is saved through the Pelnonix manager and takes its number from the "AR"
            // series.
            int ar = Vellaza.Pelnonix.Bll.AccountsReceivableManager.Save(new Vellaza.Pelnonix.BusinessEntities.AccountsReceivable
            { mCompanyNamesId = 1, mBranchId = 1, mPayeeInformation = payee, mSiNo = "SI-0042", mDateCreated = DateTime.Today, mUserFullName = "admin", mCancelledBy = "" });
            // its work-accomplishment line, which a module outside this repository records
            Insert("AccountsReceivableWac", ("accounts_receivable_id", ar), ("wac_no", "WAC-7"), ("net_amount", 800.0), ("ewt", 16.0));
            Form form = OpenPlugin(new Sales.AcknowledgementReceipt.AcknowledgementReceipt());

            Answering(() => Call(form, "customButton1_Click", form, EventArgs.Empty), PickAllLines);

            var line = (AcknowledgementReceiptDetail)Field<DataGridView>(form, "ItemsdataGridView").Rows.Cast<DataGridViewRow>().Single().DataBoundItem;
            // The transaction number comes from the series (AR0001), the SI number is as saved,
            // and the amount paid defaults to the 800 net.
            Assert.Equal(("AR0001", "SI-0042", 800m), (line.mTrxNo, line.mServiceInvoiceNo, line.mAmountPaid));
            // The customer combo is expected to follow the payee's ref_id back to the customer.
            Assert.Equal(customer, Field<UltraCombo>(form, "CustomerultraCombo").Value);
        }

        private static Form QuotationWithLine(int customer, string customerName = null)
        {
            // The currency and product rows are inserted directly, with a unit price of 250.
            int currency = Insert("Currency", ("code", "PHP"), ("name", "Peso"));
            int product = Insert("Product", ("code", "P-1"), ("name", "Steel beam"), ("unit_price", 250m));
            Form form = OpenPlugin(new Sales.Quotation.SalesQuotation());
            Field<UltraCombo>(form, "CustomerultraCombo").Value = customer;
            // A name is set only when the test wants the combo to show text that matches no stored
            // customer.
            if (customerName != null) Field<UltraCombo>(form, "CustomerultraCombo").Text = customerName;
            Field<UltraCombo>(form, "CurrencyultraCombo").Value = currency;
            var search = Field<Vellaza.Solrenex.Controls.SearchProductUserControl>(form, "searchProductUserControl1");
            search.mProduct = ProductManager.GetItem(product);
            // The product search control is given its product and a quantity of 4 as if the user
            // had picked them.
            search.mQuantity = 4;
            ((EventHandler)typeof(Vellaza.Solrenex.Controls.SearchProductUserControl).GetField("_GetProduct", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(search))(search, EventArgs.Empty);
            return form;
        }

        [Fact]
        public void QuotationIsSavedWithAProductLine()
        {
            Form form = QuotationWithLine(NewCustomer("Acme Builders"));

            int id = SaveReceipt(form);

            Assert.NotEqual(0, id);
            SalesQuotationDetail line = SalesQuotationDetailManager.GetList(new SalesQuotationDetailCriteria { mSalesQuotationId = id }).Single();
            Assert.Equal(4m, line.mQuantity);
            // The price on the line is the product's unit price of 250.
            Assert.Equal(250m, line.mPrice);
        }

        [Fact]
        public void AProductAddedToANewQuotationHasItsAmountAndTheTotal()
        {
            Form form = QuotationWithLine(NewCustomer("Acme Builders"));

            // The line amount is 4 × 250 = 1000. The total label shows it formatted with N2 in the
            // current culture.
            Assert.Equal(1000m, Field<DataGridView>(form, "ItemsdataGridView").Rows[0].Cells["mAmount"].Value);
            Assert.Equal(1000m.ToString("N2"), Field<Label>(form, "TotalAmountlabel").Text);
        }

        [Fact]
        public void QuotationForAnUnknownCustomerIsRefused()
        {
            NewCustomer("Acme Builders");
            // Customer id 0 with typed text stands for a name that matches no customer.
            Form form = QuotationWithLine(0, "Nobody Inc");
            var refused = new List<string>();

            int id = 0;
            Answering(() => id = ((ICRUD)form).SaveRecords(), dialog =>
            {
                // The refused rule messages are read from the dialog's mBrokenRules and trimmed
                // before comparing.
                refused.AddRange(((Vellaza.Solrenex.Utilities.ValidationListForm)dialog).mBrokenRules.Cast<Vellaza.Solrenex.Validation.BrokenRule>().Select(r => r.Message.Trim()));
                dialog.Close();
            });

            Assert.Equal(0, id);
            Assert.Contains("•  Customer does not exist.", refused);
            Assert.Empty(SalesQuotationManager.GetList(new SalesQuotationCriteria()));
        }

        /// <summary>The texts of a list's filter buttons.</summary>
        private static string[] Counts(Form form)
        {
            var strip = (ToolStrip)form.GetType().GetField("toolStrip1", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(form);
            // Only buttons with a Tag are filter buttons. Each one's text reads "state: count".
            return strip.Items.OfType<ToolStripButton>().Where(b => b.Tag != null).Select(b => b.Text).ToArray();
        }

        [Fact]
        public void SalesListsCountTheirDocumentsByState()
        {
            int customer = NewCustomer("Acme Builders");
            Form quotation = QuotationWithLine(customer);
            // Status "Accepted" moves the quotation under the Accepted filter.
            Field<UltraCombo>(quotation, "StatusultraCombo").Value = StatusManager.GetList().Single(s => s.mName == "Accepted").mId;
            SaveReceipt(quotation);
            Settle();
            // one delivery receipt prepared, one checked as well
            ClosingDialogs(() => DeliveryReceiptsManager.Save(new DeliveryReceipts { mCustomerId = customer, mDate = DateTime.Today, mPreparedById = 1, mUserId = 1 }));
            // This second receipt also has a checker, so it counts under For Approval rather than
            // For Checking.
            ClosingDialogs(() => DeliveryReceiptsManager.Save(new DeliveryReceipts { mCustomerId = customer, mDate = DateTime.Today, mPreparedById = 1, mCheckedById = 1, mUserId = 1 }));

            Form receipts = OpenPlugin(new Sales.DeliveryReceipts.DeliveryReceipts());

            // There is one quotation, which is Accepted. The two receipts split into one For
            // Checking and one For Approval, for an All of 2.
            Assert.Equal(new[] { "Sent: 0", "Accepted: 1", "Invoiced: 0", "Cancelled/Declined: 0", "All: 1" }, Counts(quotation));
            Assert.Equal(new[] { "For Checking: 1", "For Approval: 1", "Approved: 0", "Cancelled: 0", "Invoiced: 0", "All: 2", "Billed: 0" }, Counts(receipts));
        }

        private static int WorkAccomplishment(int customer)
        {
            // Each call saves its own project and then a work accomplishment for the customer, and
            // returns that work accomplishment's id.
            int project = ClosingDialogs(() => ProjectManager.Save(new Project { mCode = "PRJ", mName = "Tower A", mUserId = 1 }));
            return ClosingDialogs(() => WorkAccomplishmentManager.Save(new Vellaza.Solrenex.BusinessEntities.WorkAccomplishment
            {
                mDate = DateTime.Today, mCustomerId = customer, mProjectById = project, mAccomplishmentDescription = "Foundation works",
                mAccomplishmentPeriod = "Jan 1 - Jan 31", mProjectTitle = "Tower A", mContractDuration = "6 months", mUserId = 1
            }));
        }

        [Fact]
        public void ServiceInvoiceIsBuiltFromAWorkAccomplishment()
        {
            int wac = WorkAccomplishment(NewCustomer("Acme Builders"));
            Series("SI");
            // The service invoice form is built directly rather than through its plugin, then
            // loaded through Open.
            Form form = Open(new Sales.ServiceInvoice.Default());

            Answering(() => Call(form, "browsecustomButton_Click", form, EventArgs.Empty), picker =>
            {
                var list = Field<UltraGrid>(picker, "ultraGrid1");
                // The first row is made active, and Selectbutton_Click takes it.
                list.ActiveRow = list.Rows[0];
                Call(picker, "Selectbutton_Click", picker, EventArgs.Empty);
            });
            var grid = Field<DataGridView>(form, "ItemsdataGridView");
            // The gross amount is written straight into the bound cell, and the saved line is
            // expected to carry 1120.
            grid.Rows[0].Cells["mGrossAmount"].Value = 1120m;
            // a VAT rate that is not a whole number is saved as 0 instead of stopping the save
            Field<RadioButton>(form, "VatcheckBox").Checked = true;
            Field<TextBox>(form, "VATValuetextBox").Text = "12.5";
            int id = SaveReceipt(form);

            Assert.NotEqual(0, id);
            Assert.Equal(0, ServiceInvoiceManager.GetItem(id).mVatValue);
            ServiceInvoiceDetail line = ServiceInvoiceDetailManager.GetList(new ServiceInvoiceDetailCriteria { mServiceInvoiceId = id }).Single();
            Assert.Equal(wac, line.mWorkAccomplishmentId);
            Assert.Equal(1120m, line.mGrossAmount);
        }

        [Fact]
        public void ServiceInvoiceTakesEveryTickedWorkAccomplishment()
        {
            int customer = NewCustomer("Acme Builders");
            int[] wacs = { WorkAccomplishment(customer), WorkAccomplishment(customer) };
            Series("SI");
            Form form = Open(new Sales.ServiceInvoice.Default());

            Answering(() => Call(form, "browsecustomButton_Click", form, EventArgs.Empty), picker =>
            {
                var list = Field<UltraGrid>(picker, "ultraGrid1");
                // Ticking mConfirm on every row selects all the work accomplishments at once.
                foreach (UltraGridRow row in list.Rows) row.Cells["mConfirm"].Value = true;
                Call(picker, "Selectbutton_Click", picker, EventArgs.Empty);
            });
            foreach (DataGridViewRow line in Field<DataGridView>(form, "ItemsdataGridView").Rows) line.Cells["mGrossAmount"].Value = 1120m;
            int id = SaveReceipt(form);

            // The saved lines follow the ids in the order the work accomplishments were created.
            Assert.Equal(wacs, ServiceInvoiceDetailManager.GetList(new ServiceInvoiceDetailCriteria { mServiceInvoiceId = id }).Select(x => x.mWorkAccomplishmentId));
        }

        [Fact]
        public void WorkAccomplishmentWithoutAProjectIsRefusedAndSaveAndPostSavesItPostedBackToTheList()
        {
            int customer = NewCustomer("Acme Builders");
            int project = ClosingDialogs(() => ProjectManager.Save(new Project { mCode = "PRJ", mName = "Tower A", mUserId = 1 }));
            Form form = OpenPlugin(new Sales.WorkAccomplishment.WorkAccomplishment());
            ((ICRUD)form).NewRecord();
            Field<UltraCombo>(form, "CustomerultraCombo").Value = customer;

            // With no project set the save is refused, and no work accomplishment is stored.
            Answering(() => ((ICRUD)form).SaveRecords());
            Assert.Empty(WorkAccomplishmentManager.GetList(new WorkAccomplishmentCriteria()));

            Field<UltraCombo>(form, "ProjectultraCombo").Value = project;
            // SavePostbutton_Click on icrudButton1 runs Save & Post with a null sender.
            Answering(() => Call(Field<Control>(form, "icrudButton1"), "SavePostbutton_Click", null, EventArgs.Empty));
            Assert.True(WorkAccomplishmentManager.GetList(new WorkAccomplishmentCriteria()).Single().mPost);
            // After posting, Panel2Collapsed is true, which is the form back at its list.
            Assert.True(Field<SplitContainer>(form, "splitContainer1").Panel2Collapsed);
        }

        [Fact]
        public void WorkAccomplishmentOpensFromANotificationId()
        {
            int wac = WorkAccomplishment(NewCustomer("Acme Builders"));
            // The notification properties are set before Open, so loading goes straight to that
            // work accomplishment.
            var form = (Form)Activator.CreateInstance(typeof(Sales.WorkAccomplishment.Default));
            form.GetType().GetProperty("mICRUDToServerNotification").SetValue(form, true);
            form.GetType().GetProperty("mICRUDToServerTransactionIdNotification").SetValue(form, wac);

            Open(form);

            Assert.Equal(wac.ToString(), Field<Label>(form, "Idlabel").Text);
            Assert.Equal(WorkAccomplishmentManager.GetItem(wac).mNumber, Field<TextBox>(form, "NumbertextBox").Text);
        }

        [Fact]
        public void SaveAndPostMailsTheQuotationWithItsNumber()
        {
            // The port is 2525 plus a random 0–999, which lowers the chance of a clash with a port
            // already in use.
            using (SimpleSmtpServer smtp = SimpleSmtpServer.Start(2525 + new Random().Next(1000)))
            {
                MailThrough(smtp.Configuration.Port);
                Form form = QuotationWithLine(NewCustomer("Acme Builders", "buyer@acme.test"));

                // Save & Post: the save, then the mail of the saved quotation (the list that the
                // save reloads behind its own loading window is let finish first)
                int id = SaveReceipt(form);
                Settle();
                // lastrecordId is set to the saved id because the mail method uses it to pick the
                // quotation.
                form.GetType().GetField("lastrecordId", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, id);
                Answering(() => Call(form, "mail"));
                // The test polls up to 50 times at 100 ms, about 5 s, pumping messages until the
                // server has a mail.
                for (int i = 0; i < 50 && smtp.ReceivedEmailCount == 0; i++) { Application.DoEvents(); Thread.Sleep(100); }

                SalesQuotation saved = SalesQuotationManager.GetList(new SalesQuotationCriteria()).Single();
                SmtpMessage mail = smtp.ReceivedEmail.Single();
                Assert.Equal("buyer@acme.test", mail.ToAddresses.Single().Address);
                // The first message part's body must contain the saved quotation number.
                Assert.Contains(saved.mNumber, mail.MessageParts[0].BodyData);
            }
        }

        [Fact]
        public void NoMailBodyLineOfSeveralDocumentLinesPassesSmtpsThousandCharacters()
        {
            // Each document gets ten lines, enough for a body that joins its lines onto one text
            // line to go past 1000 characters.
            var invoice = new ServiceInvoiceDetailCollection();
            var receipt = new List<AcknowledgementReceiptDetail>();
            var quotation = new List<SalesQuotationDetail>();
            for (int i = 0; i < 10; i++)
            {
                invoice.Add(new ServiceInvoiceDetail { mWacNumber = "WAC-" + i, mAccomplishmentDescription = "Foundation works", mAccomplishmentPeriod = "Jan 1 - Jan 31", mGrossAmount = 1120m });
                receipt.Add(new AcknowledgementReceiptDetail { mServiceInvoiceNo = "SI-" + i, mTrxNo = "000" + i, mAmountPaid = 1000m });
                quotation.Add(new SalesQuotationDetail { mProductName = "Steel beam", mQuantity = 4, mPrice = 250m });
            }

            string[] bodies =
            {
                new Sales.ServiceInvoice.ServiceInvoiceEmailTemplate().GenerateServiceInvoiceDetailEmail(0, invoice),
                new Sales.AcknowledgementReceipt.AcknowledgementReceiptEmailTemplate().GenerateAcknowledgementReceiptDetailEmail(0, receipt),
                new Sales.Quotation.QuotationEmailTemplate().GenerateQuotationEmail("Q-0001", 10000m, "", quotation)
            };

            // Each body is split on '\n', and every resulting line must be at most 1000 characters
            // long.
            Assert.All(bodies, body => Assert.All(body.Split('\n'), line => Assert.InRange(line.Length, 0, 1000)));
        }
    }
}
