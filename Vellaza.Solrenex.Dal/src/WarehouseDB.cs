using System;
using System.Text;
using System.Data;
using System.Data.Common;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Validation;

namespace Vellaza.Solrenex.Dal
{
    /// <summary>
    /// Stateless data access. Each static method opens and closes its own connection through a
    /// command from AppConfiguration.
    /// </summary>
    public class WarehouseDB
    {

        #region SelectSingleItem
        /// <summary>
        /// Retrieves information about a single Warehouse
        /// </summary>
        /// <param name="warehouseId">primary key of our Warehouse table</param>
        /// <returns>a Warehouse object containing the requested information</returns>
        public static Warehouse GetItem(int warehouseId)
        {
            // default return value
            Warehouse retVal = null;

            // create and set up the DbCommand
            using (DbCommand comm = AppConfiguration.CreateCommand())
            {
                comm.CommandType = CommandType.StoredProcedure;
                comm.CommandText = "syBa_spWarehouseSelectSingleItem";

                // input is the id of the warehouse
                Helpers.CreateParameter(comm, DbType.Int32, "@id", warehouseId);

                // create the Warehouse object and hydrate it using the IDataRecord
                comm.Connection.Open();
                try
                {
                using (DbDataReader reader = comm.ExecuteReader())
                {
                    // Only the first row is read. With no matching row the method returns null.
                    if (reader.Read())
                    {
                        retVal = FillDataRecord(reader);
                    }

                    // close the reader and connection
                    reader.Close();
                }
                }
                finally
                {
                    comm.Connection.Close();
                }
            }

            // return our Warehouse object
            return retVal;
        }
        #endregion

        #region SelectAll

        /// <summary>
        /// Searches with the criteria filters and returns every matching row. The result is empty,
        /// never null, when nothing matches.
        /// </summary>
        public static WarehouseCollection GetList(WarehouseCriteria warehouseCriteria)
        {
            // default return value
            WarehouseCollection retVal = new WarehouseCollection();

            // set up the DbCommand
            using (DbCommand comm = AppConfiguration.CreateCommand())
            {
                comm.CommandType = CommandType.StoredProcedure;
                comm.CommandText = "syBa_spWarehouseSearchList";

                //Criteria filters

                if (!string.IsNullOrEmpty(warehouseCriteria.mCode)) Helpers.CreateParameter(comm, DbType.String, "@code", warehouseCriteria.mCode);
                if (!string.IsNullOrEmpty(warehouseCriteria.mName)) Helpers.CreateParameter(comm, DbType.String, "@name", warehouseCriteria.mName);
                Helpers.CreateParameter(comm, DbType.Int32, "@id", warehouseCriteria.mId);

                comm.Connection.Open();

                using (DbDataReader reader = comm.ExecuteReader())
                {
                    // create and add each Warehouse entry to our collection
                    if (reader.HasRows)
                    {
                        // This replaces the initial collection. When there are no rows, that empty
                        // collection is returned instead, so the result is never null.
                        retVal = new WarehouseCollection();
                        while (reader.Read())
                            retVal.Add(FillDataRecord(reader));

                        // close the reader
                        reader.Close();
                    }
                }

                // close the connection
                comm.Connection.Close();
            }

            return retVal;
        }
        #endregion

        #region Select For GetList.record_count
        /// <summary>
        /// Returns the number of rows matching the same filters GetList uses.
        /// </summary>
        public static int SelectCountForGetList(WarehouseCriteria warehouseCriteria)
        {

            // set up the DbCommand
            using (DbCommand comm = AppConfiguration.CreateCommand())
            {
                comm.CommandType = CommandType.StoredProcedure;
                comm.CommandText = "syBa_spWarehouseSearchList";

                // This calls the same procedure as GetList. Here only the @record_count parameter
                // is added, and it is sent as InputOutput with a starting value of 0.
                DbParameter outputCount = comm.CreateParameter();
                outputCount.DbType = DbType.Int32;
                outputCount.Direction = ParameterDirection.InputOutput;
                outputCount.ParameterName = "@record_count";
                outputCount.Value = 0;

                comm.Parameters.Add(outputCount);

                //Criteria filters

                if (!string.IsNullOrEmpty(warehouseCriteria.mCode)) Helpers.CreateParameter(comm, DbType.String, "@code", warehouseCriteria.mCode);
                if (!string.IsNullOrEmpty(warehouseCriteria.mName)) Helpers.CreateParameter(comm, DbType.String, "@name", warehouseCriteria.mName);
                Helpers.CreateParameter(comm, DbType.Int32, "@id", warehouseCriteria.mId);

                comm.Connection.Open();
                comm.ExecuteNonQuery();

                // close the connection
                comm.Connection.Close();

                // The output value is only populated after ExecuteNonQuery has run, so it must be
                // read after execution. The cast throws if the procedure leaves it as DBNull.
                return (int)comm.Parameters["@record_count"].Value;
            }

        }
        #endregion

        #region Save
        /// <summary>
        /// Saves a Warehouse to the DB
        /// </summary>
        /// <param name="myWarehouse">The warehouse to save</param>
        /// <returns>The unique identifier representing the saved Warehouse</returns>
        public static int Save(Warehouse myWarehouse)
        {
            // if our Warehouse isn't valid, then throw an exception
            if (!myWarehouse.Validate())
            {
                // the Warehouse is invalid, so throw an exception
                // optionally, we could loop through the BrokenRules property
                // collection to create a more detailed exception message
                throw new InvalidSaveOperationException("Can't save a warehouse in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }

            // Stays 0 only if the save throws before the id is read.
            int id = 0;

            using (DbCommand comm = AppConfiguration.CreateCommand())
            {
                // set up the DbCommand
                comm.CommandType = CommandType.StoredProcedure;
                comm.CommandText = "syBa_spWarehouseInsertUpdateSingleItem";

                Helpers.CreateParameter(comm, DbType.String, "@code", myWarehouse.mCode);
                Helpers.CreateParameter(comm, DbType.String, "@name", myWarehouse.mName);
                Helpers.CreateParameter(comm, DbType.Boolean, "@post", myWarehouse.mPost);

                Helpers.SetSaveParameters(comm, myWarehouse);

                comm.Connection.Open();
                try
                {
                int result = comm.ExecuteNonQuery();

                // Test to see it the save did nothing because somebody else changed the BusinessRecordTimestamp
                if (result == 0)
                {
                    throw new DBConcurrencyException("Can't update warehouse as it has been updated by someone else");
                }
                // The new or existing id is read from the command's parameters, which are only
                // filled after execution.
                id = Helpers.GetBusinessBaseId(comm);
                }
                finally
                {
                // close the database connection
                comm.Connection.Close();
                }
            }

            return id;
        }
        #endregion

        #region Delete
        // Deletes a Warehouse
        /// <summary>
        /// Deletes a Warehouse from the DB
        /// </summary>
        /// <param name="id">The unique id of the Warehouse to delete</param>
        public static bool Delete(int id)
        {
            int result = 0;

            using (DbCommand comm = AppConfiguration.CreateCommand())
            {
                // set up the DbCommand
                comm.CommandType = CommandType.StoredProcedure;
                comm.CommandText = "syBa_spWarehouseDeleteSingleItem";

                // primary key input parameter
                Helpers.CreateParameter(comm, DbType.Int32, "@id", id);

                // open the connection and execute the query
                comm.Connection.Open();
                try
                {
                result = comm.ExecuteNonQuery();
                }
                finally
                {
                // close the connection
                comm.Connection.Close();
                }
            }

            // True only when at least one row was affected. A missing id gives false, and so does
            // a procedure that reports no row count, since ExecuteNonQuery then returns -1.
            return result > 0;
        }
        #endregion

        #region help methods
        /// <summary>
        /// Hydrates a Warehouse object.
        /// </summary>
        /// <param name="myDataRecord">a datarecord that contains data from the database</param>
        /// <returns>a hydrated Warehouse</returns>
        private static Warehouse FillDataRecord(IDataRecord myDataRecord)
        {
            // new warehouse
            Warehouse retVal = new Warehouse();

            // Columns are looked up by name, so their order in the result does not matter.
            // GetInt32, GetString and GetBoolean throw if a column holds a database NULL.
            retVal.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            retVal.mCode = myDataRecord.GetString(myDataRecord.GetOrdinal("code"));
            retVal.mName = myDataRecord.GetString(myDataRecord.GetOrdinal("name"));
            retVal.mPost = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("post"));
            retVal.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));

            return retVal;
        }

        #endregion

    }
}
