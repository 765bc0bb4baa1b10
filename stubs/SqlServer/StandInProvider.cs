// Stand-in for SQL Server, written from this repository's callers only.
//
// The program reaches its database through DbProviderFactories and AppConfiguration.CreateCommand().
// The database (its tables and about 900 stored procedures) is not part of this repository, so this
// ADO.NET provider (factory, connection, command, parameters, reader) keeps the tables in memory and
// saves them to ONE XML file: the connection string's "Data Source=" path (a relative path or
// |DataDirectory| is taken from the AppDomain's DataDirectory, else from the program's folder). A
// path that does not exist yet starts from seed.xml beside this
// assembly, so a fresh path gives a fresh store. The store is shared per path within the
// process and is written out after every change. Register it in the configuration file:
//   <system.data><DbProviderFactories><add name="SQL Server stand-in" invariant="Vellaza.SqlServerStandIn"
//     description="In-memory stand-in for SQL Server"
//     type="Vellaza.SqlServerStandIn.StandInProviderFactory, Vellaza.SqlServerStandIn"/></DbProviderFactories></system.data>
//
// The conventions it carries out (Store.cs):
// - <prefix>_sp<Entity>InsertUpdateSingleItem stores every parameter as a column of table <Entity>
//   (names without '@', case-insensitive). @id null/DBNull/0 inserts with the next id (never one
//   given before, as an identity), `number` (running count), `date_created` (now) and `disable`
//   false; otherwise it updates row @id. A
//   non-null @concurrency_id that differs from the stored one, or an unknown id, gives 0 rows
//   affected; success gives 1 and hands back @id (boxed Int32) and @concurrency_id (new 8 bytes).
//   A parameter that the table's readers read under another column name is stored under that name
//   (Store.Columns.cs: e.g. the @payment_terms of a customer, supplier or personnel in `terms`).
// - …SelectSingleItem: the rows equal to its parameters (in practice @id). …DeleteSingleItem: removes
//   row @id. …SearchList and …SearchList<suffix>: the rows equal to every parameter that names a
//   stored column, where null, DBNull, 0 for an id (`id`, `…_id`), a @post of false and DateTime.MinValue mean "no
//   filter"; @start_date/@end_date bound each row by its `date`, else its `date_created`, and
//   @start_x/@end_x a stored date column x (@start_date_prepared: date_prepared); @record_count
//   gets the count (Int32). Search and select rows carry the names and amounts that the
//   procedures join in (the join rule, Solrenex.cs).
// - …spGet<Entity>DetailsById: row @id of <Entity> with the columns of the Personnel row that its
//   personnel_id names (the user's name and designation at sign-in).
// - Table names: the prefixes qaQt_, syBa_, qaBi_, qtPr_, the database/schema parts (db.dbo.x) and
//   [brackets] are dropped, so qaQt_User in SQL text and qaQt_spUser… procedures share table User;
//   Solrenex's audit trail (syBa_Audit, syBa_spAudit…) keeps a table of its own, SolrenexAudit.
// - Text SQL: SELECT GETDATE(); SELECT dbo.qaQt_fnGetProductItemId(@ref_id) (the ProductItem row of
//   that ref_id, else 0); SELECT * | COUNT(*) | col, … FROM t [WHERE term AND …] [ORDER BY c
//   [ASC|DESC]]; UPDATE t SET c = v, … WHERE term AND …; a term is `col = @p|number|'text'`, where
//   the left side may join columns and 'text' with +. BACKUP DATABASE x TO DISK = @p (one or more
//   in a script) writes a copy of the store's file at the path @p names. In a term, a column that
//   no save stored compares as the operand type's empty value (0, "", false).
// - What the missing database computes for Solrenex, the notifications and the audit trail is
//   carried out over the stored rows in Solrenex.cs, and for the Pelnonix vouchers in Pelnonix.cs
//   (rates, print and voucher numbers, open and outstanding payables and receivables, computed
//   entries, the cash disbursement book, voucher prints). Everything else answers empty: no rows,
//   0 rows affected, DBNull as a scalar.
// - The reader: a column that no row has (a name the procedure would have joined in) reads as its
//   type's empty value ("" / 0 / false / MinValue; DBNull from GetValue, the indexer and IsDBNull),
//   and so does a stored NULL. GetOrdinal never throws: an unknown name gets an ordinal past
//   FieldCount that reads as empty. FinancialStatementReportsDB.GetDecimalSafe, which catches
//   IndexOutOfRangeException from GetOrdinal, still returns zero, through its IsDBNull branch.
//   The typed getters convert leniently between number types (Convert.ChangeType).
// - Parameters may be foreign DbParameters (a SqlParameter); an ambient TransactionScope is ignored
//   (the connection never enlists), so it neither fails nor escalates.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace Vellaza.SqlServerStandIn
{
    public sealed class StandInProviderFactory : DbProviderFactory
    {
        public static readonly StandInProviderFactory Instance = new StandInProviderFactory();

        public override DbConnection CreateConnection() => new StandInConnection();
        public override DbCommand CreateCommand() => new StandInCommand();
        public override DbParameter CreateParameter() => new StandInParameter();
    }

    public sealed class StandInConnection : DbConnection
    {
        private ConnectionState state;

        public StandInConnection() { }
        public StandInConnection(string connectionString) { ConnectionString = connectionString; }

        public override string ConnectionString { get; set; }
        public override string Database => "";
        public override string DataSource => (string)new DbConnectionStringBuilder { ConnectionString = ConnectionString }["Data Source"];
        public override string ServerVersion => "";
        public override ConnectionState State => state;
        internal Store Store => Store.For(DataSource);

        public override void Open()
        {
            Store.For(DataSource);
            state = ConnectionState.Open;
        }

        public override void Close() => state = ConnectionState.Closed;
        public override void ChangeDatabase(string databaseName) { }
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) => throw new NotSupportedException();
        protected override DbCommand CreateDbCommand() => new StandInCommand { Connection = this };
    }

    public sealed class StandInCommand : DbCommand
    {
        private readonly StandInParameterCollection parameters = new StandInParameterCollection();

        public override string CommandText { get; set; }
        public override int CommandTimeout { get; set; } = 30;
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        protected override DbConnection DbConnection { get; set; }
        protected override DbParameterCollection DbParameterCollection => parameters;
        protected override DbTransaction DbTransaction { get; set; }

        public override void Cancel() { }
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() => new StandInParameter();

        private Result Run() => ((StandInConnection)Connection).Store.Execute(CommandType, CommandText, parameters.List);

        public override int ExecuteNonQuery() => Run().RowsAffected;

        public override object ExecuteScalar()
        {
            List<Dictionary<string, object>> rows = Run().Rows;
            return rows.Count > 0 && rows[0].Count > 0 ? rows[0].Values.First() : DBNull.Value;
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) => new StandInDataReader(Run());
    }

    public sealed class StandInParameter : DbParameter
    {
        public override DbType DbType { get; set; } = DbType.Object;
        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; } = "";
        public override int Size { get; set; }
        public override string SourceColumn { get; set; } = "";
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;
        public override object Value { get; set; }
        public override void ResetDbType() => DbType = DbType.Object;
    }

    /// <summary>Holds any DbParameter, the stand-in's own or a foreign one (SqlParameter).</summary>
    public sealed class StandInParameterCollection : DbParameterCollection
    {
        internal readonly List<DbParameter> List = new List<DbParameter>();

        public override int Count => List.Count;
        public override object SyncRoot => List;
        public override bool IsFixedSize => false;
        public override bool IsReadOnly => false;
        public override bool IsSynchronized => false;

        public override int Add(object value)
        {
            List.Add((DbParameter)value);
            return List.Count - 1;
        }

        public override void AddRange(Array values)
        {
            foreach (object value in values) Add(value);
        }

        public override void Clear() => List.Clear();
        public override bool Contains(object value) => List.Contains(value as DbParameter);
        public override bool Contains(string value) => IndexOf(value) >= 0;
        public override void CopyTo(Array array, int index) => ((ICollection)List).CopyTo(array, index);
        public override IEnumerator GetEnumerator() => List.GetEnumerator();
        public override int IndexOf(object value) => List.IndexOf(value as DbParameter);
        public override int IndexOf(string parameterName) => List.FindIndex(p => Store.SameName(p.ParameterName, parameterName));
        public override void Insert(int index, object value) => List.Insert(index, (DbParameter)value);
        public override void Remove(object value) => List.Remove((DbParameter)value);
        public override void RemoveAt(int index) => List.RemoveAt(index);
        public override void RemoveAt(string parameterName) => List.RemoveAt(IndexOf(parameterName));
        protected override DbParameter GetParameter(int index) => List[index];
        protected override DbParameter GetParameter(string parameterName) => List[IndexOf(parameterName)];
        protected override void SetParameter(int index, DbParameter value) => List[index] = value;
        protected override void SetParameter(string parameterName, DbParameter value) => List[IndexOf(parameterName)] = value;
    }
}
