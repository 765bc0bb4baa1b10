/*
 * Reproduces faults met in use by driving the real forms from end to end. Each test seeds the
 * fresh store through the managers and opens a form, directly or through its plugin. It then sets
 * the form's controls and fires its handlers by reflection or sends it raw mouse messages. Last,
 * it checks the stored rows or the labels shown. Calls that may show a modal window are wrapped in
 * ClosingDialogs or Answering from the base class, so the test thread is never left waiting on
 * one.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Vellaza.Pelnonix.Bll;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.PluginInterface;
using Vellaza.Pelnonix.Utilities;
using Xunit;
using S = Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Tests
{
    /// <summary>
    /// Faults seen in use: the company-names audit, the pay-open-A.P book, a double-click on a list's
    /// text cell, the quotation's product search, the customer's terms and the statement's total.
    /// </summary>
    public class FaultsSeenInUseTests : FreshStore
    {
        /// <summary>
        /// Runs before each test, so every form opened later sees user 1 signed in: Pelnonix gets
        /// the stored user, and Solrenex gets a bare entity with that id.
        /// </summary>
        public FaultsSeenInUseTests()
        {
            SessionUtil.user_id = 1;
            SessionUtil.user_full_name = "System Administrator";
            SessionUtil.mUser = UserManager.GetItem(1);
            Vellaza.Solrenex.Utilities.SessionUtil.mUser = new S.Users { mId = 1 };
        }

        private static Form Open(IPlugin plugin)
        {
            // Initialize builds mForm, so it has to come first; DoEvents then lets the shown form
            // handle its pending messages before the test touches it.
            plugin.Initialize();
            plugin.mForm.Show();
            Application.DoEvents();
            return plugin.mForm;
        }

        /// <summary>A control by its name, or by its field where the designer names none.</summary>
        private static T Find<T>(Control form, string name) where T : Control
        {
            // Controls.Find searches the whole control tree by Name. When no control carries that
            // Name, the private instance field of that name is read instead; a name found in
            // neither ends in a NullReferenceException.
            return (T)form.Controls.Find(name, true).FirstOrDefault() ?? (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private static void Handle(object target, string handler, params object[] args)
        {
            // Calls a handler by its name, public or not, with the arguments given, just as the
            // control's own event would call it.
            target.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(target, args);
        }

        /// <summary>
        /// Two clicks on a cell as the window system sends them: the first to the grid, the second
        /// (the double-click) to whatever the first left under the pointer, such as a cell editor.
        /// </summary>
        private static void DoubleClick(UltraGrid grid, int row, string column)
        {
            // The grid's first child is taken as a DataGridView, and the click aims at the centre
            // of the cell's displayed rectangle; a cell that is not on screen gives an empty
            // rectangle.
            var view = (DataGridView)grid.Controls[0];
            Rectangle cell = view.GetCellDisplayRectangle(view.Columns[column].Index, row, false);
            Point screen = view.PointToScreen(new Point(cell.X + cell.Width / 2, cell.Y + cell.Height / 2));
            // The cursor is moved there as well, so code that reads the pointer position sees the
            // same point.
            Cursor.Position = screen;
            // 0x0201 and 0x0202 are the Windows left-button down and up messages: a single click,
            // which may open a cell editor under the pointer.
            Send(view, screen, 0x0201, 0x0202);
            Application.DoEvents();
            Control target = view;
            // Walks down to the deepest child under the point, so the second click reaches an
            // editor that the first click created rather than the grid.
            for (Control child; (child = target.GetChildAtPoint(target.PointToClient(screen))) != null;) target = child;
            // 0x0203 is the left-button double-click message, followed by its own button-up.
            Send(target, screen, 0x0203, 0x0202);
            Application.DoEvents();
        }

        private static void Send(Control control, Point screen, params int[] messages)
        {
            Point p = control.PointToClient(screen);
            foreach (int message in messages)
            {
                // wParam is 1 while the left button is held and 0 on its release. lParam packs the
                // client point with y in the high word and x in the low word; for the point (40,
                // 12), lParam is 12 << 16 | 40 = 786472.
                object[] args = { Message.Create(control.Handle, message, (IntPtr)(message == 0x0202 ? 0 : 1), (IntPtr)((p.Y << 16) | (p.X & 0xffff))) };
                // WndProc is protected, so it is reached through reflection; the message is then
                // handled at once, as if the window system had delivered it.
                typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, args);
            }
        }

        [Fact]
        public void ACompanyWithoutAHeaderSavesANewHeaderAndAuditsIt()
        {
            Form form = Open(new Vellaza.Pelnonix.ChartOfAccount.CompanyNames.CompanyNames());
            Handle(form, "LoadFormControlsFromCompanyNames", CompanyNamesManager.GetItem(1));
            // A new 8×4 image gives company 1 a header report; the save must store it and write
            // one audit row whose old value is an empty string.
            Find<PictureBox>(form, "HeaderReportpictureBox").Image = new Bitmap(8, 4);

            int id = 0;
            // Save confirmations are answered with Yes; the id returned must be that of company 1.
            Answering(() => id = ((ICRUD)form).SaveRecords());

            Assert.Equal(1, id);
            Assert.NotEmpty(CompanyNamesManager.GetItem(1).mHeaderReport);
            // Single() fails unless exactly one header_report audit row was written.
            Assert.Equal("", (string)Rows("SELECT * FROM Audit WHERE field = 'header_report'").Rows.Cast<System.Data.DataRow>().Single()["old_value"]);
        }

        [Fact]
        public void PayOpenApListsTheSuppliersPayablesOfTheApBookPicked()
        {
            int supplier = PayeeInformationManager.Save(new PayeeInformation { mCode = "S1", mName = "Santos Trading", mPayeeType = "S", mActive = true });
            int payable = ChartOfAccountManager.Save(new ChartOfAccount { mCode = "2010", mName = "Accounts Payable" });
            // One payable line of -900 on transaction book 1 for the new supplier; this A.P. is
            // the only one the list should show.
            int ap = AccountsPayableManager.Save(new AccountsPayable
            {
                mCompanyNamesId = 1, mBranchId = 1, mPayeeInformation = supplier, mTransactionBookId = 1, mSiNo = "SI-1", mRemarks = "",
                mDeliveryDate = DateTime.Today, mDueDate = DateTime.Today, mUserFullName = "System Administrator",
                mAccountsPayableDetailsCollection = new AccountsPayableDetailsCollection { new AccountsPayableDetails { mChartOfAccountId = payable, mAmount = -900, mIsPayable = true, mRemarks = "" } },
            });
            var form = new Vellaza.Pelnonix.AccountsPayable.SearchListOpen();
            form.Show();
            // Both book combos and the supplier are set before the handler runs, because leaving
            // the supplier combo is what fills the grid.
            Find<UltraCombo>(form, "SearchTransactionBookultraCombo").Value = 1;
            Find<UltraCombo>(form, "TransactionBookultraCombo").Value = 4;
            Find<UltraCombo>(form, "SupplierultraCombo").Value = supplier;

            Handle(form, "SupplierultraCombo_Leave", form, EventArgs.Empty);

            Assert.Equal(new[] { ap }, Find<UltraGrid>(form, "ultraGrid1").Rows.Select(r => ((AccountsPayable)r.ListObject).mId));
        }

        [Fact]
        public void ADoubleClickOnATextCellPicksOrOpensItsRow()
        {
            ChartOfAccountManager.Save(new ChartOfAccount { mCode = "1010", mName = "Cash on Hand" });
            ChartOfAccountManager.Save(new ChartOfAccount { mCode = "2010", mName = "Accounts Payable" });
            ChartOfAccountManager.Save(new ChartOfAccount { mCode = "2020", mName = "Accrued Payroll" });
            // Clears the account list kept in the session, so the search reads the three accounts
            // just saved.
            SessionUtil.mChartOfAccountCollection = null;
            var accounts = new Vellaza.Pelnonix.ChartOfAccount.SearchChartOfAccount();
            accounts.Show();
            // Typing "pay" leaves Accounts Payable in the first row found, which is the row the
            // double-click below picks.
            accounts.Controls[0].Controls.OfType<TextBox>().Single().Text = "pay";
            UltraGrid found = (UltraGrid)accounts.Controls[0].Controls[0];
            // The division is saved before its list window opens, so that window shows it in row
            // 0.
            int division = ClosingDialogs(() => Vellaza.Solrenex.Bll.DivisionManager.Save(new S.Division { mCode = "D1", mName = "Assembly", mUserId = 1 }));

            // A double-click on a text cell picks the account and hides the search; on the
            // division list, it loads the row into the form, as the Idlabel then shows.
            DoubleClick(found, 0, "mName");
            Form divisions = Open(new Vellaza.Solrenex.Maintenance.Division.Division());
            DoubleClick(Find<UltraGrid>(divisions, "ultraGrid1"), 0, "mName");

            Assert.Equal("Accounts Payable", accounts.mChartOfAccount.mName);
            Assert.False(accounts.Visible);
            Assert.Equal(division.ToString(), Find<Label>(divisions, "Idlabel").Text);
        }

        [Fact]
        public void AProductPickedInANewQuotationBecomesItsLine()
        {
            int product = ClosingDialogs(() => Vellaza.Solrenex.Bll.ProductManager.Save(new S.Product { mCode = "P-1", mName = "Steel beam", mUnitPrice = 250m, mUnitId = 1, mCurrencyId = 1, mUserId = 1 }));
            Form form = Open(new Vellaza.Solrenex.Sales.Quotation.SalesQuotation());
            ((ICRUD)form).NewRecord();
            var search = Find<Vellaza.Solrenex.Controls.SearchProductUserControl>(form, "searchProductUserControl1");
            // Setting the editor's text runs the product search just as typing would.
            search.Controls.Find("ultraTextEditor1", true)[0].Text = "steel";
            UltraGrid found = search.mUltraGrid;

            Assert.True(found.Visible && found.Height > 60, "the search lists its matches");
            // The double-click opens a quantity window, which is given 3 and OK; any message box
            // shown on the way is answered Yes.
            Answering(() => DoubleClick(found, 0, "mName"), dialog =>
            {
                dialog.Controls.Find("QuantitytextBox", true)[0].Text = "3";
                Find<Button>(dialog, "OKbutton").PerformClick();
            });

            // Single() fails unless the pick made exactly one line.
            var line = (S.SalesQuotationDetail)Find<DataGridView>(form, "ItemsdataGridView").Rows.Cast<DataGridViewRow>().Single().DataBoundItem;
            Assert.Equal(product, line.mProductId);
            Assert.Equal(3m, line.mQuantity);
        }

        [Fact]
        public void ACustomersTermsSaveAndReload()
        {
            var form = new Vellaza.Solrenex.Customer.Default();
            form.Show();
            Find<TextBox>(form, "NametextBox").Text = "Acme Builders";
            Find<TextBox>(form, "CodetextBox").Text = "C-1";
            Find<TextBox>(form, "AddresstextBox").Text = "Makati";
            Find<TextBox>(form, "TermstextBox").Text = "30";

            int id = ClosingDialogs(() => ((ICRUD)form).SaveRecords());
            // mCustomerId is set before Show, so the reopened form loads that customer.
            var reopened = new Vellaza.Solrenex.Customer.Default { mCustomerId = id };
            reopened.Show();

            Assert.Equal("30", Find<TextBox>(reopened, "TermstextBox").Text);
        }

        [Fact]
        public void AStatementsTotalIsWhatItsLinesOweWithTheirVat()
        {
            int customer = ClosingDialogs(() => Vellaza.Solrenex.Bll.CustomerManager.Save(new S.Customer { mCode = "C-1", mName = "Acme Builders", mAddress = "Makati", mUserId = 1 }));
            int product = ClosingDialogs(() => Vellaza.Solrenex.Bll.ProductManager.Save(new S.Product { mCode = "P-1", mName = "Steel beam", mUnitPrice = 120m, mUnitId = 1, mCurrencyId = 1, mUserId = 1 }));
            // One VAT invoice line: 10 at 120 is 1,200, and with its VAT of 144 the customer owes
            // 1,344.00, the total expected once the customer is picked.
            ClosingDialogs(() => Vellaza.Solrenex.Bll.SalesInvoiceManager.Save(new S.SalesInvoice
            {
                mCustomerId = customer, mDate = DateTime.Today, mCompanyNamesId = 1, mVAT = true, mUserId = 1,
                mSalesInvoiceDetailCollection = new S.SalesInvoiceDetailCollection { new S.SalesInvoiceDetail { mProductId = product, mQuantity = 10, mUnitPrice = 120m, mVat = 144m } },
            }));
            Form form = Open(new Vellaza.Solrenex.Sales.StatementOfAccounts.StatementOfAccounts());
            ((ICRUD)form).NewRecord();

            Find<UltraCombo>(form, "CustomerultraCombo").Value = customer;

            Assert.Equal("1,344.00", Find<Label>(form, "TotalAmountlabel").Text);
        }

        [Fact]
        public void ForNotationListsOnlyTheSalesInvoicesNotYetNoted()
        {
            int customer = ClosingDialogs(() => Vellaza.Solrenex.Bll.CustomerManager.Save(new S.Customer { mCode = "C-1", mName = "Acme Builders", mAddress = "Makati", mUserId = 1 }));
            int open = ClosingDialogs(() => Vellaza.Solrenex.Bll.SalesInvoiceManager.Save(new S.SalesInvoice { mCustomerId = customer, mDate = DateTime.Today, mCompanyNamesId = 1, mPreparedById = 1, mUserId = 1 }));
            // The second invoice has a noted-by user, so only the first is still for notation.
            ClosingDialogs(() => Vellaza.Solrenex.Bll.SalesInvoiceManager.Save(new S.SalesInvoice { mCustomerId = customer, mDate = DateTime.Today, mCompanyNamesId = 1, mPreparedById = 1, mNotedById = 1, mUserId = 1 }));
            Form form = Open(new Vellaza.Solrenex.Sales.SalesInvoice.SalesInvoice());

            // The button is found by its Tag, not by its text.
            Find<ToolStrip>(form, "toolStrip1").Items.OfType<ToolStripButton>().First(b => (string)b.Tag == "For Notation").PerformClick();

            // Only the rows the filter left visible are compared.
            Assert.Equal(new[] { open }, Find<UltraGrid>(form, "ultraGrid1").Rows.Where(r => !r.Hidden).Select(r => ((S.SalesInvoice)r.ListObject).mId));
        }

        [Fact]
        public void AReopenedServiceInvoiceKeepsItsTotals()
        {
            int customer = ClosingDialogs(() => Vellaza.Solrenex.Bll.CustomerManager.Save(new S.Customer { mCode = "C-1", mName = "Acme Builders", mAddress = "Makati", mUserId = 1 }));
            int project = ClosingDialogs(() => Vellaza.Solrenex.Bll.ProjectManager.Save(new S.Project { mCode = "PRJ", mName = "Tower A", mUserId = 1 }));
            int wac = ClosingDialogs(() => Vellaza.Solrenex.Bll.WorkAccomplishmentManager.Save(new S.WorkAccomplishment { mDate = DateTime.Today, mCustomerId = customer, mProjectById = project, mAccomplishmentDescription = "Foundation works", mUserId = 1 }));
            // An active SI prefix series, 1 to 999 and padded to 4 digits, is stored before the
            // invoice is saved.
            ClosingDialogs(() => BIRPrefixNoManager.Save(new BIRPrefixNo { mModulePrefix = "SI", mState = true, mDocType = true, mStartNumber = 1, mEndNumber = 999, mPadLeftValue = 4 }));
            Form form = Open(new Vellaza.Solrenex.Sales.ServiceInvoice.ServiceInvoice());
            ((ICRUD)form).NewRecord();
            var picker = new Vellaza.Solrenex.Sales.WorkAccomplishment.Default { SelectedItems = new System.Collections.Generic.List<S.WorkAccomplishment> { Vellaza.Solrenex.Bll.WorkAccomplishmentManager.GetItem(wac) } };
            // Runs the picker's closing handler as if the picker had just closed with this work
            // accomplishment selected; the event arguments are passed as null.
            Handle(form, "BrowseWorkAccomplishment_FormClosing", picker, null);
            var grid = Find<DataGridView>(form, "ItemsdataGridView");
            grid.CurrentCell = grid.Rows[0].Cells["mGrossAmount"];
            grid.BeginEdit(true);
            // The gross amount goes in through the cell's editor, so the grid's edit events run as
            // they would for typed input.
            grid.EditingControl.Text = "10000";
            grid.EndEdit();
            Answering(() => ((ICRUD)form).SaveRecords());

            var list = Find<UltraGrid>(form, "ultraGrid1");
            list.ActiveRow = list.Rows[0];
            // Reopens the saved invoice from the list, as a double-click on its row would.
            Handle(form, "ultraGrid1_DoubleClickRow", list, new DoubleClickRowEventArgs(list.Rows[0]));

            // The expected figures agree with each other: 910.71 is 8,500 × 12 / 112, and 7,500 is
            // 8,500 less the 1,000 retention.
            Assert.Equal(new[] { "8,500.00", "910.71", "1,000.00", "7,500.00" }, new[] { "totalSaleslabel", "vatAmountlabel", "retentionlabel", "totalDuelabel" }.Select(n => Find<Label>(form, n).Text));
        }

        [Fact]
        public void ACrossOnANewCollectionReceiptsLineLeavesItOutOfTheSave()
        {
            Form form = Open(new Vellaza.Solrenex.Sales.CollectionReceipts.CollectionReceipts());
            ((ICRUD)form).NewRecord();
            var grid = Find<DataGridView>(form, "ItemsdataGridView");
            // Lines for receivables 1 and 2 are added straight to the grid's binding list.
            var lines = (Vellaza.Solrenex.Bll.SortableBindingList<S.CollectionReceiptsDetail>)grid.DataSource;
            lines.Add(new S.CollectionReceiptsDetail { mAccountsReceivableId = 1, mAmount = 224, mAmountPaid = 224 });
            lines.Add(new S.CollectionReceiptsDetail { mAccountsReceivableId = 2, mAmount = 168, mAmountPaid = 168 });

            // A click on row 0's delete cell crosses out the first line, so only receivable 2
            // should be saved.
            Handle(form, "ItemsdataGridView_CellClick", grid, new DataGridViewCellEventArgs(grid.Columns["mDelete"].Index, 0));
            int id = 0;
            Answering(() => id = ((ICRUD)form).SaveRecords());

            Assert.Equal(new[] { 2 }, Vellaza.Solrenex.Bll.CollectionReceiptsDetailManager.GetList(new S.CollectionReceiptsDetailCriteria { mCollectionReceiptsId = id }).Select(l => l.mAccountsReceivableId));
        }

        [Fact]
        public void ACrossOnANewQuotationsLineSavesTheLineLeft()
        {
            int customer = ClosingDialogs(() => Vellaza.Solrenex.Bll.CustomerManager.Save(new S.Customer { mCode = "C-1", mName = "Acme Builders", mAddress = "Makati", mUserId = 1 }));
            Form form = Open(new Vellaza.Solrenex.Sales.Quotation.SalesQuotation());
            ((ICRUD)form).NewRecord();
            Find<UltraCombo>(form, "CustomerultraCombo").Value = customer;
            var grid = Find<DataGridView>(form, "ItemsdataGridView");
            var lines = (Vellaza.Solrenex.Bll.SortableBindingList<S.SalesQuotationDetail>)grid.DataSource;
            lines.Add(new S.SalesQuotationDetail { mProductId = 1, mProductName = "Steel beam", mQuantity = 2, mPrice = 250 });
            lines.Add(new S.SalesQuotationDetail { mProductId = 2, mProductName = "Cement bag", mQuantity = 3, mPrice = 180 });
            // The current cell is placed on row 0's delete cell before the click handler runs.
            grid.CurrentCell = grid.Rows[0].Cells["mDelete"];

            // The delete asks for confirmation first, so the click is answered Yes.
            Answering(() => Handle(form, "ProductdataGridView_CellClick", grid, new DataGridViewCellEventArgs(grid.Columns["mDelete"].Index, 0)));
            int id = 0;
            Answering(() => id = ((ICRUD)form).SaveRecords());

            // Only product 2, the line that was left, should be stored for this quotation.
            Assert.Equal(new[] { 2 }, Vellaza.Solrenex.Bll.SalesQuotationDetailManager.GetList(new S.SalesQuotationDetailCriteria { mSalesQuotationId = id }).Select(l => l.mProductId));
        }
    }
}
