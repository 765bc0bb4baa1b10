/*
 * Reads and writes product groupings through stored procedures: GetItem fetches one by id, GetList
 * and SelectCountForGetList run the same search procedure with the same optional code and name
 * filters, Save inserts or updates after the entity validates, and Delete removes by id. Every
 * database row is turned into a ProductGrouping by FillDataRecord, the one place that maps column
 * names to entity fields. Each method builds its own command from AppConfiguration.CreateCommand
 * and opens and closes its own connection. No state is kept between calls, so they can be made in
 * any order.
 */
using System;
using System.Text;
using System.Data;
using System.Data.Common;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.BusinessEntities.Collection;
using Vellaza.Solrenex.Validation;

namespace Vellaza.Solrenex.Dal
{
    public class ProductGroupingDB
    {
        /// <summary>
        /// Gets productgrouping based on its unique identifier.
        /// </summary>
        /// <param name="productgroupingId">unique identifier of a productgrouping. This is the primary key.</param>
        /// <returns>ProductGrouping object</returns>
        public static ProductGrouping GetItem(int productgroupingId)
        {
            // Stays null when the procedure returns no row, so callers must check the result for a
            // missing id.
            ProductGrouping productgrouping = null;

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spProductGroupingSelectSingleItem";

                // The id is passed as given. There is no range check, so 0 or a negative id
                // reaches the procedure unchanged.
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", productgroupingId);

                dbCommand.Connection.Open();
                using (DbDataReader reader = dbCommand.ExecuteReader())
                {
                    // Only the first row is read; any further rows the procedure returns are
                    // ignored.
                    if (reader.Read())
                    {
                        productgrouping = FillDataRecord(reader);
                    }
                    reader.Close();
                }
                dbCommand.Connection.Close();
            }

            return productgrouping;
        }

        /// <summary>
        /// Gets the list of productgroupings.
        /// </summary>
        /// <param name="productgroupingCriteria">casted ProductGrouping as data container for search paramemter</param>
        /// <returns>collection of ProductGrouping objects</returns>
        public static ProductGroupingCollection GetList(ProductGroupingCriteria productgroupingCriteria)
        {
            // Created before the query so that a search with no matches returns an empty
            // collection rather than null.
            ProductGroupingCollection productgroupings = new ProductGroupingCollection();

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                // The criteria are passed the same way as in SelectCountForGetList, so the list
                // matches the count.
                dbCommand.CommandText = "syBa_spProductGroupingSearchList";

                // A null or empty code or name adds no parameter at all, so the procedure gets no
                // value for it. @id is always sent, even when it is 0.
                if (!string.IsNullOrEmpty(productgroupingCriteria.mCode)) Helpers.CreateParameter(dbCommand, DbType.String, "@code", productgroupingCriteria.mCode);
                if (!string.IsNullOrEmpty(productgroupingCriteria.mName)) Helpers.CreateParameter(dbCommand, DbType.String, "@name", productgroupingCriteria.mName);
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", productgroupingCriteria.mId);

                dbCommand.Connection.Open();
                using (DbDataReader reader = dbCommand.ExecuteReader())
                {
                    if (reader.HasRows)
                    {
                        productgroupings = new ProductGroupingCollection();
                        while (reader.Read())
                        {
                            // Rows are added in the order the procedure returns them, each mapped
                            // by FillDataRecord.
                            productgroupings.Add(FillDataRecord(reader));
                        }

                        reader.Close();
                    }
                }
                dbCommand.Connection.Close();
            }

            return productgroupings;
        }

        /// <summary>
        /// Select the count for search paramemter
        /// </summary>
        /// <param name="productgroupingCriteria">casted ProductGrouping as data container for search paramemter</param>
        /// <returns>integer of the record count.</returns>
        public static int SelectCountForGetList(ProductGroupingCriteria productgroupingCriteria)
        {
            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spProductGroupingSearchList";

                // The count is taken from this InputOutput parameter after execution. It is seeded
                // with 0 before the procedure runs.
                DbParameter dbRecordCount = dbCommand.CreateParameter();
                dbRecordCount.DbType = DbType.Int32;
                dbRecordCount.Direction = ParameterDirection.InputOutput;
                dbRecordCount.ParameterName = "@record_count";
                dbRecordCount.Value = 0;
                dbCommand.Parameters.Add(dbRecordCount);

                if (!string.IsNullOrEmpty(productgroupingCriteria.mCode)) Helpers.CreateParameter(dbCommand, DbType.String, "@code", productgroupingCriteria.mCode);
                if (!string.IsNullOrEmpty(productgroupingCriteria.mName)) Helpers.CreateParameter(dbCommand, DbType.String, "@name", productgroupingCriteria.mName);
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", productgroupingCriteria.mId);

                dbCommand.Connection.Open();
                // Any rows the procedure returns are discarded; only the output parameter matters
                // here.
                dbCommand.ExecuteNonQuery();
                dbCommand.Connection.Close();

                // This is an unboxing cast, so a DBNull or non-int value left in @record_count
                // throws InvalidCastException.
                return (int)dbCommand.Parameters["@record_count"].Value;
            }
        }

        /// <summary>
        /// Inserts a productgrouping or update existing
        /// </summary>
        /// <param name="myProductGrouping">ProductGrouping object to be save</param>
        /// <returns>unique identifier of the saved productgrouping.</returns>
        public static int Save(ProductGrouping myProductGrouping) 
        {
            // Validation runs before any database work, so an invalid entity never opens a
            // connection.
            if (!myProductGrouping.Validate())
            {
                throw new InvalidSaveOperationException(
                  "Can't save a productgrouping in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }

            int productgroupingId = 0;

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spProductGroupingInsertUpdateSingleItem";

                // All four fields are sent unconditionally, unlike the search filters, so empty
                // strings reach the procedure as they are.
                Helpers.CreateParameter(dbCommand, DbType.String, "@code", myProductGrouping.mCode);
                Helpers.CreateParameter(dbCommand, DbType.String, "@name", myProductGrouping.mName);
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@category_id", myProductGrouping.mCategoryId);
                Helpers.CreateParameter(dbCommand, DbType.Boolean, "@post", myProductGrouping.mPost);

                // Helpers.SetSaveParameters adds further parameters taken from the entity. It must
                // run before the command executes.
                Helpers.SetSaveParameters(dbCommand, myProductGrouping);

                dbCommand.Connection.Open();

                int affectedRows = dbCommand.ExecuteNonQuery();
                // Only exactly 0 affected rows counts as a conflict. Any other result passes,
                // including -1, which ADO.NET reports when row counts are not returned.
                if (affectedRows == 0)
                {
                    // The connection is closed here because the throw skips the Close call further
                    // down.
                    dbCommand.Connection.Close();
                    throw new DBConcurrencyException
                       ("Can't update productgrouping as it has been updated by someone else");
                }

                // Reads the id from the executed command, so it must follow ExecuteNonQuery.
                productgroupingId = Helpers.GetBusinessBaseId(dbCommand);

                dbCommand.Connection.Close();
            }

            return productgroupingId;
        }

        /// <summary>
        /// Deletes a productgrouping based on its unique identifier
        /// </summary>
        /// <param name="id">unique identifier of the productgrouping. This is the primary key</param>
        /// <returns>true or false if the productgrouping has been deleted in the data store</returns>
        public static bool Delete(int id)
        {
            int deletedRow = 0;

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spProductGroupingDeleteSingleItem";

                Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", id);

                dbCommand.Connection.Open();

                deletedRow = dbCommand.ExecuteNonQuery();
                dbCommand.Connection.Close();
            }

            // Any positive row count means the delete happened. A count of 0 (no such id) or -1
            // both give false.
            return deletedRow > 0;
        }

        /// <summary>
        /// Fills ProductGrouping object
        /// </summary>
        /// <param name="myDataRecord">IDataRecord interface object</param>
        /// <returns>ProductGrouping entity</returns>
        private static ProductGrouping FillDataRecord(IDataRecord myDataRecord)
        {
            ProductGrouping productgrouping = new ProductGrouping();

            // Every column must exist and hold a value: GetOrdinal throws on a missing name, and
            // the typed getters throw on NULL because none of these reads is NULL-checked.
            productgrouping.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            productgrouping.mCode = myDataRecord.GetString(myDataRecord.GetOrdinal("code"));
            productgrouping.mName = myDataRecord.GetString(myDataRecord.GetOrdinal("name"));
            productgrouping.mCategoryId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("category_id"));
            // The category name comes from the category_by_name column, so every procedure whose
            // rows pass through here must return it alongside category_id.
            productgrouping.mCategoryName = myDataRecord.GetString(myDataRecord.GetOrdinal("category_by_name"));
            productgrouping.mPost = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("post"));
            productgrouping.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));

            return productgrouping;
        }
    }
}
