/*
 * Reads and writes system configuration entries, each a meta_field and meta_value pair with an
 * is_used flag, through stored procedures. Every public method takes a fresh command from
 * AppConfiguration.CreateCommand, opens its connection, runs the procedure and closes the
 * connection. GetList and SelectCountForGetList send no filter at all, so they return every row or
 * the full count, and their arguments are never read. Save binds the fields directly without a
 * Validate call and reports a zero-row write as a concurrency conflict.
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
    /// Summary description for SystemConfigurationDB.  
    /// </summary>			
    public class SystemConfigurationDB
    {
        /// <summary>
        /// This method returns a SystemConfiguration for the passed in Id
        /// </summary>
        public static SystemConfiguration GetItem(int systemconfigurationId)
        {
            // Stays null when no configuration row has this id.
            SystemConfiguration SystemConfiguration = null;
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "syBa_spSystemConfigurationSelectSingleItem";
                Helpers.CreateParameter(cmd, DbType.Int32, "@id", systemconfigurationId);
                cmd.Connection.Open();
                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    // Only the first row returned is mapped.
                    if (reader.Read())
                    {
                        SystemConfiguration = FillDataRecord(reader);
                    }
                    reader.Close();
                }
                cmd.Connection.Close();
            }
            return SystemConfiguration;
        }

        /// <summary>
        /// This methods gets a collection of all SystemConfiguration objects
        /// </summary>
        /// <param name="systemconfigurationCriteria"></param>
        /// <returns></returns>
        public static SystemConfigurationCollection GetList(SystemConfigurationCriteria systemconfigurationCriteria)
        {
            // The collection is created before the query, so an empty table gives an empty
            // collection rather than null.
            SystemConfigurationCollection systemconfigurations = new SystemConfigurationCollection();
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                // No parameters are bound, so the criteria argument has no effect on the query.
                cmd.CommandText = "syBa_spSystemConfigurationSearchList";
                cmd.Connection.Open();
                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.HasRows)
                    {
                        // It is replaced by another empty collection before filling, and the
                        // caller sees the same result.
                        systemconfigurations = new SystemConfigurationCollection();
                        while (reader.Read())
                        {
                            systemconfigurations.Add(FillDataRecord(reader));
                        }
                        reader.Close();
                    }
                }
                cmd.Connection.Close();
            }
            return systemconfigurations;
        }

        /// <summary>
        /// This methods gets a count of all SystemConfiguration records
        /// </summary>
        public static int SelectCountForGetList(SystemConfiguration systemconfigurationCriteria)
        {
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "syBa_spSystemConfigurationSearchList";
                // @record_count is the only parameter; it starts at 0 and holds the procedure's
                // value after execution. The SystemConfiguration argument is not read.
                DbParameter outputParameter = cmd.CreateParameter();
                outputParameter.DbType = DbType.Int32;
                outputParameter.Direction = ParameterDirection.InputOutput;
                outputParameter.ParameterName = "@record_count";
                outputParameter.Value = 0;
                cmd.Parameters.Add(outputParameter);

                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                // The value is read after Close, because the output value remains on the
                // parameter.
                return (int)cmd.Parameters["@record_count"].Value;
            }
        }

        /// <summary>
        ///  This methods inserts or updates the passed in SystemConfiguration object
        /// </summary>
        public static int Save(SystemConfiguration mySystemConfiguration)
        {
            //Save data
            int rc = 0;
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "syBa_spSystemConfigurationInsertUpdateSingleItem";
                // No Validate call precedes these bindings, so whatever the object holds is sent
                // as it is.
                Helpers.CreateParameter(cmd, DbType.String, "@meta_field", mySystemConfiguration.mMetaField);
                Helpers.CreateParameter(cmd, DbType.String, "@meta_value", mySystemConfiguration.mMetaValue);
                Helpers.CreateParameter(cmd, DbType.Boolean, "@is_used", mySystemConfiguration.mIsUsed);
                // Helpers.SetSaveParameters adds further parameters from the whole object, after
                // the three field parameters.
                Helpers.SetSaveParameters(cmd, mySystemConfiguration);

                cmd.Connection.Open();
                // The affected-row count from ExecuteNonQuery is what the check below relies on to
                // detect a write that did nothing.
                int nRowsAffected = cmd.ExecuteNonQuery();
                // A save that touches no row closes the connection and throws
                // DBConcurrencyException.
                if (nRowsAffected == 0)
                {
                    cmd.Connection.Close();
                    throw new DBConcurrencyException("Can't update system configuration as it has been updated by someone else.");
                }
                // The returned id is read from the command by Helpers.GetBusinessBaseId after
                // execution, before the connection closes.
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
                cmd.CommandText = "syBa_spSystemConfigurationDeleteSingleItem";
                Helpers.CreateParameter(cmd, DbType.Int32, "@id", id);
                cmd.Connection.Open();
                nRowsAffected = cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }
            // Returns true when at least one row was reported deleted.
            return nRowsAffected > 0;
        }

        /// <summary>
        /// This method takes in an IDataRecord (as returned from a stored proc) and fills up the SystemConfiguration object
        /// </summary>
        private static SystemConfiguration FillDataRecord(IDataRecord myDataRecord)
        {
            SystemConfiguration mySystemConfiguration = new SystemConfiguration();
            // Columns are found by name, so the result set's column order does not matter, but
            // every named column must be present or GetOrdinal throws.
            mySystemConfiguration.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            mySystemConfiguration.mMetaField = myDataRecord.GetString(myDataRecord.GetOrdinal("meta_field"));
            mySystemConfiguration.mMetaValue = myDataRecord.GetString(myDataRecord.GetOrdinal("meta_value"));
            mySystemConfiguration.mIsUsed = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("is_used"));
            mySystemConfiguration.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));

            return mySystemConfiguration;
        }
    }
}
