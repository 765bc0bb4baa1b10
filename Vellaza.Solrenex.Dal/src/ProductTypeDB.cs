/*
 * Reads and writes product type records through stored procedures; each type links to a category
 * by id and receives that category's name when read. Every method builds its own command, opens
 * the connection, runs one procedure and closes the connection. FillDataRecord maps rows from the
 * single-item and search procedures to ProductType objects, so both procedures must return the
 * category columns. GetList and SelectCountForGetList call one search procedure with the same
 * code, name and id filters, the count adding @record_count. Save validates first, sends the
 * category id and treats zero affected rows as a concurrency failure, closing the connection
 * before it throws.
 */
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Validation;
using System.Data.Odbc;
namespace Vellaza.Solrenex.Dal
{
    public class ProductTypeDB
    {

        /// <summary>
        /// return an instance of ProductType for the specified id.  
        /// </summary>
        /// <param name="productTypeId"></param>
        /// <returns></returns>
        public static ProductType GetItem(int productTypeId)
        {
            // Stays null when no row comes back; only the first row is used.
            ProductType mProductType = null;
            using (DbCommand mDbCommand = AppConfiguration.CreateCommand())
            {
                mDbCommand.CommandType = CommandType.StoredProcedure;
                mDbCommand.CommandText = "syBa_spProductTypeSelectSingleItem";
                Helpers.CreateParameter(mDbCommand, DbType.Int32, "@id", productTypeId);
                mDbCommand.Connection.Open();
                using (DbDataReader mDataReader = mDbCommand.ExecuteReader())
                {
                    if (mDataReader.Read())
                    {
                        mProductType = FillDataRecord(mDataReader);
                    }
                    mDataReader.Close();
                }
                mDbCommand.Connection.Close();
            }
            return mProductType;
        }

        /// <summary>
        /// Returns a list of ProductType.  
        /// </summary>
        /// <param name="productTypeCriteria"></param>
        /// <returns></returns>
        public static ProductTypeCollection GetList(ProductTypeCriteria productTypeCriteria)
        {
           
            // Starts empty so a search with no matches returns an empty collection instead of
            // null.
            ProductTypeCollection mProductTypeCollection = new ProductTypeCollection();
            using (DbCommand mDbCommand = AppConfiguration.CreateCommand())
            {
                mDbCommand.CommandType = CommandType.StoredProcedure;
                mDbCommand.CommandText = "syBa_spProductTypeSearchList";
                // Code and name are passed only when non-empty, and @id always, so an empty string
                // filter behaves as though it were unset. For example, mCode null with mName "Kit"
                // sends @name and @id.
                if (!string.IsNullOrEmpty(productTypeCriteria.mCode)) Helpers.CreateParameter(mDbCommand, DbType.String, "@code", productTypeCriteria.mCode);
                if (!string.IsNullOrEmpty(productTypeCriteria.mName)) Helpers.CreateParameter(mDbCommand, DbType.String, "@name", productTypeCriteria.mName);
                Helpers.CreateParameter(mDbCommand, DbType.Int32, "@id", productTypeCriteria.mId);
               
                mDbCommand.Connection.Open();
                using (DbDataReader mDataReader = mDbCommand.ExecuteReader())
                {
                    // Rows are added in reader order; with none, the empty collection above is
                    // returned.
                    if (mDataReader.HasRows)
                    {
                        mProductTypeCollection = new ProductTypeCollection();
                        while (mDataReader.Read())
                        {
                            mProductTypeCollection.Add(FillDataRecord(mDataReader));
                        }
                        mDataReader.Close();
                    }
                }
                mDbCommand.Connection.Close();
            }
            return mProductTypeCollection;
        }

        /// <summary>
        /// Returns the record count from the GetList stored procedure
        /// </summary>
        /// <param name="productTypeCriteria"></param>
        /// <returns></returns>
        public static int SelectCountForGetList(ProductTypeCriteria productTypeCriteria)
        {
            using (DbCommand mDbCommand = AppConfiguration.CreateCommand())
            {
                mDbCommand.CommandType = CommandType.StoredProcedure;
                mDbCommand.CommandText = "syBa_spProductTypeSearchList";
                // Starts at 0 and is overwritten by the procedure with the total; any rows
                // returned are discarded by ExecuteNonQuery.
                DbParameter outParm = mDbCommand.CreateParameter();
                outParm.DbType = DbType.Int32;
                outParm.Direction = ParameterDirection.InputOutput;
                outParm.ParameterName = "@record_count";
                outParm.Value = 0;
                mDbCommand.Parameters.Add(outParm);
                if (!string.IsNullOrEmpty(productTypeCriteria.mCode)) Helpers.CreateParameter(mDbCommand, DbType.String, "@code", productTypeCriteria.mCode);
                if (!string.IsNullOrEmpty(productTypeCriteria.mName)) Helpers.CreateParameter(mDbCommand, DbType.String, "@name", productTypeCriteria.mName);
                Helpers.CreateParameter(mDbCommand, DbType.Int32, "@id", productTypeCriteria.mId);
                mDbCommand.Connection.Open();
                mDbCommand.ExecuteNonQuery();
                mDbCommand.Connection.Close();
                // Output values are set when execution finishes, so this read after Close works;
                // the int cast throws if the value is DBNull.
                return (int)mDbCommand.Parameters["@record_count"].Value;

            }
        }

        /// <summary>
        /// Saves a instance of the ProductType class.  
        /// </summary>
        /// <param name="myProductType"></param>
        /// <returns></returns>
        public static int Save(ProductType myProductType)
        {
            // Rejects an invalid type before any connection is opened.
            if (!myProductType.Validate())
            {
                throw new InvalidSaveOperationException("Can't save a productType in an Invalid state. " +
                    "Make sure that IsValid() returns true before you call Save().");
                
            }
            int newId = 0;
            using (DbCommand mDbCommand = AppConfiguration.CreateCommand())
            {
                mDbCommand.CommandType = CommandType.StoredProcedure;
                mDbCommand.CommandText = "syBa_spProductTypeInsertUpdateSingleItem";
                Helpers.CreateParameter(mDbCommand, DbType.String, "@code", myProductType.mCode);
                Helpers.CreateParameter(mDbCommand, DbType.String, "@name", myProductType.mName);
                Helpers.CreateParameter(mDbCommand, DbType.Boolean, "@post", myProductType.mPost);
                // The category id is the only related-id parameter this save sends; the category
                // name is read back but never written. The remaining parameters come from
                // Helpers.SetSaveParameters, which is given the whole entity.
                Helpers.CreateParameter(mDbCommand, DbType.Int32, "@category_id", myProductType.mCategoryId);
                Helpers.SetSaveParameters(mDbCommand, myProductType);
                mDbCommand.Connection.Open();
                int recordsAffected = mDbCommand.ExecuteNonQuery();
                // A count of exactly zero means nothing changed and is reported as a concurrency
                // conflict.
                if (recordsAffected == 0)
                {
                    // Closed first so the exception does not leave the connection open.
                    mDbCommand.Connection.Close();
                    throw new DBConcurrencyException("Can't update productType as it has " +
                        "been updated by someone else");
                }
                // Taken only after the count check passes, so no id is returned for a conflicting
                // save.
                newId = Helpers.GetBusinessBaseId(mDbCommand);
                mDbCommand.Connection.Close();

            }
            return newId;
        }

        /// <summary>
        /// Permanently deletes a ProductType
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static bool Delete(int id)
        {
            int recordsAffected = 0;
            using (DbCommand mDbCommand = AppConfiguration.CreateCommand())
            {
                mDbCommand.CommandType = CommandType.StoredProcedure;
                mDbCommand.CommandText = "syBa_spProductTypeDeleteSingleItem";
                Helpers.CreateParameter(mDbCommand, DbType.Int32, "@id", id);
                mDbCommand.Connection.Open();
                recordsAffected = mDbCommand.ExecuteNonQuery();
                mDbCommand.Connection.Close();
            }
            // False when no row had this id, true when at least one was removed.
            return recordsAffected > 0;
        }

        /// <summary>
        /// Maps the current row by column name; every column read must be present and non-NULL, or
        /// the getter throws.
        /// </summary>
        private static ProductType FillDataRecord(IDataRecord myDataRecord)
        {
            ProductType mProductType = new ProductType();
            mProductType.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
			mProductType.mCode = myDataRecord.GetString(myDataRecord.GetOrdinal("code"));
			mProductType.mName = myDataRecord.GetString(myDataRecord.GetOrdinal("name"));
			mProductType.mCategoryId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("category_id"));
            // The category name is read from the category_by_name column, which the single-item
            // and search procedures must both return.
            mProductType.mCategoryName = myDataRecord.GetString(myDataRecord.GetOrdinal("category_by_name"));
            mProductType.mPost = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("post"));
			mProductType.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
			return mProductType;
        }
    }
}
