/*
 * Reads, lists, counts, saves and deletes debit memo detail lines through stored procedures,
 * opening one connection per call. GetItem and GetList turn result rows into
 * PurchaseDebitMemoDetail objects through FillDataRecord. SelectCountForGetList calls the same
 * search procedure but reads only its @record_count output. Save checks Validate first, sends the
 * editable fields plus the shared save parameters, and treats zero affected rows as a concurrency
 * conflict. Otherwise it returns the id that Helpers reads from the command. Delete reports
 * whether any row was affected.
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
    /// Data access for debit memo line items. It follows the same open, execute, close per call
    /// pattern as PurchaseDebitMemoDB.
    /// </summary>
    public class PurchaseDebitMemoDetailDB
    {
        public PurchaseDebitMemoDetailDB() { }

        // ======================================================================
        //using syBa_spPurchaseDebitMemoDetailSelectSingleItem stored procedure
        // =======================================================================
        public static PurchaseDebitMemoDetail GetItem(int purchasedebitmemodetailId)
        {
            // Stays null when the procedure returns no row, so callers must check for null rather
            // than expect an exception for an unknown id.
            PurchaseDebitMemoDetail myPurchaseDebitMemoDetail = null;

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spPurchaseDebitMemoDetailSelectSingleItem";

                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", purchasedebitmemodetailId);

                myCommand.Connection.Open();
                using (DbDataReader myReader = myCommand.ExecuteReader())
                {
                    // Only the first row is mapped, and any further rows are never read.
                    if (myReader.Read())
                    {
                        myPurchaseDebitMemoDetail = FillDataRecord(myReader);
                    }
                    myReader.Close();
                }
                myCommand.Connection.Close();
            }

            return myPurchaseDebitMemoDetail;
        }

        // ===========================================================
        // using syBa_spPurchaseDebitMemoDetailSearchList stored procedure
        // ===========================================================
        public static PurchaseDebitMemoDetailCollection GetList(PurchaseDebitMemoDetailCriteria purchasedebitmemodetailCriteria)
        {

            // Returned empty, not null, when no rows match.
            PurchaseDebitMemoDetailCollection myPurchaseDebitMemoDetailCollection = new PurchaseDebitMemoDetailCollection();

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spPurchaseDebitMemoDetailSearchList";

                // Both ids are always sent, even when they are zero. What a zero means as a filter
                // is decided by the procedure.
                Helpers.CreateParameter(myCommand, DbType.Int32, "@debit_memo_id", purchasedebitmemodetailCriteria.mDebitMemoId);

                Helpers.CreateParameter(myCommand, DbType.Int32, "@receiving_detail_id", purchasedebitmemodetailCriteria.mReceivingDetailId);

                myCommand.Connection.Open();
                using (DbDataReader myReader = myCommand.ExecuteReader())
                {
                    if (myReader.HasRows)
                    {
                        // Replaced by another empty collection before filling, so the contents
                        // match keeping the first one.
                        myPurchaseDebitMemoDetailCollection = new PurchaseDebitMemoDetailCollection();
                        while (myReader.Read())
                        {
                            myPurchaseDebitMemoDetailCollection.Add(FillDataRecord(myReader));
                        }
                        myReader.Close();
                    }
                }
                myCommand.Connection.Close();
            }

            return myPurchaseDebitMemoDetailCollection;
        }

        // ===========================================================
        // using syBa_spPurchaseDebitMemoDetailSearchList
        // ===========================================================
        public static int SelectCountForGetList(PurchaseDebitMemoDetailCriteria purchasedebitmemodetailCriteria)
        {
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spPurchaseDebitMemoDetailSearchList";

                // @record_count is InputOutput: 0 goes in, and the procedure's value replaces it
                // once execution finishes.
                DbParameter myRecordCount = myCommand.CreateParameter();
                myRecordCount.DbType = DbType.Int32;
                myRecordCount.Direction = ParameterDirection.InputOutput;
                myRecordCount.ParameterName = "@record_count";
                myRecordCount.Value = 0;

                // Added before the filter parameters. The order does not affect binding, because
                // stored-procedure parameters bind by name.
                myCommand.Parameters.Add(myRecordCount);

                Helpers.CreateParameter(myCommand, DbType.Int32, "@debit_memo_id", purchasedebitmemodetailCriteria.mDebitMemoId);

                Helpers.CreateParameter(myCommand, DbType.Int32, "@receiving_detail_id", purchasedebitmemodetailCriteria.mReceivingDetailId);

                myCommand.Connection.Open();
                // Runs the search procedure without reading any rows it returns. Only the output
                // parameter is used.
                myCommand.ExecuteNonQuery();
                myCommand.Connection.Close();

                // The output value stays readable after the connection closes. The unboxing cast
                // throws InvalidCastException if the procedure leaves the value NULL.
                return (int)myCommand.Parameters["@record_count"].Value;
            }
        }

        // ===============================================================
        //using syBa_spPurchaseDebitMemoDetailInsertUpdateSingleItem stored procedure
        // ===============================================================
        public static int Save(PurchaseDebitMemoDetail myPurchaseDebitMemoDetail)
        {
            // Validation runs before any command or connection is created, so an invalid detail
            // never reaches the database.
            if (!myPurchaseDebitMemoDetail.Validate())
            {
                throw new InvalidSaveOperationException("Can't save a purchasedebitmemodetail in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }

            int retValue = 0;

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spPurchaseDebitMemoDetailInsertUpdateSingleItem";

                // Only these four fields are written. Display fields such as product code, product
                // name, unit name, price and amount are read back by FillDataRecord but never
                // sent.
                Helpers.CreateParameter(myCommand, DbType.Int32, "@debit_memo_id", myPurchaseDebitMemoDetail.mDebitMemoId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@receiving_detail_id", myPurchaseDebitMemoDetail.mReceivingDetailId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@quantity", myPurchaseDebitMemoDetail.mQuantity);
                // A null remark is stored as an empty string, because DBNull.Value.ToString()
                // returns "".
                Helpers.CreateParameter(myCommand, DbType.String, "@remarks", myPurchaseDebitMemoDetail.mRemarks ?? DBNull.Value.ToString());

                // Adds the shared save parameters to this same command. It must run before
                // ExecuteNonQuery so they are part of the call.
                Helpers.SetSaveParameters(myCommand, myPurchaseDebitMemoDetail);

                myCommand.Connection.Open();

                // rows holds the affected-row count exactly as the procedure reports it.
                int rows = myCommand.ExecuteNonQuery();

                // Zero affected rows is reported as a concurrency conflict, the same as in the
                // memo save.
                if (rows == 0)
                {
                    // The connection is closed before throwing so it is not left open, and the
                    // using then disposes the command.
                    myCommand.Connection.Close();
                    throw new DBConcurrencyException("Can't update purchasedebitmemodetail as it has been updated by someone else");
                }

                // Read after execution, while the command still holds its parameters. The method
                // returns whatever id Helpers.GetBusinessBaseId takes from them.
                retValue = Helpers.GetBusinessBaseId(myCommand);
                myCommand.Connection.Close();
            }

            return retValue;
        }


        // =========================================================
        //using syBa_spPurchaseDebitMemoDetailDeleteSingleItem stored procedure
        // =========================================================

        public static bool Delete(int id)
        {
            // Starts at 0, so the result is false unless execution reports affected rows.
            int retValue = 0;

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spPurchaseDebitMemoDetailDeleteSingleItem";

                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", id);

                myCommand.Connection.Open();
                retValue = myCommand.ExecuteNonQuery();
                myCommand.Connection.Close();
            }

            // True only for a positive count. Zero rows, or the -1 that ExecuteNonQuery returns
            // when the procedure suppresses row counts, both give false.
            return (retValue > 0);
        }

        // =============================================
        // fill collection
        // =============================================
        private static PurchaseDebitMemoDetail FillDataRecord(IDataRecord myDataRecord)
        {
            // Every column except unit_name is read with no DBNull check. A NULL in any other
            // column throws, and in GetList that aborts the whole call.
            PurchaseDebitMemoDetail myPurchaseDebitMemoDetail = new PurchaseDebitMemoDetail();

            myPurchaseDebitMemoDetail.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            myPurchaseDebitMemoDetail.mDebitMemoId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("debit_memo_id"));
            myPurchaseDebitMemoDetail.mReceivingDetailId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("receiving_detail_id"));
            myPurchaseDebitMemoDetail.mProductCode = myDataRecord.GetString(myDataRecord.GetOrdinal("product_code"));
            myPurchaseDebitMemoDetail.mProductName = myDataRecord.GetString(myDataRecord.GetOrdinal("product_name"));
            // GetInt32 does no conversion, so quantity must come back as an int column.
            myPurchaseDebitMemoDetail.mQuantity = myDataRecord.GetInt32(myDataRecord.GetOrdinal("quantity"));
            // The column price maps to mUnitPrice. amount is read as its own column, not computed
            // here from quantity and price.
            myPurchaseDebitMemoDetail.mUnitPrice = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("price"));

            // unit_name is the only column here checked for NULL, and on NULL mUnitName keeps its
            // default.
            if (myDataRecord["unit_name"] != DBNull.Value)
                myPurchaseDebitMemoDetail.mUnitName = myDataRecord.GetString(myDataRecord.GetOrdinal("unit_name"));

            myPurchaseDebitMemoDetail.mAmount = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("amount"));
            // Save writes an empty string for a null remark, so a remark saved as null is read
            // back as "" rather than null.
            myPurchaseDebitMemoDetail.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
            // disable is read here, but the field parameters Save adds do not include it.
            myPurchaseDebitMemoDetail.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));

            return myPurchaseDebitMemoDetail;
        }
    }
}
