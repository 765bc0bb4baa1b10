// Stand-in for SQL Server, written from this repository's callers only: what the missing database
// computes for the Pelnonix vouchers (rates, print numbers, voucher numbers, open and outstanding
// payables and receivables, computed entries, the cash disbursement book, the voucher prints,
// cancelling, payroll setup, the closing entries and the chart-of-account modes), carried out over
// the stored rows. Each answer says above it what its caller fixes. A procedure that is not named
// here falls through to the conventions of Store.cs.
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
        private static readonly Regex PhpRate = new Regex(@"^SELECT\s+dbo\.qaQt_fnGetPhpRate\((?<c>@\w+)\s*,\s*(?<d>@\w+)\)$", Options);
        private static readonly Regex PrintNo = new Regex(@"^SELECT\s+dbo\.qaQt_fnGetPrintNoByRowId\((?<t>@\w+)\s*,\s*(?<r>@\w+)\s*,\s*(?<n>@\w+)\)$", Options);
        private static readonly Regex OutstandingAccounts = new Regex(@"^SELECT\s+DISTINCT\s+d\.id,\s*d\.code,\s*d\.name\s+FROM\s+qaQt_Accounts(?<m>Payable|Receivable)\s+as\s+a\b", Options);

        partial void PelnonixSql(string sql, IList<DbParameter> parameters, ref Result result)
        {
            if (result != null)
                return;
            Match match = PhpRate.Match(sql);
            if (match.Success)
                result = Scalar(RateToPeso(ToInt(Operand(match.Groups["c"].Value, parameters)), (DateTime)Operand(match.Groups["d"].Value, parameters)));
            else if ((match = PrintNo.Match(sql)).Success)
                result = Scalar(PrintNumber(Operand(match.Groups["t"].Value, parameters), Operand(match.Groups["r"].Value, parameters), Operand(match.Groups["n"].Value, parameters)));
            else if ((match = OutstandingAccounts.Match(sql)).Success)
                result = OutstandingAccountList(match.Groups["m"].Value == "Payable");
        }

        partial void PelnonixProcedure(string name, IList<DbParameter> parameters, ref Result result)
        {
            if (result != null)
                return;
            switch (name.ToLowerInvariant())
            {
                // The insert procedures number a new voucher from its module's active series.
                case "qaqt_spaccountspayableinsertupdatesingleitem": result = Numbered("AccountsPayable", "AP", parameters); break;
                case "qaqt_sppaymentvoucherinsertupdatesingleitem": result = Numbered("PaymentVoucher", "PV", parameters); break;
                case "qaqt_spaccountsreceivableinsertupdatesingleitem": result = Numbered("AccountsReceivable", "AR", parameters); break;
                case "qaqt_spaccountspayablesearchlistopen": result = OpenPayableList(parameters); break;
                case "qaqt_spaccountspayablesearchlist":
                case "qaqt_spaccountspayableselectsingleitem":
                    result = WithPaymentVoucherNumbers(name.EndsWith("SearchList", StringComparison.OrdinalIgnoreCase), parameters);
                    break;
                case "qaqt_spaccountspayableoutstanding": result = Outstanding(true, parameters); break;
                case "qaqt_spaccountsreceivableoutstanding": result = Outstanding(false, parameters); break;
                case "syba_spbrowseaccountsreceivablesearchlist": result = BrowseReceivables(true, parameters); break;
                case "syba_spbrowseaccountsreceivableselectsingleitem": result = BrowseReceivables(false, parameters); break;
                case "qaqt_spaccountspayableprintvoucher": result = PrintVoucherEntries("AccountsPayable", "AP", parameters); break;
                case "qaqt_spaccountspayableprintvoucher2": result = PrintVoucherProducts("AccountsPayable", parameters); break;
                case "qaqt_spaccountsreceivableprintvoucher": result = PrintVoucherEntries("AccountsReceivable", "AR", parameters); break;
                case "qaqt_spaccountsreceivableprintvoucher2": result = PrintVoucherProducts("AccountsReceivable", parameters); break;
                case "qaqt_sptransactionbookdetailscomputeaccgt":
                    result = ComputedEntries(Table("TransactionBookDetails").Where(r => Same(Get(r, "transaction_book_id"), Argument(parameters, "transaction_book_id"))), parameters);
                    break;
                case "qaqt_sptransactionbookdetailscomputeaccgtpurchases":
                    result = ComputedEntries(Table("ProductItemPurchase").Where(r => Same(Get(r, "product_item"), Argument(parameters, "product_item"))), parameters);
                    break;
                case "qaqt_sptransactionbookdetailscomputeaccgtsales":
                    result = ComputedEntries(Table("ProductItemSales").Where(r => Same(Get(r, "product_item"), Argument(parameters, "product_item"))), parameters);
                    break;
                case "qaqt_spcashdisbursementsearchlist": result = CashDisbursementBook(parameters); break;
                case "qaqt_spaccountsreceivablesalessearchlistbycustomerid": result = SalesToReceive(parameters); break;
                case "qaqt_spaccountspayablereceivingsearchlistbysupplierid": result = ReceivingToPay(parameters); break;
                // "Other items": no line of a receiving is told apart as one, so none is listed.
                case "qaqt_spaccountspayablereceivingsearchlistbysupplierid2": result = new Result(); break;
                case "qaqt_spaccountspayablereversingentriessearchlistbysupplier": result = PayablesToReverse(parameters); break;
                case "qaqt_spaccountspayablecancelledinsertupdatebyidencodedby": result = CancelVoucher("AccountsPayable", parameters); break;
                case "qaqt_spaccountsreceivablecancelledinsertupdatebyidencodedby": result = CancelVoucher("AccountsReceivable", parameters); break;
                case "qaqt_spfsclosingentrypopulate": result = ClosingEntries(parameters); break;
                // An item's lines that its save or Bulk Settings replaced (SET disable = 1) are left out.
                case "qaqt_spproductitempurchasesearchlist":
                case "qaqt_spproductitemsalessearchlist":
                case "qaqt_spproductitemcashdisbursementsearchlist":
                case "qaqt_spproductitemcashreceiptssearchlist":
                    if (Find(parameters, "disable") == null)
                        result = Procedure(name, parameters.Concat(new[] { new StandInParameter { ParameterName = "@disable", DbType = DbType.Boolean, Value = false } }).ToList());
                    break;
                // @parent_id = 1 is the callers' "every account" mode (UltraComboUtil's pickers, FS
                // settings, the count), not the accounts under account 1: the search runs without it.
                case "qaqt_spchartofaccountsearchlist":
                    if (ToInt(Argument(parameters, "parent_id")) == 1)
                        result = Procedure(name, parameters.Where(p => !SameName(p.ParameterName, "parent_id")).ToList());
                    break;
            }
        }

        #region Rates and print numbers

        /// <summary>
        /// qaQt_fnGetPhpRate(@from_currency_by_id, @date), read as a double: the pesos that one unit
        /// of the currency is worth on that date. The home currency (code PHP) is 1. Otherwise the
        /// latest exchange rate between it and PHP dated on or before the date (the Exchange Rate
        /// dialog's rows: value_from of one currency is worth value_to of the other), so a date
        /// without a rate of its own takes the last rate before it; 0 when there is none.
        /// </summary>
        private double RateToPeso(int currency, DateTime date)
        {
            Dictionary<string, object> home = Table("Currency").FirstOrDefault(c => Same(Get(c, "code"), "PHP"));
            if (home == null || Same(Get(home, "id"), currency))
                return 1.0;
            object php = Get(home, "id");
            var rates = Table("ExchangeRate")
                .Where(r => !Flag(Get(r, "disable")) && Get(r, "date") is DateTime d && d.Date <= date.Date)
                .Select(r => new
                {
                    Date = (DateTime)Get(r, "date"),
                    Id = ToInt(Get(r, "id")),
                    Rate = Same(Get(r, "currency_from_id"), currency) && Same(Get(r, "currency_to_id"), php) ? Ratio(Get(r, "value_to"), Get(r, "value_from"))
                        : Same(Get(r, "currency_from_id"), php) && Same(Get(r, "currency_to_id"), currency) ? Ratio(Get(r, "value_from"), Get(r, "value_to")) : 0.0,
                })
                .Where(r => r.Rate > 0);
            return rates.OrderByDescending(r => r.Date).ThenByDescending(r => r.Id).Select(r => r.Rate).FirstOrDefault();
        }

        private static double Ratio(object top, object bottom) => Number(bottom) == 0 ? 0.0 : Number(top) / Number(bottom);

        /// <summary>
        /// qaQt_fnGetPrintNoByRowId(@table_id, @row_id, @report_name), read as an int: the number of
        /// the print being shown, one more than the prints of that row's report that the print
        /// history (saved when the viewer prints) holds.
        /// </summary>
        private int PrintNumber(object tableId, object rowId, object reportName)
        {
            return Table("HistoryPrint").Count(h => Same(Get(h, "table_id"), tableId) && Same(Get(h, "row_id"), rowId) && Same(Get(h, "report_name"), reportName)) + 1;
        }

        #endregion

        #region Voucher numbers

        /// <summary>
        /// A voucher's save. A new one gets its trx_no from the module's active series (BIR Prefix
        /// No: module_prefix, state and doc_type set): the number after the highest one of that
        /// series already given, else start_number, padded with zeros to pad_left_value digits (the
        /// readers put the prefix before it). An update keeps the stored number.
        /// </summary>
        private Result Numbered(string entity, string prefix, IList<DbParameter> parameters)
        {
            List<Dictionary<string, object>> rows = Table(entity);
            DbParameter id = Find(parameters, "id");
            Dictionary<string, object> old = id == null || ToInt(Value(id)) == 0 ? null : rows.FirstOrDefault(r => Same(Get(r, "id"), Value(id)));
            object number = old == null ? null : Get(old, "trx_no");
            Result result = new Result { RowsAffected = Save(rows, parameters) };
            if (result.RowsAffected == 0 || id == null)
                return result;
            Dictionary<string, object> row = rows.First(r => Same(Get(r, "id"), id.Value));
            row["trx_no"] = number ?? NextNumber(prefix, rows.Where(r => r != row));
            WriteFile();
            return result;
        }

        private string NextNumber(string prefix, IEnumerable<Dictionary<string, object>> numbered)
        {
            Dictionary<string, object> series = Table("BIRPrefixNo").LastOrDefault(s => Same(Get(s, "module_prefix"), prefix) && Flag(Get(s, "state")) && Flag(Get(s, "doc_type")) && !Flag(Get(s, "disable")));
            if (series == null)
                return "";
            long start = Convert.ToInt64(Number(Get(series, "start_number"))), end = Convert.ToInt64(Number(Get(series, "end_number")));
            long next = numbered.Select(r => long.TryParse(Convert.ToString(Get(r, "trx_no")), out long n) ? n : 0)
                .Where(n => n >= start && (end <= 0 || n <= end)).DefaultIfEmpty(start - 1).Max() + 1;
            return next.ToString().PadLeft(ToInt(Get(series, "pad_left_value")), '0');
        }

        #endregion

        #region Payables and receivables

        private static bool Live(Dictionary<string, object> row) => !Flag(Get(row, "disable"));

        private static bool Cancelled(Dictionary<string, object> voucher) => Text(Get(voucher, "cancelled_by")) != "" || Get(voucher, "cancelled_date") is DateTime;

        private IEnumerable<Dictionary<string, object>> Lines(string table, string parent, object id) =>
            Table(table).Where(l => Live(l) && !Flag(Get(l, "is_cancelled")) && Same(Get(l, parent), id));

        /// <summary>
        /// The payable lines (is_payable, credits) of the live, uncancelled A.P vouchers, each with
        /// what is still open on it: its amount less what payment vouchers paid. A payment voucher
        /// made by Pay Open A.P is linked to the payable (PaymentVoucherAP) and its debit lines for
        /// it carry "Payment for : AP…" (SearchListOpen); what they paid is spread over the
        /// voucher's payable lines in order.
        /// </summary>
        private IEnumerable<KeyValuePair<Dictionary<string, object>, Tuple<Dictionary<string, object>, double>>> OpenPayables()
        {
            foreach (Dictionary<string, object> ap in Table("AccountsPayable").Where(a => Live(a) && !Cancelled(a)).ToList())
            {
                string remarks = "Payment for : AP" + Text(Get(ap, "trx_no"));
                double paid = Table("PaymentVoucherAP").Where(l => Live(l) && Same(Get(l, "accounts_payable_id"), Get(ap, "id")))
                    .Select(l => Get(l, "payment_voucher_id")).Distinct().Select(pv => Table("PaymentVoucher").FirstOrDefault(v => Same(Get(v, "id"), pv)))
                    .Where(pv => pv != null && Live(pv) && !Cancelled(pv))
                    .Sum(pv => Lines("PaymentVoucherDetail", "payment_voucher_id", Get(pv, "id")).Where(d => Number(Get(d, "amount")) > 0 && Same(Get(d, "remarks"), remarks)).Sum(d => Number(Get(d, "amount"))));
                foreach (Dictionary<string, object> line in Lines("AccountsPayableDetails", "accounts_payable_id", Get(ap, "id")).Where(l => Flag(Get(l, "is_payable"))).OrderBy(l => ToInt(Get(l, "id"))).ToList())
                {
                    double owed = -Number(Get(line, "amount")), settled = Math.Min(Math.Max(owed, 0), paid);
                    paid -= settled;
                    if (Math.Round(owed - settled, 2) > 0)
                        yield return new KeyValuePair<Dictionary<string, object>, Tuple<Dictionary<string, object>, double>>(ap, Tuple.Create(line, owed - settled));
                }
            }
        }

        /// <summary>
        /// The receivable lines (is_receivable, debits) of the live, uncancelled A.R vouchers that no
        /// live cash receipt links (CashReceiptVoucherAR), as the A.R account picker's query has it.
        /// </summary>
        private IEnumerable<KeyValuePair<Dictionary<string, object>, Tuple<Dictionary<string, object>, double>>> OpenReceivables()
        {
            foreach (Dictionary<string, object> ar in Table("AccountsReceivable").Where(a => Live(a) && !Cancelled(a)).ToList())
            {
                if (Table("CashReceiptVoucherAR").Any(l => Live(l) && Same(Get(l, "accounts_receivable_id"), Get(ar, "id"))))
                    continue;
                foreach (Dictionary<string, object> line in Lines("AccountsReceivableDetails", "accounts_receivable_id", Get(ar, "id")).Where(l => Flag(Get(l, "is_receivable"))).ToList())
                    if (Math.Round(Number(Get(line, "amount")), 2) > 0)
                        yield return new KeyValuePair<Dictionary<string, object>, Tuple<Dictionary<string, object>, double>>(ar, Tuple.Create(line, Number(Get(line, "amount"))));
            }
        }

        /// <summary>
        /// A voucher row with the names its readers join in (payee, company, branch: the join rule
        /// of Solrenex.cs), and the payee's payable-to as the receivable-to that the A.R readers ask for.
        /// </summary>
        private Dictionary<string, object> WithNames(string entity, Dictionary<string, object> voucher)
        {
            Dictionary<string, object> row = Join(entity, voucher);
            row["payee_information_receivable_to"] = Lookup("PayeeInformation", Get(voucher, "payee_information"), "payable_to");
            return row;
        }

        /// <summary>An id parameter that filters unless it is 0 (or absent).</summary>
        private static bool Matches(IList<DbParameter> parameters, string name, object value) => ToInt(Argument(parameters, name)) == 0 || Same(value, Argument(parameters, name));

        /// <summary>
        /// qaQt_spAccountsPayableSearchList / SelectSingleItem: the vouchers as the conventions find
        /// and join them, each with pv_trx_no, the number of the live payment voucher that pays it
        /// ("" while none does; the voucher form then refuses to cancel a paid one).
        /// </summary>
        private Result WithPaymentVoucherNumbers(bool search, IList<DbParameter> parameters)
        {
            List<Dictionary<string, object>> rows = Table("AccountsPayable");
            Result result = new Result { Rows = search ? Matching(Joined("AccountsPayable", rows), parameters, true) : Joined("AccountsPayable", Matching(rows, parameters, false)) };
            DbParameter count = Find(parameters, "record_count");
            if (count != null) count.Value = result.Rows.Count;
            foreach (Dictionary<string, object> row in result.Rows)
                row["pv_trx_no"] = Table("PaymentVoucherAP").Where(l => Live(l) && Same(Get(l, "accounts_payable_id"), Get(row, "id")))
                    .Select(l => Table("PaymentVoucher").FirstOrDefault(v => Same(Get(v, "id"), Get(l, "payment_voucher_id"))))
                    .Where(pv => pv != null && Live(pv) && !Cancelled(pv)).Select(pv => "PV" + Text(Get(pv, "trx_no"))).FirstOrDefault() ?? "";
            return result;
        }

        /// <summary>
        /// qaQt_spAccountsPayableSearchListOpen(@payee_information, @transaction_book_id; 0 = any
        /// book): one row per open payable line of the supplier, with its open amount, the line as
        /// ref_id and its account as coa_id, and its age in days past the due date.
        /// </summary>
        private Result OpenPayableList(IList<DbParameter> parameters)
        {
            Result result = new Result();
            foreach (var open in OpenPayables())
            {
                Dictionary<string, object> ap = open.Key, line = open.Value.Item1;
                if (!Same(Get(ap, "payee_information"), Argument(parameters, "payee_information")) || !Matches(parameters, "transaction_book_id", Get(ap, "transaction_book_id")))
                    continue;
                Dictionary<string, object> row = WithNames("AccountsPayable", ap);
                row["ref_id"] = Get(line, "id");
                row["coa_id"] = Get(line, "chart_of_account_id");
                row["chart_of_account_id_name"] = Lookup("ChartOfAccount", Get(line, "chart_of_account_id"), "name");
                row["normal_balance"] = Flag(Get(line, "normal_balance"));
                row["amount"] = Math.Round(open.Value.Item2, 2);
                row["day_ages"] = Get(ap, "due_date") is DateTime due ? (DateTime.Today - due.Date).Days : 0;
                result.Rows.Add(row);
            }
            return result;
        }

        /// <summary>
        /// qaQt_spAccountsPayableOutstanding / qaQt_spAccountsReceivableOutstanding(@due_date,
        /// @company_names_id, @branch_id, @payee_information, @chart_of_account_id; 0 = all): one
        /// row per voucher due on or before the date with something open on the account, its open
        /// amount summed over its lines; the payee's terms, and (A.R) the days it is overdue then.
        /// </summary>
        private Result Outstanding(bool payable, IList<DbParameter> parameters)
        {
            Result result = new Result();
            DateTime asOf = Argument(parameters, "due_date") is DateTime d && d != DateTime.MinValue ? d.Date : DateTime.MaxValue.Date;
            foreach (var voucher in (payable ? OpenPayables() : OpenReceivables())
                .Where(o => Matches(parameters, "chart_of_account_id", Get(o.Value.Item1, "chart_of_account_id")))
                .GroupBy(o => o.Key))
            {
                Dictionary<string, object> row = WithNames(payable ? "AccountsPayable" : "AccountsReceivable", voucher.Key);
                DateTime due = Get(row, "due_date") is DateTime date ? date.Date : DateTime.MinValue;
                if (due > asOf || !Matches(parameters, "company_names_id", Get(row, "company_names_id")) || !Matches(parameters, "branch_id", Get(row, "branch_id")) || !Matches(parameters, "payee_information", Get(row, "payee_information")))
                    continue;
                row["amount"] = Math.Round(voucher.Sum(o => o.Value.Item2), 2);
                int terms = ToInt(Lookup("PayeeInformation", Get(row, "payee_information"), "terms"));
                row["payment_terms"] = payable ? (object)(terms > 0 ? terms + " days" : "") : terms;
                row["days_over"] = Math.Max(0, ((asOf == DateTime.MaxValue.Date ? DateTime.Today : asOf) - due).Days);
                result.Rows.Add(row);
            }
            return result;
        }

        /// <summary>
        /// The A.P / A.R account pickers' query (SQLOutstanding…AccountCode): the accounts of the
        /// payable (receivable) lines of live, uncancelled vouchers of a stored payee that no live
        /// payment voucher (cash receipt) links yet, once each.
        /// </summary>
        private Result OutstandingAccountList(bool payable)
        {
            string voucher = payable ? "AccountsPayable" : "AccountsReceivable", parent = payable ? "accounts_payable_id" : "accounts_receivable_id";
            string link = payable ? "PaymentVoucherAP" : "CashReceiptVoucherAR";
            Result result = new Result();
            foreach (object account in Table(voucher)
                .Where(a => Live(a) && !(Get(a, "cancelled_date") is DateTime) && Table("PayeeInformation").Any(p => Same(Get(p, "id"), Get(a, "payee_information"))))
                .Where(a => !Table(link).Any(l => Live(l) && Same(Get(l, parent), Get(a, "id"))))
                .SelectMany(a => Table(voucher + "Details").Where(l => Live(l) && Flag(Get(l, payable ? "is_payable" : "is_receivable")) && Same(Get(l, parent), Get(a, "id"))))
                .Select(l => Get(l, "chart_of_account_id")).Distinct(new SameComparer()).ToList())
            {
                Dictionary<string, object> coa = Table("ChartOfAccount").FirstOrDefault(c => Same(Get(c, "id"), account));
                if (coa == null)
                    continue;
                Dictionary<string, object> row = NewRow();
                row["id"] = Get(coa, "id");
                row["code"] = Text(Get(coa, "code"));
                row["name"] = Text(Get(coa, "name"));
                result.Rows.Add(row);
            }
            return result;
        }

        /// <summary>
        /// syBa_spBrowseAccountsReceivableSearchList / SelectSingleItem (the acknowledgement
        /// receipt's browse, FillDataRecordAccountReceivable): the A.R vouchers of
        /// @company_names_id (0 = every company's) dated (date_created) in the range, or voucher @id,
        /// with the names the A.R readers read.
        /// </summary>
        private Result BrowseReceivables(bool search, IList<DbParameter> parameters)
        {
            Result result = new Result();
            foreach (Dictionary<string, object> voucher in Table("AccountsReceivable"))
                if (search ? Matches(parameters, "company_names_id", Get(voucher, "company_names_id")) && InRange(Get(voucher, "date_created"), parameters, "start_date", "end_date")
                    : Same(Get(voucher, "id"), Argument(parameters, "id")))
                    result.Rows.Add(WithNames("AccountsReceivable", voucher));
            return result;
        }

        private sealed class SameComparer : IEqualityComparer<object>
        {
            bool IEqualityComparer<object>.Equals(object a, object b) => Same(a, b);
            int IEqualityComparer<object>.GetHashCode(object value) => Number(value).GetHashCode();
        }

        #endregion

        #region Voucher prints

        /// <summary>
        /// …PrintVoucher(@id): the voucher's header on each of its entry lines, with the payee's
        /// name, payable-to, address, TIN and contact, the company and branch names, each line's
        /// account and its debit or credit, and whether the voucher is cancelled.
        /// </summary>
        private Result PrintVoucherEntries(string entity, string prefix, IList<DbParameter> parameters)
        {
            Result result = new Result();
            Dictionary<string, object> voucher = Table(entity).FirstOrDefault(v => Same(Get(v, "id"), Argument(parameters, "id")));
            if (voucher == null)
                return result;
            string parent = entity == "AccountsPayable" ? "accounts_payable_id" : "accounts_receivable_id";
            foreach (Dictionary<string, object> line in Table(entity + "Details").Where(l => Live(l) && Same(Get(l, parent), Get(voucher, "id"))).ToList())
            {
                Dictionary<string, object> row = WithNames(entity, voucher);
                object payee = Get(voucher, "payee_information");
                row["supplier_name"] = Lookup("PayeeInformation", payee, "name");
                row["payable_to"] = Lookup("PayeeInformation", payee, "payable_to");
                row["address_1"] = Lookup("PayeeInformation", payee, "address_1");
                row["tin_no"] = Lookup("PayeeInformation", payee, "tin_no");
                row["contact_no"] = Lookup("PayeeInformation", payee, "contact_no");
                row["trx_no"] = prefix + Text(Get(voucher, "trx_no"));
                row["chart_of_account_id_code"] = Lookup("ChartOfAccount", Get(line, "chart_of_account_id"), "code");
                row["chart_of_account_id_name"] = Lookup("ChartOfAccount", Get(line, "chart_of_account_id"), "name");
                row["normal_balance"] = Flag(Get(line, "normal_balance"));
                double amount = Number(Get(line, "amount"));
                row["debit_amount"] = amount > 0 ? amount : 0.0;
                row["credit_amount"] = amount < 0 ? -amount : 0.0;
                row["is_cancelled"] = Cancelled(voucher);
                result.Rows.Add(row);
            }
            return result;
        }

        /// <summary>…PrintVoucher2(@id): the voucher's product lines, each with the product's name.</summary>
        private Result PrintVoucherProducts(string entity, IList<DbParameter> parameters)
        {
            Result result = new Result();
            Dictionary<string, object> voucher = Table(entity).FirstOrDefault(v => Same(Get(v, "id"), Argument(parameters, "id")));
            if (voucher == null)
                return result;
            string parent = entity == "AccountsPayable" ? "accounts_payable_id" : "accounts_receivable_id";
            foreach (Dictionary<string, object> line in Table(entity + "ProductDetails").Where(l => Live(l) && Same(Get(l, parent), Get(voucher, "id"))).ToList())
            {
                Dictionary<string, object> row = NewRow(line);
                foreach (string column in new[] { "dr_no", "si_no", "rr_no", "pr_no" })
                    row[column] = Text(Get(voucher, column));
                row["name"] = Lookup("ProductItem", Get(line, "product_id"), "name");
                result.Rows.Add(row);
            }
            return result;
        }

        #endregion

        #region Computed entries and the cash disbursement book

        /// <summary>
        /// …ComputeAccgt…(@amount, and @transaction_book_id and @bank_id or @product_item): the entry
        /// lines of a book (or of a product item's lines copied from one), in sequence. Each line's
        /// formula is worked out with `amount` standing for the amount sent (e.g. "amount",
        /// "amount / 1.12 * 0.12"); it is a debit (positive) where the line's normal balance is
        /// debit, else a credit (negative). The line marked check_amount takes the bank's account
        /// when a bank is sent. The row's id is the account's id, as its callers read it.
        /// </summary>
        private Result ComputedEntries(IEnumerable<Dictionary<string, object>> lines, IList<DbParameter> parameters)
        {
            Result result = new Result();
            double amount = Number(Argument(parameters, "amount"));
            int bank = ToInt(Argument(parameters, "bank_id"));
            foreach (Dictionary<string, object> line in lines.Where(Live).OrderBy(l => ToInt(Get(l, "no_sequence"))).ThenBy(l => ToInt(Get(l, "id"))).ToList())
            {
                object account = Get(line, "chart_of_account_id");
                if (Flag(Get(line, "check_amount")) && bank != 0 && ToInt(Lookup("BankBranch", bank, "debit_account_id")) != 0)
                    account = ToInt(Lookup("BankBranch", bank, "debit_account_id"));
                double value = Math.Round(Formula(Text(Get(line, "formula_string")), amount), 2);
                Dictionary<string, object> row = NewRow();
                row["id"] = ToInt(account);
                row["code"] = Lookup("ChartOfAccount", account, "code");
                row["name"] = Lookup("ChartOfAccount", account, "name");
                row["normal_balance"] = Flag(Get(line, "normal_balance"));
                row["amount"] = Flag(Get(line, "normal_balance")) ? value : -value;
                row["is_payable"] = Flag(Get(line, "is_payable"));
                row["check_amount"] = Flag(Get(line, "check_amount"));
                result.Rows.Add(row);
            }
            return result;
        }

        private static readonly Regex AmountWord = new Regex(@"[@\[]?\bamount\b\]?", RegexOptions.IgnoreCase);

        /// <summary>An arithmetic formula over `amount`; 0 for one that does not work out.</summary>
        private static double Formula(string formula, double amount)
        {
            if (formula.Trim() == "")
                return 0;
            try
            {
                using (DataTable table = new DataTable())
                    return Number(table.Compute(AmountWord.Replace(formula, "(" + amount.ToString("R", Invariant) + ")"), ""));
            }
            catch (Exception e) when (e is EvaluateException || e is SyntaxErrorException || e is InvalidCastException || e is OverflowException || e is DivideByZeroException)
            {
                return 0;
            }
        }

        /// <summary>
        /// qaQt_spCashDisbursementSearchList(@start_date, @end_date, @company_names_id, @branch_id;
        /// 0 = all): the entry lines of the payment vouchers dated in the range, each with its
        /// voucher (number, reference, date, payee and TIN, remarks, cancelled by) and its account,
        /// in pesos, as debit or credit.
        /// </summary>
        private Result CashDisbursementBook(IList<DbParameter> parameters)
        {
            Result result = new Result();
            object start = Argument(parameters, "start_date"), end = Argument(parameters, "end_date");
            foreach (Dictionary<string, object> pv in Table("PaymentVoucher").Where(Live)
                .Where(v => Get(v, "transaction_date") is DateTime date && !(start is DateTime s && date < s.Date) && !(end is DateTime e && date > e))
                .Where(v => Matches(parameters, "company_names_id", Get(v, "company_names_id")) && Matches(parameters, "branch_id", Get(v, "branch_id")))
                .OrderBy(v => (DateTime)Get(v, "transaction_date")).ThenBy(v => ToInt(Get(v, "id"))).ToList())
                foreach (Dictionary<string, object> line in Table("PaymentVoucherDetail").Where(l => Live(l) && Same(Get(l, "payment_voucher_id"), Get(pv, "id"))).ToList())
                {
                    Dictionary<string, object> row = NewRow();
                    row["ref_no"] = Text(Get(pv, "check_no")) != "" ? Text(Get(pv, "check_no")) : Text(Get(pv, "or_number"));
                    row["trx_no"] = "PV" + Text(Get(pv, "trx_no"));
                    row["transaction_date"] = Get(pv, "transaction_date");
                    row["cancelled_by"] = Text(Get(pv, "cancelled_by"));
                    row["payee_information_name"] = Lookup("PayeeInformation", Get(pv, "payee_information"), "name");
                    row["payee_information_tin_no"] = Lookup("PayeeInformation", Get(pv, "payee_information"), "tin_no");
                    row["remarks"] = Text(Get(pv, "remarks"));
                    row["chart_of_account_id_code"] = Lookup("ChartOfAccount", Get(line, "chart_of_account_id"), "code");
                    row["chart_of_account_id_name"] = Lookup("ChartOfAccount", Get(line, "chart_of_account_id"), "name");
                    row["detail_remarks"] = Text(Get(line, "remarks"));
                    row["normal_balance"] = Flag(Get(line, "normal_balance"));
                    double amount = Number(Get(line, "amount_php"));
                    row["amount"] = amount;
                    row["debit_amount"] = amount > 0 ? amount : 0.0;
                    row["credit_amount"] = amount < 0 ? -amount : 0.0;
                    result.Rows.Add(row);
                }
            return result;
        }

        #endregion

        #region From sales and receivings, reversing and cancelling

        /// <summary>
        /// Whether a Solrenex customer or supplier (table, id) is the payee: the one the payee's
        /// ref_id / ref_table names, else the one with the payee's code or name. Payee 0 is any.
        /// </summary>
        private bool IsPayee(object payeeId, string table, object partyId)
        {
            if (ToInt(payeeId) == 0)
                return true;
            Dictionary<string, object> payee = Table("PayeeInformation").FirstOrDefault(p => Same(Get(p, "id"), payeeId));
            Dictionary<string, object> party = Table(table).FirstOrDefault(p => Same(Get(p, "id"), partyId));
            if (payee == null || party == null)
                return false;
            if (ToInt(Get(payee, "ref_id")) != 0 && Same(Get(payee, "ref_table"), table))
                return Same(Get(payee, "ref_id"), partyId);
            return Text(Get(payee, "code")) != "" && Same(Get(payee, "code"), Get(party, "code")) || Same(Get(payee, "name"), Get(party, "name"));
        }

        /// <summary>The Pelnonix product item of a Solrenex product (its ref_id), else 0.</summary>
        private int ProductItemOf(object product) => Table("ProductItem").Where(i => Same(Get(i, "ref_id"), product)).Select(i => ToInt(Get(i, "id"))).FirstOrDefault();

        /// <summary>Whether a live, uncancelled voucher of the table holds a live link row naming this line.</summary>
        private bool Linked(string links, string parent, string voucher, object lineId) =>
            Table(links).Any(l => Live(l) && Same(Get(l, "receiving_detail_id"), lineId)
                && Table(voucher).Any(v => Same(Get(v, "id"), Get(l, parent)) && Live(v) && !Cancelled(v)));

        /// <summary>One line of a sales invoice or a receiving, as the A.R / A.P "from" lists read it.</summary>
        private Dictionary<string, object> DocumentLine(Dictionary<string, object> document, Dictionary<string, object> line, string party, object partyId, string partyTable)
        {
            Dictionary<string, object> row = NewRow();
            double quantity = Number(Get(line, "quantity")), price = Number(Get(line, "price"));
            row["id"] = Get(line, "id");
            row["coa_id"] = 0;
            row["quantity"] = quantity;
            row["price"] = price;
            row["amount"] = Math.Round(quantity * price - Number(Get(line, "discount_amount")), 2);
            row["normal_balance"] = true;
            row["product_id"] = ProductItemOf(Get(line, "product_id"));
            row["product_name"] = Text(Get(line, "product_name")) != "" ? Text(Get(line, "product_name")) : Lookup("Product", Get(line, "product_id"), "name");
            row["unit_name"] = Text(Get(line, "unit_name")) != "" ? Text(Get(line, "unit_name")) : Lookup("Unit", Lookup("Product", Get(line, "product_id"), "unit_id"), "name");
            row[party + "_id"] = partyId;
            row[party + "_id_name"] = Lookup(partyTable, partyId, "name");
            row["receiving_id"] = Get(document, "id");
            row["receiving_detail_id"] = Get(line, "id");
            foreach (string column in new[] { "si_no", "dr_no", "po_no", "rr_no", "pr_no" })
                row[column] = "";
            return row;
        }

        /// <summary>
        /// qaQt_spAccountsReceivableSalesSearchListByCustomerId(@customer_id; 0 = every customer): the
        /// lines of the live, uncancelled sales invoices of the payee's customer that no live A.R
        /// holds yet (AccountsReceivableSales), each with its amount (quantity × price less
        /// discount), its product item (the one made from the product), and the invoice's number,
        /// date, delivery receipt and P.O.
        /// </summary>
        private Result SalesToReceive(IList<DbParameter> parameters)
        {
            Result result = new Result();
            object payee = Argument(parameters, "customer_id");
            foreach (Dictionary<string, object> invoice in Table("SalesInvoice").Where(i => Live(i) && !Cancelled(i) && IsPayee(payee, "Customer", Get(i, "customer_id"))).ToList())
                foreach (Dictionary<string, object> line in Table("SalesInvoiceDetail").Where(l => Live(l) && Same(Get(l, "salesinvoice_id"), Get(invoice, "id"))).ToList())
                {
                    if (Linked("AccountsReceivableSales", "accounts_receivable_id", "AccountsReceivable", Get(line, "id")))
                        continue;
                    Dictionary<string, object> row = DocumentLine(invoice, line, "customer", Get(invoice, "customer_id"), "Customer");
                    object date = Get(invoice, "date") is DateTime ? Get(invoice, "date") : Get(invoice, "date_created");
                    row["sales_id"] = Get(invoice, "id");
                    row["si_no"] = Text(Get(invoice, "number"));
                    row["si_date"] = date;
                    row["dr_no"] = Lookup("DeliveryReceipts", Get(invoice, "delivery_receipts_id"), "number");
                    row["dr_date"] = date;
                    row["po_no"] = Text(Get(invoice, "po_no"));
                    result.Rows.Add(row);
                }
            return result;
        }

        /// <summary>
        /// qaQt_spAccountsPayableReceivingSearchListBySupplierId(@supplier_id, @option_type): the lines
        /// of the live, uncancelled receiving reports of the payee's supplier that no live A.P holds
        /// yet (AccountsPayableReceiving), with their amount, product item, the receiving's number,
        /// D.R and invoice numbers and its purchase order's number.
        /// </summary>
        private Result ReceivingToPay(IList<DbParameter> parameters)
        {
            Result result = new Result();
            foreach (var line in Received(Argument(parameters, "supplier_id")))
                if (!Linked("AccountsPayableReceiving", "accounts_payable_id", "AccountsPayable", Get(line, "receiving_detail_id")))
                    result.Rows.Add(line);
            return result;
        }

        private IEnumerable<Dictionary<string, object>> Received(object payee)
        {
            foreach (Dictionary<string, object> receiving in Table("Receiving").Where(r => Live(r) && !Cancelled(r) && IsPayee(payee, "Supplier", Get(r, "supplier_id"))).ToList())
                foreach (Dictionary<string, object> line in Table("ReceivingDetail").Where(l => Live(l) && Same(Get(l, "receiving_id"), Get(receiving, "id"))).ToList())
                {
                    Dictionary<string, object> row = DocumentLine(receiving, line, "supplier", Get(receiving, "supplier_id"), "Supplier");
                    row["rr_no"] = Text(Get(receiving, "number"));
                    row["dr_no"] = Text(Get(receiving, "dr_no"));
                    row["si_no"] = Text(Get(receiving, "invoice_no"));
                    row["dr_date"] = Get(receiving, "date_created");
                    row["po_no"] = Lookup("PurchaseOrder", Get(receiving, "purchase_order_id"), "number");
                    row["delivery_id"] = Get(receiving, "id");
                    row["currency_by_id"] = ToInt(Lookup("Product", Get(line, "product_id"), "currency_id"));
                    yield return row;
                }
        }

        /// <summary>
        /// qaQt_spAccountsPayableReversingEntriesSearchListBySupplier(@supplier_id): the receiving
        /// lines that a live, uncancelled A.P of the supplier holds and that no live reversing A.P
        /// has reversed yet, each with that A.P as accounts_payable_source_id.
        /// </summary>
        private Result PayablesToReverse(IList<DbParameter> parameters)
        {
            Result result = new Result();
            foreach (Dictionary<string, object> line in Received(Argument(parameters, "supplier_id")))
            {
                Dictionary<string, object> source = Table("AccountsPayableReceiving").Where(l => Live(l) && Same(Get(l, "receiving_detail_id"), Get(line, "receiving_detail_id")))
                    .Select(l => Table("AccountsPayable").FirstOrDefault(a => Same(Get(a, "id"), Get(l, "accounts_payable_id"))))
                    .FirstOrDefault(a => a != null && Live(a) && !Cancelled(a));
                if (source == null || Linked("AccountsPayableReversingEntries", "accounts_payable_id", "AccountsPayable", Get(line, "receiving_detail_id")))
                    continue;
                line["accounts_payable_id"] = 0;
                line["accounts_payable_source_id"] = Get(source, "id");
                result.Rows.Add(line);
            }
            return result;
        }

        /// <summary>
        /// …CancelledInsertUpdateByIdEncodedBy(@id, @encoded_by), called once a voucher is stamped
        /// cancelled: the cancellation is recorded (…Cancelled: reference_id the voucher, encoded
        /// by, date) and the voucher's entry lines are marked cancelled. 0 rows for an unknown id.
        /// </summary>
        private Result CancelVoucher(string entity, IList<DbParameter> parameters)
        {
            Result result = new Result();
            object id = Argument(parameters, "id");
            if (!Table(entity).Any(v => Same(Get(v, "id"), id)))
                return result;
            Dictionary<string, object> row = NewRow();
            row["id"] = NextId(Table(entity + "Cancelled"));
            row["date_created"] = DateTime.Now;
            row["encoded_by"] = Text(Argument(parameters, "encoded_by"));
            row["reference_id"] = ToInt(id);
            row["reverse_id"] = 0;
            row["disable"] = false;
            row["concurrency_id"] = BitConverter.GetBytes(System.Threading.Interlocked.Increment(ref version)).Reverse().ToArray();
            Table(entity + "Cancelled").Add(row);
            string parent = entity == "AccountsPayable" ? "accounts_payable_id" : "accounts_receivable_id";
            foreach (Dictionary<string, object> line in Table(entity + "Details").Where(l => Same(Get(l, parent), id)))
                line["is_cancelled"] = true;
            WriteFile();
            result.RowsAffected = 1;
            return result;
        }

        /// <summary>
        /// qaQt_spFSClosingEntryPopulate(@start_date, @end_date, @company_names_id, @branch_id): the
        /// entries that close the period. Each account with a closing account gets the reverse of
        /// its balance over the entry lines (in pesos) of the live, uncancelled A.P, A.R and payment
        /// vouchers dated in the period, and each closing account the sum of what it takes in.
        /// </summary>
        private Result ClosingEntries(IList<DbParameter> parameters)
        {
            DateTime start = Argument(parameters, "start_date") is DateTime s ? s.Date : DateTime.MinValue;
            DateTime end = Argument(parameters, "end_date") is DateTime e ? e.Date : DateTime.MaxValue.Date;
            var lines = new List<Tuple<object, double>>();
            foreach (var book in new[] { Tuple.Create("AccountsPayable", "date_created", "AccountsPayableDetails", "accounts_payable_id"), Tuple.Create("AccountsReceivable", "date_created", "AccountsReceivableDetails", "accounts_receivable_id"), Tuple.Create("PaymentVoucher", "transaction_date", "PaymentVoucherDetail", "payment_voucher_id") })
                foreach (Dictionary<string, object> voucher in Table(book.Item1).Where(v => Live(v) && !Cancelled(v) && Get(v, book.Item2) is DateTime d && d.Date >= start && d.Date <= end
                    && Matches(parameters, "company_names_id", Get(v, "company_names_id")) && Matches(parameters, "branch_id", Get(v, "branch_id"))).ToList())
                    lines.AddRange(Lines(book.Item3, book.Item4, Get(voucher, "id")).Select(l => Tuple.Create(Get(l, "chart_of_account_id"), Number(Get(l, "amount_php")))));
            var closing = new List<Tuple<object, double>>();
            foreach (var account in lines.GroupBy(l => ToInt(l.Item1)))
            {
                int closeTo = ToInt(Lookup("ChartOfAccount", account.Key, "closing_account_id"));
                double balance = Math.Round(account.Sum(l => l.Item2), 2);
                if (closeTo == 0 || balance == 0)
                    continue;
                closing.Add(Tuple.Create((object)account.Key, -balance));
                closing.Add(Tuple.Create((object)closeTo, balance));
            }
            Result result = new Result();
            foreach (var line in closing.GroupBy(l => ToInt(l.Item1)).Select(g => Tuple.Create(g.Key, Math.Round(g.Sum(l => l.Item2), 2))).Where(l => l.Item2 != 0))
            {
                Dictionary<string, object> row = NewRow();
                row["coa_id"] = line.Item1;
                row["coa_code"] = Lookup("ChartOfAccount", line.Item1, "code");
                row["coa_name"] = Lookup("ChartOfAccount", line.Item1, "name");
                row["amount"] = line.Item2;
                row["normal_balance"] = line.Item2 > 0;
                row["debit_amount"] = line.Item2 > 0 ? line.Item2 : 0.0;
                row["credit_amount"] = line.Item2 < 0 ? -line.Item2 : 0.0;
                result.Rows.Add(row);
            }
            return result;
        }

        #endregion

        #region Values

        private static double Number(object value)
        {
            try
            {
                return value is DBNull || value == null ? 0.0 : Convert.ToDouble(value, Invariant);
            }
            catch (Exception e) when (e is InvalidCastException || e is FormatException || e is OverflowException)
            {
                return 0.0;
            }
        }

        private static bool Flag(object value) => !(value is DBNull) && value != null && Number(value is bool b ? (b ? 1 : 0) : value) != 0;

        private static string Text(object value) => value is DBNull || value == null ? "" : Convert.ToString(value, Invariant);

        /// <summary>A column of the row that an id names in another table ("" when there is none).</summary>
        private string Lookup(string table, object id, string column)
        {
            Dictionary<string, object> row = Table(table).FirstOrDefault(r => Same(Get(r, "id"), id));
            return row == null ? "" : Text(Get(row, column));
        }

        #endregion
    }
}
