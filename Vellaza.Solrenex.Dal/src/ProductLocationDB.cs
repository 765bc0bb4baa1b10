/*
 * Reads and writes product location records through stored procedures; a location carries only
 * code, name, post and disable, with no related-id column. Each method builds its own command,
 * opens the connection, runs one procedure and closes the connection. FillDataRecord turns each
 * row from the single-item and search procedures into a ProductLocation. GetList and
 * SelectCountForGetList send the same code, name and id filters to one search procedure, the count
 * adding @record_count, and neither sends @post. Save validates first, treats zero affected rows
 * as a concurrency failure and closes the connection in a finally; the other methods close it as
 * their last step.
 */
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Validation;
using System.Data.Odbc;
namespace Vellaza.Solrenex.Dal
{
    public class ProductLocationDB
    {

        /// <summary>
        /// return an instance of ProductLocation for the specified id.  
        /// </summary>
        /// <param name="productlocationId"></param>
        /// <returns></returns>
        public static ProductLocation GetItem(int productlocationId)
        {
            // Stays null when no row matches; when several rows come back, only the first is used.
            ProductLocation mProductLocation = null;
            using (DbCommand mDbCommand = AppConfiguration.CreateCommand())
            {
                mDbCommand.CommandType = CommandType.StoredProcedure;
                mDbCommand.CommandText = "syBa_spProductLocationSelectSingleItem";
                Helpers.CreateParameter(mDbCommand, DbType.Int32, "@id", productlocationId);
                mDbCommand.Connection.Open();
                // The using block disposes the reader before the connection is closed below, so
                // the connection is no longer busy with a reader when it closes.
                using (DbDataReader mDataReader = mDbCommand.ExecuteReader())
                {
                    if (mDataReader.Read())
                    {
                        mProductLocation = FillDataRecord(mDataReader);
                    }
                    mDataReader.Close();
                }
                mDbCommand.Connection.Close();
            }
            return mProductLocation;
        }

        /// <summary>
        /// Returns a list of ProductLocation.  
        /// </summary>
        /// <param name="productlocationCriteria"></param>
        /// <returns></returns>
        public static ProductLocationCollection GetList(ProductLocationCriteria productlocationCriteria)
        {
           
            // An empty collection is returned when the search finds nothing, so callers never
            // receive null.
            ProductLocationCollection mProductLocationCollection = new ProductLocationCollection();
            using (DbCommand mDbCommand = AppConfiguration.CreateCommand())
            {
                mDbCommand.CommandType = CommandType.StoredProcedure;
                // Criteria parameters are added as in SelectCountForGetList, so the rows returned
                // match the filtered count.
                mDbCommand.CommandText = "syBa_spProductLocationSearchList";
                // Null or empty code and name filters are left off the call, while @id is always
                // sent. For example, mCode "A1" with mName null sends @code and @id only.
                if (!string.IsNullOrEmpty(productlocationCriteria.mCode)) Helpers.CreateParameter(mDbCommand, DbType.String, "@code", productlocationCriteria.mCode);
                if (!string.IsNullOrEmpty(productlocationCriteria.mName)) Helpers.CreateParameter(mDbCommand, DbType.String, "@name", productlocationCriteria.mName);
                Helpers.CreateParameter(mDbCommand, DbType.Int32, "@id", productlocationCriteria.mId);
               
                mDbCommand.Connection.Open();
                using (DbDataReader mDataReader = mDbCommand.ExecuteReader())
                {
                    // Rows are added in the order the procedure returns them; with no rows, the
                    // collection stays empty.
                    if (mDataReader.HasRows)
                    {
                        mProductLocationCollection = new ProductLocationCollection();
                        while (mDataReader.Read())
                        {
                            mProductLocationCollection.Add(FillDataRecord(mDataReader));
                        }
                        mDataReader.Close();
                    }
                }
                mDbCommand.Connection.Close();
            }
            return mProductLocationCollection;
        }

        /// <summary>
        /// Returns the record count from the GetList stored procedure
        /// </summary>
        /// <param name="productlocationCriteria"></param>
        /// <returns></returns>
        public static int SelectCountForGetList(ProductLocationCriteria productlocationCriteria)
        {
            using (DbCommand mDbCommand = AppConfiguration.CreateCommand())
            {
                mDbCommand.CommandType = CommandType.StoredProcedure;
                mDbCommand.CommandText = "syBa_spProductLocationSearchList";
                // @record_count goes in as 0 and comes back holding the total, and ExecuteNonQuery
                // discards any rows the procedure also returns.
                DbParameter outParm = mDbCommand.CreateParameter();
                outParm.DbType = DbType.Int32;
                outParm.Direction = ParameterDirection.InputOutput;
                outParm.ParameterName = "@record_count";
                outParm.Value = 0;
                mDbCommand.Parameters.Add(outParm);
                if (!string.IsNullOrEmpty(productlocationCriteria.mCode)) Helpers.CreateParameter(mDbCommand, DbType.String, "@code", productlocationCriteria.mCode);
                if (!string.IsNullOrEmpty(productlocationCriteria.mName)) Helpers.CreateParameter(mDbCommand, DbType.String, "@name", productlocationCriteria.mName);
                Helpers.CreateParameter(mDbCommand, DbType.Int32, "@id", productlocationCriteria.mId);
                mDbCommand.Connection.Open();
                mDbCommand.ExecuteNonQuery();
                mDbCommand.Connection.Close();
                // Read after Close because output values are set once execution ends. A DBNull
                // value here would make the int cast throw.
                return (int)mDbCommand.Parameters["@record_count"].Value;

            }
        }

        /// <summary>
        /// Saves a instance of the ProductLocation class.  
        /// </summary>
        /// <param name="myProductLocation"></param>
        /// <returns></returns>
        public static int Save(ProductLocation myProductLocation)
        {
            // An invalid entity is rejected before a connection is opened.
            if (!myProductLocation.Validate())
            {
                throw new InvalidSaveOperationException("Can't save a productlocation in an Invalid state. " +
                    "Make sure that IsValid() returns true before you call Save().");
                
            }
            int newId = 0;
            using (DbCommand mDbCommand = AppConfiguration.CreateCommand())
            {
                mDbCommand.CommandType = CommandType.StoredProcedure;
                mDbCommand.CommandText = "syBa_spProductLocationInsertUpdateSingleItem";
                // Unlike the category save, no related-id parameter is sent; the other parameters
                // come from Helpers.SetSaveParameters, which is given the whole entity.
                Helpers.CreateParameter(mDbCommand, DbType.String, "@code", myProductLocation.mCode);
                Helpers.CreateParameter(mDbCommand, DbType.String, "@name", myProductLocation.mName);
                Helpers.CreateParameter(mDbCommand, DbType.Boolean, "@post", myProductLocation.mPost);
                Helpers.SetSaveParameters(mDbCommand, myProductLocation);
                mDbCommand.Connection.Open();
                try
                {
                // Zero rows means the procedure changed nothing, which is reported as a
                // concurrency conflict; the finally still closes the connection when that
                // exception is thrown.
                int recordsAffected = mDbCommand.ExecuteNonQuery();
                if (recordsAffected == 0)
                {
                    throw new DBConcurrencyException("Can't update productlocation as it has " +
                        "been updated by someone else");
                }
                // Read only after the count check has passed, so a conflict never yields an id.
                newId = Helpers.GetBusinessBaseId(mDbCommand);
                }
                finally
                {
                    mDbCommand.Connection.Close();
                }

            }
            return newId;
        }

        /// <summary>
        /// Permanently deletes a ProductLocation
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static bool Delete(int id)
        {
            int recordsAffected = 0;
            using (DbCommand mDbCommand = AppConfiguration.CreateCommand())
            {
                mDbCommand.CommandType = CommandType.StoredProcedure;
                mDbCommand.CommandText = "syBa_spProductLocationDeleteSingleItem";
                Helpers.CreateParameter(mDbCommand, DbType.Int32, "@id", id);
                mDbCommand.Connection.Open();
                recordsAffected = mDbCommand.ExecuteNonQuery();
                mDbCommand.Connection.Close();
            }
            // True only when at least one row was removed, so deleting an unknown id returns
            // false.
            return recordsAffected > 0;
        }

        /// <summary>
        /// Fills a ProductLocation by column name. Each column must exist and be non-NULL, or
        /// GetOrdinal or the typed getter throws. disable is read here but is not among the
        /// parameters Save adds itself.
        /// </summary>
        private static ProductLocation FillDataRecord(IDataRecord myDataRecord)
        {
            ProductLocation mProductLocation = new ProductLocation();
            mProductLocation.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
			mProductLocation.mCode = myDataRecord.GetString(myDataRecord.GetOrdinal("code"));
			mProductLocation.mName = myDataRecord.GetString(myDataRecord.GetOrdinal("name"));
			mProductLocation.mPost = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("post"));
			mProductLocation.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
			return mProductLocation;
        }
    }
}
