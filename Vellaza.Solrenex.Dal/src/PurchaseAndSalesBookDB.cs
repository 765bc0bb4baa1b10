/*
 * Reads purchase-journal report rows from SQL Server stored procedures and returns them either as
 * PurchaseAndSalesBook objects or as raw DataTables. The two collection methods follow one
 * pattern: build a stored-procedure command from AppConfiguration.CreateCommand, add the criteria
 * as parameters, open the connection, map every row through FillDataPurchaseBookLocal, and close.
 * The two DataTable methods differ only in the procedure name. Each opens the connection taken
 * from a created command, issues a new command on it, and lets DataTable.Load build the columns
 * from the result. The class has no fields, so calls share no state and can be made in any order.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Validation;

namespace Vellaza.Solrenex.Dal
{
    /// <summary>
    /// Report data for the purchase journal. The collection methods map rows through
    /// FillDataPurchaseBookLocal, and the DataTable methods return the procedures' columns as is,
    /// since pivoted output has no fixed shape.
    /// </summary>
    public static class PurchaseAndSalesBookDB
    {
        // =============================================
        // fill collection
        // =============================================
        private static PurchaseAndSalesBook FillDataRecord(SqlDataReader myDataRecord)
        {
            // Maps one row of a supplier-centred result shape into a new entity: date, supplier
            // TIN and name, address, description, reference, amounts and book name. Its parameter
            // type is SqlDataReader, so only a SqlClient reader fits it.
            PurchaseAndSalesBook myPurchaseAndSalesBook = new PurchaseAndSalesBook();

            // GetOrdinal throws IndexOutOfRangeException when a named column is absent, and the
            // typed getters throw on NULL. The result set must therefore carry every column read
            // here, each with a non-null value.
            myPurchaseAndSalesBook.mDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date"));
            myPurchaseAndSalesBook.mSuppliersTin = myDataRecord.GetString(myDataRecord.GetOrdinal("suppliers_tin"));
            myPurchaseAndSalesBook.mSuppliersName = myDataRecord.GetString(myDataRecord.GetOrdinal("suppliers_name"));
            myPurchaseAndSalesBook.mAddress = myDataRecord.GetString(myDataRecord.GetOrdinal("address"));
            myPurchaseAndSalesBook.mDescription = myDataRecord.GetString(myDataRecord.GetOrdinal("description"));
            myPurchaseAndSalesBook.mRefNo = myDataRecord.GetString(myDataRecord.GetOrdinal("ref_no"));
            myPurchaseAndSalesBook.mAmount = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("amount"));
            myPurchaseAndSalesBook.mVat = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("vat"));
            // The column is named net_purchases, plural, and it feeds mNetPurchase.
            myPurchaseAndSalesBook.mNetPurchase = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("net_purchases"));
            myPurchaseAndSalesBook.mTransactionBookName = myDataRecord.GetString(myDataRecord.GetOrdinal("transaction_book_name"));
            

            return myPurchaseAndSalesBook;
        }

        // =============================================
        // Purchase Book Local
        // =============================================
        private static PurchaseAndSalesBook FillDataPurchaseBookLocal(IDataRecord myDataRecord)
        {
            // Reads ten columns per row with no DBNull checks. A NULL in any of them makes its
            // typed getter throw, which aborts the whole list the caller is building. Taking
            // IDataRecord lets both callers pass their DbDataReader directly.
            PurchaseAndSalesBook myPurchaseAndSalesBook = new PurchaseAndSalesBook();

            myPurchaseAndSalesBook.mDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date"));
            myPurchaseAndSalesBook.mName = myDataRecord.GetString(myDataRecord.GetOrdinal("name"));
            myPurchaseAndSalesBook.mTin = myDataRecord.GetString(myDataRecord.GetOrdinal("tin"));
            myPurchaseAndSalesBook.mPOnumber = myDataRecord.GetString(myDataRecord.GetOrdinal("po_number"));
            myPurchaseAndSalesBook.mRRnumber = myDataRecord.GetString(myDataRecord.GetOrdinal("rr_number"));
            myPurchaseAndSalesBook.mInvoicenumber = myDataRecord.GetString(myDataRecord.GetOrdinal("invoice_number"));
            // The doc_number column feeds mTrxNo.
            myPurchaseAndSalesBook.mTrxNo = myDataRecord.GetString(myDataRecord.GetOrdinal("doc_number"));
            myPurchaseAndSalesBook.mDescription = myDataRecord.GetString(myDataRecord.GetOrdinal("description"));
            myPurchaseAndSalesBook.mAccountTitle = myDataRecord.GetString(myDataRecord.GetOrdinal("account_title"));
            // GetDecimal does no conversion, so amount must come back as a decimal-compatible
            // column or the read throws InvalidCastException.
            myPurchaseAndSalesBook.mAmount = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("amount"));

            return myPurchaseAndSalesBook;
        }

        // ===========================================================
        // using syBa_spPIVOTPurchasingJournal-Report stored procedure
        // ===========================================================
        public static PurchaseAndSalesBookCollection GetListPurchaseBookLocal(PurchaseAndSalesBookCriteria criteria)
        {

            // Starts as an empty collection, so a call whose procedure returns no rows gets an
            // empty collection rather than null.
            PurchaseAndSalesBookCollection purchaseAndSalesBookCollection = new PurchaseAndSalesBookCollection();

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                // The hyphen in the name is fine here, because with CommandType.StoredProcedure
                // the provider quotes the procedure name itself.
                myCommand.CommandText = "syBa_spPIVOTPurchasingJournal-Report";
                
                // Four parameters are sent, including @company_id. The criteria's dates are passed
                // exactly as they are held.
                Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_date", criteria.mStartDate);
                Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_date", criteria.mEndDate);
                Helpers.CreateParameter(myCommand, DbType.String, "@transaction_book_name", criteria.mTransactionBookName);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@company_id", criteria.mCompanyId);

                // The connection belongs to the command from CreateCommand and is opened only
                // after every parameter is set.
                myCommand.Connection.Open();
                using (DbDataReader myReader = myCommand.ExecuteReader())
                {
                    if (myReader.HasRows)
                    {
                        // Replaced by another empty instance before filling, so the result matches
                        // keeping the first one.
                        purchaseAndSalesBookCollection = new PurchaseAndSalesBookCollection();
                        while (myReader.Read())
                        {
                            purchaseAndSalesBookCollection.Add(FillDataPurchaseBookLocal(myReader));
                        }
                        // This close sits only in the HasRows branch. The enclosing using still
                        // disposes the reader in the empty case.
                        myReader.Close();
                    }
                }
                // Closed here before the using disposes the command.
                myCommand.Connection.Close();
            }

            return purchaseAndSalesBookCollection;
        }

        // ===========================================================
        // using syBa_spPIVOTPurchasingJournalPettyCash-Report stored procedure
        // ===========================================================
        public static PurchaseAndSalesBookCollection GetListPurchaseBookPettyCash(PurchaseAndSalesBookCriteria criteria)
        {

            // Same flow as GetListPurchaseBookLocal, differing in the procedure name and the
            // parameters sent.
            PurchaseAndSalesBookCollection purchaseAndSalesBookCollection = new PurchaseAndSalesBookCollection();

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spPIVOTPurchasingJournalPettyCash-Report";

                // Only three parameters are sent here. Unlike GetListPurchaseBookLocal, no
                // @company_id is passed.
                Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_date", criteria.mStartDate);
                Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_date", criteria.mEndDate);
                Helpers.CreateParameter(myCommand, DbType.String, "@transaction_book_name", criteria.mTransactionBookName);

                myCommand.Connection.Open();
                using (DbDataReader myReader = myCommand.ExecuteReader())
                {
                    if (myReader.HasRows)
                    {
                        purchaseAndSalesBookCollection = new PurchaseAndSalesBookCollection();
                        while (myReader.Read())
                        {
                            purchaseAndSalesBookCollection.Add(FillDataPurchaseBookLocal(myReader));
                        }
                        myReader.Close();
                    }
                }
                myCommand.Connection.Close();
            }

            return purchaseAndSalesBookCollection;
        }

        // ===========================================================
        // using syBa_spPIVOTPurchasingJournal stored procedure
        // ===========================================================
        public static DataTable GetPurchaseJournalData(DateTime startDate, DateTime endDate, string transactionBookName, int company_id)
        {
            // If the procedure returns no rows, Load still creates the result's columns and the
            // table comes back with zero rows.
            DataTable table = new DataTable();
            // Only the connection of the created command is kept, and this using disposes it. That
            // command serves just to reach a configured connection.
            using (DbConnection myConnection = AppConfiguration.CreateCommand().Connection)
            {
                myConnection.Open();

                // The command is created from the already open connection, so it is bound to it
                // and needs no Open call of its own.
                using (DbCommand myCommand = myConnection.CreateCommand())
                {
                    myCommand.CommandType = CommandType.StoredProcedure;
                    // Qualified with dbo and named without the -Report suffix, this is a different
                    // procedure from the one the collection method calls.
                    myCommand.CommandText = "dbo.syBa_spPIVOTPurchasingJournal";
                    Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_date", startDate);
                    Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_date", endDate);
                    Helpers.CreateParameter(myCommand, DbType.String, "@transaction_book_name", transactionBookName);
                    Helpers.CreateParameter(myCommand, DbType.Int32, "@company_id", company_id);

                    using (DbDataReader reader = myCommand.ExecuteReader())
                    {
                        // Load reads the reader's schema and creates one column per result column,
                        // which fits pivoted output whose column set changes with the data. The
                        // reader must still be open at this point, and its using closes it
                        // afterwards.
                        table.Load(reader);
                    }
                }
            }

            // The table is returned after the connection is disposed, since Load has already
            // copied the rows into it.
            return table;
        }

        // ===========================================================
        // using syBa_spPIVOTPurchasingJournal-PettyCash stored procedure
        // ===========================================================
        public static DataTable GetPurchaseJournalDataPettyCash(DateTime startDate, DateTime endDate, string transactionBookName, int company_id)
        {
            DataTable table = new DataTable();
            using (DbConnection myConnection = AppConfiguration.CreateCommand().Connection)
            {
                myConnection.Open();

                using (DbCommand myCommand = myConnection.CreateCommand())
                {
                    myCommand.CommandType = CommandType.StoredProcedure;
                    // This name is the only difference from GetPurchaseJournalData. Both methods
                    // send the same four parameters.
                    myCommand.CommandText = "dbo.syBa_spPIVOTPurchasingJournal-PettyCash";
                    Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_date", startDate);
                    Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_date", endDate);
                    Helpers.CreateParameter(myCommand, DbType.String, "@transaction_book_name", transactionBookName);
                    Helpers.CreateParameter(myCommand, DbType.Int32, "@company_id", company_id);

                    using (DbDataReader reader = myCommand.ExecuteReader())
                    {
                        table.Load(reader);
                    }
                }
            }

            return table;
        }
    }
}
