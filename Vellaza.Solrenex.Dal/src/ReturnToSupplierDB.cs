/*
 * Reads, searches, counts, saves and deletes return-to-supplier records through stored procedures,
 * one command and one explicit open and close per call. Results come back as ReturnToSupplier
 * entities built row by row in FillDataRecord, which also picks up supplier and person names that
 * Save never writes. The list and count methods share one search procedure and send it the same
 * optional date range and the same @for_rfs flag. Save checks the entity with Validate before any
 * database work and treats zero affected rows as a concurrent change.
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
    /// Static methods only and no fields, so each call stands alone with its own command and
    /// connection.
    /// </summary>
    public class ReturnToSupplierDB
    {
        /// <summary>
        /// Yields null when no row comes back for the id. Only the first row returned is mapped.
        /// </summary>
        public static ReturnToSupplier GetItem(int returntosupplierId)
        {
            ReturnToSupplier myReturnToSupplier = null;
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spReturnToSupplierSelectSingleItem";

                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", returntosupplierId);

                // ExecuteReader needs the connection open. It is closed after the reader has been
                // closed.
                myCommand.Connection.Open();
                using (DbDataReader myDataReader = myCommand.ExecuteReader())
                {
                    if (myDataReader.Read())
                    {
                        myReturnToSupplier = FillDataRecord(myDataReader);
                    }
                    myDataReader.Close();
                }
                myCommand.Connection.Close();
            }

            return myReturnToSupplier;
        }

        /// <summary>
        /// The collection exists before the query, so a search with no matches returns an empty
        /// collection rather than null.
        /// </summary>
        public static ReturnToSupplierCollection GetList(ReturnToSupplierCriteria returntosupplierCriteria)
        {
            ReturnToSupplierCollection returntosupplierCollection = new ReturnToSupplierCollection();
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spReturnToSupplierSearchList";

                // A date left at DateTime.MinValue, the default for an unset DateTime, is not sent
                // at all. For example, setting only mEndDate sends @end_date and @for_rfs but no
                // @start_date.
                if (returntosupplierCriteria.mStartDate != DateTime.MinValue) Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_date", returntosupplierCriteria.mStartDate);
                if (returntosupplierCriteria.mEndDate != DateTime.MinValue) Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_date", returntosupplierCriteria.mEndDate);
                // @for_rfs is always sent, in the list and in SelectCountForGetList.
                Helpers.CreateParameter(myCommand, DbType.Boolean, "@for_rfs", returntosupplierCriteria.mForRfs);

                myCommand.Connection.Open();

                using (DbDataReader myDataReader = myCommand.ExecuteReader())
                {
                    if (myDataReader.HasRows)
                    {
                        // A fresh collection replaces the empty one made above. With nothing added
                        // yet, the outcome is unchanged.
                        returntosupplierCollection = new ReturnToSupplierCollection();
                        while (myDataReader.Read())
                        {
                            returntosupplierCollection.Add(FillDataRecord(myDataReader));
                        }
                        myDataReader.Close();
                    }
                }

                myCommand.Connection.Close();
            }

            return returntosupplierCollection;
        }

        public static int SelectCountForGetList(ReturnToSupplierCriteria returntosupplierCriteria)
        {
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spReturnToSupplierSearchList";

                DbParameter myDBParam = myCommand.CreateParameter();
                myDBParam.DbType = DbType.Int32;
                // InputOutput with an initial 0, so the parameter is bound going in and read back
                // after execution.
                myDBParam.Direction = ParameterDirection.InputOutput;
                myDBParam.ParameterName = "@record_count";
                myDBParam.Value = 0;
                myCommand.Parameters.Add(myDBParam);

                // The same MinValue rule as GetList applies here, so for one criteria object the
                // count and the list send the same parameter set.
                if (returntosupplierCriteria.mStartDate != DateTime.MinValue) Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_date", returntosupplierCriteria.mStartDate);
                if (returntosupplierCriteria.mEndDate != DateTime.MinValue) Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_date", returntosupplierCriteria.mEndDate);
                Helpers.CreateParameter(myCommand, DbType.Boolean, "@for_rfs", returntosupplierCriteria.mForRfs);

                myCommand.Connection.Open();
                // No reader is opened, since only the output parameter matters. Any rows the
                // procedure produces are discarded.
                myCommand.ExecuteNonQuery();
                myCommand.Connection.Close();

                // Output parameters are filled once execution finishes, so reading after Close
                // works. The cast to int requires the procedure to have set a value.
                return (int)myCommand.Parameters["@record_count"].Value;
            }
        }

        /// <summary>
        /// Throws InvalidSaveOperationException before any database work when Validate fails.
        /// Otherwise it returns the id that Helpers.GetBusinessBaseId reads from the executed
        /// command.
        /// </summary>
        public static int Save(ReturnToSupplier myReturnToSupplier)
        {
            if (!myReturnToSupplier.Validate())
            {
                throw new
                        InvalidSaveOperationException("Can't save a returntosupplier in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }

            int resultValue = 0;

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spReturnToSupplierInsertUpdateSingleItem";

                // Nine field values are sent. The number, supplier and name values that
                // FillDataRecord reads are not among them.
                Helpers.CreateParameter(myCommand, DbType.DateTime, "@date", myReturnToSupplier.mDate);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@receiving_id", myReturnToSupplier.mReceivingById);
                Helpers.CreateParameter(myCommand, DbType.DateTime, "@purchase_order_date", myReturnToSupplier.mPurchaseOrderDate);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@debit_memo_id", myReturnToSupplier.mDebitMemoId);
                Helpers.CreateParameter(myCommand, DbType.String, "@remarks", myReturnToSupplier.mRemarks);
                Helpers.CreateParameter(myCommand, DbType.String, "@prepared_by_id", myReturnToSupplier.mPreparedById);
                Helpers.CreateParameter(myCommand, DbType.String, "@checked_by_id", myReturnToSupplier.mCheckedById);
                Helpers.CreateParameter(myCommand, DbType.String, "@received_by_id", myReturnToSupplier.mReceivedId);
                Helpers.CreateParameter(myCommand, DbType.Boolean, "@post", myReturnToSupplier.mPost);

                // The shared save parameters are added last, after the field parameters and before
                // the connection opens.
                Helpers.SetSaveParameters(myCommand, myReturnToSupplier);

                myCommand.Connection.Open();
                int result = myCommand.ExecuteNonQuery();
                // No affected row is reported as a concurrent change. The connection is closed
                // before the exception leaves the method.
                if (result == 0)
                {
                    myCommand.Connection.Close();
                    throw new
                        DBConcurrencyException("Can't update returntosupplier as it has been updated by someone else");
                }

                // Runs only after at least one row was affected.
                resultValue = Helpers.GetBusinessBaseId(myCommand);

                myCommand.Connection.Close();
            }

            return resultValue;
        }

        /// <summary>
        /// Returns true when at least one row was affected, and false for zero, for example when no
        /// row matches the id.
        /// </summary>
        public static bool Delete(int id)
        {
            int result = 0;
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spReturnToSupplierDeleteSingleItem";

                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", id);

                myCommand.Connection.Open();
                result = myCommand.ExecuteNonQuery();
                myCommand.Connection.Close();
            }

            return result > 0;
        }

        /// <summary>
        /// Builds a new entity from the reader's current row, locating each column by name. Every
        /// column here is read with a typed getter and no DBNull check, so a null in any of them
        /// makes the getter throw.
        /// </summary>
        private static ReturnToSupplier FillDataRecord(IDataRecord myDataRecord)
        {
            ReturnToSupplier myReturnToSupplier = new ReturnToSupplier();

            myReturnToSupplier.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            myReturnToSupplier.mDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date"));
            myReturnToSupplier.mNumber = myDataRecord.GetString(myDataRecord.GetOrdinal("number"));
            myReturnToSupplier.mReceivingById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("receiving_id"));
            myReturnToSupplier.mPurchaseOrderDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("purchase_order_date"));
            myReturnToSupplier.mDebitMemoId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("debit_memo_id"));
            myReturnToSupplier.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
            myReturnToSupplier.mPost = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("post"));

            myReturnToSupplier.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));

            // The supplier and name columns below come only from the result set and have no
            // matching Save parameter.
            myReturnToSupplier.mSupplierId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("supplier_id"));
            myReturnToSupplier.mSupplierName = myDataRecord.GetString(myDataRecord.GetOrdinal("supplier_name"));
            myReturnToSupplier.mPreparedById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("prepared_by_id"));
            myReturnToSupplier.mPreparedByName = myDataRecord.GetString(myDataRecord.GetOrdinal("prepared_by_name"));
            myReturnToSupplier.mCheckedById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("checked_by_id"));
            myReturnToSupplier.mCheckedByName = myDataRecord.GetString(myDataRecord.GetOrdinal("checked_by_name"));
            // received_by_id fills mReceivedId, the same field that Save sends as @received_by_id.
            myReturnToSupplier.mReceivedId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("received_by_id"));
            myReturnToSupplier.mPurchaseOrderNo = myDataRecord.GetString(myDataRecord.GetOrdinal("purchase_order_no"));

            return myReturnToSupplier;
        }
    }
}
