/*
 * Tests the Solrenex data and business layers against a fresh store from FreshStore. The areas
 * covered are the DB classes' GetList and SelectCountForGetList pairs, Manager saves that validate
 * first and write rows to syBa_Audit, detail collections saved with their header, and several
 * sales forms loading stored documents back. Rows the application cannot create itself are written
 * with Insert, which calls the store's per-table insert procedure. Forms are opened through
 * Opened, and Lines invokes a form's private load method and returns the one line bound to its
 * ItemsdataGridView. After a first save the audit checks query action_id 1, and after an edit they
 * query action_id 2.
 */
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Vellaza.Solrenex.Bll;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Dal;
using Vellaza.Solrenex.Validation;
using Xunit;

namespace Vellaza.Tests
{
    /// <summary>
    /// The Solrenex data layer on the SQL Server stand-in.
    /// </summary>
    public class SolrenexDataTests : FreshStore
    {
        [Fact]
        public void ListIsFilteredByCodeAndCounted()
        {
            // Save returns the new id, which GetItem reads back.
            int id = WarehouseDB.Save(new Warehouse { mCode = "WH1", mName = "Main warehouse" });
            WarehouseDB.Save(new Warehouse { mCode = "WH2", mName = "Annex" });

            Assert.Equal("Main warehouse", WarehouseDB.GetItem(id).mName);
            Assert.Single(WarehouseDB.GetList(new WarehouseCriteria { mCode = "WH1" }));
            // An empty criteria applies no filter, so both warehouses are counted and the result
            // is 2.
            Assert.Equal(2, WarehouseDB.SelectCountForGetList(new WarehouseCriteria()));
        }

        [Fact]
        public void SearchesCountTheRowsTheirListsReturn()
        {
            var accepted = new StatusCriteria { mName = "Accepted" };
            // Each search's list length and count are compared as one tuple, so a mismatch shows
            // both numbers. The "Accepted" status is expected to exist in a fresh store without
            // being saved here.
            Assert.Equal((1, 1), (StatusDB.GetList(accepted).Count, StatusDB.SelectCountForGetList(accepted)));

            AcknowledgementReceiptDB.Save(new AcknowledgementReceipt { mDate = new DateTime(2024, 3, 5) });
            AcknowledgementReceiptDB.Save(new AcknowledgementReceipt { mDate = new DateTime(2024, 4, 5) });
            // The range covers only the first receipt's month, so the second receipt falls outside
            // and the result is (1, 1).
            var march = new AcknowledgementReceiptCriteria { mStartDate = new DateTime(2024, 3, 1), mEndDate = new DateTime(2024, 3, 31) };
            Assert.Equal((1, 1), (AcknowledgementReceiptDB.GetList(march).Count, AcknowledgementReceiptDB.SelectCountForGetList(march)));

            ReceiptsMaterialBarcodeDB.Save(new ReceiptsMaterialBarcode { mGenerateCode = "B-1", mSerialNo = "S-1" });
            // The barcode row is saved with no date set here, and with this range both the list
            // and the count leave it out.
            var before = new ReceiptsMaterialBarcodeCriteria { mStartDate = march.mStartDate, mEndDate = march.mEndDate };
            Assert.Equal((0, 0), (ReceiptsMaterialBarcodeDB.GetList(before).Count, ReceiptsMaterialBarcodeDB.SelectCountForGetList(before)));
        }

        [Fact]
        public void ANewSettingIsSavedAndAuditedUnderTheIdItIsGiven()
        {
            // The returned id is used both to read the setting back and to match the audit row's
            // row_id.
            int id = SystemConfigurationManager.Save(new SystemConfiguration { mMetaField = "smtp_host", mMetaValue = "localhost", mUserId = 1 });

            Assert.Equal("smtp_host", SystemConfigurationManager.GetItem(id).mMetaField);
            // Single fails if the insert wrote no action-1 audit row or more than one.
            Assert.Equal(id, Rows("SELECT * FROM syBa_Audit WHERE action_id = 1").Rows.Cast<DataRow>().Single()["row_id"]);
        }

        [Fact]
        public void EntityBreakingARuleNeverReachesTheStore()
        {
            // The empty code breaks a rule, so the Manager throws InvalidSaveOperationException.
            Assert.Throws<InvalidSaveOperationException>(() => WarehouseManager.Save(new Warehouse { mCode = "", mName = "No code" }));
            // Neither a warehouse row nor an audit row exists afterwards, which shows validation
            // runs before anything is written.
            Assert.Equal(0, WarehouseDB.SelectCountForGetList(new WarehouseCriteria()));
            Assert.Equal(0, Rows("SELECT * FROM syBa_Audit").Rows.Count);
        }

        [Fact]
        public void UpdateRecordsEachChangedField()
        {
            int id = ClosingDialogs(() => WarehouseManager.Save(new Warehouse { mCode = "WH1", mName = "Main warehouse", mUserId = 1 }));
            Warehouse stored = WarehouseManager.GetItem(id);
            stored.mName = "Central warehouse";
            stored.mUserId = 1;
            ClosingDialogs(() => WarehouseManager.Save(stored));

            // Only the name changed, so exactly one action-2 row is expected. It holds the table
            // id, the row id, the column name and both values.
            DataRow change = Rows("SELECT * FROM syBa_Audit WHERE action_id = 2").Rows.Cast<DataRow>().Single();
            Assert.Equal((int)Tables.syBa_Warehouse, change["table_id"]);
            Assert.Equal(id, change["row_id"]);
            Assert.Equal("name", change["field"]);
            Assert.Equal("Main warehouse", change["old_value"]);
            Assert.Equal("Central warehouse", change["new_value"]);
        }

        [Fact]
        public void StatementTextFilledOrClearedIsAuditedWithAnEmptySide()
        {
            // The expected results show that the first argument supplies the new values and the
            // second the old ones. Remarks goes from "" to "Paid in full" and notes from "Net 30"
            // to "". A field set on neither side produces no entry, and a side without a value is
            // audited as "".
            var audits = Vellaza.Solrenex.Audit.StatementOfAccountsAudit.Audit(
                new StatementOfAccounts { mRemarks = "Paid in full" },
                new StatementOfAccounts { mNotes = "Net 30" });

            // The order matters: remarks is audited before notes.
            Assert.Equal(new[] { ("remarks", "", "Paid in full"), ("notes", "Net 30", "") },
                audits.Select(a => (a.mField, a.mOldValue, a.mNewValue)));
        }

        [Fact]
        public void PurchaseOrderIsSavedWithItsLinesAndAudited()
        {
            var order = new PurchaseOrder { mUserId = 1, mUserFullName = "System Administrator" };
            order.mPurchaseOrderDetailCollection = new PurchaseOrderDetailCollection
            {
                new PurchaseOrderDetail { mProductId = 7, mQuantity = 3m, mPrice = 10m },
                new PurchaseOrderDetail { mProductId = 8, mQuantity = 1m, mPrice = 99.5m },
            };
            // One Manager call saves the header together with both lines in its collection.
            int id = ClosingDialogs(() => PurchaseOrderManager.Save(order));

            var lines = PurchaseOrderDetailManager.GetList(new PurchaseOrderDetailCriteria { mPurchaseOrderId = id });
            // The lines are sorted before comparing, because the store's order is not part of the
            // check.
            Assert.Equal(new[] { 7, 8 }, lines.Select(l => l.mProductId).OrderBy(p => p));

            var audits = Rows("SELECT * FROM syBa_Audit").Rows.Cast<DataRow>()
                .Select(r => (table: (int)r["table_id"], action: (int)r["action_id"], row: (int)r["row_id"])).ToList();
            Assert.Contains(((int)Tables.syBa_PurchaseOrder, (int)Actions.Insert, id), audits);
            // Each detail line writes its own Insert audit row, so two lines give 2.
            Assert.Equal(2, audits.Count(a => a.table == (int)Tables.syBa_PurchaseOrderDetail && a.action == (int)Actions.Insert));
        }

        /// <summary>A row stored through the stand-in's insert procedure for a table.</summary>
        private static int Insert(string table, params (string name, object value)[] columns)
        {
            // Insert builds the procedure name from the table name. For example,
            // "PayeeInformation" becomes syBa_spPayeeInformationInsertUpdateSingleItem.
            using (DbCommand command = AppConfiguration.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "syBa_sp" + table + "InsertUpdateSingleItem";
                // @id goes first with DBNull, and every other pair becomes an input parameter
                // named "@" plus the column name.
                foreach (var (name, value) in new[] { ("id", (object)DBNull.Value) }.Concat(columns))
                {
                    DbParameter p = command.CreateParameter();
                    p.ParameterName = "@" + name;
                    p.Value = value;
                    // Only @id is InputOutput, so the procedure can write the new id back into it.
                    p.Direction = name == "id" ? ParameterDirection.InputOutput : ParameterDirection.Input;
                    command.Parameters.Add(p);
                }
                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
                // The written-back value is converted with Convert.ToInt32, because its boxed type
                // depends on the provider.
                return Convert.ToInt32(command.Parameters["@id"].Value);
            }
        }

        [Fact]
        public void AcknowledgementReceiptLinePickedFromTheBrowseShowsItsEwtAndItsBalanceLeavesItOut()
        {
            // The Pelnonix and Solrenex sides each keep their own SessionUtil user, and both are
            // set before the plugin opens.
            Vellaza.Pelnonix.Utilities.SessionUtil.mUser = Vellaza.Pelnonix.Bll.UserManager.GetItem(1);
            Vellaza.Solrenex.Utilities.SessionUtil.mUser = new Users { mId = 1 };
            int customer = ClosingDialogs(() => CustomerManager.Save(new Customer { mCode = "C-1", mName = "Acme Builders", mUserId = 1 }));
            // The payee row points at the customer through ref_id and ref_table "Customer", and
            // the receivable points at the payee.
            int payee = Insert("PayeeInformation", ("name", "Acme Builders"), ("ref_id", customer), ("ref_table", "Customer"));
            int ar = Insert("AccountsReceivable", ("payee_information", payee), ("trx_no", "0001"), ("si_no", "SI-0001"), ("company_names_id", 1));
            // its work-accomplishment line, which a module outside this repository records
            Insert("AccountsReceivableWac", ("accounts_receivable_id", ar), ("wac_no", "WAC-1"), ("net_amount", 1000.0), ("ewt", 20.0));
            var plugin = new Vellaza.Solrenex.Sales.AcknowledgementReceipt.AcknowledgementReceipt();
            plugin.Initialize();
            Form form = plugin.mForm;
            form.Show();

            // customButton1_Click opens the browse dialog, and the callback presses its
            // Selectbutton to take the receivable's line.
            Answering(() => form.GetType().GetMethod("customButton1_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty }),
                browser => ((Button)browser.Controls.Find("Selectbutton", true)[0]).PerformClick());
            var items = (DataGridView)form.Controls.Find("ItemsdataGridView", true)[0];
            items.CurrentCell = items["mAmountPaid", 0];
            // Editing through BeginEdit, the editing control and EndEdit runs the grid's edit
            // events as typing would, so the row is recalculated.
            items.BeginEdit(true);
            items.EditingControl.Text = "900";
            items.EndEdit();

            // A net of 1000 with 20 EWT and 900 paid gives a balance of 1000 − 20 − 900 = 80, and
            // the EWT column shows 20.
            Assert.Equal((20m, 80m), (items["mEwtAmount", 0].Value, items["mBalance", 0].Value));
        }

        [Fact]
        public void InventoryDetailLineKeepsItsItemName()
        {
            Insert("ReceiptsInventoryDetail", ("item_code", "B-1"), ("item_name", "Hex bolt"), ("name", "Acme Supply"));

            // mName is expected to carry the item_name column ("Hex bolt"), not the name column.
            Assert.Equal("Hex bolt", ReceiptsDB.GetListReceiptsInventoryDetail(new ReceiptsCriteria()).Single().mName);
        }

        [Fact]
        public void EachAuditTrailListsOnlyItsOwnRows()
        {
            Vellaza.Pelnonix.Utilities.SessionUtil.user_id = 1;
            // The company profile is saved on the Pelnonix side and the warehouse on the Solrenex
            // side, so each lands in its own audit list.
            Vellaza.Pelnonix.Bll.CompanyProfileManager.Save(new Vellaza.Pelnonix.BusinessEntities.CompanyProfile { mName = "Vellaza", mUserFullName = "System Administrator" });
            int warehouse = ClosingDialogs(() => WarehouseManager.Save(new Warehouse { mCode = "WH1", mName = "Main warehouse", mUserId = 1 }));

            var plugin = new Vellaza.Pelnonix.CompanyProfile.AuditTrail.AuditTrail();
            plugin.Initialize();
            Form form = plugin.mForm;
            form.Show();
            form.GetType().GetMethod("Searchbutton_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });
            // Each grid row's ListObject is a Pelnonix Audit. NotEmpty below stops Assert.All from
            // passing on an empty grid.
            var pelnonix = ((UltraGrid)form.Controls.Find("ultraGrid1", true).Single()).Rows.Select(r => ((Vellaza.Pelnonix.BusinessEntities.Audit)r.ListObject).mTableId);
            Assert.All(pelnonix, t => Assert.Equal((int)Vellaza.Pelnonix.BusinessEntities.Tables.qaQt_CompanyProfile, t));
            Assert.NotEmpty(pelnonix);
            // The Solrenex audit for today through tomorrow should name only the warehouse's row
            // id.
            var solrenex = AuditDB.GetList(new AuditCriteria { mStartDate = DateTime.Today, mEndDate = DateTime.Today.AddDays(1) });
            Assert.Equal(new[] { warehouse }, solrenex.Select(a => a.mRowId).Distinct());
            form.Close();
        }

        /// <summary>
        /// Opened sets the Solrenex session user before Initialize, then shows the form the plugin
        /// created.
        /// </summary>
        private static Form Opened(Vellaza.Pelnonix.PluginInterface.IPlugin plugin)
        {
            Vellaza.Solrenex.Utilities.SessionUtil.mUser = new Users { mId = 1, mUsername = "admin" };
            plugin.Initialize();
            plugin.mForm.Show();
            return plugin.mForm;
        }

        private static T Lines<T>(Form form, string load, object document)
        {
            // Lines invokes the named private load method with the document, then casts
            // ItemsdataGridView's DataSource. Single throws if the load left no line or more than
            // one.
            form.GetType().GetMethod(load, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new[] { document });
            return ((System.Collections.IEnumerable)((DataGridView)form.GetType().GetField("ItemsdataGridView", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).DataSource).Cast<T>().Single();
        }

        [Fact]
        public void TwoDeliveryReceiptsReopenWithOnlyTheirOwnLines()
        {
            Form form = Opened(new Vellaza.Solrenex.Sales.DeliveryReceipts.DeliveryReceipts());
            int customer = ClosingDialogs(() => CustomerManager.Save(new Customer { mCode = "C-1", mName = "Acme Builders", mUserId = 1 }));
            // One receipt is saved per product (7 and 8), each with a single line.
            int[] products = { 7, 8 }, receipts = products.Select(product => ClosingDialogs(() => DeliveryReceiptsManager.Save(new DeliveryReceipts
            {
                mCustomerId = customer, mDate = DateTime.Today, mDateReceived = DateTime.Today, mPreparedById = 1, mUserId = 1,
                mDeliveryReceiptsDetailCollection = new DeliveryReceiptsDetailCollection { new DeliveryReceiptsDetail { mProductId = product, mQuantity = 1 } },
            }))).ToArray();

            // One form loads both receipts in turn. If it kept the earlier receipt's lines, the
            // second load would show two lines and Single would throw.
            Assert.Equal(products, receipts.Select(r => Lines<DeliveryReceiptsDetail>(form, "LoadFormControlsFromDeliveryReceipts", DeliveryReceiptsManager.GetItem(r)).mProductId));
            form.Close();
        }

        [Fact]
        public void ReopenedServiceInvoiceLineAndReceiptShowWhatTheirWorkAccomplishmentAndCustomerHold()
        {
            int customer = ClosingDialogs(() => CustomerManager.Save(new Customer { mCode = "C-1", mName = "Acme Builders", mTinNo = "123-456-789-000", mUserId = 1 }));
            int wac = ClosingDialogs(() => WorkAccomplishmentManager.Save(new Vellaza.Solrenex.BusinessEntities.WorkAccomplishment { mDate = DateTime.Today, mCustomerId = customer,
                mAccomplishmentDescription = "Foundation works", mStartAccomplishmentPeriod = new DateTime(2024, 1, 1), mEndAccomplishmentPeriod = new DateTime(2024, 1, 31), mUserId = 1 }));
            // The invoice line holds only the work-accomplishment id. The description and the
            // formatted period text come from that work accomplishment when the invoice loads.
            int invoice = ClosingDialogs(() => ServiceInvoiceManager.Save(new ServiceInvoice { mDate = DateTime.Today, mCustomerId = customer, mCompanyId = 1, mUserId = 1,
                mServiceInvoiceDetailCollection = new ServiceInvoiceDetailCollection { new ServiceInvoiceDetail { mWorkAccomplishmentId = wac } } }));
            int receipt = ClosingDialogs(() => AcknowledgementReceiptManager.Save(new AcknowledgementReceipt { mDate = DateTime.Today, mCustomerId = customer, mUserId = 1 }));

            var line = Lines<ServiceInvoiceDetail>(Opened(new Vellaza.Solrenex.Sales.ServiceInvoice.ServiceInvoice()), "LoadFormControlsFromServiceInvoice", ServiceInvoiceManager.GetItem(invoice));
            Assert.Equal(("Foundation works", "Jan 1, 2024 - Jan 31, 2024"), (line.mAccomplishmentDescription, line.mAccomplishmentPeriod));
            Form form = Opened(new Vellaza.Solrenex.Sales.AcknowledgementReceipt.AcknowledgementReceipt());
            // Loading the receipt is expected to fill TintextBox from the customer's mTinNo.
            form.GetType().GetMethod("LoadFormControlsFromAcknowledgementReceipt", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { AcknowledgementReceiptManager.GetItem(receipt) });
            Assert.Equal("123-456-789-000", form.Controls.Find("TintextBox", true)[0].Text);
        }

        [Fact]
        public void AnIdIsNotGivenTwiceAfterADeleteNorOnceTheFileIsOpenedAgain()
        {
            var first = new Warehouse { mCode = "WH1", mName = "Main warehouse", mUserId = 1 };
            // Each warehouse is deleted right after its save, so an id handed out again would show
            // up as a duplicate below.
            first.mId = ClosingDialogs(() => WarehouseManager.Save(first));
            ClosingDialogs(() => WarehouseManager.Delete(first));
            var second = new Warehouse { mCode = "WH2", mName = "Annex", mUserId = 1 };
            second.mId = ClosingDialogs(() => WarehouseManager.Save(second));
            ClosingDialogs(() => WarehouseManager.Delete(second));
            // the same data file, opened by a new run
            string file = Path.Combine((string)AppDomain.CurrentDomain.GetData("DataDirectory"), "vellaza.xml"), again = Path.Combine(Path.GetTempPath(), "vellaza-tests", Guid.NewGuid().ToString("N"));
            // The data file is copied into a new temporary folder and DataDirectory is pointed
            // there, so the third save works on a freshly opened copy.
            Directory.CreateDirectory(again);
            File.Copy(file, Path.Combine(again, "vellaza.xml"));
            AppDomain.CurrentDomain.SetData("DataDirectory", again);
            int third = ClosingDialogs(() => WarehouseManager.Save(new Warehouse { mCode = "WH3", mName = "Yard", mUserId = 1 }));

            // The three ids must all differ: two from the first run plus one after reopening.
            Assert.Equal(3, new[] { first.mId, second.mId, third }.Distinct().Count());
        }
    }
}
