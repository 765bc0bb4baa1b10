// Stand-in for SQL Server, written from this repository's callers only: what the missing database
// computes for Solrenex, the notifications and the audit trail, carried out over the stored rows
// (a partial Store, see Store.cs), and the join rule that the search and select procedures of both
// data layers use for the names and amounts their readers ask for beside the stored columns.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text.RegularExpressions;

namespace Vellaza.SqlServerStandIn
{
    internal sealed partial class Store
    {
        private static readonly Regex Function = new Regex(@"^SELECT\s+(?<c>\*|\w+)\s+FROM\s+(?:dbo\.)?(?<f>\w+)\(", Options);
        private static readonly Regex ProcessedIn = new Regex(@"^syBa_fnGetProcessedIn(?<x>\w+)Ids_(?<e>\w+)$");
        private static readonly Regex ForFlag = new Regex(@"^@?for_(?<x>\w+)$", RegexOptions.IgnoreCase);

        #region The join rule

        /// <summary>
        /// The rows of a search or select of entity, each with what the procedure joins in beside
        /// its stored columns (stored columns are never replaced):
        /// - an amount, where a row has a quantity and a price but no amount: their product;
        /// - for each `x_id` (or `x`, where x names a table) that names a row of table X: that row's
        ///   columns as `x_column` (`customer_name`, `account_type_normal_balance`,
        ///   `payee_information_payable_to`), its number as `x_no` (`canvass_no`) and its name and
        ///   code as `x_id_name` / `x_id_code`. A `…_by_id` names the user who signed (his
        ///   personnel's name and signature), except the requester and the deliverer, whom the forms
        ///   pick from the personnel; `x_by_id` names table X where there is one (`project_by_id`).
        ///   A stem ending in `account` (and `vatable`, the module settings' VAT account) names a
        ///   chart-of-account row; `parent_id` names the row's own table, its main account
        ///   (`main_account_code`).
        /// - the header of a detail row (its table's name starts with the header's): the header's
        ///   columns too, joined in turn (a canvass quote's product, canvass and dates).
        /// - the columns that a reader reads under a name of its own (JoinedAs), joined in turn;
        ///   a sales invoice's gross_amount and dr_no (also its collection receipt lines'), a service
        ///   invoice's lists of its work accomplishments and its lines' accomplishment period (as
        ///   the work accomplishment form writes it), an acknowledgement receipt line's trx_no.
        /// </summary>
        private List<Dictionary<string, object>> Joined(string entity, IEnumerable<Dictionary<string, object>> rows)
        {
            return rows.Select(row => Join(entity, row)).ToList();
        }

        private Dictionary<string, object> Join(string entity, Dictionary<string, object> stored)
        {
            Dictionary<string, object> row = NewRow(stored);
            string quantity = new[] { "quantity", "supplier_quantity" }.FirstOrDefault(row.ContainsKey);
            string price = new[] { "price", "unit_price" }.FirstOrDefault(row.ContainsKey);
            if (!row.ContainsKey("amount") && quantity != null && price != null)
                row["amount"] = ToDecimal(row[quantity]) * ToDecimal(row[price]);
            var keys = new Queue<string>(row.Keys.ToList());
            var seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            while (keys.Count > 0 || Aliased(entity, row, keys))
            {
                string key = keys.Dequeue();
                if (!seen.Add(key) || !(row[key] is int id) || id <= 0)
                    continue;
                string stem = key.EndsWith("_id", StringComparison.OrdinalIgnoreCase) ? key.Substring(0, key.Length - 3) : key;
                if (stem == key && TableNamed(stem) == null)
                    continue;
                Dictionary<string, object> target = Target(entity, stem, id, out string table);
                if (target == null)
                    continue;
                foreach (string name in stem == "parent" ? new[] { stem, "main_account" } : new[] { stem })
                {
                    foreach (KeyValuePair<string, object> cell in target)
                        Add(row, name + "_" + cell.Key, cell.Value);
                    Add(row, name + "_no", Get(target, "number"));
                }
                Add(row, key + "_name", Get(target, "name"));
                Add(row, key + "_code", Get(target, "code"));
                if (entity.Length > table.Length && entity.StartsWith(table, StringComparison.OrdinalIgnoreCase))
                    foreach (KeyValuePair<string, object> cell in target)
                        if (Add(row, cell.Key, cell.Value))
                            keys.Enqueue(cell.Key);
            }
            if (string.Equals(entity, "SalesInvoice", StringComparison.OrdinalIgnoreCase))
            {
                Add(row, "gross_amount", Table("SalesInvoiceDetail").Where(d => Same(Get(d, "salesinvoice_id"), Get(row, "id"))).Sum(d => LineTotal(row, d)));
                Add(row, "dr_no", DrNo(row));
            }
            if (string.Equals(entity, "CollectionReceiptsDetail", StringComparison.OrdinalIgnoreCase))
                Add(row, "dr_no", DrNo(Table("SalesInvoice").FirstOrDefault(i => Same(Get(i, "id"), Get(row, "accounts_receivable_id"))) ?? NewRow()));
            if (string.Equals(entity, "ServiceInvoice", StringComparison.OrdinalIgnoreCase))
            {
                var lines = Table("ServiceInvoiceDetail").Where(d => Same(Get(d, "service_invoice_id"), Get(row, "id"))).Select(d => Join("ServiceInvoiceDetail", d)).ToList();
                foreach (string column in new[] { "wac_no", "project", "project_title", "contract_duration" })
                    Add(row, column + "_list", string.Join(", ", lines.Select(l => Text(Get(l, column))).Where(t => t != "").Distinct()));
            }
            if (string.Equals(entity, "ServiceInvoiceDetail", StringComparison.OrdinalIgnoreCase) && Get(row, "work_accomplishment_start_accomplishment_period") is DateTime start)
                Add(row, "accomplishment_period", string.Format("{0:MMM d, yyyy} - {1:MMM d, yyyy}", start, Get(row, "work_accomplishment_end_accomplishment_period")));
            if (string.Equals(entity, "AcknowledgementReceiptDetail", StringComparison.OrdinalIgnoreCase) && row.ContainsKey("accounts_receivable_trx_no"))
                Add(row, "trx_no", "AR" + Text(row["accounts_receivable_trx_no"]));
            return row;
        }

        /// <summary>A sales invoice's dr_no: the number of the document it was made from, delivery_receipts_id in the table that browse_ref_table names.</summary>
        private string DrNo(Dictionary<string, object> invoice)
        {
            string source = TableNamed(TableName(Text(Get(invoice, "browse_ref_table"))));
            return source == null ? "" : Lookup(source, Get(invoice, "delivery_receipts_id"), "number");
        }

        // <entity>.<column> → the joined column it reads: a canvass's project, a request line's
        // product as it is named now, a delivery receipt's customer, a delivery receipt line's
        // receipt (as its search names it), a billing statement's delivery receipt and, through
        // it, its customer; a service invoice line's work accomplishment (number, project, title,
        // duration, description); an acknowledgement receipt's customer TIN, its line's A.R
        // voucher and WAC line; a statement line's invoice line and, through it, its invoice.
        private static readonly Dictionary<string, string> JoinedAs = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            ["Canvass.project_by_name"] = "project_name",
            ["PurchaseRequestDetail.product_name_update"] = "product_id_name",
            ["DeliveryReceipts.terms"] = "customer_terms",
            ["DeliveryReceipts.address"] = "customer_address",
            ["DeliveryReceipts.tin_no"] = "customer_tin_no",
            ["DeliveryReceiptsDetail.delivery_receipt_id"] = "deliveryreceipts_id",
            ["SalesBillingStatement.dr_no"] = "delivery_receipts_no",
            ["SalesBillingStatement.customer_id"] = "delivery_receipts_customer_id",
            ["ServiceInvoiceDetail.wac_no"] = "work_accomplishment_no",
            ["ServiceInvoiceDetail.project_by_id"] = "work_accomplishment_project_by_id",
            ["ServiceInvoiceDetail.project"] = "project_by_name",
            ["ServiceInvoiceDetail.project_title"] = "work_accomplishment_project_title",
            ["ServiceInvoiceDetail.contract_duration"] = "work_accomplishment_contract_duration",
            ["ServiceInvoiceDetail.accomplishment_description"] = "work_accomplishment_accomplishment_description",
            ["AcknowledgementReceipt.customer_tin"] = "customer_tin_no",
            ["AcknowledgementReceiptDetail.service_invoice_no"] = "accounts_receivable_si_no",
            ["AcknowledgementReceiptDetail.accounts_receivable_wac_id"] = "accounts_receivable_detail_id",
            ["AcknowledgementReceiptDetail.wac_no"] = "accounts_receivable_wac_wac_no",
            ["StatementOfAccountsDetail.sales_invoice_detail_id"] = "ar_outstanding_bal_id",
            ["StatementOfAccountsDetail.sales_invoice_id"] = "sales_invoice_detail_salesinvoice_id",
            ["StatementOfAccountsDetail.billing_no"] = "sales_invoice_no",
            ["StatementOfAccountsDetail.si_no"] = "sales_invoice_no",
            ["StatementOfAccountsDetail.trx_no"] = "sales_invoice_no",
        };

        /// <summary>Adds the JoinedAs columns that the row lacks and has the source of; true when it queued any.</summary>
        private static bool Aliased(string entity, Dictionary<string, object> row, Queue<string> keys)
        {
            foreach (KeyValuePair<string, string> alias in JoinedAs.Where(a => a.Key.StartsWith(entity + ".", StringComparison.OrdinalIgnoreCase)))
                if (Add(row, alias.Key.Substring(entity.Length + 1), Get(row, alias.Value)))
                    keys.Enqueue(alias.Key.Substring(entity.Length + 1));
            return keys.Count > 0;
        }

        /// <summary>A sales invoice line's total as the invoice form computes it: less its discount, plus its VAT where the invoice adds VAT.</summary>
        private static decimal LineTotal(Dictionary<string, object> invoice, Dictionary<string, object> line)
        {
            decimal total = ToDecimal(Get(line, "quantity")) * ToDecimal(Get(line, "price")) - ToDecimal(Get(line, "discount_amount"));
            return Get(invoice, "is_vat") is bool vat && vat ? total + ToDecimal(Get(line, "vat")) : total;
        }

        /// <summary>The row that `stem_id` = id names, and its table.</summary>
        private Dictionary<string, object> Target(string entity, string stem, int id, out string table)
        {
            table = stem == "parent" ? entity : TableNamed(stem);
            bool signer = false;
            if (table == null && stem.EndsWith("_by", StringComparison.OrdinalIgnoreCase))
            {
                string owner = stem.Substring(0, stem.Length - 3);
                table = TableNamed(owner);
                signer = table == null && owner != "requested" && owner != "delivered";
                table = table ?? (signer ? "User" : "Personnel");
            }
            if (table == null)
            {
                // currency_from → Currency; closing_account → ChartOfAccount
                string[] words = stem.Split('_');
                for (int n = words.Length - 1; n > 0 && table == null; n--)
                    table = TableNamed(string.Join("_", words.Take(n)));
                if (table == null && (words.Last() == "account" || stem == "vatable"))
                    table = TableNamed("chart_of_account");
            }
            if (table == null)
                return null;
            Dictionary<string, object> target = Table(table).FirstOrDefault(r => Same(Get(r, "id"), id));
            if (target == null || !signer)
                return target;
            // A signer is a user: his name, designation and signature are his personnel's.
            Dictionary<string, object> user = NewRow(target);
            Dictionary<string, object> personnel = Table("Personnel").FirstOrDefault(p => Same(Get(p, "id"), Get(target, "personnel_id")));
            foreach (KeyValuePair<string, object> cell in personnel ?? NewRow())
                Add(user, cell.Key, cell.Value);
            Add(user, "name", (Get(target, "first_name") + " " + Get(target, "last_name")).Trim());
            Add(user, "signature", Get(user, "signature_img"));
            return user;
        }

        /// <summary>The stored table that a snake_case stem names (account_type → AccountType), else null.</summary>
        private string TableNamed(string stem)
        {
            string name = stem.Replace("_", "");
            return tables.Keys.FirstOrDefault(t => string.Equals(t, name, StringComparison.OrdinalIgnoreCase) && tables[t].Count > 0);
        }

        /// <summary>Adds a column the row lacks; true when it did.</summary>
        private static bool Add(Dictionary<string, object> row, string column, object value)
        {
            if (row.ContainsKey(column) || value is DBNull)
                return false;
            row[column] = value;
            return true;
        }

        private static decimal ToDecimal(object value)
        {
            try
            {
                return value is DBNull || value == null ? 0m : Convert.ToDecimal(value, Invariant);
            }
            catch (Exception e) when (e is InvalidCastException || e is FormatException || e is OverflowException)
            {
                return 0m;
            }
        }

        #endregion

        #region Procedures

        partial void SolrenexProcedure(string name, IList<DbParameter> parameters, ref Result result)
        {
            if (result != null)
                return;
            // A search's @for_<x> true leaves out the documents already processed in x (syBa_fnGetProcessedIn<x>Ids_<Entity>)
            // and the cancelled ones; for an invoice also those billed, which reach their invoice through the billing
            // statement, and for a billing statement those already invoiced.
            Match search = Crud.Match(name);
            List<DbParameter> flags = parameters.Where(p => ForFlag.IsMatch(p.ParameterName) && Value(p) is bool set && set && Later.ContainsKey(Flag(p))).ToList();
            if (search.Success && search.Groups["op"].Value.StartsWith("SearchList") && flags.Count > 0)
            {
                result = Procedure(name, parameters.Except(flags).ToList());
                result.Rows.RemoveAll(r => Text(Get(r, "cancelled_by")) != "" || flags.Any(f => Processed(search.Groups["e"].Value, Flag(f), r)
                    || Flag(f) == "Invoice" && Processed(search.Groups["e"].Value, "Billing", r) || Flag(f) == "Billing" && Processed(search.Groups["e"].Value, "Invoice", r)));
                DbParameter count = Find(parameters, "record_count");
                if (count != null) count.Value = result.Rows.Count;
                return;
            }
            switch (name)
            {
                // The insert dates the row: these saves send no date and read it back.
                case "syBa_spSalesQuotationInsertUpdateSingleItem":
                    result = Dated("SalesQuotation", "date", parameters);
                    break;
                case "syBa_spStatementOfAccountsInsertUpdateSingleItem":
                    result = Dated("StatementOfAccounts", "date", parameters);
                    break;
                // The form sends a new report's @number empty: the insert numbers it.
                case "syBa_spWorkAccomplishmentInsertUpdateSingleItem":
                    result = new Result { RowsAffected = Save(Table("WorkAccomplishment"), parameters.Where(p => !SameName(p.ParameterName, "number") || Convert.ToString(Value(p), Invariant) != "").ToList()) };
                    break;
                case "syBa_spNotificationLogsInsertUpdateSingleItem":
                    result = Dated("NotificationLogs", "datetime", parameters);
                    break;
                case "syBa_spNotificationLogsSearchList":
                case "syBa_spNotificationLogsSelectSingleItem":
                    result = Notifications(parameters);
                    break;
                case "syBa_TransactionViewerSearchList":
                    result = TransactionViewer(parameters);
                    break;
                // Solrenex's audit trail keeps a table of its own (syBa_Audit, see TableName).
                case "syBa_spAuditInsertUpdateSingleItem":
                case "syBa_spAuditSelectSingleItem":
                case "syBa_spAuditSearchList":
                    result = Procedure(name.Replace("_spAudit", "_spSolrenexAudit"), parameters);
                    break;
                case "syBa_spPIVOTPurchasingJournal":
                    result = PurchasingJournal(parameters);
                    break;
                case "syBa_spProductTempTableForImportItemsInsertUpdateSingleItem":
                    result = ImportProduct(parameters);
                    break;
                case "syBa_spProductInsertUpdateSingleItem":
                    result = SavedProduct(parameters);
                    break;
                case "syBa_spCollectionReceiptsDetailTransactionHitorySelectSingleItem":
                    result = PaymentHistory(Argument(parameters, "accounts_receivable_id"));
                    break;
            }
        }

        /// <summary>
        /// A product's save; a new product gets its Pelnonix product item (ref_id the product,
        /// ref_table "Product", its name), which qaQt_fnGetProductItemId finds.
        /// </summary>
        private Result SavedProduct(IList<DbParameter> parameters)
        {
            bool insert = ToInt(Argument(parameters, "id")) == 0;
            Result result = new Result { RowsAffected = Save(Table("Product"), parameters) };
            if (insert && result.RowsAffected > 0)
                Save(Table("ProductItem"), new List<DbParameter>
                {
                    new StandInParameter { ParameterName = "@ref_id", Value = Argument(parameters, "id") },
                    new StandInParameter { ParameterName = "@ref_table", Value = "Product" },
                    new StandInParameter { ParameterName = "@name", Value = Argument(parameters, "name") },
                });
            return result;
        }

        /// <summary>The save of the conventions; a row without a date (or DateTime.MinValue) gets now.</summary>
        private Result Dated(string entity, string column, IList<DbParameter> parameters)
        {
            Result result = new Result { RowsAffected = Save(Table(entity), parameters) };
            Dictionary<string, object> row = Table(entity).FirstOrDefault(r => Same(Get(r, "id"), Argument(parameters, "id")));
            if (row != null && !(Get(row, column) is DateTime date && date != DateTime.MinValue))
            {
                row[column] = DateTime.Now;
                WriteFile();
            }
            return result;
        }

        /// <summary>
        /// Notifications: those of @user_id (the user they were saved for; 0 = every user's), or row
        /// @id, each with its message and date as notif_msg_concat.
        /// </summary>
        private Result Notifications(IList<DbParameter> parameters)
        {
            Result result = new Result();
            int user = ToInt(Argument(parameters, "user_id"));
            DbParameter id = Find(parameters, "id");
            foreach (Dictionary<string, object> stored in Table("NotificationLogs"))
            {
                if (id != null ? !Same(Get(stored, "id"), Value(id)) : user != 0 && !Same(Get(stored, "current_user_id"), user))
                    continue;
                Dictionary<string, object> row = NewRow(stored);
                row["notif_msg_concat"] = Get(row, "datetime") is DateTime date ? Get(row, "notif_msg") + " (" + date.ToString("MMM dd, yyyy hh:mm tt", Invariant) + ")" : Get(row, "notif_msg");
                result.Rows.Add(row);
            }
            DbParameter count = Find(parameters, "record_count");
            if (count != null) count.Value = result.Rows.Count;
            return result;
        }

        /// <summary>
        /// Transaction viewer: the open lines of the purchase requests that are not cancelled, with
        /// what is still to be ordered (on_going); @approvedById 0 keeps the requests not approved
        /// yet ("View PR for Approval Only"), -1 keeps all.
        /// </summary>
        private Result TransactionViewer(IList<DbParameter> parameters)
        {
            Result result = new Result();
            bool pendingOnly = ToInt(Argument(parameters, "approvedById")) == 0;
            foreach (Dictionary<string, object> line in Table("PurchaseRequestDetail"))
            {
                Dictionary<string, object> request = Table("PurchaseRequest").FirstOrDefault(r => Same(Get(r, "id"), Get(line, "purchase_request_id")));
                if (request == null || Convert.ToString(Get(request, "cancelled_by"), Invariant) != "" || Get(line, "is_close") is bool closed && closed
                    || pendingOnly && ToInt(Get(request, "approved_by_id")) != 0)
                    continue;
                Dictionary<string, object> row = Join("PurchaseRequestDetail", line);
                decimal ordered = Table("PurchaseOrderDetail").Where(d => Same(Get(d, "purchase_request_detail_id"), Get(line, "id"))).Sum(d => ToDecimal(Get(d, "quantity")));
                row["number"] = Get(request, "number");
                row["date"] = Get(request, "date");
                row["code"] = Get(row, "product_code");
                row["request"] = ToDecimal(Get(line, "quantity"));
                row["on_going"] = ToDecimal(Get(line, "quantity")) - ordered;
                Add(row, "project_by_name", Get(row, "project_name"));
                result.Rows.Add(row);
            }
            return result;
        }

        /// <summary>
        /// Purchase Book: one row per accounts payable voucher dated in the range (its date_created), of the
        /// transaction book named (none = all) and the company (0 = all), not cancelled. Its
        /// amount is what the voucher's payable lines (credits) owe, its VAT the lines on its VAT account.
        /// </summary>
        private Result PurchasingJournal(IList<DbParameter> parameters)
        {
            Result result = new Result();
            DateTime start = Argument(parameters, "start_date") is DateTime s ? s.Date : DateTime.MinValue;
            DateTime end = Argument(parameters, "end_date") is DateTime e ? e.Date : DateTime.MaxValue.Date;
            string book = Convert.ToString(Argument(parameters, "transaction_book_name"), Invariant);
            int company = ToInt(Argument(parameters, "company_id"));
            foreach (Dictionary<string, object> voucher in Joined("AccountsPayable", Table("AccountsPayable")))
            {
                if (!(Get(voucher, "date_created") is DateTime date) || date.Date < start || date.Date > end
                    || book != "" && !Same(Get(voucher, "transaction_book_name"), book)
                    || company != 0 && !Same(Get(voucher, "company_names_id"), company)
                    || Convert.ToString(Get(voucher, "cancelled_by"), Invariant) != "")
                    continue;
                var lines = Table("AccountsPayableDetails").Where(l => Same(Get(l, "accounts_payable_id"), Get(voucher, "id"))).ToList();
                decimal amount = -lines.Where(l => Get(l, "is_payable") is bool payable && payable).Sum(l => ToDecimal(Get(l, "amount")));
                decimal vat = lines.Where(l => !(Get(l, "is_payable") is bool payable && payable) && Same(Get(l, "chart_of_account_id"), Get(voucher, "vatable_account_id"))).Sum(l => ToDecimal(Get(l, "amount")));
                Dictionary<string, object> row = NewRow();
                row["date"] = date;
                row["suppliers_tin"] = Get(voucher, "payee_information_tin_no");
                row["suppliers_name"] = Get(voucher, "payee_information_name");
                row["address"] = Get(voucher, "payee_information_address_1");
                row["description"] = Get(voucher, "remarks");
                row["ref_no"] = Get(voucher, "si_no");
                row["amount"] = amount;
                row["vat"] = vat;
                row["net_purchases"] = amount - vat;
                row["transaction_book_name"] = Get(voucher, "transaction_book_name");
                result.Rows.Add(row);
            }
            return result;
        }

        /// <summary>
        /// Product import: the row's texts become a product (the one of that item code, else a new
        /// one); a lookup text names the row of its table with that name or code (none: 0).
        /// </summary>
        private Result ImportProduct(IList<DbParameter> parameters)
        {
            Func<string, string> text = column => Convert.ToString(Argument(parameters, column), Invariant).Trim();
            Func<string, string, int> lookup = (column, table) => ToInt(Table(table).Where(r => text(column) != "" && (Same(Get(r, "name"), text(column)) || Same(Get(r, "code"), text(column))))
                .Select(r => Get(r, "id")).FirstOrDefault() ?? 0);
            Func<string, decimal> number = column => decimal.TryParse(text(column), System.Globalization.NumberStyles.Any, Invariant, out decimal value) ? value : 0m;
            var values = new Dictionary<string, object>
            {
                ["id"] = ToInt(Table("Product").Where(r => text("ItemCode") != "" && Same(Get(r, "code"), text("ItemCode"))).Select(r => Get(r, "id")).FirstOrDefault() ?? 0),
                ["code"] = text("ItemCode"), ["name"] = text("Description"), ["item_type"] = text("ItemType"),
                ["product_category_id"] = lookup("ItemCategory", "ProductCategory"), ["project_id"] = lookup("Project", "Project"),
                ["project_phase_id"] = lookup("ProjectPhase", "ProjectPhase"), ["project_description_id"] = lookup("ProjectDescription", "ProjectDescription"),
                ["inventory_type_id"] = lookup("InventoryCategory", "InventoryCategory"), ["grouping_id"] = lookup("ItemGrouping", "ProductGrouping"),
                ["tracking_id"] = lookup("Tracking", "ProductTracking"), ["location_id"] = lookup("Location", "ProductLocation"),
                ["department_id"] = lookup("Department", "Department"), ["supplier_id"] = lookup("Supplier", "Supplier"),
                ["currency_id"] = lookup("Currency", "Currency"), ["unit_id"] = lookup("PurchaseUnit", "Unit"), ["inventory_id"] = lookup("InventoryUnit", "Unit"),
                ["is_convertion"] = lookup("InventoryUnit", "Unit") != 0, ["convertion_value"] = number("ConversionValue"),
                ["discrepancy_rate"] = number("DiscrepancyRate"), ["reorder_level"] = number("ReorderLevel"), ["beginning_qty"] = number("BeginningQty"),
                ["buffer_qty"] = (int)number("BufferQty"), ["git_qty"] = (int)number("GITQty"), ["unit_cost"] = number("UnitCost"),
                ["unit_price"] = number("UnitPrice"), ["atc_code_id"] = lookup("ATCCode", "AtcCode"), ["remarks"] = text("Remarks"), ["post"] = false,
            };
            List<DbParameter> product = values.Select(v => (DbParameter)new StandInParameter { ParameterName = "@" + v.Key, Value = v.Value }).ToList();
            Result result = SavedProduct(product);
            DbParameter id = Find(parameters, "id");
            if (id != null) id.Value = Find(product, "id").Value;
            return result;
        }

        #endregion

        #region Table functions

        partial void SolrenexSql(string sql, IList<DbParameter> parameters, ref Result result)
        {
            Match match = Function.Match(sql);
            if (result != null || !match.Success)
                return;
            Match processed = ProcessedIn.Match(match.Groups["f"].Value);
            if (processed.Success)
            {
                result = new Result();
                foreach (Dictionary<string, object> document in Table(processed.Groups["e"].Value).Where(d => Processed(processed.Groups["e"].Value, processed.Groups["x"].Value, d)))
                    result.Rows.Add(new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase) { [match.Groups["c"].Value] = ToInt(Get(document, "id")) });
                return;
            }
            switch (match.Groups["f"].Value)
            {
                case "syBa_fnGetListCanvassTransactionCount":
                    result = CanvassCount(parameters);
                    break;
                case "syBa_fnGetListSalesQuotationTransactionCount":
                    result = SalesCount("SalesQuotation", parameters, Quoted, "ForSent", "ForAccepted", "Invoiced", "Declined");
                    break;
                case "syBa_fnGetListDeliveryReceiptsTransactionCount":
                    result = SalesCount("DeliveryReceipts", parameters, d => Signed(d, "ForChecking", Processed("DeliveryReceipts", "Billing", d) ? "Billed" : Processed("DeliveryReceipts", "Invoice", d) ? "Invoiced" : null),
                        "ForChecking", "ForApproval", "Approved", "Cancelled", "Invoiced", "Billed");
                    break;
                case "syBa_fnGetListSalesBillingStatementTransactionCount":
                    result = SalesCount("SalesBillingStatement", parameters, b => Signed(b, "ForChecking", Processed("SalesBillingStatement", "Invoice", b) ? "Invoiced" : null),
                        "ForChecking", "ForApproval", "Approved", "Cancelled", "Invoiced");
                    break;
                case "syBa_fnGetListSalesInvoiceTransactionCount":
                    result = SalesCount("SalesInvoice", parameters, i => Signed(i, "ForNotation"), "ForNotation", "ForApproval", "Approved", "Cancelled");
                    break;
                case "syBa_fnGetListAcknowledgementReceiptTransactionCount":
                    result = SalesCount("AcknowledgementReceipt", parameters, a => Signed(a, "ForChecking"), "ForChecking", "ForApproval", "Approved", "Cancelled");
                    break;
                case "syBa_fnGetListServiceInvoiceTransactionCount":
                    // journalized (shown so even when cancelled): see Processed
                    result = SalesCount("ServiceInvoice", parameters, s => Processed("ServiceInvoice", "AR", s) ? "Journalized" : Signed(s, "ForChecking"), "ForChecking", "ForApproval", "Approved", "Journalized", "Cancelled");
                    break;
                case "syBa_fnGetArOutstandingBalance":
                    result = ArOutstandingBalance(parameters);
                    break;
                case "syBa_fnGetListSupplierTransactionHistory":
                    result = SupplierTransactionHistory(parameters);
                    break;
            }
        }

        private static bool InRange(object date, IList<DbParameter> parameters, string start, string end)
        {
            object from = Argument(parameters, start), to = Argument(parameters, end);
            if (!(date is DateTime day))
                return !(from is DateTime) && !(to is DateTime);
            return (!(from is DateTime a) || day.Date >= a.Date) && (!(to is DateTime b) || day.Date <= b.Date);
        }

        /// <summary>
        /// The Canvass status counts of the canvasses prepared (and needed) in the range, by the
        /// states that the list paints: for canvassing / for checking (prepared, status), for
        /// approval (checked), requested (named by a purchase request), approved, cancelled.
        /// </summary>
        private Result CanvassCount(IList<DbParameter> parameters)
        {
            var canvasses = Table("Canvass").Where(c => InRange(Get(c, "date_prepared"), parameters, "start_date", "end_date")
                && InRange(Get(c, "date_needed"), parameters, "start_date_needed", "end_date_needed")).ToList();
            Func<Dictionary<string, object>, string> state = c =>
            {
                bool prepared = ToInt(Get(c, "prepared_by_id")) > 0, isChecked = ToInt(Get(c, "checked_by_id")) > 0, approved = ToInt(Get(c, "approved_by_id")) > 0;
                if (Convert.ToString(Get(c, "cancelled_by"), Invariant) != "") return "Cancelled";
                if (prepared && !isChecked && !approved) return Convert.ToString(Get(c, "status"), Invariant);
                if (prepared && isChecked && !approved) return "ForApproval";
                if (Processed("Canvass", "PR", c)) return "Requested";
                return approved ? "Approved" : "";
            };
            return Counted(canvasses, c => state(c).Replace(" ", ""), "ForCanvassing", "ForChecking", "ForApproval", "Approved", "Cancelled", "Requested");
        }

        /// <summary>
        /// A sales list's status counts: its documents dated in the range, each counted under the
        /// state that its list paints and its filter buttons filter on; Total counts them all.
        /// </summary>
        private Result SalesCount(string table, IList<DbParameter> parameters, Func<Dictionary<string, object>, string> state, params string[] columns) =>
            Counted(Table(table).Where(d => InRange(Get(d, "date"), parameters, "start_date", "end_date")).ToList(), state, columns);

        /// <summary>One row: for each column, how many of the documents are in that state; Total counts them all.</summary>
        private static Result Counted(List<Dictionary<string, object>> documents, Func<Dictionary<string, object>, string> state, params string[] columns)
        {
            Dictionary<string, object> row = NewRow();
            foreach (string column in columns)
                row[column] = documents.Count(d => state(d) == column);
            row["Total"] = documents.Count;
            Result result = new Result();
            result.Rows.Add(row);
            return result;
        }

        /// <summary>
        /// A quotation's state by its status, as its list paints it: invoiced over declined (or
        /// cancelled) over accepted and sent.
        /// </summary>
        private string Quoted(Dictionary<string, object> quotation)
        {
            string status = Convert.ToString(Get(Join("SalesQuotation", quotation), "status_by_name"), Invariant);
            return status == "Invoiced" ? status : status == "Declined" || Convert.ToString(Get(quotation, "cancelled_by"), Invariant) != "" ? "Declined" : "For" + status;
        }

        /// <summary>
        /// A signed sales document's state, as its list paints it: cancelled over what took it on
        /// (processed) over approved (checked and approved), for approval (checked) and the first
        /// stage (prepared, not yet checked).
        /// </summary>
        private static string Signed(Dictionary<string, object> document, string first, string processed = null)
        {
            bool prepared = ToInt(Get(document, "prepared_by_id")) > 0, isChecked = ToInt(Get(document, "checked_by_id")) > 0, approved = ToInt(Get(document, "approved_by_id")) > 0;
            if (Convert.ToString(Get(document, "cancelled_by"), Invariant) != "") return "Cancelled";
            if (processed != null) return processed;
            return isChecked ? (approved ? "Approved" : "ForApproval") : prepared && !approved ? first : "";
        }

        // The tables of the later documents that processed_in_<x> and @for_<x> name (a service invoice names a work accomplishment by its lines).
        private static readonly Dictionary<string, string[]> Later = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase)
        {
            ["Invoice"] = new[] { "SalesInvoice", "ServiceInvoiceDetail" }, ["Billing"] = new[] { "SalesBillingStatement" }, ["AR"] = new[] { "AccountsReceivable" },
            ["PR"] = new[] { "PurchaseRequest" }, ["PO"] = new[] { "PurchaseOrder" }, ["RR"] = new[] { "Receiving" }, ["DR"] = new[] { "DeliveryReceipts" }, ["Canvass"] = new[] { "Canvass" },
        };

        /// <summary>The x of a @for_x flag as Later names it: si the invoice, bs the billing.</summary>
        private static string Flag(DbParameter flag)
        {
            string x = ForFlag.Match(flag.ParameterName).Groups["x"].Value;
            return SameName(x, "si") ? "Invoice" : SameName(x, "bs") ? "Billing" : x;
        }

        /// <summary>
        /// True when a later document of x was made from the document of entity: a row of x's tables
        /// holds its id in `entity_id` (delivery_receipts_id, canvass_id), or, where the row names the
        /// table it was browsed from (a sales invoice's browse_ref_table), in delivery_receipts_id.
        /// A service invoice is processed in an A.R voucher that names its number as its S.I no.
        /// </summary>
        private bool Processed(string entity, string x, Dictionary<string, object> document)
        {
            if (SameName(entity, "ServiceInvoice") && SameName(x, "AR"))
                return Table("AccountsReceivable").Any(a => Text(Get(a, "si_no")).Split(' ').Any(n => n != "" && Same(n, Get(document, "number"))));
            string column = Regex.Replace(entity, "(?<=[a-z])(?=[A-Z])", "_").ToLowerInvariant() + "_id";
            return Later.TryGetValue(x, out string[] tables) && tables.Any(t => Table(t).Any(r => r.ContainsKey("browse_ref_table")
                ? Same(TableName(Text(r["browse_ref_table"])), entity) && Same(Get(r, "delivery_receipts_id"), Get(document, "id"))
                : Same(Get(r, column), Get(document, "id"))));
        }

        /// <summary>
        /// A customer's receivables: the lines of his invoices that are not cancelled, each at what
        /// is still owed once the collection receipts' payments of its invoice are taken from the
        /// invoice's line totals (with their VAT) in order; @is_filter keeps only lines still owed.
        /// billing_no and trx_no name the line's invoice.
        /// </summary>
        private Result ArOutstandingBalance(IList<DbParameter> parameters)
        {
            Result result = new Result();
            object customer = Argument(parameters, "customer_id");
            bool owedOnly = Argument(parameters, "is_filter") is bool filter && filter;
            foreach (Dictionary<string, object> invoice in Table("SalesInvoice").Where(i => Same(Get(i, "customer_id"), customer) && Convert.ToString(Get(i, "cancelled_by"), Invariant) == ""))
            {
                decimal paid = PaymentHistory(Get(invoice, "id")).Rows.Sum(r => ToDecimal(r["amount_paid"]));
                foreach (Dictionary<string, object> line in Table("SalesInvoiceDetail").Where(d => Same(Get(d, "salesinvoice_id"), Get(invoice, "id"))))
                {
                    Dictionary<string, object> row = Join("SalesInvoiceDetail", line);
                    decimal total = LineTotal(invoice, line), applied = Math.Min(paid, total), owed = total - applied;
                    paid -= applied;
                    if (owedOnly && owed <= 0)
                        continue;
                    decimal share = total == 0 ? 0 : owed / total;
                    row["amount"] = ToDecimal(Get(row, "amount")) * share;
                    row["vat"] = ToDecimal(Get(line, "vat")) * share;
                    row["net_of_vat"] = ToDecimal(Get(line, "net_of_vat")) * share;
                    row["date_created"] = Get(invoice, "date");
                    row["si_no"] = row["billing_no"] = row["trx_no"] = Get(invoice, "number");
                    result.Rows.Add(row);
                }
            }
            return result;
        }

        /// <summary>
        /// An invoice's payment history: its lines on the collection receipts that are not
        /// cancelled, each with its receipt's date and number, what it paid and the balance it left.
        /// </summary>
        private Result PaymentHistory(object invoiceId)
        {
            Result result = new Result();
            foreach (Dictionary<string, object> line in Table("CollectionReceiptsDetail").Where(d => Same(Get(d, "accounts_receivable_id"), invoiceId)))
            {
                Dictionary<string, object> receipt = Table("CollectionReceipts").FirstOrDefault(c => Same(Get(c, "id"), Get(line, "collection_receipts_id"))) ?? NewRow();
                if (Convert.ToString(Get(receipt, "cancelled_by"), Invariant) != "")
                    continue;
                Dictionary<string, object> row = NewRow();
                row["date"] = Get(receipt, "date");
                row["number"] = Get(receipt, "number");
                row["amount_paid"] = ToDecimal(Get(line, "amount_paid"));
                row["balance"] = ToDecimal(Get(line, "balance"));
                result.Rows.Add(row);
            }
            return result;
        }

        /// <summary>
        /// A supplier's purchase order lines dated in the range (@supplier_name empty: every
        /// supplier's), cancelled orders left out.
        /// </summary>
        private Result SupplierTransactionHistory(IList<DbParameter> parameters)
        {
            Result result = new Result();
            string supplier = Convert.ToString(Argument(parameters, "supplier_name"), Invariant);
            foreach (Dictionary<string, object> order in Joined("PurchaseOrder", Table("PurchaseOrder")))
            {
                if (!InRange(Get(order, "date"), parameters, "start_date", "end_date") || Convert.ToString(Get(order, "cancelled_by"), Invariant) != ""
                    || supplier != "" && !Same(Get(order, "supplier_name"), supplier))
                    continue;
                foreach (Dictionary<string, object> line in Table("PurchaseOrderDetail").Where(d => Same(Get(d, "purchase_order_id"), Get(order, "id"))))
                {
                    Dictionary<string, object> joined = Join("PurchaseOrderDetail", line), row = NewRow();
                    row["number"] = Get(order, "number");
                    row["order_date"] = Get(order, "date");
                    row["payment_terms"] = Get(order, "payment_terms");
                    row["item_description"] = Get(joined, "product_name");
                    row["quantity"] = ToDecimal(Get(line, "quantity"));
                    row["unit_price"] = ToDecimal(Get(line, "price"));
                    row["currency"] = Get(order, "currency_by_code");
                    row["amount"] = Get(joined, "amount");
                    row["project_by_name"] = Get(order, "project_name");
                    row["supplier_by_name"] = Get(order, "supplier_name");
                    result.Rows.Add(row);
                }
            }
            return result;
        }

        #endregion
    }
}
