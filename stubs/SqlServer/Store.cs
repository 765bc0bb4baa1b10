// Stand-in for SQL Server, written from this repository's callers only: the tables, their XML file,
// and the procedure and SQL conventions listed at the top of StandInProvider.cs.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;

namespace Vellaza.SqlServerStandIn
{
    /// <summary>What a command answers: its rows (column name → value) and the rows affected.</summary>
    internal sealed class Result
    {
        public List<Dictionary<string, object>> Rows = new List<Dictionary<string, object>>();
        public int RowsAffected;
    }

    internal sealed partial class Store
    {
        private static readonly Dictionary<string, Store> Stores = new Dictionary<string, Store>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Row versions come from this one counter, shared by every store in the process and
        /// started from the clock each run, not from a per-database counter as SQL Server's
        /// rowversion is.
        /// </summary>
        private static long version = DateTime.UtcNow.Ticks;
        private static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;
        private const RegexOptions Options = RegexOptions.IgnoreCase | RegexOptions.Singleline;

        private static readonly Regex Crud = new Regex(@"^[A-Za-z]+_(?:sp)?(?<e>\w+?)(?<op>InsertUpdateSingleItem|SelectSingleItem|DeleteSingleItem|SearchList\w*)$");
        private static readonly Regex Details = new Regex(@"^[A-Za-z]+_spGet(?<e>\w+?)DetailsById$");
        private static readonly Regex Prefix = new Regex(@"^(qaQt|syBa|qaBi|qtPr)_", RegexOptions.IgnoreCase);
        private static readonly Regex GetDate = new Regex(@"^SELECT\s+GETDATE\(\)$", Options);
        private static readonly Regex Select = new Regex(@"^SELECT\s+(?<c>\*|COUNT\(\*\)|\w+(?:\s*,\s*\w+)*)\s+FROM\s+(?<t>[\w.]+)(?:\s+WHERE\s+(?<w>.+?))?(?:\s+ORDER\s+BY\s+(?<o>\w+)(?:\s+(?<d>ASC|DESC))?)?$", Options);
        private static readonly Regex Update = new Regex(@"^UPDATE\s+(?<t>[\w.]+)\s+SET\s+(?<s>.+?)\s+WHERE\s+(?<w>.+)$", Options);
        private static readonly Regex Backup = new Regex(@"BACKUP\s+DATABASE\s+[\w.\[\]]+\s+TO\s+DISK\s*=\s*(?<p>@\w+)", Options);
        private static readonly Regex ProductItemId = new Regex(@"^SELECT\s+dbo\.qaQt_fnGetProductItemId\((?<p>@\w+)\)$", Options);
        private static readonly Regex Term = new Regex(@"^(?<l>\w+(?:\s*\+\s*(?:\w+|'[^']*'))*)\s*=\s*(?<r>@\w+|-?\d+(?:\.\d+)?|'[^']*')$", Options);

        private readonly string path;
        private readonly Dictionary<string, List<Dictionary<string, object>>> tables = new Dictionary<string, List<Dictionary<string, object>>>(StringComparer.OrdinalIgnoreCase);
        // The highest id given per table, kept in the file: an id is never given twice, as by an identity.
        private readonly Dictionary<List<Dictionary<string, object>>, int> lastIds = new Dictionary<List<Dictionary<string, object>>, int>();

        /// <summary>The store of one file, shared by every connection in the process that names it.</summary>
        public static Store For(string dataSource)
        {
            // |DataDirectory| is the AppDomain's "DataDirectory", as with SqlClient, else the program's folder.
            string directory = AppDomain.CurrentDomain.GetData("DataDirectory") as string ?? AppDomain.CurrentDomain.BaseDirectory;
            string fullPath = Path.GetFullPath(Path.Combine(directory, dataSource.Replace("|DataDirectory|", "")));
            lock (Stores)
            {
                if (!Stores.TryGetValue(fullPath, out Store store))
                    Stores[fullPath] = store = new Store(fullPath);
                return store;
            }
        }

        private Store(string path)
        {
            this.path = path;
            Load(File.Exists(path) ? path : Path.Combine(Path.GetDirectoryName(new Uri(typeof(Store).Assembly.CodeBase).LocalPath), "seed.xml"));
        }

        public Result Execute(CommandType type, string text, IList<DbParameter> parameters)
        {
            // One lock per store runs its commands one at a time; no isolation level or
            // transaction applies, unlike SQL Server.
            lock (this)
            {
                // Brackets and everything up to the last dot are dropped from a procedure name, so
                // any database or schema it names is ignored, unlike SQL Server.
                Result result = type == CommandType.StoredProcedure ? Procedure(Unquote(text).Split('.').Last(), parameters) : Sql(Unquote(text).TrimEnd(';', ' '), parameters);
                // Copies, so a reader on another thread never reads a row while it is being saved.
                result.Rows = result.Rows.Select(row => NewRow(row)).ToList();
                return result;
            }
        }

        #region Procedures

        // What the missing database computes, in the files beside this one: a procedure or SQL text
        // that one of them carries out sets its result; the others leave it null.
        partial void PelnonixProcedure(string name, IList<DbParameter> parameters, ref Result result);
        partial void SolrenexProcedure(string name, IList<DbParameter> parameters, ref Result result);
        partial void PelnonixSql(string sql, IList<DbParameter> parameters, ref Result result);
        partial void SolrenexSql(string sql, IList<DbParameter> parameters, ref Result result);

        private Result Procedure(string name, IList<DbParameter> parameters)
        {
            Result result = null;
            PelnonixProcedure(name, parameters, ref result);
            SolrenexProcedure(name, parameters, ref result);
            if (result != null)
                return result;
            result = new Result();
            Match match = Details.Match(name);
            if (match.Success)
            {
                foreach (Dictionary<string, object> row in Matching(Table(match.Groups["e"].Value), parameters, false))
                {
                    Dictionary<string, object> joined = NewRow(row);
                    Dictionary<string, object> personnel = Table("Personnel").FirstOrDefault(p => Same(Get(p, "id"), Get(row, "personnel_id")));
                    foreach (KeyValuePair<string, object> cell in personnel ?? NewRow())
                        if (!joined.ContainsKey(cell.Key)) joined[cell.Key] = cell.Value;
                    result.Rows.Add(joined);
                }
                return result;
            }
            match = Crud.Match(name);
            // A procedure that no convention and no partial method handles answers no rows and 0
            // rows affected, where SQL Server raises an error for a procedure it cannot find.
            if (!match.Success)
                return result;
            List<Dictionary<string, object>> rows = Table(match.Groups["e"].Value);
            switch (match.Groups["op"].Value)
            {
                case "InsertUpdateSingleItem":
                    result.RowsAffected = Save(rows, parameters, match.Groups["e"].Value);
                    break;
                case "SelectSingleItem":
                    result.Rows = Joined(match.Groups["e"].Value, Matching(rows, parameters, false));
                    break;
                case "DeleteSingleItem":
                    DbParameter id = Find(parameters, "id");
                    result.RowsAffected = id == null ? 0 : rows.RemoveAll(r => Same(Get(r, "id"), Value(id)));
                    if (result.RowsAffected > 0) WriteFile();
                    break;
                default:
                    result.Rows = Matching(Joined(match.Groups["e"].Value, rows), parameters, true);
                    DbParameter count = Find(parameters, "record_count");
                    if (count != null) count.Value = result.Rows.Count;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Insert (no id) or update (id given) of one row; 0 for an unknown id or a stale
        /// concurrency_id, else 1 with @id and @concurrency_id handed back.
        /// </summary>
        private int Save(List<Dictionary<string, object>> rows, IList<DbParameter> parameters, string entity = null)
        {
            DbParameter idParameter = Find(parameters, "id"), versionParameter = Find(parameters, "concurrency_id");
            int id = idParameter == null ? 0 : ToInt(Value(idParameter));
            Dictionary<string, object> row;
            if (id == 0)
            {
                id = NextId(rows);
                row = NewRow();
                row["id"] = id;
                row["number"] = rows.Select(r => ToInt(Get(r, "number"))).DefaultIfEmpty().Max() + 1;
                row["date_created"] = DateTime.Now;
                row["disable"] = false;
                rows.Add(row);
            }
            else
            {
                row = rows.FirstOrDefault(r => ToInt(Get(r, "id")) == id);
                if (row == null)
                    return 0;
                if (versionParameter != null && Value(versionParameter) is byte[] sent && !(Get(row, "concurrency_id") is byte[] held && held.SequenceEqual(sent)))
                    return 0;
            }
            foreach (DbParameter parameter in parameters)
                if (parameter != idParameter && parameter != versionParameter)
                    row[Column(entity, parameter)] = Value(parameter);
            byte[] newVersion = BitConverter.GetBytes(Interlocked.Increment(ref version)).Reverse().ToArray();
            row["concurrency_id"] = newVersion;
            if (idParameter != null) idParameter.Value = id;
            if (versionParameter != null) versionParameter.Value = newVersion.Clone();
            WriteFile();
            return 1;
        }

        /// <summary>The id of a new row of a table: one it never gave before, as an identity.</summary>
        private int NextId(List<Dictionary<string, object>> rows)
        {
            lastIds.TryGetValue(rows, out int last);
            return lastIds[rows] = Math.Max(last, rows.Select(r => ToInt(Get(r, "id"))).DefaultIfEmpty().Max()) + 1;
        }

        /// <summary>
        /// The rows equal to every parameter that names a stored column. For a search, null, DBNull,
        /// 0 for an id, a post of false and DateTime.MinValue filter nothing, and start_date/end_date
        /// bound each row by the date it has (`date`, else `date_created`) where the table has dated rows.
        /// Outside a search, no usable parameter gives no rows.
        /// </summary>
        private static List<Dictionary<string, object>> Matching(List<Dictionary<string, object>> rows, IList<DbParameter> parameters, bool search)
        {
            HashSet<string> columns = new HashSet<string>(rows.SelectMany(r => r.Keys), StringComparer.OrdinalIgnoreCase);
            IEnumerable<Dictionary<string, object>> found = rows;
            bool filtered = false;
            foreach (DbParameter parameter in parameters)
            {
                string name = Key(parameter.ParameterName);
                object value = Value(parameter);
                bool start = SameName(name, "start_date");
                if (search && (start || SameName(name, "end_date")))
                {
                    if (value is DateTime bound && bound != DateTime.MinValue)
                        found = found.Where(r => !((Get(r, "date") is DateTime ? Get(r, "date") : Get(r, "date_created")) is DateTime date)
                            || (start ? date.Date >= bound.Date : date.Date <= bound.Date));
                    continue;
                }
                // @start_x/@end_x (@start_date_prepared) bound the stored date column x the same way.
                string column = Regex.Match(name, @"^(?:start|end)_(\w+)$", RegexOptions.IgnoreCase).Groups[1].Value;
                if (search && columns.Contains(column) && value is DateTime limit)
                {
                    bool from = name.StartsWith("start", StringComparison.OrdinalIgnoreCase);
                    found = found.Where(r => limit == DateTime.MinValue || !(Get(r, column) is DateTime day) || (from ? day.Date >= limit.Date : day.Date <= limit.Date));
                    continue;
                }
                if (!columns.Contains(name) || search && NoFilter(name, value))
                    continue;
                found = found.Where(r => Same(Get(r, name), value));
                filtered = true;
            }
            return search || filtered ? found.ToList() : new List<Dictionary<string, object>>();
        }

        private static bool NoFilter(string name, object value)
        {
            if (value is DBNull || value is DateTime date && date == DateTime.MinValue)
                return true;
            return (SameName(name, "id") || name.EndsWith("_id", StringComparison.OrdinalIgnoreCase)) && ToInt(value) == 0 || SameName(name, "post") && Same(value, false);
        }

        #endregion

        #region Text SQL

        private Result Sql(string sql, IList<DbParameter> parameters)
        {
            Result result = null;
            PelnonixSql(sql, parameters, ref result);
            SolrenexSql(sql, parameters, ref result);
            if (result != null)
                return result;
            result = new Result();
            if (GetDate.IsMatch(sql))
                return Scalar(DateTime.Now);
            // qaQt_fnGetProductItemId(@ref_id): the id of the ProductItem row of that ref_id, else 0.
            Match itemId = ProductItemId.Match(sql);
            if (itemId.Success)
            {
                object refId = Operand(itemId.Groups["p"].Value, parameters);
                return Scalar(Table("ProductItem").Where(r => Same(Get(r, "ref_id"), refId)).Select(r => ToInt(Get(r, "id"))).FirstOrDefault());
            }
            // BACKUP DATABASE … TO DISK = @p: a copy of the data file at that path.
            MatchCollection backups = Backup.Matches(sql);
            if (backups.Count > 0)
            {
                // The database name after BACKUP DATABASE is not checked, and the copy written is
                // this store's XML file, not a SQL Server backup set.
                foreach (Match backup in backups)
                    WriteFile(Convert.ToString(Operand(backup.Groups["p"].Value, parameters), Invariant));
                return result;
            }
            Match match = Select.Match(sql);
            if (match.Success)
            {
                Func<Dictionary<string, object>, bool> where = Where(match.Groups["w"], parameters);
                // Any WHERE shape other than column = value terms joined by AND (OR, <, LIKE, IS
                // NULL, parentheses) gives no rows here, rather than a result or a SQL Server
                // error.
                if (where == null)
                    return result;
                IEnumerable<Dictionary<string, object>> rows = Table(TableName(match.Groups["t"].Value)).Where(where);
                if (match.Groups["o"].Success)
                {
                    Comparer<object> comparer = Comparer<object>.Create(Compare);
                    string column = match.Groups["o"].Value;
                    rows = SameName(match.Groups["d"].Value, "DESC") ? rows.OrderByDescending(r => Get(r, column), comparer) : rows.OrderBy(r => Get(r, column), comparer);
                }
                string columns = match.Groups["c"].Value;
                if (columns.StartsWith("COUNT", StringComparison.OrdinalIgnoreCase))
                    return Scalar(rows.Count());
                else
                {
                    string[] names = columns == "*" ? null : columns.Split(',').Select(c => c.Trim()).ToArray();
                    foreach (Dictionary<string, object> row in rows)
                    {
                        Dictionary<string, object> copy = NewRow(names == null ? row : null);
                        // A selected column that a row lacks reads as DBNull, where SQL Server
                        // rejects an unknown column name.
                        foreach (string name in names ?? new string[0])
                            copy[name] = Get(row, name);
                        result.Rows.Add(copy);
                    }
                }
                return result;
            }
            match = Update.Match(sql);
            if (match.Success)
            {
                Func<Dictionary<string, object>, bool> where = Where(match.Groups["w"], parameters);
                Match[] sets = match.Groups["s"].Value.Split(',').Select(s => Term.Match(s.Trim())).ToArray();
                // An UPDATE whose WHERE or SET falls outside the supported shapes, or whose SET
                // has + on its left side, changes no row and reports 0 rows affected.
                if (where == null || sets.Any(s => !s.Success || s.Groups["l"].Value.Contains("+")))
                    return result;
                foreach (Dictionary<string, object> row in Table(TableName(match.Groups["t"].Value)).Where(where))
                {
                    foreach (Match set in sets)
                    {
                        string column = set.Groups["l"].Value;
                        row[column] = Like(Operand(set.Groups["r"].Value, parameters), Get(row, column));
                    }
                    result.RowsAffected++;
                }
                if (result.RowsAffected > 0) WriteFile();
            }
            // Text that matches none of these shapes falls through to an empty result with 0 rows
            // affected, where SQL Server would run it or report a syntax error.
            return result;
        }

        /// <summary>The test of a WHERE clause (terms joined by AND), or null for any other shape.</summary>
        private static Func<Dictionary<string, object>, bool> Where(Group clause, IList<DbParameter> parameters)
        {
            Func<Dictionary<string, object>, bool> test = r => true;
            if (!clause.Success)
                return test;
            foreach (string text in Regex.Split(clause.Value, @"\s+AND\s+", RegexOptions.IgnoreCase))
            {
                Match term = Term.Match(text.Trim());
                if (!term.Success)
                    return null;
                string[] parts = Regex.Split(term.Groups["l"].Value, @"\s*\+\s*");
                object value = Operand(term.Groups["r"].Value, parameters);
                Func<Dictionary<string, object>, bool> previous = test;
                test = r => previous(r) && Same(parts.Length == 1 ? Stored(r, parts[0], value) : string.Concat(parts.Select(p => p.StartsWith("'") ? p.Trim('\'') : Convert.ToString(Get(r, p), Invariant))), value);
            }
            return test;
        }

        /// <summary>
        /// A column that no save ever stored compares as the operand type's empty value, as the reader
        /// reads it (a default of 0 for `is_read = 0`).
        /// </summary>
        private static object Stored(Dictionary<string, object> row, string column, object like)
        {
            if (row.TryGetValue(column, out object value))
                return value;
            if (like is string) return "";
            if (like is bool) return false;
            return like is int || like is long || like is short || like is byte || like is decimal || like is double ? (object)0 : DBNull.Value;
        }

        private static object Operand(string text, IList<DbParameter> parameters)
        {
            if (text.StartsWith("@"))
                return Argument(parameters, text);
            if (text.StartsWith("'"))
                return text.Substring(1, text.Length - 2);
            return text.Contains(".") ? (object)decimal.Parse(text, Invariant) : int.Parse(text, Invariant);
        }

        /// <summary>A new value in the type of the value it replaces (SET disable = 1 on a bit column stays Boolean).</summary>
        private static object Like(object value, object old)
        {
            try
            {
                return value is DBNull || old is DBNull ? value : Convert.ChangeType(value, old.GetType(), Invariant);
            }
            catch (Exception e) when (e is InvalidCastException || e is FormatException || e is OverflowException)
            {
                return value;
            }
        }

        #endregion

        #region Values and names

        /// <summary>SQL-like equality: NULL equals nothing, numbers and bits compare by value, text ignores case.</summary>
        internal static bool Same(object a, object b)
        {
            if (a == null || b == null || a is DBNull || b is DBNull)
                return false;
            if (a is byte[] x && b is byte[] y)
                return x.SequenceEqual(y);
            // Text against a number compares as text here, so '01' does not equal 1, while SQL
            // Server converts the text to the number; trailing spaces also count here, but not in
            // SQL Server's = on text.
            if (a is string || b is string)
                return string.Equals(Convert.ToString(a, Invariant), Convert.ToString(b, Invariant), StringComparison.OrdinalIgnoreCase);
            if (a is DateTime || b is DateTime)
                return a is DateTime && b is DateTime && (DateTime)a == (DateTime)b;
            try
            {
                return Convert.ToDecimal(a, Invariant) == Convert.ToDecimal(b, Invariant);
            }
            catch (Exception e) when (e is InvalidCastException || e is FormatException || e is OverflowException)
            {
                return a.Equals(b);
            }
        }

        private static int Compare(object a, object b)
        {
            try
            {
                // Values that do not convert to decimal, such as dates, order as invariant text
                // here, month first, while SQL Server orders dates in time.
                return Convert.ToDecimal(a, Invariant).CompareTo(Convert.ToDecimal(b, Invariant));
            }
            catch (Exception e) when (e is InvalidCastException || e is FormatException || e is OverflowException)
            {
                return string.Compare(Convert.ToString(a, Invariant), Convert.ToString(b, Invariant), StringComparison.OrdinalIgnoreCase);
            }
        }

        private static int ToInt(object value)
        {
            try
            {
                return value is DBNull ? 0 : Convert.ToInt32(value, Invariant);
            }
            catch (Exception e) when (e is InvalidCastException || e is FormatException || e is OverflowException)
            {
                return 0;
            }
        }

        /// <summary>A parameter's value in the CLR type of its DbType (null as DBNull, an enum as its number).</summary>
        private static object Value(DbParameter parameter)
        {
            object value = parameter.Value;
            if (value == null || value is DBNull)
                return DBNull.Value;
            if (value is Enum)
                value = Convert.ChangeType(value, Enum.GetUnderlyingType(value.GetType()), Invariant);
            try
            {
                switch (parameter.DbType)
                {
                    case DbType.Int32: return Convert.ToInt32(value, Invariant);
                    case DbType.Int64: return Convert.ToInt64(value, Invariant);
                    case DbType.Int16: return Convert.ToInt16(value, Invariant);
                    case DbType.Byte: return Convert.ToByte(value, Invariant);
                    case DbType.Boolean: return Convert.ToBoolean(value, Invariant);
                    case DbType.Decimal:
                    case DbType.Currency: return Convert.ToDecimal(value, Invariant);
                    case DbType.Double: return Convert.ToDouble(value, Invariant);
                    case DbType.Date:
                    case DbType.DateTime:
                    case DbType.DateTime2: return Convert.ToDateTime(value, Invariant);
                    case DbType.String:
                    case DbType.AnsiString: return value is byte[] ? value : Convert.ToString(value, Invariant);
                }
            }
            catch (Exception e) when (e is InvalidCastException || e is FormatException || e is OverflowException)
            {
            }
            return value;
        }

        /// <summary>A one-row, one-column answer, as a scalar function's SELECT gives.</summary>
        private static Result Scalar(object value)
        {
            Result result = new Result();
            result.Rows.Add(NewRow());
            result.Rows[0][""] = value;
            return result;
        }

        /// <summary>The value of a parameter, DBNull when it was not sent.</summary>
        private static object Argument(IList<DbParameter> parameters, string name)
        {
            DbParameter parameter = Find(parameters, name);
            return parameter == null ? DBNull.Value : Value(parameter);
        }

        private static DbParameter Find(IList<DbParameter> parameters, string name) => parameters.FirstOrDefault(p => SameName(p.ParameterName, name));

        private static string Key(string parameterName) => parameterName.TrimStart('@');

        internal static bool SameName(string a, string b) => string.Equals(Key(a), Key(b), StringComparison.OrdinalIgnoreCase);

        private static string Unquote(string text) => text.Replace("[", "").Replace("]", "").Trim();

        // Solrenex's audit trail (syBa_Audit) keeps a table of its own beside Pelnonix's (qaQt_Audit).
        private static string TableName(string name) => string.Equals(name.Split('.').Last(), "syBa_Audit", StringComparison.OrdinalIgnoreCase) ? "SolrenexAudit" : Prefix.Replace(name.Split('.').Last(), "");

        private static object Get(Dictionary<string, object> row, string column) => row.TryGetValue(column, out object value) ? value : DBNull.Value;

        private static Dictionary<string, object> NewRow(Dictionary<string, object> copy = null) =>
            copy == null ? new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase) : new Dictionary<string, object>(copy, StringComparer.OrdinalIgnoreCase);

        private List<Dictionary<string, object>> Table(string name)
        {
            if (!tables.TryGetValue(name, out List<Dictionary<string, object>> rows))
                tables[name] = rows = new List<Dictionary<string, object>>();
            return rows;
        }

        #endregion

        #region The XML file

        // <Store><Table name="User" last_id="1"><Row><id type="Int32">1</id><photo type="DBNull" />…</Row></Table></Store>
        private void Load(string file)
        {
            XmlDocument document = new XmlDocument { PreserveWhitespace = true };
            document.Load(file);
            foreach (XmlElement table in document.DocumentElement.ChildNodes.OfType<XmlElement>())
            {
                List<Dictionary<string, object>> rows = Table(table.GetAttribute("name"));
                if (table.HasAttribute("last_id")) lastIds[rows] = XmlConvert.ToInt32(table.GetAttribute("last_id"));
                foreach (XmlElement element in table.ChildNodes.OfType<XmlElement>())
                {
                    Dictionary<string, object> row = NewRow();
                    foreach (XmlElement cell in element.ChildNodes.OfType<XmlElement>())
                        row[XmlConvert.DecodeName(cell.LocalName)] = Parse(cell.GetAttribute("type"), cell.InnerText);
                    rows.Add(row);
                }
            }
        }

        private static object Parse(string type, string text)
        {
            switch (type)
            {
                case "DBNull": return DBNull.Value;
                case "Byte[]": return Convert.FromBase64String(text);
                case "DateTime": return XmlConvert.ToDateTime(text, XmlDateTimeSerializationMode.RoundtripKind);
                default: return Convert.ChangeType(text, Type.GetType("System." + type), Invariant);
            }
        }

        private void WriteFile(string file = null)
        {
            file = file ?? path;
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            XmlWriterSettings settings = new XmlWriterSettings { Indent = true, NewLineHandling = NewLineHandling.Entitize };
            using (XmlWriter writer = XmlWriter.Create(file, settings))
            {
                writer.WriteStartElement("Store");
                foreach (KeyValuePair<string, List<Dictionary<string, object>>> table in tables)
                {
                    writer.WriteStartElement("Table");
                    writer.WriteAttributeString("name", table.Key);
                    if (lastIds.TryGetValue(table.Value, out int last)) writer.WriteAttributeString("last_id", XmlConvert.ToString(last));
                    foreach (Dictionary<string, object> row in table.Value)
                    {
                        writer.WriteStartElement("Row");
                        foreach (KeyValuePair<string, object> cell in row)
                        {
                            writer.WriteStartElement(XmlConvert.EncodeLocalName(cell.Key));
                            writer.WriteAttributeString("type", cell.Value is DBNull ? "DBNull" : cell.Value.GetType().Name);
                            writer.WriteString(Format(cell.Value));
                            writer.WriteEndElement();
                        }
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
        }

        private static string Format(object value)
        {
            switch (value)
            {
                case DBNull _: return "";
                case byte[] bytes: return Convert.ToBase64String(bytes);
                case DateTime date: return XmlConvert.ToString(date, XmlDateTimeSerializationMode.RoundtripKind);
                case double number: return number.ToString("R", Invariant);
                case float number: return number.ToString("R", Invariant);
                default: return Convert.ToString(value, Invariant);
            }
        }

        #endregion
    }
}
