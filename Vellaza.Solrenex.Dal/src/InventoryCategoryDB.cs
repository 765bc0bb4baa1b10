/*
 * Provides static data access for inventory categories: fetch by id, search, count of search hits,
 * insert-or-update and delete. Each operation is a stored procedure call on a fresh command from
 * AppConfiguration.CreateCommand. FillDataRecord converts rows to InventoryCategory objects, and
 * also carries the linked item category id and the inventoriable flag. The search and count
 * methods send identical criteria to the same procedure, and the count reads its result from an
 * in/out parameter instead of rows. Save checks Validate first, then uses the affected-row count
 * to detect a concurrent change.
 */
using System;
using System.Text;
using System.Data;
using System.Data.Common;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.BusinessEntities.SearchCriteria;
using Vellaza.Solrenex.Dal;

namespace Vellaza.Solrenex.Dal
{
    public class InventoryCategoryDB
    {
        #region Methods

        /// <summary>
        /// Returns null if no row matches; when several come back, only the first is mapped.
        /// </summary>
        public static InventoryCategory GetItem(int inventoryId)
        {
            InventoryCategory inventoryCategory = null;

            using (DbCommand myDbCommand = AppConfiguration.CreateCommand())
            {
                myDbCommand.CommandType = CommandType.StoredProcedure;
                myDbCommand.CommandText = "syBa_spInventoryCategorySelectSingleItem";

                Helpers.CreateParameter(myDbCommand, DbType.Int32, "@id", inventoryId);

                myDbCommand.Connection.Open();

                using (DbDataReader reader = myDbCommand.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        inventoryCategory = FillDataRecord(reader);
                    }
                    reader.Close();
                }

                myDbCommand.Connection.Close();
            }

            return inventoryCategory;
        }

        /// <summary>
        /// The criteria are sent the same way as in SelectCountForGetList.
        /// </summary>
        public static InventoryCategoryCollection GetList(InventoryCategoryCriteria inventoryCriteria)
        {
            // Left empty when the search finds nothing, so callers get an empty collection, never
            // null.
            InventoryCategoryCollection inventoryCategory = new InventoryCategoryCollection();

            using (DbCommand myDbCommand = AppConfiguration.CreateCommand())
            {
                myDbCommand.CommandType = CommandType.StoredProcedure;
                myDbCommand.CommandText = "syBa_spInventoryCategorySearchList";

                // A null or empty code or name is not sent at all, so the procedure receives no
                // value for it. The id goes in every time, zero included.
                if (!String.IsNullOrEmpty(inventoryCriteria.mCode))
                    Helpers.CreateParameter(myDbCommand, DbType.String, "@code", inventoryCriteria.mCode);

                if (!String.IsNullOrEmpty(inventoryCriteria.mName))
                    Helpers.CreateParameter(myDbCommand, DbType.String, "@name", inventoryCriteria.mName);

                Helpers.CreateParameter(myDbCommand, DbType.Int32, "@id", inventoryCriteria.mId);

                myDbCommand.Connection.Open();

                using (DbDataReader reader = myDbCommand.ExecuteReader())
                {
                    if (reader.HasRows)
                    {
                        inventoryCategory = new InventoryCategoryCollection();

                        while (reader.Read())
                            inventoryCategory.Add(FillDataRecord(reader));

                        reader.Close();
                    }
                }

                myDbCommand.Connection.Close();
            }

            return inventoryCategory;
        }

        public static int SelectCountForGetList(InventoryCategoryCriteria inventoryCriteria)
        {
            using (DbCommand myDbCommand = AppConfiguration.CreateCommand())
            {
                myDbCommand.CommandType = CommandType.StoredProcedure;
                myDbCommand.CommandText = "syBa_spInventoryCategorySearchList";

                DbParameter returnParameter = myDbCommand.CreateParameter();
                returnParameter.DbType = DbType.Int32;
                returnParameter.Direction = ParameterDirection.InputOutput;
                returnParameter.ParameterName = "@record_count";
                returnParameter.Value = 0;
                myDbCommand.Parameters.Add(returnParameter);

                if (!String.IsNullOrEmpty(inventoryCriteria.mCode))
                    Helpers.CreateParameter(myDbCommand, DbType.String, "@code", inventoryCriteria.mCode);

                if (!String.IsNullOrEmpty(inventoryCriteria.mName))
                    Helpers.CreateParameter(myDbCommand, DbType.String, "@name", inventoryCriteria.mName);

                Helpers.CreateParameter(myDbCommand, DbType.Int32, "@id", inventoryCriteria.mId);

                myDbCommand.Connection.Open();
                myDbCommand.ExecuteNonQuery();
                myDbCommand.Connection.Close();

                // Read after ExecuteNonQuery because output parameter values are filled in only
                // once the command has run. A non-Int32 value makes the cast throw.
                return (int)myDbCommand.Parameters["@record_count"].Value;
            }
        }

        /// <summary>
        /// Returns the id of the saved row. Throws InvalidSaveOperationException before any
        /// database work when Validate fails.
        /// </summary>
        public static int Save(InventoryCategory myInventoryCategory)
        {
            if (!myInventoryCategory.Validate())
            {
                throw new Validation.InvalidSaveOperationException("Can't save a inventory in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }

            int inventoryCategoryId = 0;
            using (DbCommand myDbCommand = AppConfiguration.CreateCommand())
            {
                myDbCommand.CommandType = CommandType.StoredProcedure;
                myDbCommand.CommandText = "syBa_spInventoryCategoryInsertUpdateSingleItem";

                Helpers.CreateParameter(myDbCommand, DbType.String, "@code", myInventoryCategory.mCode);
                Helpers.CreateParameter(myDbCommand, DbType.String, "@name", myInventoryCategory.mName);
                Helpers.CreateParameter(myDbCommand, DbType.Boolean, "@post", myInventoryCategory.mPost);
                // The category link and the inventoriable flag are sent alongside code, name and
                // post, matching the columns FillDataRecord reads back.
                Helpers.CreateParameter(myDbCommand, DbType.Int32, "@item_category_id", myInventoryCategory.mItemCategoryId);
                Helpers.CreateParameter(myDbCommand, DbType.Boolean, "@is_inventoriable", myInventoryCategory.mIsInventoriable);

                // SetSaveParameters fills in the rest of the parameters from the same entity and
                // must run before ExecuteNonQuery.
                Helpers.SetSaveParameters(myDbCommand, myInventoryCategory);

                myDbCommand.Connection.Open();
                // The finally closes the connection on every path: a successful save, a zero-row
                // result, or an exception from GetBusinessBaseId.
                try
                {

                int numRes = myDbCommand.ExecuteNonQuery();
                // Zero affected rows means the row was not written, which is treated as a
                // concurrent change. The exception skips reading the id, so nothing is returned.
                if (numRes == 0)
                {
                    throw new DBConcurrencyException("Can't update inventory as it has been updated by someone else");
                }

                inventoryCategoryId = Helpers.GetBusinessBaseId(myDbCommand);

                }
                finally
                {
                    myDbCommand.Connection.Close();
                }
            }

            return inventoryCategoryId;
        }

        /// <summary>
        /// True only if a positive affected-row count comes back. Zero, or a negative count where
        /// the provider does not report rows, gives false.
        /// </summary>
        public static bool Delete(int id)
        {
            int numVal = 0;

            using (DbCommand myDbCommand = AppConfiguration.CreateCommand())
            {
                myDbCommand.CommandType = CommandType.StoredProcedure;
                myDbCommand.CommandText = "syBa_spInventoryCategoryDeleteSingleItem";

                Helpers.CreateParameter(myDbCommand, DbType.Int32, "@id", id);

                myDbCommand.Connection.Open();
                numVal = myDbCommand.ExecuteNonQuery();
                myDbCommand.Connection.Close();
            }

            return numVal > 0;
        }

        #region Private functions

        /// <summary>
        /// Builds one InventoryCategory from the current row. Columns are looked up by name, so
        /// their order does not matter. Each column must exist and be non-null, since GetString,
        /// GetInt32 and GetBoolean throw on a null value.
        /// </summary>
        private static InventoryCategory FillDataRecord(IDataRecord myDataRecord)
        {
            InventoryCategory inventoryCategory = new InventoryCategory();
            inventoryCategory.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            inventoryCategory.mCode = myDataRecord.GetString(myDataRecord.GetOrdinal("code"));
            inventoryCategory.mName = myDataRecord.GetString(myDataRecord.GetOrdinal("name"));
            inventoryCategory.mPost = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("post"));
            inventoryCategory.mItemCategoryId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("item_category_id"));
            inventoryCategory.mIsInventoriable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("is_inventoriable"));
            inventoryCategory.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));

            return inventoryCategory;
        }

        #endregion

        #endregion
    }
}
