/*
 * Drives the procurement screens through their own controls and handlers, then reads the results
 * back through the business-layer managers to check what was stored. Rows are written straight to
 * the database by calling each table's insert-or-update procedure, which returns the new id. Those
 * ids are then used to pick, filter or reopen records on the forms. Each dialog a form opens is
 * handed to a callback that fills it in or closes it. Forms are shown and given time to pump their
 * message queue before they are queried, because their lists load in queued work.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Vellaza.Pelnonix.PluginInterface;
using Vellaza.Solrenex.Bll;
using Vellaza.Solrenex.BusinessEntities;
using Xunit;
using Procurement = Vellaza.Solrenex.Procurement;

namespace Vellaza.Tests
{
    /// <summary>
    /// Procurement (part 021): Canvass with its items and suppliers, the Purchase Book, Search
    /// Materials and the purchase forms the main window opens from a notification.
    /// </summary>
    public class SolrenexProcurementTests : FreshStore
    {
        public SolrenexProcurementTests()
        {
            // Both session classes get user 1, so the forms see a logged-in administrator. User
            // 1's details are loaded from the user manager, not just its id.
            Vellaza.Pelnonix.Utilities.SessionUtil.user_id = 1;
            Vellaza.Pelnonix.Utilities.SessionUtil.mUser = Vellaza.Pelnonix.Bll.UserManager.GetItem(1);
            Vellaza.Pelnonix.Utilities.SessionUtil.user_full_name = "Administrator";
            Vellaza.Solrenex.Utilities.SessionUtil.mUser = new Users { mId = 1 };
        }

        #region helpers
        private static T Field<T>(Form form, string name) where T : Control
        {
            // Find searches every nested container because its second argument is true. Indexing
            // [0] throws if no control has that name, and the cast throws if the control is of
            // another type.
            return (T)form.Controls.Find(name, true)[0];
        }

        private static object Call(object target, string method, params object[] args)
        {
            // The lookup includes non-public instance members, so private event handlers can be
            // called by name. If the name is wrong, GetMethod returns null and the call fails with
            // a NullReferenceException. Exceptions thrown inside the method arrive wrapped in a
            // TargetInvocationException.
            return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(target, args);
        }

        /// <summary>Shows a form and lets its queued work (the lists loaded off the UI thread) finish.</summary>
        private static void ShowAndSettle(Form form)
        {
            form.Show();
            Settle();
        }

        private static void Settle()
        {
            // This pumps the message queue 30 times with a 50 ms sleep after each pass, about 1.5
            // seconds in all. Work queued back onto the UI thread gets that long to land.
            for (int i = 0; i < 30; i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
        }

        private static void DoubleClick(UltraGrid grid, int row)
        {
            // The grid's active row and the event's row index are set to the same row, so the
            // handler sees one consistent choice.
            grid.ActiveRow = grid.Rows[row];
            // The grid's own double-click handler is called with the grid as sender and a cell at
            // column 0 of the given row.
            Call(grid, "View_CellDoubleClick", grid, new DataGridViewCellEventArgs(0, row));
        }

        /// <summary>Answers the quantity box with a quantity and the supplier-count box with a count.</summary>
        private static void Answer(Form form, string text)
        {
            // A control named QuantitytextBox is searched for at any depth first. Otherwise the
            // first text box placed directly on the form is used, which is how the supplier-count
            // box is reached.
            TextBox box = form.Controls.Find("QuantitytextBox", true).OfType<TextBox>().FirstOrDefault()
                ?? form.Controls.OfType<TextBox>().First();
            box.Text = text;
            // The OK button is looked for by name, then as the form's AcceptButton, then as a
            // top-level button whose text reads OK once the mnemonic ampersand is removed. First
            // throws if all three fail.
            Button ok = form.Controls.Find("OKbutton", true).OfType<Button>().FirstOrDefault()
                ?? form.AcceptButton as Button ?? form.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == "OK");
            ok.PerformClick();
        }

        /// <summary>A row stored through the stand-in's insert procedure for a table.</summary>
        private static int Insert(string table, params (string name, object value)[] columns)
        {
            using (DbCommand command = Vellaza.Solrenex.Dal.AppConfiguration.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.StoredProcedure;
                // The procedure name is built from the table, so "Product" calls
                // syBa_spProductInsertUpdateSingleItem.
                command.CommandText = "syBa_sp" + table + "InsertUpdateSingleItem";
                DbParameter id = command.CreateParameter();
                id.ParameterName = "@id";
                id.DbType = System.Data.DbType.Int32;
                // @id is input-output and starts as DBNull, so the procedure treats the row as new
                // and writes the id it assigned back into the parameter.
                id.Direction = System.Data.ParameterDirection.InputOutput;
                id.Value = DBNull.Value;
                command.Parameters.Add(id);
                foreach (var (name, value) in columns)
                {
                    DbParameter p = command.CreateParameter();
                    // Each tuple becomes a parameter named after it, so ("code", "B-1") is sent as
                    // @code. No DbType is set, so the provider infers it from the value.
                    p.ParameterName = "@" + name;
                    p.Value = value;
                    command.Parameters.Add(p);
                }
                // The connection is opened here because ExecuteNonQuery needs an open connection.
                command.Connection.Open();
                command.ExecuteNonQuery();
                // The cast assumes the procedure filled @id with an integer. It throws if @id came
                // back null.
                return (int)id.Value;
            }
        }

        /// <summary>A new canvass in its plugin's form, with one item (quantity 10) picked through the product search.</summary>
        private static Form CanvassWithItem(string product, Action<Form> onSupplierForm)
        {
            var plugin = new Procurement.Canvass.Canvass();
            plugin.Initialize();
            Form form = plugin.mForm;
            // Showing the form and starting a new record are each wrapped in Answering, so any
            // message they raise is dealt with instead of blocking the test.
            Answering(() => ShowAndSettle(form));
            Answering(() => ((ICRUD)form).NewRecord());
            // The date needed is set one week after today.
            Field<DateTimePicker>(form, "DateNeededdateTimePicker").Value = DateTime.Today.AddDays(7);
            var search = Field<Vellaza.Solrenex.Controls.SearchProductUserControl>(form, "searchProductUserControl1");
            search.ultraTextEditor1.Text = product;
            // OnKeyPress is protected, so it is reached by reflection. An Enter key press then
            // starts the product search just as typing would.
            Answering(() => typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(search.ultraTextEditor1, new object[] { new KeyPressEventArgs('\r') }), dialog =>
            {
                // The quantity prompt always gets 10, and an add-supplier form goes to the
                // caller's callback. Any other dialog, the supplier-count prompt, gets 2, so the
                // callback runs once per supplier form that count opens.
                if (dialog is Vellaza.Solrenex.Controls.QuantityForm) Answer(dialog, "10");
                else if (dialog is Procurement.Canvass.AddSupplierForm) onSupplierForm(dialog);
                else Answer(dialog, "2");
            });
            return form;
        }
        #endregion

        [Fact]
        public void CanvassIsSavedWithAnItemAndTwoSuppliersAndReadBack()
        {
            // The product is posted, and the two suppliers get distinct codes; the returned ids
            // are compared with what the canvass stores.
            int bolt = Insert("Product", ("code", "B-1"), ("name", "Hex Bolt"), ("post", true));
            int acme = Insert("Supplier", ("code", "S1"), ("name", "Acme Hardware"));
            int zenith = Insert("Supplier", ("code", "S2"), ("name", "Zenith Supply"));
            // The quotes are dequeued in the order the supplier forms open: the first form gets
            // Acme at 12.50, the second Zenith at 11.75.
            var quotes = new Queue<(string supplier, string price)>(new[] { ("Acme Hardware", "12.50"), ("Zenith Supply", "11.75") });

            Form form = CanvassWithItem("Hex Bolt", dialog =>
            {
                var quote = quotes.Dequeue();
                Field<ComboBox>(dialog, "SuppliercomboBox").SelectedIndex = Field<ComboBox>(dialog, "SuppliercomboBox").FindStringExact(quote.supplier);
                Field<TextBox>(dialog, "PricetextBox").Text = quote.price;
                Field<TextBox>(dialog, "QuantitytextBox").Text = "5";
                Field<Button>(dialog, "OKbutton").PerformClick();
            });
            // There are two supplier rows, one for each supplier form the count of 2 opened.
            Assert.Equal(2, Field<DataGridView>(form, "SupplierdataGridView").Rows.Count);

            // Selecting this radio button is what makes the saved status read "For Canvassing".
            Field<RadioButton>(form, "forCanvassingradioButton").Checked = true;
            int id = 0;
            // SaveRecords returns the stored id. Answering hands back the message texts shown
            // while saving, and the save confirmation must be among them.
            List<string> texts = Answering(() => id = ((ICRUD)form).SaveRecords());
            Assert.True(id > 0);
            Assert.Contains(texts, t => t.StartsWith("Are you sure you want to save this canvass"));

            Canvass saved = CanvassManager.GetItem(id);
            Assert.Equal("For Canvassing", saved.mStatus);
            CanvassDetail item = CanvassDetailManager.GetList(new CanvassDetailCriteria { mCanvassId = id }).Single();
            Assert.Equal(bolt, item.mProductId);
            Assert.Equal(10m, item.mQuantity);
            // Rows are sorted by supplier id so the check does not depend on read-back order. The
            // expected arrays list Acme first because it was inserted first.
            var suppliers = CanvassDetailSupplierManager.GetList(new CanvassDetailSupplierCriteria { mCanvassDetailId = item.mId }).OrderBy(x => x.mSupplierId).ToList();
            Assert.Equal(new[] { acme, zenith }, suppliers.Select(x => x.mSupplierId));
            Assert.Equal(new[] { 12.50m, 11.75m }, suppliers.Select(x => x.mPrice));
            form.Close();
        }

        [Fact]
        public void CanvassWhoseDepartmentDoesNotExistIsRefused()
        {
            Insert("Product", ("code", "B-1"), ("name", "Hex Bolt"), ("post", true));
            // The supplier form is cancelled, so the canvass has an item and no suppliers; the
            // only intended fault is the department.
            Form form = CanvassWithItem("Hex Bolt", dialog => Field<Button>(dialog, "Cancelbutton").PerformClick());
            // "Nowhere" is typed into the department combo without choosing any of its rows.
            Field<UltraCombo>(form, "DepartmentultraCombo").Text = "Nowhere";

            string rules = null;
            int id = -1;
            Answering(() => id = ((ICRUD)form).SaveRecords(), dialog =>
            {
                // The dialog is taken to be the validation list. Its broken-rule messages are
                // joined with "|" so one Contains check can look for a single message.
                rules = string.Join("|", ((Vellaza.Solrenex.Utilities.ValidationListForm)dialog).mBrokenRules.Cast<Vellaza.Solrenex.Validation.BrokenRule>().Select(r => r.Message));
                dialog.Close();
            });
            // An id of 0 from SaveRecords signals the refusal, and the empty canvass list confirms
            // nothing was written.
            Assert.Equal(0, id);
            Assert.Contains("Department does not exist.", rules);
            Assert.Empty(CanvassManager.GetList(new CanvassCriteria()));
            form.Close();
        }

        [Fact]
        public void CanvassWhoseApprovalLoginIsClosedIsNeitherApprovedNorSaved()
        {
            Insert("Product", ("code", "B-1"), ("name", "Hex Bolt"), ("post", true));
            // A signer who is no admin signs off through the login window.
            var user = Vellaza.Pelnonix.Dal.UserDB.GetItem(1);
            // The admin flag of user 1 is cleared and saved before the form opens.
            user.mCheckIfAdmin = false;
            Vellaza.Pelnonix.Dal.UserDB.Save(user);
            Form form = CanvassWithItem("Hex Bolt", dialog => Field<Button>(dialog, "Cancelbutton").PerformClick());
            Field<RadioButton>(form, "forCanvassingradioButton").Checked = true;
            Answering(() => Call(form, "CheckedpictureBox_Click", form, EventArgs.Empty), login =>
            {
                // Every text box on the login window gets "admin", covering both the user name and
                // the password.
                foreach (TextBox box in login.Controls.OfType<TextBox>()) box.Text = "admin";
                ((Button)login.AcceptButton).PerformClick();
            });
            // Signing off as checker stores the canvass. It is found as the only one checked by
            // user 1.
            int id = CanvassManager.GetList(new CanvassCriteria()).Single(c => c.mCheckedById == 1).mId;
            // The form is reloaded from the stored canvass before approval is tried.
            Call(form, "LoadFormControlsFromCanvass", CanvassManager.GetItem(id));

            // Closing the login window without signing must raise no message and leave the
            // approved-by box empty.
            List<string> texts = Answering(() => Call(form, "ApprovedpictureBox_Click", form, EventArgs.Empty), login => login.Close());
            Assert.Empty(texts);
            Assert.Equal("", Field<TextBox>(form, "ApprovedBytextBox").Text);
            form.Close();
        }

        [Fact]
        public void SupplierQuotesAmountFollowsAnEditedQuantity()
        {
            Insert("Product", ("code", "B-1"), ("name", "Hex Bolt"), ("post", true));
            Insert("Supplier", ("code", "S1"), ("name", "Acme Hardware"));
            // Both quotes name the same supplier: the second is dropped as a duplicate.
            Form form = CanvassWithItem("Hex Bolt", dialog =>
            {
                var suppliers = Field<ComboBox>(dialog, "SuppliercomboBox");
                suppliers.SelectedIndex = suppliers.FindStringExact("Acme Hardware");
                // 120.50 is the price from the supplier form, and the first quantity comes from
                // that form.
                Field<TextBox>(dialog, "PricetextBox").Text = "120.50";
                Field<Button>(dialog, "OKbutton").PerformClick();
            });
            var grid = Field<DataGridView>(form, "SupplierdataGridView");
            // The quantity cell is edited through the grid's own editing control, so the grid's
            // end-of-edit logic runs the same way it does for a user.
            grid.CurrentCell = grid.Rows[0].Cells["mSupplierQuantity"];
            grid.BeginEdit(true);
            grid.EditingControl.Text = "5";
            grid.EndEdit();
            // The amount is price times the edited quantity: 120.50 × 5 = 602.50.
            Assert.Equal(602.50m, grid.Rows[0].Cells["mAmount"].Value);
            form.Close();
        }

        [Fact]
        public void BrowsedPurchaseRequestLoadsItsLinesAndACancelledOneIsNotOffered()
        {
            // PR-1 is posted and has one line for four Hex Bolts.
            int open = Insert("PurchaseRequest", ("number", "PR-1"), ("date", DateTime.Today), ("date_required", DateTime.Today.AddDays(3)), ("post", true));
            Insert("PurchaseRequestDetail", ("purchase_request_id", open), ("product_name_update", "Hex Bolt"), ("quantity", 4m));
            // PR-2 has cancelled_by set, so the browse list must leave it out.
            Insert("PurchaseRequest", ("number", "PR-2"), ("date", DateTime.Today), ("post", true), ("cancelled_by", "Administrator"));

            var plugin = new Procurement.Canvass.Canvass();
            plugin.Initialize();
            Form form = plugin.mForm;
            Answering(() => ShowAndSettle(form));
            Answering(() => Call(form, "PrBrowsecustomButton_Click", form, EventArgs.Empty), dialog =>
            {
                var grid = Field<UltraGrid>(dialog, "ultraGrid1");
                // The check runs inside the dialog callback, while the browse grid is still open.
                // The grid must offer only PR-1.
                Assert.Equal(new[] { open }, grid.Rows.Select(r => ((PurchaseRequest)r.ListObject).mId));
                DoubleClick(grid, 0);
            });
            // After the double-click, the canvass shows the chosen request's id in its label and
            // copies the request's line into the items grid.
            Assert.Equal(open.ToString(), Field<Label>(form, "purchaseRequestIdlabel").Text);
            Assert.Equal("Hex Bolt", Field<DataGridView>(form, "ItemsdataGridView").Rows[0].Cells["mProductName"].Value);
            form.Close();
        }

        [Fact]
        public void CanvassesPurchaseRequestBrowseLeavesOutARequestACanvassNames()
        {
            int canvassed = Insert("PurchaseRequest", ("number", "PR-1"), ("date", DateTime.Today), ("post", true));
            int open = Insert("PurchaseRequest", ("number", "PR-2"), ("date", DateTime.Today), ("post", true));
            // A canvass naming PR-1 is saved directly through the manager, with no form involved.
            ClosingDialogs(() => CanvassManager.Save(new Canvass { mPurchaseRequestId = canvassed, mDatePrepared = DateTime.Today, mDateNeeded = DateTime.Today, mStatus = "For Canvassing" }));

            var plugin = new Procurement.Canvass.Canvass();
            plugin.Initialize();
            Form form = plugin.mForm;
            Answering(() => ShowAndSettle(form));
            List<int> offered = null;
            Answering(() => Call(form, "PrBrowsecustomButton_Click", form, EventArgs.Empty), dialog =>
            {
                offered = Field<UltraGrid>(dialog, "ultraGrid1").Rows.Select(r => ((PurchaseRequest)r.ListObject).mId).ToList();
                dialog.Close();
            });
            // Only PR-2, which no canvass names, is offered.
            Assert.Equal(new[] { open }, offered);
            form.Close();
        }

        [Fact]
        public void PurchaseBookListsTheJournalOfADateRangeOnTheConfiguredProvider()
        {
            var plugin = new Procurement.PurchaseJournal();
            plugin.Initialize();
            Form form = plugin.mForm;
            Answering(() => ShowAndSettle(form));
            // A one-month range is searched. No purchase is stored in it, so both the journal list
            // and its grid stay empty.
            Field<DateTimePicker>(form, "StartdateTimePicker").Value = new DateTime(2026, 1, 1);
            Field<DateTimePicker>(form, "EnddateTimePicker").Value = new DateTime(2026, 1, 31);
            Call(form, "searchbutton_Click", form, EventArgs.Empty);
            // No purchase is dated in the range, so the journal is empty.
            Assert.Empty(((Procurement.Default)form).mPurchaseJournals);
            Assert.Equal(0, Field<UltraGrid>(form, "ultraGrid1").Rows.Count);
            form.Close();
        }

        [Fact]
        public void PurchaseBookShowsAnApAsAPositivePurchaseWithThePayeesAddress()
        {
            int supplier = Vellaza.Pelnonix.Bll.PayeeInformationManager.Save(new Vellaza.Pelnonix.BusinessEntities.PayeeInformation
            { mCode = "S1", mName = "Santos Trading", mPayeeType = "S", mAddress1 = "12 Rizal St., Makati", mActive = true });
            // The single AP detail is payable and stored as -22550.
            Vellaza.Pelnonix.Bll.AccountsPayableManager.Save(new Vellaza.Pelnonix.BusinessEntities.AccountsPayable
            {
                mCompanyNamesId = 1, mBranchId = 1, mPayeeInformation = supplier, mTransactionBookId = 1, mDateCreated = DateTime.Today, mUserFullName = "admin", mCancelledBy = "",
                mAccountsPayableDetailsCollection = new Vellaza.Pelnonix.BusinessEntities.AccountsPayableDetailsCollection
                { new Vellaza.Pelnonix.BusinessEntities.AccountsPayableDetails { mAmount = -22550, mIsPayable = true, mRemarks = "" } },
            });
            var plugin = new Procurement.PurchaseJournal();
            plugin.Initialize();
            Form form = plugin.mForm;
            Answering(() => ShowAndSettle(form));
            // The search runs over the date pickers' default range, which must include today's AP.
            Call(form, "searchbutton_Click", form, EventArgs.Empty);
            var row = ((Procurement.Default)form).mPurchaseJournals.Single();
            // The purchase book turns the negative payable into a positive amount of 22550 and
            // takes the address from the payee's first address line. The tuple compares both
            // values in one assertion.
            Assert.Equal((22550m, "12 Rizal St., Makati"), (row.mAmount, row.mAddress));
            form.Close();
        }

        [Fact]
        public void SearchMaterialsOpensACanvassForTheChosenProduct()
        {
            Insert("Product", ("code", "B-1"), ("name", "Hex Bolt"), ("post", true));
            Insert("Product", ("code", "W-1"), ("name", "Flat Washer"), ("post", true));
            // The search window must be given an MDI container as ParentFormReference, because the
            // canvass it opens becomes a child of that window.
            var main = new Form { IsMdiContainer = true };
            main.Show();
            var search = new Procurement.SearchMaterials.Default { ParentFormReference = main };
            search.Show();
            Field<TextBox>(search, "SearchtextBox").Text = "washer";
            Call(search, "Searchbutton_Click", search, EventArgs.Empty);
            var grid = Field<UltraGrid>(search, "ultraGrid1");
            // The term "washer" matches only the Flat Washer product, so one row is listed.
            Assert.Equal(1, grid.Rows.Count);

            // The double-click opens a quantity prompt, answered 3. Settle lets the canvass window
            // finish loading inside the same Answering call.
            Answering(() => { DoubleClick(grid, 0); Settle(); }, dialog => Answer(dialog, "3"));
            var canvass = main.MdiChildren.OfType<Procurement.Canvass.Default>().Single();
            // This flag marks a canvass opened from Search Materials. The items grid must hold one
            // line: the chosen product with quantity 3.
            Assert.True(canvass.mICRUDToServerSearchMaterials);
            DataGridViewRow line = Field<DataGridView>(canvass, "ItemsdataGridView").Rows.Cast<DataGridViewRow>().Single();
            Assert.Equal("Flat Washer", line.Cells["mProductName"].Value);
            Assert.Equal(3m, line.Cells["mQuantity"].Value);
            main.Close();
        }

        [Fact]
        public void PurchaseOrderOpensFromANotificationId()
        {
            Insert("PurchaseOrder", ("number", "PO-1"), ("date", DateTime.Today));
            int id = Insert("PurchaseOrder", ("number", "PO-2"), ("date", DateTime.Today), ("payment_terms", "30 days"));

            // As the main window does: create by type, set the two notification properties by name, show.
            var form = (Form)Activator.CreateInstance(typeof(Procurement.PurchaseOrder.Default));
            // The two properties are set before Show, so the form loads the notified record when
            // it opens rather than a blank one.
            form.GetType().GetProperty("mICRUDToServerNotification").SetValue(form, true);
            form.GetType().GetProperty("mICRUDToServerTransactionIdNotification").SetValue(form, id);
            Answering(() => ShowAndSettle(form));
            Assert.Equal("PO-2", Field<TextBox>(form, "NumbertextBox").Text);
            Assert.Equal("30 days", Field<TextBox>(form, "PaymentTermstextBox").Text);

            // PO-1 was inserted just before PO-2, so id - 1 is used as its id. RefreshTransaction
            // reloads the form with that record.
            form.GetType().GetMethod("RefreshTransaction").Invoke(form, new object[] { id - 1 });
            Assert.Equal("PO-1", Field<TextBox>(form, "NumbertextBox").Text);
            form.Close();
        }
    }
}
