using System;
using System.Data;
using System.Data.Common;
using System.Linq;

using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.BusinessEntities.SearchCriteria;
using Vellaza.Solrenex.Validation;

namespace Vellaza.Solrenex.Dal
{
    /// <summary>
    /// Summary description for Purchasing.
    /// </summary>
    public class PurchasingDB
    {
        #region CRUD Methods

        /// <summary>
        /// if fails it throws an error
        /// </summary>
        /// <param name="purchasingId">int : The integer value of PurchasingId</param>
        /// <returns>returns an object with the matching database values</returns>
        public static Purchasing GetItem(int purchasingId)
        {
            // Stays null when no purchasing row matches the id.
            Purchasing myPurchasing = null;

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                // Set the Command Type
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spPurchasingSelectSingleItem";

                Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", purchasingId);

                dbCommand.Connection.Open();

                // Execute the query
                using (DbDataReader myDataReader = dbCommand.ExecuteReader())
                {
                    // Only the first row is used.
                    if (myDataReader.Read())
                    {
                        myPurchasing = FillDataRecord(myDataReader);
                    }

                    myDataReader.Close();
                }

                // close the database connection
                dbCommand.Connection.Close();
            }

            return myPurchasing;
        }

        /// <summary>
        /// if fails it throws an error
        /// </summary>
        /// <param name="purchasingCriteria">object of type PurchasingCriteria. It can be null to get all </param>
        /// <returns>returns a collection with the matching database values or empty collection</returns>
        public static PurchasingCollection GetList(PurchasingCriteria purchasingCriteria)
        {
            // Created up front so the method returns an empty collection, never null.
            PurchasingCollection myPurchasingCollection = new PurchasingCollection();
            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                // Set the Command Type
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spPurchasingSearchList";

                // Search Parameters, as in SelectCountForGetList; a null criteria gets all
                if (purchasingCriteria != null)
                {
                    if (!string.IsNullOrEmpty(purchasingCriteria.mCode)) Helpers.CreateParameter(dbCommand, DbType.String, "@code", purchasingCriteria.mCode);
                    if (!string.IsNullOrEmpty(purchasingCriteria.mName)) Helpers.CreateParameter(dbCommand, DbType.String, "@name", purchasingCriteria.mName);
                    Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", purchasingCriteria.mId);
                }

                // Open the database connection
                dbCommand.Connection.Open();

                // Execute the query
                using (DbDataReader myDataReader = dbCommand.ExecuteReader())
                {
                    // With no rows the empty collection created above is returned.
                    if (myDataReader.HasRows)
                    {
                        myPurchasingCollection = new PurchasingCollection();
                        
                        // populate the collection
                        while (myDataReader.Read())
                        {
                            myPurchasingCollection.Add(FillDataRecord(myDataReader));
                        }

                        myDataReader.Close();
                    }
                }

                // close the database connection
                dbCommand.Connection.Close();
            }

            return myPurchasingCollection;
        }

        /// <summary>
        /// This method will return the count of the search results from the database
        /// </summary>
        /// <param name="purchasingCriteria">PurchasingCriteria : The purchasingCriteria value</param>
        /// <returns>Returns the count of the result</returns>
        public static int SelectCountForGetList(PurchasingCriteria purchasingCriteria)
        {
            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                // Set the Command Type
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spPurchasingSearchList";

                // The total comes back through the @record_count output parameter, which starts at
                // 0.
                DbParameter outputParameter = dbCommand.CreateParameter();
                outputParameter.DbType = DbType.Int32;
                outputParameter.Direction = ParameterDirection.InputOutput;
                outputParameter.ParameterName = "@record_count";
                outputParameter.Value = 0;
                dbCommand.Parameters.Add(outputParameter);

                // Search Parameters
                if (!string.IsNullOrEmpty(purchasingCriteria.mCode)) Helpers.CreateParameter(dbCommand, DbType.String, "@code", purchasingCriteria.mCode);
                // Code and Name are sent only when non-empty, so the procedure's own defaults
                // apply to empty filters.
                if (!string.IsNullOrEmpty(purchasingCriteria.mName)) Helpers.CreateParameter(dbCommand, DbType.String, "@name", purchasingCriteria.mName);
                
                // Id is always sent, even when it is 0; purchasingCriteria must not be null or
                // this method throws before it reaches the database.
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", purchasingCriteria.mId);
                
                // Open the database connection
                dbCommand.Connection.Open();

                dbCommand.ExecuteNonQuery();

                // close the database connection
                dbCommand.Connection.Close();
                // Output values are only available after ExecuteNonQuery has finished.
                return (int)dbCommand.Parameters["@record_count"].Value;
            }
        }

        /// <summary>
        /// This method saves a object of the class and returns the id of the row that was created
        /// or updated. If the ID < 0 a new row is created. Id Id > 0, the row with that ID is updated.
        /// </summary>
        /// <param name="myPurchasing">Purchasing : The myPurchasing value</param>
        /// <returns>Returns an integer</returns>
        public static int Save(Purchasing myPurchasing)
        {
            // Invalid objects are rejected before any database call.
            if (!myPurchasing.Validate())
            {
                throw new InvalidSaveOperationException(message: "Can't save a purchasing in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }

            var id = 0;

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                // Set the Command Type
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spPurchasingInsertUpdateSingleItem";

                Helpers.CreateParameter(dbCommand, DbType.String, "@code", myPurchasing.mCode);
                Helpers.CreateParameter(dbCommand, DbType.String, "@name", myPurchasing.mName);
                Helpers.CreateParameter(dbCommand, DbType.Boolean, "@post", myPurchasing.mPost);
               
                // Adds the shared id and audit parameters; the id returned below is read back from
                // them.
                Helpers.SetSaveParameters(myCommand: dbCommand, myBaseObject: myPurchasing);

                dbCommand.Connection.Open();

                int rowAffected = dbCommand.ExecuteNonQuery();
                // Zero rows affected is reported as a concurrency conflict rather than a silent
                // no-op.
                if (rowAffected == 0)
                {
                    dbCommand.Connection.Close();
                    throw new DBConcurrencyException(message: "Can't update purchasing as it has been updated by someone else");
                }

                // Returns the id of the inserted or updated row as set by the procedure.
                id = Helpers.GetBusinessBaseId(myCommand: dbCommand);

                // close the database connection
                dbCommand.Connection.Close();
            }

            return id; 
        }

        /// <summary>
        /// This method deletes the row with matching ID.
        /// </summary>
        /// <param name="id">int : The integer value of id</param>
        /// <returns>Returns a boolean value</returns>
        public static bool Delete(int id)
        {
            var rowAffected = 0;

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                // Set the Command Type
                dbCommand.CommandType = CommandType.StoredProcedure;
                // Set the name of the SP
                dbCommand.CommandText = "syBa_spPurchasingDeleteSingleItem";

                Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", id);

                // Open the database connection
                dbCommand.Connection.Open();

                rowAffected = dbCommand.ExecuteNonQuery();

                // close the database connection
                dbCommand.Connection.Close();
            }

            // True only when at least one row was deleted.
            return rowAffected > 0; 
        }
        #endregion

        #region Private Methods
        private static Purchasing FillDataRecord(IDataRecord myDataRecord)
        {
            // Disable is read from the row but is not sent by Save. Every column must be non-null,
            // because the typed getters throw on a database NULL.
            return new Purchasing
                        {
                            mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id")),
                            mCode = myDataRecord.GetString(myDataRecord.GetOrdinal("code")),
                            mName = myDataRecord.GetString(myDataRecord.GetOrdinal("name")),                          
                            mPost = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("post")),
                            mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"))
                        };
        }
        #endregion
    }
}
