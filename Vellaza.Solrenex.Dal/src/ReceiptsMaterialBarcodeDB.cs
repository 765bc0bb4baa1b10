/*
 * Reads and writes receipt-material barcode rows through stored procedures and one inline query.
 * Every method is static, and each public method opens and closes its own connection on the
 * command from AppConfiguration.CreateCommand. The read methods pass each row to FillDataRecord,
 * which maps one fixed set of columns onto a ReceiptsMaterialBarcode, so every procedure read that
 * way must return all of those columns. The search list, the barcode report and the count all call
 * the same search procedure with the same date and assignment filters; the count differs only in
 * adding an @record_count output parameter. Save validates the entity first and turns zero
 * affected rows into a concurrency exception.
 */
using System;
using System.Text;
using Vellaza.Solrenex.Validation;
using Vellaza.Solrenex.BusinessEntities;
using System.Data;
using System.Data.Common;
using System.Data.SqlTypes;
using System.Data.SqlClient;

namespace Vellaza.Solrenex.Dal
{
    /// <summary>
    /// Has no fields, so calls share no state inside this class; each method builds and disposes
    /// its own command.
    /// </summary>
    public class ReceiptsMaterialBarcodeDB
    {
        //=================
        //PUBLIC METHODS
        //=================
        #region "Public methods"

        public static ReceiptsMaterialBarcode GetItem(int receiptsmaterialbarcodeId)
        {
            // Stays null when the procedure returns no row, so callers get null for an id with no
            // record.
            ReceiptsMaterialBarcode myReceiptsMaterialBarcode = null;
            using (DbCommand DbCommand = AppConfiguration.CreateCommand())
            {
                DbCommand.CommandType = CommandType.StoredProcedure;
                DbCommand.CommandText = "syBa_spReceiptsMaterialBarcodeSelectSingleItem";

                Helpers.CreateParameter(DbCommand, DbType.Int32, "@id", receiptsmaterialbarcodeId);

                DbCommand.Connection.Open();
                using (DbDataReader dataReader = DbCommand.ExecuteReader())
                {
                    // Only the first row is read; any further rows from the procedure are ignored.
                    if (dataReader.Read())
                    {
                        myReceiptsMaterialBarcode = FillDataRecord(dataReader);
                    }

                    // The reader is closed before the connection so that the connection is no
                    // longer busy with an open reader when it is closed.
                    dataReader.Close();
                }
                DbCommand.Connection.Close();
            }
            return myReceiptsMaterialBarcode;
        }

        /// <summary>
        /// Same flow as GetItem but calls the item-detail procedure. Its row still goes through
        /// FillDataRecord, so that procedure must return the same column set as the single-item
        /// select, and the result is null when no row comes back.
        /// </summary>
        public static ReceiptsMaterialBarcode GetItemDetail(int receiptsmaterialbarcodeId)
        {
            ReceiptsMaterialBarcode myReceiptsMaterialBarcode = null;
            using (DbCommand DbCommand = AppConfiguration.CreateCommand())
            {
                DbCommand.CommandType = CommandType.StoredProcedure;
                DbCommand.CommandText = "syBa_spReceiptsMaterialBarcodeItemSelectSingleItem";

                Helpers.CreateParameter(DbCommand, DbType.Int32, "@id", receiptsmaterialbarcodeId);

                DbCommand.Connection.Open();
                using (DbDataReader dataReader = DbCommand.ExecuteReader())
                {
                    if (dataReader.Read())
                    {
                        myReceiptsMaterialBarcode = FillDataRecord(dataReader);
                    }

                    dataReader.Close();
                }
                DbCommand.Connection.Close();
            }
            return myReceiptsMaterialBarcode;
        }

        /// <summary>
        /// Returns an empty collection, never null, when the search finds nothing, because the
        /// collection is created before the query and only replaced when rows exist.
        /// </summary>
        public static ReceiptsMaterialBarcodeCollection GetList(ReceiptsMaterialBarcodeCriteria receiptsmaterialbarcodeCriteria)
        {
            ReceiptsMaterialBarcodeCollection myReceiptsMaterialBarcodeCollection = new ReceiptsMaterialBarcodeCollection();

            using (DbCommand DbCommand = AppConfiguration.CreateCommand())
            {
                DbCommand.CommandType = CommandType.StoredProcedure;
                DbCommand.CommandText = "syBa_spReceiptsMaterialBarcodeSearchList";

                // Example: an unset start date of DateTime.MinValue (year 1) goes out as
                // 1753-01-01, the lowest value SqlDateTime accepts; any other date is passed
                // unchanged.
                Helpers.CreateParameter(DbCommand, DbType.DateTime, "@start_date", receiptsmaterialbarcodeCriteria.mStartDate == DateTime.MinValue ? SqlDateTime.MinValue.Value : receiptsmaterialbarcodeCriteria.mStartDate);
                // The end date follows the same rule, so leaving both dates unset sends 1753-01-01
                // for each.
                Helpers.CreateParameter(DbCommand, DbType.DateTime, "@end_date", receiptsmaterialbarcodeCriteria.mEndDate == DateTime.MinValue ? SqlDateTime.MinValue.Value : receiptsmaterialbarcodeCriteria.mEndDate);

                // The criteria's barcoded flag is what the procedure receives as @is_assigned.
                Helpers.CreateParameter(DbCommand, DbType.Boolean, "@is_assigned", receiptsmaterialbarcodeCriteria.mIsBarcoded);

                DbCommand.Connection.Open();

                using (DbDataReader dataReader = DbCommand.ExecuteReader())
                {
                    if (dataReader.HasRows)
                    {
                        // A fresh collection replaces the one made above only when rows exist. The
                        // reader is closed explicitly only in this branch; otherwise it closes
                        // when the using block ends.
                        myReceiptsMaterialBarcodeCollection = new ReceiptsMaterialBarcodeCollection();

                        while (dataReader.Read())
                        {
                            myReceiptsMaterialBarcodeCollection.Add(FillDataRecord(dataReader));
                        }

                        dataReader.Close();
                    }
                }

                DbCommand.Connection.Close();
            }

            return myReceiptsMaterialBarcodeCollection;
        }

        /// <summary>
        /// Calls the same search procedure as GetList and, like it, sends an unset DateTime.MinValue
        /// date as SqlDateTime.MinValue, since it is outside the SQL Server datetime range.
        /// </summary>
        public static ReceiptsMaterialBarcodeCollection GetListDetailBarcodeReport(ReceiptsMaterialBarcodeCriteria receiptsmaterialbarcodeCriteria)
        {
            // Every step from here matches GetList, so for the same criteria and the same data the
            // two methods return the same rows.
            ReceiptsMaterialBarcodeCollection myReceiptsMaterialBarcodeCollection = new ReceiptsMaterialBarcodeCollection();

            using (DbCommand DbCommand = AppConfiguration.CreateCommand())
            {
                DbCommand.CommandType = CommandType.StoredProcedure;
                DbCommand.CommandText = "syBa_spReceiptsMaterialBarcodeSearchList";

                Helpers.CreateParameter(DbCommand, DbType.DateTime, "@start_date", receiptsmaterialbarcodeCriteria.mStartDate == DateTime.MinValue ? SqlDateTime.MinValue.Value : receiptsmaterialbarcodeCriteria.mStartDate);
                Helpers.CreateParameter(DbCommand, DbType.DateTime, "@end_date", receiptsmaterialbarcodeCriteria.mEndDate == DateTime.MinValue ? SqlDateTime.MinValue.Value : receiptsmaterialbarcodeCriteria.mEndDate);

                Helpers.CreateParameter(DbCommand, DbType.Boolean, "@is_assigned", receiptsmaterialbarcodeCriteria.mIsBarcoded);

                DbCommand.Connection.Open();

                using (DbDataReader dataReader = DbCommand.ExecuteReader())
                {
                    if (dataReader.HasRows)
                    {
                        myReceiptsMaterialBarcodeCollection = new ReceiptsMaterialBarcodeCollection();

                        while (dataReader.Read())
                        {
                            myReceiptsMaterialBarcodeCollection.Add(FillDataRecord(dataReader));
                        }

                        dataReader.Close();
                    }
                }

                DbCommand.Connection.Close();
            }

            return myReceiptsMaterialBarcodeCollection;
        }
        public static int SelectCountForGetList(ReceiptsMaterialBarcodeCriteria receiptsmaterialbarcodeCriteria)
        {
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "syBa_spReceiptsMaterialBarcodeSearchList";

                DbParameter dbParameter = cmd.CreateParameter();
                dbParameter.DbType = DbType.Int32;
                // As an InputOutput parameter it starts at 0 and carries a value both ways; the
                // method returns whatever the procedure leaves in it.
                dbParameter.Direction = ParameterDirection.InputOutput;
                dbParameter.ParameterName = "@record_count";
                dbParameter.Value = 0;

                cmd.Parameters.Add(dbParameter);
                Helpers.CreateParameter(cmd, DbType.DateTime, "@start_date", receiptsmaterialbarcodeCriteria.mStartDate == DateTime.MinValue ? SqlDateTime.MinValue.Value : receiptsmaterialbarcodeCriteria.mStartDate);
                Helpers.CreateParameter(cmd, DbType.DateTime, "@end_date", receiptsmaterialbarcodeCriteria.mEndDate == DateTime.MinValue ? SqlDateTime.MinValue.Value : receiptsmaterialbarcodeCriteria.mEndDate);
                Helpers.CreateParameter(cmd, DbType.Boolean, "@is_assigned", receiptsmaterialbarcodeCriteria.mIsBarcoded);

                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();

                // Output values are filled in when execution completes, so they can still be read
                // here after the connection is closed. The cast needs the value to be a boxed int.
                return (int)cmd.Parameters["@record_count"].Value;
            }
        }

        /// <summary>
        /// The quantity of the product still left on the receiving; 0 when the procedure gives
        /// none.
        /// </summary>
        public static int GetRemainingQuantity(int productId, int receivingId)
        {
            // Both ids go to the remaining-quantity procedure as Int32 parameters, and only the
            // scalar result is read.
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "syBa_GetRemainingQuantity";
                Helpers.CreateParameter(cmd, DbType.Int32, "@product_id", productId);
                Helpers.CreateParameter(cmd, DbType.Int32, "@receiving_id", receivingId);

                cmd.Connection.Open();
                object quantity = cmd.ExecuteScalar();
                cmd.Connection.Close();

                // ExecuteScalar gives null when the procedure returns no row and DBNull when the
                // first column is NULL; both become 0. Any other value goes through
                // Convert.ToInt32, which rounds half to even, so a decimal 2.5 becomes 2 and 3.5
                // becomes 4.
                return quantity == null || quantity == DBNull.Value ? 0 : Convert.ToInt32(quantity);
            }
        }

        /// <summary>
        /// Returns the total quantity already issued for the product code,
        /// counting only issuance detail rows whose disable flag is 0.
        /// </summary>
        public static int GetIssuedQuantity(string code)
        {
            int quantity = 0;
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                // Unlike the other methods, this one sends inline SQL text, with the product code
                // bound as the @code parameter.
                cmd.CommandType = CommandType.Text;
                // Only the inner joins to product and issuance can remove issuance rows. The outer
                // joins to unit, currency, barcode, receiving detail and receiving keep rows that
                // have no match.
                cmd.CommandText = @"SELECT
	                                        --p.code AS product_code,
	                                        --p.name AS product_name,
	                                        --ISNULL(u.name, '') AS unit_name,
	                                        SUM(id.quantity) AS total_of_used
                                            FROM syBa_IssuanceDetail id
	                                        JOIN syBa_Product p ON p.id = id.product_id
	                                        JOIN syBa_Issuance i ON i.id = id.issuance_id
	                                        LEFT JOIN syBa_Unit u ON u.id = p.unit_id
	                                        LEFT JOIN syBa_Currency c ON c.id = p.currency_id
	                                        LEFT JOIN syBa_ReceiptsMaterialBarcode rmb ON rmb.id = id.search_barcode_id
	                                        LEFT JOIN syBa_ReceivingDetail rd ON rd.id = rmb.receiving_detail_id
	                                        LEFT JOIN syBa_Receiving r ON r.number = id.receiving_number
                                            WHERE id.disable = 0 AND p.code = @code
                                            GROUP BY p.code, p.name, u.name";

                Helpers.CreateParameter(cmd, DbType.String, "@code", code);

                cmd.Connection.Open();

                // When no issuance row matches, the grouped query returns no row. ExecuteScalar
                // then gives null, which Convert.ToInt32 turns into 0.
                quantity = Convert.ToInt32(cmd.ExecuteScalar());

                cmd.Connection.Close();
            }

            return quantity;
        }
        /// <summary>
        /// Validate runs before any database work, so an invalid entity raises
        /// InvalidSaveOperationException without opening a connection. Otherwise the
        /// insert-or-update procedure gets the entity's fields, and the method returns the id read
        /// back from the executed command.
        /// </summary>
        public static int Save(ReceiptsMaterialBarcode myReceiptsMaterialBarcode)
        {
            if (!myReceiptsMaterialBarcode.Validate())
            {
                throw new InvalidSaveOperationException("Can't save a receiptsmaterialbarcode in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }

            int _id = 0;
            using (DbCommand DbCommand = AppConfiguration.CreateCommand())
            {
                DbCommand.CommandType = CommandType.StoredProcedure;
                DbCommand.CommandText = "syBa_spReceiptsMaterialBarcodeInsertUpdateSingleItem";

                Helpers.CreateParameter(DbCommand, DbType.Int32, "@receiving_detail_id", myReceiptsMaterialBarcode.mReceivingDetailId);
                // A null number is passed as the string form of DBNull.Value rather than as DBNull
                // itself. The generator and remarks below are handled the same way, unlike the
                // dates, which pass DBNull.Value directly.
                Helpers.CreateParameter(DbCommand, DbType.String, "@number", myReceiptsMaterialBarcode.mNumber == null ? DBNull.Value.ToString() : myReceiptsMaterialBarcode.mNumber);
                Helpers.CreateParameter(DbCommand, DbType.String, "@generated_by", myReceiptsMaterialBarcode.mGeneratedBy == null ? DBNull.Value.ToString() : myReceiptsMaterialBarcode.mGeneratedBy);

                // A generated date left at DateTime.MinValue counts as unset and is sent as
                // database NULL. The expiry and manufacture dates are nullable and use HasValue
                // instead.
                if (myReceiptsMaterialBarcode.mGeneratedDate != DateTime.MinValue)
                    Helpers.CreateParameter(DbCommand, DbType.DateTime, "@generated_date", myReceiptsMaterialBarcode.mGeneratedDate);
                else
                    Helpers.CreateParameter(DbCommand, DbType.DateTime, "@generated_date", DBNull.Value);

                Helpers.CreateParameter(DbCommand, DbType.String, "@generated_remarks", myReceiptsMaterialBarcode.mGeneratedRemarks == null ? DBNull.Value.ToString() : myReceiptsMaterialBarcode.mGeneratedRemarks);

                if (myReceiptsMaterialBarcode.mExpiryDate.HasValue)
                    Helpers.CreateParameter(DbCommand, DbType.DateTime, "@expiry_date", myReceiptsMaterialBarcode.mExpiryDate);
                else
                    Helpers.CreateParameter(DbCommand, DbType.DateTime, "@expiry_date", DBNull.Value);

                if (myReceiptsMaterialBarcode.mDateManufactured.HasValue)
                    Helpers.CreateParameter(DbCommand, DbType.DateTime, "@date_manufactured", myReceiptsMaterialBarcode.mDateManufactured);
                else
                    Helpers.CreateParameter(DbCommand, DbType.DateTime, "@date_manufactured", DBNull.Value);

                Helpers.CreateParameter(DbCommand, DbType.Int32, "@pack_no", myReceiptsMaterialBarcode.mPackNo);
                Helpers.CreateParameter(DbCommand, DbType.Int32, "@quantity", myReceiptsMaterialBarcode.mQuantity);
                Helpers.CreateParameter(DbCommand, DbType.Int32, "@packaging", myReceiptsMaterialBarcode.mPackaging);
                Helpers.CreateParameter(DbCommand, DbType.String, "@generate_code", myReceiptsMaterialBarcode.mGenerateCode);
                Helpers.CreateParameter(DbCommand, DbType.String, "@serial_no", myReceiptsMaterialBarcode.mSerialNo);

                // Runs on the same command after the entity's own parameters have been added and
                // before the connection opens.
                Helpers.SetSaveParameters(DbCommand, myReceiptsMaterialBarcode);

                DbCommand.Connection.Open();

                // A result of -1, which ExecuteNonQuery returns when the procedure turns row
                // counts off, is not 0, so it passes the check below and the id is still read.
                int rows = DbCommand.ExecuteNonQuery();

                // Zero affected rows is treated as a concurrent change; the connection is closed
                // before the exception is thrown.
                if (rows == 0)
                {
                    DbCommand.Connection.Close();
                    throw new DBConcurrencyException("Can't update receiptsmaterialbarcode as it has been updated by someone else");
                }

                // Reached only after a non-zero row count, while the connection is still open.
                _id = Helpers.GetBusinessBaseId(DbCommand);

                DbCommand.Connection.Close();
            }

            return _id;
        }

        /// <summary>
        /// Returns true when the delete procedure reports at least one affected row. A count of 0,
        /// or -1 when row counts are turned off, gives false.
        /// </summary>
        public static bool Delete(int id)
        {
            int result = 0;

            using (DbCommand DbCommand = AppConfiguration.CreateCommand())
            {
                DbCommand.CommandType = CommandType.StoredProcedure;
                DbCommand.CommandText = "syBa_spReceiptsMaterialBarcodeDeleteSingleItem";

                Helpers.CreateParameter(DbCommand, DbType.Int32, "@id", id);

                DbCommand.Connection.Open();

                result = DbCommand.ExecuteNonQuery();

                DbCommand.Connection.Close();
            }
            return result > 0;
        }

        #endregion "Public Methods"

        //=================
        //PRIVATE METHODS
        //=================

        #region "Private methods"

        private static ReceiptsMaterialBarcode FillDataRecord(IDataRecord myDataRecord)
        {
            // Maps the reader's current row. GetOrdinal throws if a column is missing, and only
            // number, expiry_date, date_manufactured and ied_no are checked for NULL; a NULL in
            // any other column makes its typed getter throw.
            ReceiptsMaterialBarcode myReceiptsMaterialBarcode = new ReceiptsMaterialBarcode();

            myReceiptsMaterialBarcode.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            if (myDataRecord["number"] != DBNull.Value)
                myReceiptsMaterialBarcode.mNumber = myDataRecord.GetString(myDataRecord.GetOrdinal("number"));
            if (myDataRecord["expiry_date"] != DBNull.Value)
                myReceiptsMaterialBarcode.mExpiryDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("expiry_date"));
            if (myDataRecord["date_manufactured"] != DBNull.Value)
                myReceiptsMaterialBarcode.mDateManufactured = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date_manufactured"));
            myReceiptsMaterialBarcode.mPackNo = myDataRecord.GetInt32(myDataRecord.GetOrdinal("pack_no"));
            myReceiptsMaterialBarcode.mReservedQty = myDataRecord.GetInt32(myDataRecord.GetOrdinal("reserved_qty"));
            myReceiptsMaterialBarcode.mPackaging = myDataRecord.GetInt32(myDataRecord.GetOrdinal("packaging"));
            // The generated_code column fills both mGenerate here and mGenerateCode further down.
            myReceiptsMaterialBarcode.mGenerate = myDataRecord.GetString(myDataRecord.GetOrdinal("generated_code"));
            myReceiptsMaterialBarcode.mProductId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("product_id"));
            myReceiptsMaterialBarcode.mReceivingDetailId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("receiving_detail_id"));
            myReceiptsMaterialBarcode.mRrNumber = myDataRecord.GetString(myDataRecord.GetOrdinal("rr_no"));
            myReceiptsMaterialBarcode.mPoNumber = myDataRecord.GetString(myDataRecord.GetOrdinal("po_no"));
            myReceiptsMaterialBarcode.mSupplier = myDataRecord.GetString(myDataRecord.GetOrdinal("supplier"));
            myReceiptsMaterialBarcode.mCode = myDataRecord.GetString(myDataRecord.GetOrdinal("item_code"));
            myReceiptsMaterialBarcode.mName = myDataRecord.GetString(myDataRecord.GetOrdinal("item_name"));
            // The entity's quantity comes from inventory_qty, and Save sends this same field back
            // as @quantity.
            myReceiptsMaterialBarcode.mQuantity = myDataRecord.GetInt32(myDataRecord.GetOrdinal("inventory_qty"));
            myReceiptsMaterialBarcode.mUnit = myDataRecord.GetString(myDataRecord.GetOrdinal("unit_name"));
            if (myDataRecord["ied_no"] != DBNull.Value)
                myReceiptsMaterialBarcode.mIedNumber = myDataRecord.GetString(myDataRecord.GetOrdinal("ied_no"));
            myReceiptsMaterialBarcode.mGenerateCode = myDataRecord.GetString(myDataRecord.GetOrdinal("generated_code"));
            myReceiptsMaterialBarcode.mSerialNo = myDataRecord.GetString(myDataRecord.GetOrdinal("serial_no"));
            myReceiptsMaterialBarcode.mPoBatchNo = myDataRecord.GetString(myDataRecord.GetOrdinal("po_batch_no"));

            return myReceiptsMaterialBarcode;
        }

        #endregion "Private methods"
    }
}
