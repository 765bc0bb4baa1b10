/*
 * Each public method builds its own command from AppConfiguration.CreateCommand, names one stored
 * procedure, adds parameters through Helpers.CreateParameter, then opens and closes the command's
 * connection around a single execution, so calls share no state. Reads hand every row to
 * FillDataRecord, which maps columns by name onto the entity's fields. GetList and
 * SelectCountForGetList run the same search procedure with the same two filter ids; the count
 * variant adds an @record_count InputOutput parameter and reads only that. Save validates first,
 * sends the writable fields plus Helpers.SetSaveParameters, treats zero affected rows as a
 * conflict and reads the id back through Helpers.GetBusinessBaseId.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Text;

using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Validation;

namespace Vellaza.Solrenex.Dal
{
    /// <summary>
    /// Data access for return-to-supplier line items, each tied to a header and a debit memo
    /// detail.
    /// </summary>
    public class ReturnToSupplierDetailDB
    {
        /// <summary>
        /// Returns null when no line has the id.
        /// </summary>
        public static ReturnToSupplierDetail GetItem(int returntosupplierdetailId)
        {
            ReturnToSupplierDetail myReturnToSupplierDetail = null;
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spReturnToSupplierDetailSelectSingleItem";

                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", returntosupplierdetailId);

                myCommand.Connection.Open();
                using (DbDataReader myDataReader = myCommand.ExecuteReader())
                {
                    // Only the first row is mapped; any further rows the procedure returns are
                    // ignored.
                    if (myDataReader.Read())
                    {
                        myReturnToSupplierDetail = FillDataRecord(myDataReader);
                    }
                    // If ExecuteReader or FillDataRecord throws, these Close calls are skipped and
                    // only the using blocks dispose the reader and command.
                    myDataReader.Close();
                }
                myCommand.Connection.Close();
            }

            return myReturnToSupplierDetail;
        }

        /// <summary>
        /// Always returns a collection, empty when nothing matches.
        /// </summary>
        public static ReturnToSupplierDetailCollection GetList(ReturnToSupplierDetailCriteria returntosupplierdetailCriteria)
        {
            // Created before the query so the method can return it unchanged when the reader has
            // no rows.
            ReturnToSupplierDetailCollection returntosupplierdetailCollection = new ReturnToSupplierDetailCollection();
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spReturnToSupplierDetailSearchList";

				// Both ids are always sent; the procedure decides whether zero means no filter.
				Helpers.CreateParameter(myCommand, DbType.Int32, "@return_to_supplier_id", returntosupplierdetailCriteria.mReturnToSupplierId);
				Helpers.CreateParameter(myCommand, DbType.Int32, "@debit_memo_detail_id", returntosupplierdetailCriteria.mDebitMemoDetailId);

                myCommand.Connection.Open();

                using (DbDataReader myDataReader = myCommand.ExecuteReader())
                {
                    if (myDataReader.HasRows)
                    {
                        // This replaces the first collection with another empty one just before
                        // filling, so callers get the same result either way.
                        returntosupplierdetailCollection = new ReturnToSupplierDetailCollection();
                        while (myDataReader.Read())
                        {
                            returntosupplierdetailCollection.Add(FillDataRecord(myDataReader));
                        }
                        myDataReader.Close();
                    }
                }

                myCommand.Connection.Close();
            }

            return returntosupplierdetailCollection;
        }

        public static int SelectCountForGetList(ReturnToSupplierDetailCriteria returntosupplierdetailCriteria)
        {
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spReturnToSupplierDetailSearchList";

                // Seeding the InputOutput parameter with 0 keeps a boxed int there if the
                // procedure never writes it; a DBNull written back makes the unboxing cast on the
                // return line throw.
                DbParameter myDBParam = myCommand.CreateParameter();
                myDBParam.DbType = DbType.Int32;
                myDBParam.Direction = ParameterDirection.InputOutput;
                myDBParam.ParameterName = "@record_count";
                myDBParam.Value = 0;
                myCommand.Parameters.Add(myDBParam);

				Helpers.CreateParameter(myCommand, DbType.Int32, "@return_to_supplier_id", returntosupplierdetailCriteria.mReturnToSupplierId);
				Helpers.CreateParameter(myCommand, DbType.Int32, "@debit_memo_detail_id", returntosupplierdetailCriteria.mDebitMemoDetailId);

                myCommand.Connection.Open();
                myCommand.ExecuteNonQuery();
                myCommand.Connection.Close();

                // The output value stays on the parameter after the connection is closed, so
                // reading it here still works.
                return (int)myCommand.Parameters["@record_count"].Value;
            }
        }

        /// <summary>
        /// Inserts or updates a line and returns its id; only the linking ids, quantity, remarks
        /// and post flag are sent, the rest are read-only.
        /// </summary>
        public static int Save(ReturnToSupplierDetail myReturnToSupplierDetail)
        {
            // A failed Validate throws InvalidSaveOperationException before any command or
            // connection is created.
            if (!myReturnToSupplierDetail.Validate())
            {
                throw new
                        InvalidSaveOperationException("Can't save a returntosupplierdetail in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }

            int resultValue = 0;

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spReturnToSupplierDetailInsertUpdateSingleItem";

                Helpers.CreateParameter(myCommand, DbType.Int32, "@return_to_supplier_id", myReturnToSupplierDetail.mReturnToSupplierId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@debit_memo_detail_id", myReturnToSupplierDetail.mDebitMemoDetailId);
                // Quantity goes as Int32 and is read back through GetInt32, so a fractional
                // decimal quantity cannot round-trip.
                Helpers.CreateParameter(myCommand, DbType.Int32, "@quantity", myReturnToSupplierDetail.mQuantity);
                // mRemarks goes through without a null check, while FillDataRecord reads remarks
                // with GetString, so the stored column has to come back non-null for the line to
                // load again.
                Helpers.CreateParameter(myCommand, DbType.String, "@remarks", myReturnToSupplierDetail.mRemarks);
                Helpers.CreateParameter(myCommand, DbType.Boolean, "@post", myReturnToSupplierDetail.mPost);

                // Added after the line's own fields and before execution; GetBusinessBaseId later
                // reads the id back from this same command.
                Helpers.SetSaveParameters(myCommand, myReturnToSupplierDetail);

                myCommand.Connection.Open();
                // Only exactly zero raises the conflict; a -1 from ExecuteNonQuery, which ADO.NET
                // reports when it does not count rows, passes and goes on to read the id.
                int result = myCommand.ExecuteNonQuery();
                // Zero affected rows is reported as a concurrent edit.
                if (result == 0)
                {
                    // Closed by hand because leaving the using block only disposes the command.
                    myCommand.Connection.Close();
                    throw new
                        DBConcurrencyException("Can't update returntosupplierdetail as it has been updated by someone else");
                }

                resultValue = Helpers.GetBusinessBaseId(myCommand);

                myCommand.Connection.Close();
            }

            return resultValue;
        }

        /// <summary>
        /// True when at least one row was deleted, false for an unknown id.
        /// </summary>
        public static bool Delete(int id)
        {
            // Stays 0 if the procedure affects nothing, which Delete turns into false.
            int result = 0;
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spReturnToSupplierDetailDeleteSingleItem";

                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", id);

                myCommand.Connection.Open();
                result = myCommand.ExecuteNonQuery();
                myCommand.Connection.Close();
            }

            return result > 0;
        }

        /// <summary>
        /// Maps one line row; only unit_name may be null, any other null column throws.
        /// </summary>
        private static ReturnToSupplierDetail FillDataRecord(IDataRecord myDataRecord)
        {
            // Fields not set below keep whatever the entity's constructor gives them.
            ReturnToSupplierDetail myReturnToSupplierDetail = new ReturnToSupplierDetail();

            // Columns are found by name through GetOrdinal, so their order in the result set does
            // not matter, but a missing column throws IndexOutOfRangeException.
            myReturnToSupplierDetail.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            myReturnToSupplierDetail.mReturnToSupplierId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("return_to_supplier_id"));
            myReturnToSupplierDetail.mDebitMemoDetailId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("debit_memo_detail_id"));
            myReturnToSupplierDetail.mProductCode = myDataRecord.GetString(myDataRecord.GetOrdinal("product_code"));
            myReturnToSupplierDetail.mProductName = myDataRecord.GetString(myDataRecord.GetOrdinal("product_name"));
            // Stored as an integer and widened, so 5 becomes 5m.
            myReturnToSupplierDetail.mQuantity = (decimal)myDataRecord.GetInt32(myDataRecord.GetOrdinal("quantity"));
            // The price column maps to mUnitPrice and amount is read as its own column, not
            // computed here from quantity and price.
            myReturnToSupplierDetail.mUnitPrice = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("price"));
            // The name indexer yields DBNull.Value for a null column, and only in that case is
            // GetString skipped.
            if (myDataRecord["unit_name"] != DBNull.Value) myReturnToSupplierDetail.mUnitName = myDataRecord.GetString(myDataRecord.GetOrdinal("unit_name"));
            myReturnToSupplierDetail.mAmount = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("amount"));
            // po_no and rr_no come from the linked purchase and receiving records and are not
            // saved by Save.
            myReturnToSupplierDetail.mPurchaseOrderNo = myDataRecord.GetString(myDataRecord.GetOrdinal("po_no"));
            myReturnToSupplierDetail.mReceivingNumber = myDataRecord.GetString(myDataRecord.GetOrdinal("rr_no"));
            myReturnToSupplierDetail.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
            myReturnToSupplierDetail.mPost = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("post"));

            // disable is loaded for the caller, but Save sends no disable parameter of its own.
            myReturnToSupplierDetail.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));

            return myReturnToSupplierDetail;
        }
    }
}
