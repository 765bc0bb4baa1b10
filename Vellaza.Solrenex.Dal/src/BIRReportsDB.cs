/*
 * Loads report rows from the syBa_spBIR stored procedures, bounded by the start and end dates in a
 * BIRReportsCriteria. Each list method opens a command, passes every reader row to a FillData
 * mapper that builds one BIRReports from it, and returns the collection, which is empty rather
 * than null when no row comes back. The BOA, accounting-series and DT methods build their commands
 * through CreateBookCommand, which leaves out any date still at DateTime.MinValue, while
 * GetListInventoryBook, GetListSalesBook and GetListPurchaseBookLocal always send both dates. The
 * DT methods return the procedure's raw columns in a DataTable with no mapping.
 */
using System;
using System.Data;
using System.Globalization;
using System.Data.Common;

using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.BusinessEntities.Collection;
using Vellaza.Solrenex.BusinessEntities.SearchCriteria;

namespace Vellaza.Solrenex.Dal
{
  /// <summary>
  /// All members are static and each call builds its own command and connection, so calls share no
  /// state held in this class.
  /// </summary>
  public class BIRReportsDB
  {
    /// <summary>
    /// Maps the current row of an inventory-book reader onto a new BIRReports. Columns are looked
    /// up by name, so the procedure's column order does not matter, but a renamed or missing column
    /// makes GetOrdinal throw. Quantities must come back as 32-bit integers and amounts as decimals
    /// for these typed getters to read them.
    /// </summary>
    private static BIRReports FillDataInventoryBook(IDataRecord myDataRecord)
    {
      BIRReports oReports = new BIRReports();

      // General Info
        oReports.mDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date"));
        oReports.mCode = myDataRecord.GetString(myDataRecord.GetOrdinal("code"));
        oReports.mName = myDataRecord.GetString(myDataRecord.GetOrdinal("name"));
        oReports.mBeginningQty = myDataRecord.GetInt32(myDataRecord.GetOrdinal("beginning_qty"));
        oReports.mBeginningAmount = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("beginning_amount"));
        oReports.mReceivedQty = myDataRecord.GetInt32(myDataRecord.GetOrdinal("received_qty"));
        oReports.mReceivedAmount = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("received_amount"));
        oReports.mIssuedQty = myDataRecord.GetInt32(myDataRecord.GetOrdinal("issued_qty"));
        oReports.mIssuedPrice = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("issued_price"));
        oReports.mEndingUnitQty = myDataRecord.GetInt32(myDataRecord.GetOrdinal("ending_qty"));
        oReports.mEndingUnitCost = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("ending_unit_cost"));
        oReports.mEndingTotalCost = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("ending_total_cost"));

      return oReports;
    }

    /// <summary>
    /// Maps a sales-journal row. GetListSalesBook and GetListBIRSalesJournalBOA both use it, so
    /// both procedures must return every column read here, with the same names and types.
    /// </summary>
    private static BIRReports FillDataSalesBook(IDataRecord myDataRecord)
    {
        BIRReports oReports = new BIRReports();

        // General Info
        oReports.mDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date"));
        // The customer TIN is read from tin_no, the same column name the purchase mapper reads
        // into the supplier TIN.
        oReports.mCustomerTin = myDataRecord.GetString(myDataRecord.GetOrdinal("tin_no"));
        oReports.mCustomerName = myDataRecord.GetString(myDataRecord.GetOrdinal("customer_name"));
        oReports.mAddress = myDataRecord.GetString(myDataRecord.GetOrdinal("address"));
        oReports.mDescription = myDataRecord.GetString(myDataRecord.GetOrdinal("description"));
        oReports.mRefNo = myDataRecord.GetString(myDataRecord.GetOrdinal("ref_no"));
        oReports.mAmount = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("amount"));
        oReports.mDiscount = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("discount"));
        oReports.mVat = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("vat"));
        oReports.mNetSales = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("net_sales"));
        oReports.mWithholdingTax = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("withholding_tax"));
        oReports.mOutputVat = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("output_vat"));
       
        return oReports;
    }

    /// <summary>
    /// Maps a purchase-journal row and is shared by GetListPurchaseBookLocal and
    /// GetListBIRPurchaseJournalBOA. It fills the supplier, net-purchase and input-VAT fields,
    /// where the sales mapper fills the customer, net-sales and output-VAT ones. Every other field
    /// stays as a new BIRReports has it.
    /// </summary>
    private static BIRReports FillDataPurchaseBookLocal(IDataRecord myDataRecord)
    {
        BIRReports oReports = new BIRReports();

        // General Info
        oReports.mDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date"));
        oReports.mSuppliersTin = myDataRecord.GetString(myDataRecord.GetOrdinal("tin_no"));
        oReports.mSuppliersName = myDataRecord.GetString(myDataRecord.GetOrdinal("supplier_name"));
        oReports.mAddress = myDataRecord.GetString(myDataRecord.GetOrdinal("address"));
        oReports.mDescription = myDataRecord.GetString(myDataRecord.GetOrdinal("description"));
        oReports.mRefNo = myDataRecord.GetString(myDataRecord.GetOrdinal("ref_no"));
        oReports.mAmount = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("amount"));
        oReports.mDiscount = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("discount"));
        oReports.mVat = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("vat"));
        oReports.mNetPurchase = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("net_purchase"));
        oReports.mWithholdingTax = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("withholding_tax"));
        oReports.mInputVat = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("input_vat"));
        return oReports;
    }

    /// <summary>
    /// Maps a journal row for GetListGeneralJournal and for the accounting-series and
    /// general-journal BOA methods. Debit and credit are read with GetDouble, not GetDecimal as in
    /// the sales and purchase mappers, so these procedures must return double-precision columns.
    /// </summary>
    private static BIRReports FillDataGeneralJournal(IDataRecord myDataRecord)
    {
        BIRReports oReports = new BIRReports();

        oReports.mDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date_created"));
        oReports.mAccountCode = myDataRecord.GetString(myDataRecord.GetOrdinal("account_code"));
        // The transaction number from trx_no is stored in mRefNo, the same field the sales and
        // purchase mappers fill from ref_no.
        oReports.mRefNo = myDataRecord.GetString(myDataRecord.GetOrdinal("trx_no"));
        oReports.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
        oReports.mDebitAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("debit_amount"));
        oReports.mCreditAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("credit_amount"));

        return oReports;
    }

    /// <summary>
    /// Maps a general-ledger row, whose columns have m-prefixed names unlike the other procedures'.
    /// It is used by GetListGeneralLedger and GetListBIRGeneralLedgerBOA. The row date goes to
    /// mPreparedByDate, not mDate, so code reading ledger rows must look there.
    /// </summary>
    private static BIRReports FillDataRecordGeneralLedger(IDataRecord myDataRecord)
    {
        BIRReports oReports = new BIRReports();

        // The date is formatted as MM-dd-yy and parsed back, which drops the time of day; both
        // steps use the invariant culture with the same format, and any change to the format must
        // keep the two in step.
        oReports.mPreparedByDate = DateTime.ParseExact(myDataRecord.GetDateTime(myDataRecord.GetOrdinal("mDateCreated")).ToString("MM-dd-yy", CultureInfo.InvariantCulture), "MM-dd-yy", CultureInfo.InvariantCulture);
        oReports.mTrxNo = myDataRecord.GetString(myDataRecord.GetOrdinal("mReferenceNo"));
        oReports.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("mDescription"));
        // Joins code and title into one display value. For example, code "1010" and title "Cash"
        // give "1010 - Cash".
        oReports.mChartOfAccountIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("mAccountCode")) + " - " + myDataRecord.GetString(myDataRecord.GetOrdinal("mAccountTitle"));
        oReports.mDebitAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("mDebitAmount"));
        oReports.mCreditAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("mCreditAmount"));

        return oReports;
    }

    /// <summary>
    /// Always sends both dates, even one still at DateTime.MinValue, unlike the general-journal,
    /// general-ledger and BOA methods, which leave unset dates out.
    /// </summary>
    public static BIRReportsCollection GetListInventoryBook(BIRReportsCriteria criteria)
    {
      BIRReportsCollection lnkReports = new BIRReportsCollection();

      // Open is called on this command's connection below, so the command from CreateCommand must
      // carry a connection that is not yet open.
      using (DbCommand oCmd = AppConfiguration.CreateCommand())
      {
        oCmd.CommandType = CommandType.StoredProcedure;

        oCmd.CommandText = "syBa_spBIRInventoryBook";

        Helpers.CreateParameter(
          oCmd,
          DbType.DateTime,
          "@start_date",
          criteria.mStartDate);

        Helpers.CreateParameter(
          oCmd,
          DbType.DateTime,
          "@end_date",
          criteria.mEndDate);

        oCmd.Connection.Open();
        using (DbDataReader oReader = oCmd.ExecuteReader())
        {
          // With no rows the loop is skipped and the collection created at the top is returned, so
          // callers get an empty collection, never null.
          if (oReader.HasRows)
          {
            lnkReports = new BIRReportsCollection();

            while (oReader.Read())
            {
              lnkReports.Add(FillDataInventoryBook(oReader));
            }
            oReader.Close();
          }
        }
        // The reader's using block has already disposed the reader by this point. A data reader
        // holds its connection busy while open, so the reader must be finished before the
        // connection is closed.
        oCmd.Connection.Close();
      }

      return lnkReports;
    }

    /// <summary>
    /// Follows the same flow as GetListInventoryBook, but runs the sales procedure and maps rows
    /// with FillDataSalesBook. Both dates are always sent.
    /// </summary>
    public static BIRReportsCollection GetListSalesBook(BIRReportsCriteria criteria)
    {
        BIRReportsCollection lnkReports = new BIRReportsCollection();

      using (DbCommand oCmd = AppConfiguration.CreateCommand())
      {
        oCmd.CommandType = CommandType.StoredProcedure;

        oCmd.CommandText = "syBa_spBIRSalesJournal";

        Helpers.CreateParameter(
          oCmd,
          DbType.DateTime,
          "@start_date",
          criteria.mStartDate);

        Helpers.CreateParameter(
          oCmd,
          DbType.DateTime,
          "@end_date",
          criteria.mEndDate);

        oCmd.Connection.Open();
        using (DbDataReader oReader = oCmd.ExecuteReader())
        {
          if (oReader.HasRows)
          {
            lnkReports = new BIRReportsCollection();

            while (oReader.Read())
            {
              lnkReports.Add(FillDataSalesBook(oReader));
            }
            oReader.Close();
          }
        }
        oCmd.Connection.Close();
      }

      return lnkReports;
    }

    /// <summary>
    /// Follows the same flow as GetListSalesBook over the purchase procedure, mapping rows with
    /// FillDataPurchaseBookLocal.
    /// </summary>
    public static BIRReportsCollection GetListPurchaseBookLocal(BIRReportsCriteria criteria)
    {
        BIRReportsCollection lnkReports = new BIRReportsCollection();

      using (DbCommand oCmd = AppConfiguration.CreateCommand())
      {
        oCmd.CommandType = CommandType.StoredProcedure;

        oCmd.CommandText = "syBa_spBIRPurchaseJournal";

        Helpers.CreateParameter(
          oCmd,
          DbType.DateTime,
          "@start_date",
          criteria.mStartDate);

        Helpers.CreateParameter(
          oCmd,
          DbType.DateTime,
          "@end_date",
          criteria.mEndDate);

        oCmd.Connection.Open();
        using (DbDataReader oReader = oCmd.ExecuteReader())
        {
          if (oReader.HasRows)
          {
                lnkReports = new BIRReportsCollection();

            while (oReader.Read())
            {
              lnkReports.Add(FillDataPurchaseBookLocal(oReader));
            }
            oReader.Close();
          }
        }
        oCmd.Connection.Close();
      }

      return lnkReports;
    }

    /// <summary>
    /// Unlike the three methods above, leaves out any date that is still DateTime.MinValue, so the
    /// procedure then runs without that parameter.
    /// </summary>
    public static BIRReportsCollection GetListGeneralJournal(BIRReportsCriteria criteria)
    {
        BIRReportsCollection lnkReports = new BIRReportsCollection();

      using (DbCommand oCmd = AppConfiguration.CreateCommand())
      {
        oCmd.CommandType = CommandType.StoredProcedure;

        oCmd.CommandText = "syBa_spBIRGeneralJournal";

        // For example, if only mEndDate is set, only @end_date is added and the procedure receives
        // no @start_date.
        if (criteria.mStartDate != DateTime.MinValue)
          Helpers.CreateParameter(
            oCmd,
            DbType.DateTime,
            "@start_date",
            criteria.mStartDate);

        if (criteria.mEndDate != DateTime.MinValue)
          Helpers.CreateParameter(
            oCmd,
            DbType.DateTime,
            "@end_date",
            criteria.mEndDate);

        oCmd.Connection.Open();
        using (DbDataReader oReader = oCmd.ExecuteReader())
        {
          if (oReader.HasRows)
          {
                lnkReports = new BIRReportsCollection();

            while (oReader.Read())
            {
              lnkReports.Add(FillDataGeneralJournal(oReader));
            }
            oReader.Close();
          }
        }
        oCmd.Connection.Close();
      }

      return lnkReports;
    }

    /// <summary>
    /// Uses the same date handling as GetListGeneralJournal and maps rows with
    /// FillDataRecordGeneralLedger.
    /// </summary>
    public static BIRReportsCollection GetListGeneralLedger(BIRReportsCriteria criteria)
    {
      BIRReportsCollection lnkReports = new BIRReportsCollection();

      using (DbCommand oCmd = AppConfiguration.CreateCommand())
      {
        oCmd.CommandType = CommandType.StoredProcedure;

        oCmd.CommandText = "syBa_spBIRGeneralLedger";

        if (criteria.mStartDate != DateTime.MinValue)
          Helpers.CreateParameter(
            oCmd,
            DbType.DateTime,
            "@start_date",
            criteria.mStartDate);

        if (criteria.mEndDate != DateTime.MinValue)
          Helpers.CreateParameter(
            oCmd,
            DbType.DateTime,
            "@end_date",
            criteria.mEndDate);

        oCmd.Connection.Open();
        using (DbDataReader oReader = oCmd.ExecuteReader())
        {
          if (oReader.HasRows)
          {
            lnkReports = new BIRReportsCollection();

            while (oReader.Read())
            {
              lnkReports.Add(FillDataRecordGeneralLedger(oReader));
            }
            oReader.Close();
          }
        }
        oCmd.Connection.Close();
      }

      return lnkReports;
    }

    /// <summary>
    /// Each BOA and accounting-series method only pairs a procedure name with a mapper, and
    /// GetListBIR does the rest. The accounting series reuses the journal mapper, so its procedure
    /// must return the general-journal columns.
    /// </summary>
    public static BIRReportsCollection GetListBIRAccountingSeries(BIRReportsCriteria criteria)
    {
      return GetListBIR("syBa_spBIRAccountingSeries", criteria, FillDataGeneralJournal);
    }

    public static BIRReportsCollection GetListBIRAccountingSeriesBOA(BIRReportsCriteria criteria)
    {
      return GetListBIR("syBa_spBIRAccountingSeriesBOA", criteria, FillDataGeneralJournal);
    }

    public static BIRReportsCollection GetListBIRGeneralLedgerBOA(BIRReportsCriteria criteria)
    {
      return GetListBIR("syBa_spBIRGeneralLedgerBOA", criteria, FillDataRecordGeneralLedger);
    }

    public static BIRReportsCollection GetListBIRGeneralJournalBOA(BIRReportsCriteria criteria)
    {
      return GetListBIR("syBa_spBIRGeneralJournalBOA", criteria, FillDataGeneralJournal);
    }

    public static BIRReportsCollection GetListBIRSalesJournalBOA(BIRReportsCriteria criteria)
    {
      return GetListBIR("syBa_spBIRSalesJournalBOA", criteria, FillDataSalesBook);
    }

    public static BIRReportsCollection GetListBIRPurchaseJournalBOA(BIRReportsCriteria criteria)
    {
      return GetListBIR("syBa_spBIRPurchaseJournalBOA", criteria, FillDataPurchaseBookLocal);
    }

    public static BIRReportsCollection GetListBIRInventoryBookBOA(BIRReportsCriteria criteria)
    {
      return GetListBIR("syBa_spBIRInventoryBookBOA", criteria, FillDataInventoryBook);
    }

    /// <summary>
    /// The DT methods load the same books as the GetList methods above into a DataTable.
    /// </summary>
    public static DataTable GetListGeneralLedgerDT(BIRReportsCriteria criteria)
    {
      // No FillData mapper is applied, so the table's columns carry whatever names and types the
      // procedure returns.
      return GetTable("syBa_spBIRGeneralLedger", criteria);
    }

    public static DataTable GetListGeneralJournalDT(BIRReportsCriteria criteria)
    {
      return GetTable("syBa_spBIRGeneralJournal", criteria);
    }

    public static DataTable GetListSalesBookDT(BIRReportsCriteria criteria)
    {
      // Because dates go through CreateBookCommand, an unset date is omitted here but still sent
      // by GetListSalesBook. The DT and list forms can therefore call the same procedure with
      // different parameters. The same holds for the purchase and inventory books.
      return GetTable("syBa_spBIRSalesJournal", criteria);
    }

    public static DataTable GetListPurchaseBookLocalDT(BIRReportsCriteria criteria)
    {
      return GetTable("syBa_spBIRPurchaseJournal", criteria);
    }

    public static DataTable GetListInventoryBookDT(BIRReportsCriteria criteria)
    {
      return GetTable("syBa_spBIRInventoryBook", criteria);
    }

    /// <summary>
    /// Runs a book procedure over the criteria's dates; an unset date (DateTime.MinValue) is not
    /// sent.
    /// </summary>
    private static DbCommand CreateBookCommand(string procedureName, BIRReportsCriteria criteria)
    {
      // The caller owns the returned command and must dispose it. This method does not open the
      // connection; the caller opens it before executing.
      DbCommand oCmd = AppConfiguration.CreateCommand();
      oCmd.CommandType = CommandType.StoredProcedure;
      oCmd.CommandText = procedureName;
      // A date left at DateTime.MinValue counts as unset and adds no parameter. Whatever the
      // procedure does without that parameter applies instead.
      if (criteria.mStartDate != DateTime.MinValue)
        Helpers.CreateParameter(oCmd, DbType.DateTime, "@start_date", criteria.mStartDate);
      if (criteria.mEndDate != DateTime.MinValue)
        Helpers.CreateParameter(oCmd, DbType.DateTime, "@end_date", criteria.mEndDate);
      return oCmd;
    }

    /// <summary>
    /// Shared reader loop for the BOA and accounting-series methods. It runs the procedure, calls
    /// fill once per row and adds the rows in the order the reader returns them. There is no
    /// HasRows check: with no rows the loop never runs and the new empty collection is returned.
    /// fill must match the procedure's column names and types, or the first row throws.
    /// </summary>
    private static BIRReportsCollection GetListBIR(string procedureName, BIRReportsCriteria criteria, Func<IDataRecord, BIRReports> fill)
    {
      BIRReportsCollection lnkReports = new BIRReportsCollection();

      using (DbCommand oCmd = CreateBookCommand(procedureName, criteria))
      {
        oCmd.Connection.Open();
        using (DbDataReader oReader = oCmd.ExecuteReader())
        {
          // Read returns false at the end of the rows, so an empty result simply skips the body.
          while (oReader.Read())
          {
            lnkReports.Add(fill(oReader));
          }
          oReader.Close();
        }
        oCmd.Connection.Close();
      }

      return lnkReports;
    }

    /// <summary>
    /// Loads the procedure's result into a new DataTable, taking the column names and types from
    /// the reader. With no rows the returned table is empty rather than null.
    /// </summary>
    private static DataTable GetTable(string procedureName, BIRReportsCriteria criteria)
    {
      DataTable myTable = new DataTable();

      using (DbCommand oCmd = CreateBookCommand(procedureName, criteria))
      {
        oCmd.Connection.Open();
        // Load reads the reader through to the end of its result set, so the connection below is
        // closed only after every row is in the table.
        myTable.Load(oCmd.ExecuteReader());
        oCmd.Connection.Close();
      }

      return myTable;
    }
  }
}
