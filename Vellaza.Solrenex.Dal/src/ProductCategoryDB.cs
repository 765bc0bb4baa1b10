/*
 * Reads and writes product category records through stored procedures, one static method per
 * operation. Each method builds its own command from AppConfiguration.CreateCommand, opens the
 * connection, runs one procedure and closes the connection in a finally block. GetItem and GetList
 * both turn rows into ProductCategory objects through FillDataRecord, so the single-item and
 * search procedures must both return every column that helper reads. GetList and
 * SelectCountForGetList call the same search procedure with the same filters; the count version
 * adds an @record_count parameter and ignores any rows. Save validates first and treats zero
 * affected rows as a concurrency failure, and Delete reports whether any row was removed.
 */
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Validation;
using System.Data.Odbc;
namespace Vellaza.Solrenex.Dal
{
    public class ProductCategoryDB
    {

        /// <summary>
        /// return an instance of ProductCategory for the specified id.  
        /// </summary>
        /// <param name="productCategoryId"></param>
        /// <returns></returns>
        public static ProductCategory GetItem(int productCategoryId)
        {
            // Stays null when the procedure returns no row, so callers must check for null; a
            // missing id does not raise an exception.
            ProductCategory mProductCategory = null;
            using (DbCommand mDbCommand = AppConfiguration.CreateCommand())
            {
                mDbCommand.CommandType = CommandType.StoredProcedure;
                mDbCommand.CommandText = "syBa_spProductCategorySelectSingleItem";
                Helpers.CreateParameter(mDbCommand, DbType.Int32, "@id", productCategoryId);
                // The connection is opened just before the try, so if Open itself throws, the
                // finally is never reached and no close is attempted on a connection that never
                // opened.
                mDbCommand.Connection.Open();
                try
                {
                using (DbDataReader mDataReader = mDbCommand.ExecuteReader())
                {
                    // Only the first row is read, and any further rows from the procedure are
                    // ignored.
                    if (mDataReader.Read())
                    {
                        mProductCategory = FillDataRecord(mDataReader);
                    }
                    mDataReader.Close();
                }
                }
                finally
                {
                    mDbCommand.Connection.Close();
                }
            }
            return mProductCategory;
        }

        /// <summary>
        /// Returns a list of ProductCategory.  
        /// </summary>
        /// <param name="productCategoryCriteria"></param>
        /// <returns></returns>
        public static ProductCategoryCollection GetList(ProductCategoryCriteria productCategoryCriteria)
        {
           
            // Starts as an empty collection, so a search with no matches returns an empty list
            // rather than null.
            ProductCategoryCollection mProductCategoryCollection = new ProductCategoryCollection();
            using (DbCommand mDbCommand = AppConfiguration.CreateCommand())
            {
                mDbCommand.CommandType = CommandType.StoredProcedure;
                mDbCommand.CommandText = "syBa_spProductCategorySearchList";
                // Code and name are sent only when they are non-empty, so a null or empty filter
                // leaves that parameter off the call entirely. For example, mCode "" with mName
                // "bolt" sends @name, @id and @post but no @code.
                if (!string.IsNullOrEmpty(productCategoryCriteria.mCode)) Helpers.CreateParameter(mDbCommand, DbType.String, "@code", productCategoryCriteria.mCode);
                if (!string.IsNullOrEmpty(productCategoryCriteria.mName)) Helpers.CreateParameter(mDbCommand, DbType.String, "@name", productCategoryCriteria.mName);
                // @id and @post are always sent, whatever their values, so the procedure receives
                // them even when the caller set neither.
                Helpers.CreateParameter(mDbCommand, DbType.Int32, "@id", productCategoryCriteria.mId);
                Helpers.CreateParameter(mDbCommand, DbType.Boolean, "@post", productCategoryCriteria.mPost);
                mDbCommand.Connection.Open();
                try
                {
                using (DbDataReader mDataReader = mDbCommand.ExecuteReader())
                {
                    // When there are rows, the collection is rebuilt and filled in reader order;
                    // with no rows, the empty collection created above is returned.
                    if (mDataReader.HasRows)
                    {
                        mProductCategoryCollection = new ProductCategoryCollection();
                        while (mDataReader.Read())
                        {
                            mProductCategoryCollection.Add(FillDataRecord(mDataReader));
                        }
                        mDataReader.Close();
                    }
                }
                }
                finally
                {
                    mDbCommand.Connection.Close();
                }
            }
            return mProductCategoryCollection;
        }

        /// <summary>
        /// Returns the record count from the GetList stored procedure
        /// </summary>
        /// <param name="productCategoryCriteria"></param>
        /// <returns></returns>
        public static int SelectCountForGetList(ProductCategoryCriteria productCategoryCriteria)
        {
            using (DbCommand mDbCommand = AppConfiguration.CreateCommand())
            {
                mDbCommand.CommandType = CommandType.StoredProcedure;
                mDbCommand.CommandText = "syBa_spProductCategorySearchList";
                // The count goes in as 0 and is read back after execution, so the result comes
                // from this parameter and not from counting rows.
                DbParameter outParm = mDbCommand.CreateParameter();
                outParm.DbType = DbType.Int32;
                outParm.Direction = ParameterDirection.InputOutput;
                outParm.ParameterName = "@record_count";
                outParm.Value = 0;
                mDbCommand.Parameters.Add(outParm);
                if (!string.IsNullOrEmpty(productCategoryCriteria.mCode)) Helpers.CreateParameter(mDbCommand, DbType.String, "@code", productCategoryCriteria.mCode);
                if (!string.IsNullOrEmpty(productCategoryCriteria.mName)) Helpers.CreateParameter(mDbCommand, DbType.String, "@name", productCategoryCriteria.mName);
                // The count sends the same filters as the list, including @post, so it covers the
                // same rows.
                Helpers.CreateParameter(mDbCommand, DbType.Int32, "@id", productCategoryCriteria.mId);
                Helpers.CreateParameter(mDbCommand, DbType.Boolean, "@post", productCategoryCriteria.mPost);
                mDbCommand.Connection.Open();
                try
                {
                    // ExecuteNonQuery discards any result set the search procedure produces, so
                    // only the output parameter carries the answer.
                    mDbCommand.ExecuteNonQuery();
                }
                finally
                {
                    mDbCommand.Connection.Close();
                }
                // This is read after the connection is closed, which works because output values
                // are set once execution ends. If the procedure leaves the value as DBNull, the
                // int cast throws.
                return (int)mDbCommand.Parameters["@record_count"].Value;

            }
        }

        /// <summary>
        /// Saves a instance of the ProductCategory class.  
        /// </summary>
        /// <param name="myProductCategory"></param>
        /// <returns></returns>
        public static int Save(ProductCategory myProductCategory)
        {
            // Validation runs before any database work, so an invalid entity never opens a
            // connection.
            if (!myProductCategory.Validate())
            {
                throw new InvalidSaveOperationException("Can't save a productCategory in an Invalid state. " +
                    "Make sure that IsValid() returns true before you call Save().");
                
            }
            int newId = 0;
            using (DbCommand mDbCommand = AppConfiguration.CreateCommand())
            {
                mDbCommand.CommandType = CommandType.StoredProcedure;
                mDbCommand.CommandText = "syBa_spProductCategoryInsertUpdateSingleItem";
                // Code, name, post and inventory category id are the category-specific values. The
                // remaining parameters come from Helpers.SetSaveParameters, which is given the
                // whole entity.
                Helpers.CreateParameter(mDbCommand, DbType.String, "@code", myProductCategory.mCode);
                Helpers.CreateParameter(mDbCommand, DbType.String, "@name", myProductCategory.mName);
                Helpers.CreateParameter(mDbCommand, DbType.Boolean, "@post", myProductCategory.mPost);
                Helpers.CreateParameter(mDbCommand, DbType.Int32, "@inventory_category_id", myProductCategory.mInventoryCategoryId);
                Helpers.SetSaveParameters(mDbCommand, myProductCategory);
                mDbCommand.Connection.Open();
                try
                {
                int recordsAffected = mDbCommand.ExecuteNonQuery();
                // Only a count of exactly zero is treated as a lost update. The exception leaves
                // through the finally, which still closes the connection.
                if (recordsAffected == 0)
                {
                    throw new DBConcurrencyException("Can't update productCategory as it has " +
                        "been updated by someone else");
                }
                // Reached only after the count check passes, so a conflicting save never returns
                // an id.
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
        /// Permanently deletes a ProductCategory
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static bool Delete(int id)
        {
            int recordsAffected = 0;
            using (DbCommand mDbCommand = AppConfiguration.CreateCommand())
            {
                mDbCommand.CommandType = CommandType.StoredProcedure;
                mDbCommand.CommandText = "syBa_spProductCategoryDeleteSingleItem";
                Helpers.CreateParameter(mDbCommand, DbType.Int32, "@id", id);
                mDbCommand.Connection.Open();
                try
                {
                    recordsAffected = mDbCommand.ExecuteNonQuery();
                }
                finally
                {
                    mDbCommand.Connection.Close();
                }
            }
            // True when at least one row was removed; an id with no row gives false instead of an
            // error.
            return recordsAffected > 0;
        }

        /// <summary>
        /// Maps the reader's current row to a new ProductCategory by column name, so column order
        /// in the procedures does not matter. Every listed column must be present and non-NULL,
        /// though, because GetOrdinal and the typed getters throw otherwise.
        /// </summary>
        private static ProductCategory FillDataRecord(IDataRecord myDataRecord)
        {
            ProductCategory mProductCategory = new ProductCategory();
            mProductCategory.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
			mProductCategory.mCode = myDataRecord.GetString(myDataRecord.GetOrdinal("code"));
			mProductCategory.mName = myDataRecord.GetString(myDataRecord.GetOrdinal("name"));
			mProductCategory.mPost = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("post"));
			mProductCategory.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
			// Each category row carries the inventory category id and name. Save sends the id back
			// but not the name.
			mProductCategory.mInventoryCategoryId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("inventory_category_id"));
			mProductCategory.mInventoryCategoryName = myDataRecord.GetString(myDataRecord.GetOrdinal("inventory_category_name"));
			return mProductCategory;
        }
    }
}
