/*
 * Reads and writes receiving detail lines through stored procedures and one table-valued function,
 * and maps each result row into a ReceivingDetail. Each public method gets a command from
 * AppConfiguration.CreateCommand, sets a procedure name or query text and its parameters, opens
 * the command's connection, runs it, and closes the connection on the normal path before
 * returning. The three private Fill methods each match the column set of particular queries:
 * FillDataRecord serves GetItem and GetList, FillReceivingDetailDataRecord serves the browse
 * queries, and FillNonInventoryDataRecord serves GetNonInventoryList. Save and Delete report their
 * outcome through return values or exceptions rather than result sets.
 */
using System;
using System.Text;
using System.Data;
using System.Data.Common;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Validation;

namespace Vellaza.Solrenex.Dal {
    /// <summary>
    /// Static data access with no instance state; each call creates and disposes its own command,
    /// so calls do not depend on one another's order.
    /// </summary>
    public class ReceivingDetailDB {
        /// <summary>
        /// Returns the row with the given id, mapped by FillDataRecord, or null when the procedure
        /// returns no row. Only the first row is read, so any further rows are ignored.
        /// </summary>
        public static ReceivingDetail GetItem(int receivingDetailId) {
            ReceivingDetail receivingItem = null;
            using (DbCommand myCommand = AppConfiguration.CreateCommand()) {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spReceivingDetailSelectSingleItem";
                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", receivingDetailId);

                myCommand.Connection.Open();
                using ( DbDataReader reader=myCommand.ExecuteReader()) {
                    if (reader.Read()) {
                        receivingItem = FillDataRecord(reader);
                    }
                    reader.Close();
                }

                myCommand.Connection.Close();
            }
            return receivingItem;
        }

        /// <summary>
        /// Passes the receiving id and purchase order detail id from the criteria to the search
        /// procedure and maps each returned row through FillDataRecord.
        /// </summary>
        public static ReceivingDetailCollection GetList(ReceivingDetailCriteria receivingCriteria) {
            ReceivingDetailCollection myReceivingDetailCollection = new ReceivingDetailCollection();
            using (DbCommand myCommand = AppConfiguration.CreateCommand()) {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spReceivingDetailSearchList";
                Helpers.CreateParameter(myCommand, DbType.Int32, "@receiving_id", receivingCriteria.mReceivingId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@purchase_order_detail_id", receivingCriteria.mPurchaseOrderDetailId);
                                
                myCommand.Connection.Open();
                using (DbDataReader reader = myCommand.ExecuteReader()) {
                    // When the result is empty the collection created at the start is returned as
                    // it is, so callers get an empty collection and never null.
                    if (reader.HasRows) {
                        myReceivingDetailCollection = new ReceivingDetailCollection();
                        while (reader.Read()) {
                            myReceivingDetailCollection.Add(FillDataRecord(reader));
                        }
                        reader.Close();
                    }
                }
                myCommand.Connection.Close();
            }
            return myReceivingDetailCollection;
        }

        /// <summary>
        /// Selects from a table-valued function using plain command text rather than a stored
        /// procedure, and takes no filter. Rows are mapped with FillNonInventoryDataRecord, which
        /// reads only the id, receiving id and number, quantity, product name and unit name.
        /// </summary>
        public static ReceivingDetailCollection GetNonInventoryList() {
            ReceivingDetailCollection myReceivingDetailCollection = new ReceivingDetailCollection();
            using (DbCommand myCommand = AppConfiguration.CreateCommand()) {
                myCommand.CommandType = CommandType.Text;
                myCommand.CommandText = "SELECT * FROM syBa_fnGetNonInventoryList()";

                myCommand.Connection.Open();
                using (DbDataReader reader = myCommand.ExecuteReader()) {
                    if ( reader.HasRows) {
                        myReceivingDetailCollection = new ReceivingDetailCollection();
                        while (reader.Read()) {
                            myReceivingDetailCollection.Add(FillNonInventoryDataRecord(reader));
                        }
                        reader.Close();
                    }
                }
                myCommand.Connection.Close();
            }
            return myReceivingDetailCollection;
        }

        /// <summary>
        /// Has the same shape as GetItem but calls the browse procedure, whose row carries the
        /// header columns (posting date, order and receiving numbers, supplier, invoice) that
        /// FillReceivingDetailDataRecord expects. Returns null when no row is found.
        /// </summary>
        public static ReceivingDetail GetItemReceivingDetail(int receivingdetailId) {
            ReceivingDetail receivingItem = null;
            using (DbCommand myCommand = AppConfiguration.CreateCommand()) {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spReceivingDetailBrowseSelectSingleItem";
                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", receivingdetailId);

                myCommand.Connection.Open();
                using (DbDataReader reader = myCommand.ExecuteReader()) {
                    if (reader.Read()) {
                        receivingItem = FillReceivingDetailDataRecord(reader);
                    }
                    reader.Close();
                }

                myCommand.Connection.Close();
            }
            return receivingItem;
        }

        public static ReceivingDetailCollection GetReceivingDetailData(ReceivingDetailCriteria criteria) {
            ReceivingDetailCollection myReceivingDetailCollection = new ReceivingDetailCollection();
            using (DbCommand myCommand = AppConfiguration.CreateCommand()) {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spReceivingDetailBrowseSearchList";
                if (criteria.mStartDate != DateTime.MinValue)
                    Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_date", criteria.mStartDate);
                if (criteria.mEndDate != DateTime.MinValue)
                    Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_date", criteria.mEndDate);
                // @for_lc and @transaction_type are added on every call, whatever their values.
                Helpers.CreateParameter(myCommand, DbType.Boolean, "@for_lc", criteria.mForLc);
                Helpers.CreateParameter(myCommand, DbType.String, "@transaction_type", criteria.mTransactionType);
                myCommand.Connection.Open();
                using (DbDataReader reader = myCommand.ExecuteReader()) {
                    if (reader.HasRows) {
                        myReceivingDetailCollection = new ReceivingDetailCollection();
                        while (reader.Read()) {
                            myReceivingDetailCollection.Add(FillReceivingDetailDataRecord(reader));
                        }
                        reader.Close();
                    }
                }
                myCommand.Connection.Close();
            }
            return myReceivingDetailCollection;
        }

        public static int SelectCountForGetList(ReceivingDetailCriteria receivingCriteria) {
            using (DbCommand myCommand = AppConfiguration.CreateCommand()) {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spReceivingDetailSearchList";
                // The count parameter is built by hand rather than through Helpers.CreateParameter
                // because it needs InputOutput direction. It starts at 0 so that the procedure
                // receives a value on input.
                DbParameter myParameter = myCommand.CreateParameter();
                myParameter.DbType = DbType.Int32;
                myParameter.Direction = ParameterDirection.InputOutput;
                myParameter.ParameterName = "@record_count";
                myParameter.Value = 0;
                myCommand.Parameters.Add(myParameter);
                // The same ids as GetList on the same procedure are supplied.
                Helpers.CreateParameter(myCommand, DbType.Int32, "@receiving_id", receivingCriteria.mReceivingId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@purchase_order_detail_id", receivingCriteria.mPurchaseOrderDetailId);
                
                myCommand.Connection.Open();
                myCommand.ExecuteNonQuery();
                myCommand.Connection.Close();
                // The output value can still be read after the connection is closed because it is
                // held on the parameter object, not on the connection.
                return (int)myCommand.Parameters["@record_count"].Value;
            }
        }
        /// <summary>
        /// Inserts or updates a single line through one procedure and returns the id that
        /// Helpers.GetBusinessBaseId reads back from the command. Validate must succeed first;
        /// otherwise InvalidSaveOperationException is thrown before any database work is done.
        /// </summary>
        public static int Save(ReceivingDetail myReceivingDetail) {
            if (!myReceivingDetail.Validate()) {
                throw new InvalidSaveOperationException("Can't save a receiving in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }
            int myReturnValue = 0;
            using (DbCommand myCommand = AppConfiguration.CreateCommand()) {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spReceivingDetailInsertUpdateSingleItem";
                Helpers.CreateParameter(myCommand, DbType.Int32, "@receiving_id", myReceivingDetail.mReceivingId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@purchase_order_detail_id", myReceivingDetail.mPurchaseOrderDetailId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@product_id", myReceivingDetail.mProductId);
                Helpers.CreateParameter(myCommand, DbType.Decimal, "@quantity", myReceivingDetail.mQuantity);
                Helpers.CreateParameter(myCommand, DbType.Decimal, "@price", myReceivingDetail.mPrice);
                Helpers.CreateParameter(myCommand, DbType.String, "@unit_name", myReceivingDetail.mUnitName);
                // A null product name and null remarks are sent as empty strings, while the unit
                // name is passed as it stands.
                Helpers.CreateParameter(myCommand, DbType.String, "@product_name", myReceivingDetail.mProductName == null ? "" : myReceivingDetail.mProductName);
                // An unset expiry date (DateTime.MinValue) is stored as NULL. FillDataRecord
                // leaves mExpireDate untouched when that column is NULL.
                if (myReceivingDetail.mExpireDate != DateTime.MinValue)
                    Helpers.CreateParameter(myCommand, DbType.DateTime, "@expire_date", myReceivingDetail.mExpireDate);
                else
                    Helpers.CreateParameter(myCommand, DbType.DateTime, "@expire_date", System.DBNull.Value);
                // mDescription is written to @remarks, and FillDataRecord reads the remarks column
                // back into mDescription.
                Helpers.CreateParameter(myCommand, DbType.String, "@remarks", myReceivingDetail.mDescription == null ? "" : myReceivingDetail.mDescription);

                // Helpers.SetSaveParameters adds further parameters, taken from the business
                // object itself, on top of the line-specific ones above.
                Helpers.SetSaveParameters(myCommand, myReceivingDetail);

                myCommand.Connection.Open();
                int numRowsAffected = myCommand.ExecuteNonQuery();
                // Zero affected rows is treated as a change made by another user. The connection
                // is closed first, then DBConcurrencyException is thrown, so no id is returned.
                if (numRowsAffected == 0) {
                    myCommand.Connection.Close();
                    throw new System.Data.DBConcurrencyException("Can't update receiving as it has been updated by someone else");
                }
                // The id is read from the command only after at least one row was affected.
                myReturnValue = Helpers.GetBusinessBaseId(myCommand);
                myCommand.Connection.Close();
            }
            return myReturnValue;
        }

        /// <summary>
        /// Returns true when the procedure reports at least one affected row. Returns false when
        /// nothing matched the id, for example an id that has already been deleted.
        /// </summary>
        public static bool Delete(int id) {
            int numRowsAffected = 0;
            using ( DbCommand myCommand =AppConfiguration.CreateCommand()) {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spReceivingDetailDeleteSingleItem";
                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", id);

                myCommand.Connection.Open();
                numRowsAffected = myCommand.ExecuteNonQuery();
                myCommand.Connection.Close();
            }
            return numRowsAffected > 0;
        }

        /// <summary>
        /// Maps the full set of line columns returned by the single-item and search procedures.
        /// Columns guarded by a DBNull check (product name, product code, unit name, inventory
        /// quantity, expiry date) are optional and leave their fields untouched when NULL. The
        /// unguarded columns are read directly, so a NULL in any of them makes the typed getter
        /// throw.
        /// </summary>
        private static ReceivingDetail FillDataRecord(IDataRecord myDataRecord) {
            ReceivingDetail myReceivingDetail = new ReceivingDetail();
            myReceivingDetail.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            myReceivingDetail.mReceivingId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("receiving_id"));
            myReceivingDetail.mPurchaseOrderDetailId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("purchase_order_detail_id"));
            myReceivingDetail.mProductId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("product_id"));
            myReceivingDetail.mQuantity = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("quantity"));
            if (!(myDataRecord["product_name"] == DBNull.Value)) 
                myReceivingDetail.mProductName = myDataRecord.GetString(myDataRecord.GetOrdinal("product_name"));
            if (!(myDataRecord["product_code"] == DBNull.Value))
                myReceivingDetail.mProductCode = myDataRecord.GetString(myDataRecord.GetOrdinal("product_code"));
            if (!(myDataRecord["unit_name"] == DBNull.Value))
                myReceivingDetail.mUnitName = myDataRecord.GetString(myDataRecord.GetOrdinal("unit_name"));
            myReceivingDetail.mPrice = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("price"));
            myReceivingDetail.mAmount = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("amount"));
            if (!(myDataRecord["inventory_qty"] == DBNull.Value))
                myReceivingDetail.mInventoryQty = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("inventory_qty"));
            myReceivingDetail.mInventoryUnit = myDataRecord.GetString(myDataRecord.GetOrdinal("inventory_unit"));
            if (!(myDataRecord["expire_date"] == System.DBNull.Value)) 
                myReceivingDetail.mExpireDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("expire_date"));
            myReceivingDetail.mOrderedQty = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("ordered_quantity"));
            myReceivingDetail.mOngoingQty = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("ongoing_quantity"));
            // The remarks column is not guarded, unlike the other text columns above, so a NULL
            // here throws rather than leaving mDescription empty.
            myReceivingDetail.mDescription = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
            
            return myReceivingDetail;
        }

        /// <summary>
        /// Maps the browse column set, which uses different names from FillDataRecord: r_id for the
        /// receiving id, and item_code and item_name for the product. It also reads header fields
        /// such as date_posted, po_number, rr_number, supplier_name, tin_no and invoice_no. None of
        /// these reads is guarded against DBNull, so a NULL in any column makes the typed getter
        /// throw.
        /// </summary>
        private static ReceivingDetail FillReceivingDetailDataRecord(IDataRecord myDataRecord) {
            ReceivingDetail myReceivingDetail = new ReceivingDetail();
            myReceivingDetail.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            myReceivingDetail.mReceivingId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("r_id"));
            myReceivingDetail.mDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date_posted"));
            myReceivingDetail.mPurchaseOrderNo = myDataRecord.GetString(myDataRecord.GetOrdinal("po_number"));
            myReceivingDetail.mReceivingNo = myDataRecord.GetString(myDataRecord.GetOrdinal("rr_number"));
            myReceivingDetail.mSupplierName = myDataRecord.GetString(myDataRecord.GetOrdinal("supplier_name"));
            myReceivingDetail.mTinNo = myDataRecord.GetString(myDataRecord.GetOrdinal("tin_no"));
            myReceivingDetail.mInvoiceNo = myDataRecord.GetString(myDataRecord.GetOrdinal("invoice_no"));
            myReceivingDetail.mProductId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("product_id"));
            myReceivingDetail.mProductCode = myDataRecord.GetString(myDataRecord.GetOrdinal("item_code"));
            myReceivingDetail.mProductName = myDataRecord.GetString(myDataRecord.GetOrdinal("item_name"));
            myReceivingDetail.mQuantity = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("quantity"));
            myReceivingDetail.mUnitName = myDataRecord.GetString(myDataRecord.GetOrdinal("unit_name"));

            return myReceivingDetail;
        }

        /// <summary>
        /// Maps the narrower column set of the non-inventory function. The receiving number comes
        /// from a column named number, and only unit_name is checked for NULL before it is read.
        /// </summary>
        private static ReceivingDetail FillNonInventoryDataRecord(IDataRecord myDataRecord) {
            ReceivingDetail myReceivingDetail = new ReceivingDetail();
            myReceivingDetail.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            myReceivingDetail.mReceivingId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("receiving_id"));
            myReceivingDetail.mReceivingNo = myDataRecord.GetString(myDataRecord.GetOrdinal("number"));
            myReceivingDetail.mQuantity = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("quantity"));
            myReceivingDetail.mProductName = myDataRecord.GetString(myDataRecord.GetOrdinal("product_name"));
            if (!(myDataRecord["unit_name"] == DBNull.Value))
                myReceivingDetail.mUnitName = myDataRecord.GetString(myDataRecord.GetOrdinal("unit_name"));
            return myReceivingDetail;
        }
    }
}
