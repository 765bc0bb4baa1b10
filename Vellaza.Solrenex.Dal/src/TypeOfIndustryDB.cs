/*
 * Reads and writes type-of-industry records, holding a code, a name and a post flag, through
 * stored procedures, using one short-lived command per public call. GetItem and GetList map result
 * rows into TypeOfIndustry objects with the private FillDataRecord. GetList and
 * SelectCountForGetList send the same code, name and id filters to one search procedure, and the
 * count variant reads an @record_count parameter in place of rows. Save checks Validate first,
 * then wraps execution in try/finally, so the connection is closed whether the write succeeds,
 * affects no row or throws.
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
    /// Summary description for TypeOfIndustryDB.  
    /// </summary>			
    public class TypeOfIndustryDB
    {
        /// <summary>
        /// This method returns a TypeOfIndustry for the passed in Id
        /// </summary>
        public static TypeOfIndustry GetItem(int typeOfIndustryId)
        {
            // Null is returned when no row matches the id.
            TypeOfIndustry TypeOfIndustry = null;
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "syBa_spTypeOfIndustrySelectSingleItem";
                Helpers.CreateParameter(cmd, DbType.Int32, "@id", typeOfIndustryId);
                cmd.Connection.Open();
                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    // Only the first row is mapped.
                    if (reader.Read())
                    {
                        TypeOfIndustry = FillDataRecord(reader);
                    }
                    reader.Close();
                }
                cmd.Connection.Close();
            }
            return TypeOfIndustry;
        }

        /// <summary>
        /// This methods gets a collection of all TypeOfIndustry objects
        /// </summary>
        /// <param name="typeOfIndustryCriteria"></param>
        /// <returns></returns>
        public static TypeOfIndustryCollection GetList(TypeOfIndustryCriteria typeOfIndustryCriteria)
        {
            // The collection is built before the query, so a search without matches returns an
            // empty collection.
            TypeOfIndustryCollection typeOfIndustryCollection = new TypeOfIndustryCollection();
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "syBa_spTypeOfIndustrySearchList";
                // A null criteria object is allowed here; it binds no filters at all and leaves
                // filtering to the procedure.
                if (typeOfIndustryCriteria != null)
                {
                    // Code and name are bound only when non-empty; for example, mName "Steel" with
                    // a null mCode sends only @name and @id.
                    if (!string.IsNullOrEmpty(typeOfIndustryCriteria.mCode))
                        Helpers.CreateParameter(cmd, DbType.String, "@code", typeOfIndustryCriteria.mCode);
                    if (!string.IsNullOrEmpty(typeOfIndustryCriteria.mName))
                        Helpers.CreateParameter(cmd, DbType.String, "@name", typeOfIndustryCriteria.mName);
                    Helpers.CreateParameter(cmd, DbType.Int32, "@id", typeOfIndustryCriteria.mId);
                }
                cmd.Connection.Open();
                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.HasRows)
                    {
                        // A fresh empty collection replaces the first one before filling, and
                        // callers see no difference.
                        typeOfIndustryCollection = new TypeOfIndustryCollection();
                        while (reader.Read())
                        {
                            typeOfIndustryCollection.Add(FillDataRecord(reader));
                        }
                        reader.Close();
                    }
                }
                cmd.Connection.Close();
            }
            return typeOfIndustryCollection;
        }

        /// <summary>
        /// This methods gets a count of TypeOfIndustry returned based on critieria specified in the
        /// TypeOfIndustryCriteria object passed in
        /// </summary>
        public static int SelectCountForGetList(TypeOfIndustryCriteria typeOfIndustryCriteria)
        {
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "syBa_spTypeOfIndustrySearchList";
                // @record_count starts at 0 and carries the procedure's value back after
                // execution.
                DbParameter outputParameter = cmd.CreateParameter();
                outputParameter.DbType = DbType.Int32;
                outputParameter.Direction = ParameterDirection.InputOutput;
                outputParameter.ParameterName = "@record_count";
                outputParameter.Value = 0;
                cmd.Parameters.Add(outputParameter);

                // Unlike GetList, there is no null check here, so the criteria object must not be
                // null.
                if (!string.IsNullOrEmpty(typeOfIndustryCriteria.mCode))
                    Helpers.CreateParameter(cmd, DbType.String, "@code", typeOfIndustryCriteria.mCode);
                if (!string.IsNullOrEmpty(typeOfIndustryCriteria.mName))
                    Helpers.CreateParameter(cmd, DbType.String, "@name", typeOfIndustryCriteria.mName);
                Helpers.CreateParameter(cmd, DbType.Int32, "@id", typeOfIndustryCriteria.mId);

                cmd.Connection.Open();
                // Any rows the procedure selects are discarded, and only the output parameter
                // matters.
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();

                // The value is read after Close, because output values stay on the parameter once
                // execution ends.
                return (int)cmd.Parameters["@record_count"].Value;
            }
        }

        /// <summary>
        ///  This methods inserts or updates the passed in TypeOfIndustry object
        /// </summary>
        public static int Save(TypeOfIndustry myTypeOfIndustry)
        {
            //if the object is not valid - then throw!
            //This method calls the shared validation object
            if (!myTypeOfIndustry.Validate())
            {
                // An invalid object is rejected before any connection is opened.
                throw new InvalidSaveOperationException("Can't save a meter in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }

            int rc = 0;
            //Save data
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "syBa_spTypeOfIndustryInsertUpdateSingleItem";

                Helpers.CreateParameter(cmd, DbType.String, "@code", myTypeOfIndustry.mCode);
                Helpers.CreateParameter(cmd, DbType.String, "@name", myTypeOfIndustry.mName);
                Helpers.CreateParameter(cmd, DbType.Boolean, "@post", myTypeOfIndustry.mPost);
                // Helpers.SetSaveParameters adds further parameters from the whole object, after
                // the code, name and post bindings.
                Helpers.SetSaveParameters(cmd, myTypeOfIndustry);

                cmd.Connection.Open();
                // The finally block closes the connection on every exit from the try, including
                // the concurrency exception below and any failure inside ExecuteNonQuery or
                // GetBusinessBaseId.
                try
                {
                int nRowsAffected = cmd.ExecuteNonQuery();
                // Only a count of exactly zero is treated as a conflict.
                if (nRowsAffected == 0)
                {
                    throw new DBConcurrencyException("Can't update meter as it has been updated by someone else");
                }
                // The id returned to the caller is read from the command after execution, while
                // the connection is still open.
                rc = Helpers.GetBusinessBaseId(cmd);
                }
                finally
                {
                    cmd.Connection.Close();
                }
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
                cmd.CommandText = "syBa_spTypeOfIndustryDeleteSingleItem";
                Helpers.CreateParameter(cmd, DbType.Int32, "@id", id);
                cmd.Connection.Open();
                nRowsAffected = cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }
            // Returns true if at least one row was reported deleted.
            return nRowsAffected > 0;
        }

        /// <summary>
        /// This method takes in an IDataRecord (as returned from a stored proc) and fills up the TypeOfIndustry object
        /// </summary>
        private static TypeOfIndustry FillDataRecord(IDataRecord myDataRecord)
        {
            TypeOfIndustry myTypeOfIndustry = new TypeOfIndustry();
            // Columns are read by name, so their order does not matter, but each one must exist in
            // the result set or GetOrdinal throws.
            myTypeOfIndustry.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            myTypeOfIndustry.mCode = myDataRecord.GetString(myDataRecord.GetOrdinal("code"));
            myTypeOfIndustry.mName = myDataRecord.GetString(myDataRecord.GetOrdinal("name"));
            myTypeOfIndustry.mPost = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("post"));
            myTypeOfIndustry.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            return myTypeOfIndustry;
        }
    }
}
