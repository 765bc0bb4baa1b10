/*
 * Gives static database access for inventory records through stored procedures: lookup by id,
 * search, count of search hits, insert-or-update and delete. Each method builds a command with
 * AppConfiguration.CreateCommand, adds its parameters and opens the connection only around
 * execution. The command is disposed at the end of its using block. GetList and
 * SelectCountForGetList target one search procedure with matching criteria, and the count comes
 * back through an in/out @record_count parameter rather than a result set. FillDataRecord turns
 * each row into an Inventory, and Save runs Validate before touching the database.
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
    public class InventoryDB
    {
        /// <summary>
        /// Null when no row comes back; only the first row is mapped.
        /// </summary>
        public static Inventory GetItem(int inventoryId)
        {
            Inventory inventory = null;

            using (DbCommand myDbCommand = AppConfiguration.CreateCommand())
            {
                myDbCommand.CommandType = CommandType.StoredProcedure;
                myDbCommand.CommandText = "syBa_spInventorySelectSingleItem";

                Helpers.CreateParameter(myDbCommand, DbType.Int32, "@id", inventoryId);

                myDbCommand.Connection.Open();

                using (DbDataReader reader = myDbCommand.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        inventory = FillDataRecord(reader);
                    }
                    reader.Close();
                }

                myDbCommand.Connection.Close();
            }

            return inventory;
        }

        /// <summary>
        /// The criteria are passed to the procedure the same way as in SelectCountForGetList.
        /// </summary>
        public static InventoryCollection GetList(InventoryCriteria inventoryCriteria)
        {
            // An empty collection, not null, is returned when nothing matches.
            InventoryCollection inventory = new InventoryCollection();

            using (DbCommand myDbCommand = AppConfiguration.CreateCommand())
            {
                myDbCommand.CommandType = CommandType.StoredProcedure;
                myDbCommand.CommandText = "syBa_spInventorySearchList";

                // A null criteria object is accepted here, and the procedure is then called with
                // no search parameters at all, not even @id. For example, GetList(null) sends an
                // empty parameter list.
                if (inventoryCriteria != null)
                {
                    if (!String.IsNullOrEmpty(inventoryCriteria.mCode))
                        Helpers.CreateParameter(myDbCommand, DbType.String, "@code", inventoryCriteria.mCode);

                    if (!String.IsNullOrEmpty(inventoryCriteria.mName))
                        Helpers.CreateParameter(myDbCommand, DbType.String, "@name", inventoryCriteria.mName);

                    Helpers.CreateParameter(myDbCommand, DbType.Int32, "@id", inventoryCriteria.mId);
                }

                myDbCommand.Connection.Open();

                using (DbDataReader reader = myDbCommand.ExecuteReader())
                {
                    if (reader.HasRows)
                    {
                        inventory = new InventoryCollection();

                        while (reader.Read())
                            inventory.Add(FillDataRecord(reader));

                        reader.Close();
                    }
                }

                myDbCommand.Connection.Close();
            }

            return inventory;
        }

        /// <summary>
        /// Unlike GetList, this reads the criteria fields directly, so inventoryCriteria must not
        /// be null.
        /// </summary>
        public static int SelectCountForGetList(InventoryCriteria inventoryCriteria)
        {
            using (DbCommand myDbCommand = AppConfiguration.CreateCommand())
            {
                myDbCommand.CommandType = CommandType.StoredProcedure;
                myDbCommand.CommandText = "syBa_spInventorySearchList";

                DbParameter returnParameter = myDbCommand.CreateParameter();
                returnParameter.DbType = DbType.Int32;
                // InputOutput with a starting value of 0, so a defined value goes in. The count
                // the procedure sets can be read only after ExecuteNonQuery.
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

                // The cast expects an Int32 from the procedure; a null or a value of another type
                // throws.
                return (int)myDbCommand.Parameters["@record_count"].Value;
            }
        }

        /// <summary>
        /// Returns the database id of the row written. An object failing Validate throws before a
        /// command is created.
        /// </summary>
        public static int Save(Inventory myInventory)
        {
            if (!myInventory.Validate())
            {
                throw new Validation.InvalidSaveOperationException("Can't save a inventory in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }

            int inventoryId = 0;
            using (DbCommand myDbCommand = AppConfiguration.CreateCommand())
            {
                myDbCommand.CommandType = CommandType.StoredProcedure;
                myDbCommand.CommandText = "syBa_spInventoryInsertUpdateSingleItem";

                Helpers.CreateParameter(myDbCommand, DbType.String, "@code", myInventory.mCode);
                Helpers.CreateParameter(myDbCommand, DbType.String, "@name", myInventory.mName);
                Helpers.CreateParameter(myDbCommand, DbType.Boolean, "@post", myInventory.mPost);

                // The remaining parameters come from SetSaveParameters using the same entity, and
                // must be added before execution.
                Helpers.SetSaveParameters(myDbCommand, myInventory);

                myDbCommand.Connection.Open();

                // The finally closes the connection on every path, including the concurrency
                // exception and any error from the helper.
                try
                {
                    int numRes = myDbCommand.ExecuteNonQuery();
                    // No affected rows means the update did not apply, which is treated as a
                    // concurrent change; the id is then never read.
                    if (numRes == 0)
                    {
                        throw new DBConcurrencyException("Can't update inventory as it has been updated by someone else");
                    }

                    inventoryId = Helpers.GetBusinessBaseId(myDbCommand);
                }
                finally
                {
                    myDbCommand.Connection.Close();
                }
            }

            return inventoryId;
        }

        /// <summary>
        /// True only for a positive affected-row count. Zero, or a negative count from a provider
        /// that does not report rows, gives false.
        /// </summary>
        public static bool Delete(int id)
        {
            int numVal = 0;

            using (DbCommand myDbCommand = AppConfiguration.CreateCommand())
            {
                myDbCommand.CommandType = CommandType.StoredProcedure;
                myDbCommand.CommandText = "syBa_spInventoryDeleteSingleItem";

                Helpers.CreateParameter(myDbCommand, DbType.Int32, "@id", id);

                myDbCommand.Connection.Open();
                numVal = myDbCommand.ExecuteNonQuery();
                myDbCommand.Connection.Close();
            }

            return numVal > 0;
        }

        #region Private methods

        /// <summary>
        /// Maps the current row to a new Inventory by column name, so column order does not matter.
        /// Every listed column must be present and non-null, or the typed getter throws.
        /// </summary>
        private static Inventory FillDataRecord(IDataRecord myDataRecord)
        {
            Inventory inventory = new Inventory();
            inventory.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            inventory.mCode = myDataRecord.GetString(myDataRecord.GetOrdinal("code"));
            inventory.mName = myDataRecord.GetString(myDataRecord.GetOrdinal("name"));
            inventory.mPost = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("post"));
            inventory.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));

            return inventory;
        }

        #endregion
    }
}
