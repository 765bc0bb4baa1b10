/*
 * Reads and writes product tracking records through stored procedures; a record carries code,
 * name, post and disable. Every method builds its own command, opens the connection, runs a single
 * procedure and closes the connection. FillDataRecord maps rows from both the single-item and
 * search procedures to ProductTracking objects. GetList and SelectCountForGetList share one search
 * procedure and the same code, name and id filters, the count adding an @record_count parameter.
 * Save validates before touching the database and reports a zero row count as a concurrency
 * failure, closing the connection before it throws.
 */
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Validation;
using System.Data.Odbc;
namespace Vellaza.Solrenex.Dal
{
    public class ProductTrackingDB
    {

        /// <summary>
        /// return an instance of ProductTracking for the specified id.  
        /// </summary>
        /// <param name="producttrackingId"></param>
        /// <returns></returns>
        public static ProductTracking GetItem(int producttrackingId)
        {
            // Returned as null when no row is found; only the first row is mapped.
            ProductTracking mProductTracking = null;
            using (DbCommand mDbCommand = AppConfiguration.CreateCommand())
            {
                mDbCommand.CommandType = CommandType.StoredProcedure;
                mDbCommand.CommandText = "syBa_spProductTrackingSelectSingleItem";
                Helpers.CreateParameter(mDbCommand, DbType.Int32, "@id", producttrackingId);
                mDbCommand.Connection.Open();
                using (DbDataReader mDataReader = mDbCommand.ExecuteReader())
                {
                    if (mDataReader.Read())
                    {
                        mProductTracking = FillDataRecord(mDataReader);
                    }
                    mDataReader.Close();
                }
                mDbCommand.Connection.Close();
            }
            return mProductTracking;
        }

        /// <summary>
        /// Returns a list of ProductTracking.  
        /// </summary>
        /// <param name="producttrackingCriteria"></param>
        /// <returns></returns>
        public static ProductTrackingCollection GetList(ProductTrackingCriteria producttrackingCriteria)
        {
           
            // Begins empty, so a search with no matches returns an empty collection rather than
            // null.
            ProductTrackingCollection mProductTrackingCollection = new ProductTrackingCollection();
            using (DbCommand mDbCommand = AppConfiguration.CreateCommand())
            {
                mDbCommand.CommandType = CommandType.StoredProcedure;
                mDbCommand.CommandText = "syBa_spProductTrackingSearchList";
                // Code and name become parameters only when non-empty, so an unset filter is
                // omitted from the call, while @id is sent every time. For example, mCode "T" with
                // mName "" sends @code and @id.
                if (!string.IsNullOrEmpty(producttrackingCriteria.mCode)) Helpers.CreateParameter(mDbCommand, DbType.String, "@code", producttrackingCriteria.mCode);
                if (!string.IsNullOrEmpty(producttrackingCriteria.mName)) Helpers.CreateParameter(mDbCommand, DbType.String, "@name", producttrackingCriteria.mName);
                Helpers.CreateParameter(mDbCommand, DbType.Int32, "@id", producttrackingCriteria.mId);
               
                mDbCommand.Connection.Open();
                using (DbDataReader mDataReader = mDbCommand.ExecuteReader())
                {
                    // With rows, the collection is rebuilt and filled in reader order; otherwise
                    // the empty one above is returned.
                    if (mDataReader.HasRows)
                    {
                        mProductTrackingCollection = new ProductTrackingCollection();
                        while (mDataReader.Read())
                        {
                            mProductTrackingCollection.Add(FillDataRecord(mDataReader));
                        }
                        mDataReader.Close();
                    }
                }
                mDbCommand.Connection.Close();
            }
            return mProductTrackingCollection;
        }

        /// <summary>
        /// Returns the record count from the GetList stored procedure
        /// </summary>
        /// <param name="producttrackingCriteria"></param>
        /// <returns></returns>
        public static int SelectCountForGetList(ProductTrackingCriteria producttrackingCriteria)
        {
            using (DbCommand mDbCommand = AppConfiguration.CreateCommand())
            {
                mDbCommand.CommandType = CommandType.StoredProcedure;
                mDbCommand.CommandText = "syBa_spProductTrackingSearchList";
                // The InputOutput parameter starts at 0 and carries back the total; any result set
                // from the procedure is discarded by ExecuteNonQuery.
                DbParameter outParm = mDbCommand.CreateParameter();
                outParm.DbType = DbType.Int32;
                outParm.Direction = ParameterDirection.InputOutput;
                outParm.ParameterName = "@record_count";
                outParm.Value = 0;
                mDbCommand.Parameters.Add(outParm);
                if (!string.IsNullOrEmpty(producttrackingCriteria.mCode)) Helpers.CreateParameter(mDbCommand, DbType.String, "@code", producttrackingCriteria.mCode);
                if (!string.IsNullOrEmpty(producttrackingCriteria.mName)) Helpers.CreateParameter(mDbCommand, DbType.String, "@name", producttrackingCriteria.mName);
                Helpers.CreateParameter(mDbCommand, DbType.Int32, "@id", producttrackingCriteria.mId);
                mDbCommand.Connection.Open();
                mDbCommand.ExecuteNonQuery();
                mDbCommand.Connection.Close();
                // Output values are available once execution finishes, so reading after Close
                // still works; a DBNull value here makes the int cast throw.
                return (int)mDbCommand.Parameters["@record_count"].Value;

            }
        }

        /// <summary>
        /// Saves a instance of the ProductTracking class.  
        /// </summary>
        /// <param name="myProductTracking"></param>
        /// <returns></returns>
        public static int Save(ProductTracking myProductTracking)
        {
            // Checked before any command is built, so an invalid record never reaches the
            // database.
            if (!myProductTracking.Validate())
            {
                throw new InvalidSaveOperationException("Can't save a producttracking in an Invalid state. " +
                    "Make sure that IsValid() returns true before you call Save().");
                
            }
            int newId = 0;
            using (DbCommand mDbCommand = AppConfiguration.CreateCommand())
            {
                mDbCommand.CommandType = CommandType.StoredProcedure;
                mDbCommand.CommandText = "syBa_spProductTrackingInsertUpdateSingleItem";
                // Code, name and post are set here, and the remaining parameters come from
                // Helpers.SetSaveParameters, which is given the whole entity.
                Helpers.CreateParameter(mDbCommand, DbType.String, "@code", myProductTracking.mCode);
                Helpers.CreateParameter(mDbCommand, DbType.String, "@name", myProductTracking.mName);
                Helpers.CreateParameter(mDbCommand, DbType.Boolean, "@post", myProductTracking.mPost);
                Helpers.SetSaveParameters(mDbCommand, myProductTracking);
                mDbCommand.Connection.Open();
                int recordsAffected = mDbCommand.ExecuteNonQuery();
                // Only exactly zero affected rows is treated as an update lost to another writer.
                if (recordsAffected == 0)
                {
                    // The connection is closed before throwing so the concurrency path does not
                    // leave it open.
                    mDbCommand.Connection.Close();
                    throw new DBConcurrencyException("Can't update producttracking as it has " +
                        "been updated by someone else");
                }
                // Reached only when the save affected rows, and the connection is closed straight
                // after.
                newId = Helpers.GetBusinessBaseId(mDbCommand);
                mDbCommand.Connection.Close();

            }
            return newId;
        }

        /// <summary>
        /// Permanently deletes a ProductTracking
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static bool Delete(int id)
        {
            int recordsAffected = 0;
            using (DbCommand mDbCommand = AppConfiguration.CreateCommand())
            {
                mDbCommand.CommandType = CommandType.StoredProcedure;
                mDbCommand.CommandText = "syBa_spProductTrackingDeleteSingleItem";
                Helpers.CreateParameter(mDbCommand, DbType.Int32, "@id", id);
                mDbCommand.Connection.Open();
                recordsAffected = mDbCommand.ExecuteNonQuery();
                mDbCommand.Connection.Close();
            }
            // True when at least one row was removed; an unknown id gives false.
            return recordsAffected > 0;
        }

        /// <summary>
        /// Maps the current row by column name, so column order does not matter. A missing column
        /// or a NULL value makes GetOrdinal or the typed getter throw.
        /// </summary>
        private static ProductTracking FillDataRecord(IDataRecord myDataRecord)
        {
            ProductTracking mProductTracking = new ProductTracking();
            mProductTracking.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
			mProductTracking.mCode = myDataRecord.GetString(myDataRecord.GetOrdinal("code"));
			mProductTracking.mName = myDataRecord.GetString(myDataRecord.GetOrdinal("name"));
			mProductTracking.mPost = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("post"));
			mProductTracking.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
			return mProductTracking;
        }
    }
}
