/*
 * Reads and writes supplier category records through stored procedures, using one short-lived
 * command per public call. Each method gets a command from AppConfiguration.CreateCommand, binds
 * parameters with Helpers.CreateParameter, opens the command's connection, runs it and closes the
 * connection before returning. GetItem and GetList turn result rows into SupplierCategory objects
 * through the private FillDataRecord, so both depend on the same column names. GetList and
 * SelectCountForGetList call the same search procedure with the same criteria parameters; the
 * count version adds a @record_count parameter and reads it back instead of reading rows. Save
 * refuses objects that fail Validate and reports a zero-row write as a concurrency conflict.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Validation;
using System.Resources;

namespace Vellaza.Solrenex.Dal
{
    /// <summary>
    /// Summary description for SupplierCategoryDB.  
    /// </summary>			
    public class SupplierCategoryDB
    {
        /// <summary>
        /// This method returns a SupplierCategory for the passed in Id
        /// </summary>
        public static SupplierCategory GetItem(int supplierCategoryId)
        {
            // Stays null when the procedure returns no row, so callers must check for null before
            // using the result.
            SupplierCategory supplierCategory = null;
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "syBa_spSupplierCategorySelectSingleItem";
                Helpers.CreateParameter(cmd, DbType.Int32, "@id", supplierCategoryId);
                cmd.Connection.Open();
                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    // Only the first row is mapped, and any further rows the procedure returns are
                    // ignored.
                    if (reader.Read())
                    {
                        supplierCategory = FillDataRecord(reader);
                    }
                    reader.Close();
                }
                cmd.Connection.Close();
            }
            return supplierCategory;
        }

        /// <summary>
        /// This methods gets a collection of all SupplierCategory objects
        /// </summary>
        /// <param name="supplierCategoryCriteria"></param>
        /// <returns></returns>
        public static SupplierCategoryCollection GetList(SupplierCategoryCriteria supplierCategoryCriteria)
        {
            // The collection is created before the query runs, so a search with no matches returns
            // an empty collection rather than null.
            SupplierCategoryCollection SupplierCategory = new SupplierCategoryCollection();
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "syBa_spSupplierCategorySearchList";
                // The criteria object is dereferenced without a check and must not be null. Code
                // and name are bound only when they hold text; for example, mCode "A1" with an
                // empty mName sends just @code and @id.
                if (!string.IsNullOrEmpty(supplierCategoryCriteria.mCode))
                    Helpers.CreateParameter(cmd, DbType.String, "@code", supplierCategoryCriteria.mCode);
                if (!string.IsNullOrEmpty(supplierCategoryCriteria.mName))
                    Helpers.CreateParameter(cmd, DbType.String, "@name", supplierCategoryCriteria.mName);
                // The id filter is always bound, whatever its value, so the procedure decides how
                // to treat it.
                Helpers.CreateParameter(cmd, DbType.Int32, "@id", supplierCategoryCriteria.mId);
                cmd.Connection.Open();
                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.HasRows)
                    {
                        // A new empty collection is swapped in before filling it, which gives the
                        // same result as filling the one created above.
                        SupplierCategory = new SupplierCategoryCollection();
                        while (reader.Read())
                        {
                            SupplierCategory.Add(FillDataRecord(reader));
                        }
                        reader.Close();
                    }
                }
                cmd.Connection.Close();
            }
            return SupplierCategory;
        }

        /// <summary>
        /// This methods gets a count of SupplierCategory returned based on critieria specified in the
        /// SupplierCategoryCriteria object passed in
        /// </summary>
        public static int SelectCountForGetList(SupplierCategoryCriteria supplierCategoryCriteria)
        {
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "syBa_spSupplierCategorySearchList";
                // @record_count is bound as InputOutput with a starting value of 0, and the
                // procedure's value replaces it once the command has run.
                DbParameter outputParameter = cmd.CreateParameter();
                outputParameter.DbType = DbType.Int32;
                outputParameter.Direction = ParameterDirection.InputOutput;
                outputParameter.ParameterName = "@record_count";
                outputParameter.Value = 0;
                cmd.Parameters.Add(outputParameter);

                // These filters are bound with the same rules as in GetList, so both calls send
                // the procedure the same filters.
                if (!string.IsNullOrEmpty(supplierCategoryCriteria.mCode))
                    Helpers.CreateParameter(cmd, DbType.String, "@code", supplierCategoryCriteria.mCode);
                if (!string.IsNullOrEmpty(supplierCategoryCriteria.mName))
                    Helpers.CreateParameter(cmd, DbType.String, "@name", supplierCategoryCriteria.mName);
                Helpers.CreateParameter(cmd, DbType.Int32, "@id", supplierCategoryCriteria.mId);

                cmd.Connection.Open();
                // ExecuteNonQuery discards any rows the procedure selects, because only the output
                // parameter is wanted here.
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();

                // The value is read after the connection is closed, since output parameters keep
                // their values on the command once execution has finished.
                return (int)cmd.Parameters["@record_count"].Value;
            }
        }

        /// <summary>
        ///  This methods inserts or updates the passed in SupplierCategory object
        /// </summary>
        public static int Save(SupplierCategory mySupplierCategory)
        {
            //if the object is not valid - then throw!
            //This method calls the shared validation object
            if (!mySupplierCategory.Validate())
            {
                // Validation runs before any database work, so an invalid object never opens a
                // connection.
                throw new InvalidSaveOperationException("Can't save a meter in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }

            int rc = 0;
            //Save data
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "syBa_spSupplierCategoryInsertUpdateSingleItem";

                Helpers.CreateParameter(cmd, DbType.String, "@code", mySupplierCategory.mCode);
                Helpers.CreateParameter(cmd, DbType.String, "@name", mySupplierCategory.mName);
                Helpers.CreateParameter(cmd, DbType.Int32, "@passing_rate", mySupplierCategory.mPassingRate);
                Helpers.CreateParameter(cmd, DbType.Boolean, "@post", mySupplierCategory.mPost);
                // Helpers.SetSaveParameters adds further parameters from the whole object, after
                // the four field parameters.
                Helpers.SetSaveParameters(cmd, mySupplierCategory);

                cmd.Connection.Open();
                int nRowsAffected = cmd.ExecuteNonQuery();
                // Only a count of exactly zero counts as a conflict. The connection is closed
                // before throwing because the exception skips the later Close.
                if (nRowsAffected == 0)
                {
                    cmd.Connection.Close();
                    throw new DBConcurrencyException("Can't update meter as it has been updated by someone else");
                }
                // The id returned to the caller is read from the command by
                // Helpers.GetBusinessBaseId after execution and before the connection is closed.
                rc = Helpers.GetBusinessBaseId(cmd);
                cmd.Connection.Close();
            }
            return rc;
        }

        /// <summary>
        /// This method deletes the row from the database where id in the database matches the id passed in
        /// </summary>
        public static bool Delete(int id)
        {
            int nRowsAffected = 0;
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "syBa_spSupplierCategoryDeleteSingleItem";

                Helpers.CreateParameter(cmd, DbType.Int32, "@id", id);

                cmd.Connection.Open();
                nRowsAffected = cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }
            // Returns true when the procedure reports at least one affected row, and false when
            // none.
            return nRowsAffected > 0;
        }

        /// <summary>
        /// This method takes in an IDataRecord (as returned from a stored proc) and fills up the SupplierCategory object
        /// </summary>
        private static SupplierCategory FillDataRecord(IDataRecord myDataRecord)
        {
            SupplierCategory mySupplierCategory = new SupplierCategory();
            // Columns are looked up by name, so their order in the result set does not matter, but
            // each named column must be present or GetOrdinal throws.
            mySupplierCategory.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            mySupplierCategory.mCode = myDataRecord.GetString(myDataRecord.GetOrdinal("code"));
            mySupplierCategory.mName = myDataRecord.GetString(myDataRecord.GetOrdinal("name"));
            mySupplierCategory.mPassingRate = myDataRecord.GetInt32(myDataRecord.GetOrdinal("passing_rate"));
            mySupplierCategory.mPost = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("post"));
            mySupplierCategory.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            return mySupplierCategory;
        }
    }
}
