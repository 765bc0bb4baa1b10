/*
 * Static data-access methods for the CashReceiptVoucherCancelled table, each running one stored
 * procedure on a command and connection taken from AppConfiguration.CreateCommand, with both
 * disposed by nested using blocks. Reads pass each reader row through FillDataRecord, which maps
 * columns by name into a new entity. SelectCountForGetList runs the same search procedure as
 * GetList but returns only a count. Save validates the entity and writes its fields back through
 * the shared Helpers parameters, while SaveByIdEncodedBy and Delete send only keys and report
 * success from the affected-row count. No state is kept between calls.
 */
using System;
using System.Data;
using System.Data.Common;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.Dal {
    /// <summary>
    /// Class to manage CashReceiptVoucherCancelled table CRUD operation
    /// </summary>
    public class CashReceiptVoucherCancelledDB {
        #region Public Methods
        #region SaveByIdEncodedBy
        /// <summary>
        /// Sends only the id and encoded_by to the insert-update procedure, skipping Validate and
        /// concurrency checks. The result is true only when ExecuteNonQuery reports at least one
        /// affected row, so 0, or the -1 ADO.NET returns when no count is reported, both give
        /// false.
        /// </summary>
        public static bool SaveByIdEncodedBy(int id,
                                             string encoded_by) {
            int result = 0;
            
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            using (cmd.Connection) {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "qaQt_spCashReceiptVoucherCancelledInsertUpdateByIdEncodedBy";
                
                Helpers.CreateParameter(cmd, DbType.Int32, "@id", id);
                Helpers.CreateParameter(cmd, DbType.String, "@encoded_by", encoded_by);
                
                cmd.Connection.Open();
                result = cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }
            
            return result > 0;
        }
        #endregion
        
        #region GetItem
        /// <summary>
        /// Get a single cashreceiptvouchercancelled
        /// </summary>
        public static CashReceiptVoucherCancelled GetItem(int cashreceiptvouchercancelledId) {
            // Stays null when the procedure returns no row, so callers must check for null before
            // use.
            CashReceiptVoucherCancelled myCashReceiptVoucherCancelled = null;
            
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            using (cmd.Connection) {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "qaQt_spCashReceiptVoucherCancelledSelectSingleItem";
                
                Helpers.CreateParameter(cmd, DbType.Int32, "@id", cashreceiptvouchercancelledId);

                cmd.Connection.Open();
                using (DbDataReader dr = cmd.ExecuteReader()) {
                    // Only the first row is read; any further rows returned by the procedure are
                    // ignored.
                    if (dr.Read()) {
                        myCashReceiptVoucherCancelled = FillDataRecord(dr);
                    }
                    dr.Close();
                }
                cmd.Connection.Close();
            }
            
            return myCashReceiptVoucherCancelled;
        }
        #endregion
        
        #region GetList
        /// <summary>
        /// Get List of cashreceiptvouchercancelled
        /// </summary>
        public static CashReceiptVoucherCancelledCollection GetList(CashReceiptVoucherCancelledCriteria cashreceiptvouchercancelledCriteria) {
            // Starting with an empty collection means a search with no matches returns an empty
            // list rather than null.
            CashReceiptVoucherCancelledCollection myList = new CashReceiptVoucherCancelledCollection();
            
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            using (cmd.Connection) {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "qaQt_spCashReceiptVoucherCancelledSearchList";
                // The criteria object is dereferenced directly, so passing null throws before the
                // command runs.
                Helpers.CreateParameter(cmd, DbType.Int32, "@reference_id", cashreceiptvouchercancelledCriteria.mReferenceId);
                Helpers.CreateParameter(cmd, DbType.Int32, "@reverse_id", cashreceiptvouchercancelledCriteria.mReverseId);

                cmd.Connection.Open();
                using (DbDataReader dr = cmd.ExecuteReader()) {
                    if (dr.HasRows) {
                        // When rows exist the collection is replaced by another empty one, so the
                        // result is the same as filling the first.
                        myList = new CashReceiptVoucherCancelledCollection();
                        while (dr.Read()) {
                            myList.Add(FillDataRecord(dr));
                        }
                        // This Close runs only when rows were found; otherwise the using block
                        // closes the reader on dispose.
                        dr.Close();
                    }
                }
                cmd.Connection.Close();
            }
            
            return myList;
        }
        #endregion
        
        #region SelectCountForGetList
        public static int SelectCountForGetList(CashReceiptVoucherCancelledCriteria cashreceiptvouchercancelledCriteria) {
            
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            using (cmd.Connection) {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "qaQt_spCashReceiptVoucherCancelledSearchList";

                // The parameter is added by hand because Helpers.CreateParameter is only used here
                // for input values. It is InputOutput and seeded with 0, so the procedure receives
                // a value and can write the count back.
                DbParameter prmRecordCount = cmd.CreateParameter();
                prmRecordCount.DbType = DbType.Int32;
                prmRecordCount.Direction = ParameterDirection.InputOutput;
                prmRecordCount.ParameterName = "@record_count";
                prmRecordCount.Value = 0;
                cmd.Parameters.Add(prmRecordCount);
                Helpers.CreateParameter(cmd, DbType.Int32, "@reference_id", cashreceiptvouchercancelledCriteria.mReferenceId);
                Helpers.CreateParameter(cmd, DbType.Int32, "@reverse_id", cashreceiptvouchercancelledCriteria.mReverseId);

                cmd.Connection.Open();
                // The return value is discarded because it is an affected-row count, not the
                // number of matches.
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();

                // The count arrives only through the @record_count output parameter, which is read
                // after ExecuteNonQuery returns; it covers the same search that GetList reads.
                return (int)cmd.Parameters["@record_count"].Value;
            }
        }
        #endregion
        
        #region Save
        /// <summary>
        /// Save a single cashreceiptvouchercancelled
        /// </summary>
        public static int Save(CashReceiptVoucherCancelled myCashReceiptVoucherCancelled) {
            /* Check for validity, if it is not valid an exception would be thrown */
            if (!myCashReceiptVoucherCancelled.Validate()) {
                // Validation happens before any connection is opened, so an invalid entity never
                // reaches the database.
                throw new InvalidSaveOperationException("Can't save a cashreceiptvouchercancelled in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }
            
            int result = 0;
            
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            using (cmd.Connection) {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "qaQt_spCashReceiptVoucherCancelledInsertUpdateSingleItem";

                Helpers.CreateParameter(cmd, DbType.DateTime, "@date_created", myCashReceiptVoucherCancelled.mDateCreated);
                Helpers.CreateParameter(cmd, DbType.String, "@encoded_by", myCashReceiptVoucherCancelled.mEncodedBy);
                Helpers.CreateParameter(cmd, DbType.Int32, "@reference_id", myCashReceiptVoucherCancelled.mReferenceId);
                Helpers.CreateParameter(cmd, DbType.Int32, "@reverse_id", myCashReceiptVoucherCancelled.mReverseId);
                // Helpers.SetSaveParameters adds the remaining entity-based parameters.
                // Helpers.GetConcurrencyId and Helpers.GetBusinessBaseId later read their values
                // from this same command after execution.
                Helpers.SetSaveParameters(cmd, myCashReceiptVoucherCancelled);
                
                cmd.Connection.Open();
                int rowsUpdated = cmd.ExecuteNonQuery();

                // Zero affected rows is taken to mean the stored row no longer matches this
                // entity, so it is reported as a concurrency conflict. The connection is closed
                // before throwing.
                if (rowsUpdated == 0) {
                    cmd.Connection.Close();
                    throw new System.Data.DBConcurrencyException("Can't update cashreceiptvouchercancelled as it has been updated by someone else");
                }
                
                /* Re-fill the concurrency Id from the update */
                myCashReceiptVoucherCancelled.mConcurrencyId = Helpers.GetConcurrencyId(cmd);
                // The id is read from the command after execution and is what the caller receives,
                // so an insert yields the new row's id.
                result = Helpers.GetBusinessBaseId(cmd);
                cmd.Connection.Close();
            }
            
            return result;
        }
        #endregion
        
        #region Delete
        /// <summary>
        /// Delete a cashreceiptvouchercancelled from the database
        /// </summary>
        public static bool Delete(int id) {
            int result = 0;
            
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            using (cmd.Connection) {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "qaQt_spCashReceiptVoucherCancelledDeleteSingleItem";

                Helpers.CreateParameter(cmd, DbType.Int32, "@id", id);
                
                cmd.Connection.Open();
                // Like SaveByIdEncodedBy, success is judged only by the affected-row count.
                // Deleting an id that does not exist returns false rather than throwing.
                result = cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }
            
            return (result > 0);
        }
        #endregion
        #endregion
        
        #region Private Methods
        #region FillDataRecord
        /// <summary>
        /// Fills the data record.
        /// </summary>
        /// <param name="myDataRecord">My data record.</param>
        private static CashReceiptVoucherCancelled FillDataRecord(IDataRecord myDataRecord) {
            // Columns are looked up by name with GetOrdinal, so the order of columns in the
            // procedure's result does not matter, but each name must be present. GetInt32,
            // GetDateTime, GetString and GetBoolean throw on DBNull, so every mapped column must
            // be non-null.
            CashReceiptVoucherCancelled myCashReceiptVoucherCancelled = new CashReceiptVoucherCancelled();
            
            myCashReceiptVoucherCancelled.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            myCashReceiptVoucherCancelled.mDateCreated = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date_created"));
            myCashReceiptVoucherCancelled.mEncodedBy = myDataRecord.GetString(myDataRecord.GetOrdinal("encoded_by"));
            myCashReceiptVoucherCancelled.mReferenceId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("reference_id"));
            myCashReceiptVoucherCancelled.mReverseId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("reverse_id"));
            // mDisable is filled here, but Save never sends it back as its own parameter.
            myCashReceiptVoucherCancelled.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            // The concurrency value is kept as a raw byte array, and Save later replaces it with
            // the value returned by the update.
            myCashReceiptVoucherCancelled.mConcurrencyId = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("concurrency_id"));
            
            return myCashReceiptVoucherCancelled;
        }
        #endregion
        #endregion
    }
}
