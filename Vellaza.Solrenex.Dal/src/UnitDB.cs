/*
 * Reads, searches, counts, saves and deletes unit rows through stored procedures, with one
 * short-lived command and connection per call. Each public method gets a command from
 * AppConfiguration, binds its parameters through Helpers, opens the connection, executes, and
 * closes the connection before it returns. GetItem and GetList turn result rows into Unit objects
 * through FillDataRecord, so both rely on the same column names. Save rejects an entity whose
 * Validate fails before it touches the database, and it treats zero affected rows as a concurrency
 * conflict.
 */
using System;
using System.Data;
using System.Data.Common;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Validation;

namespace Vellaza.Solrenex.Dal
{
    /// <summary>
    /// Unit data access.
    /// </summary>
    public class UnitDB
    {
        /// <summary>
        /// Returns null when no row has this id.
        /// </summary>
        public static Unit GetItem(int id)
        {
            // Stays null unless the reader yields a row; only the first row is mapped, even if the
            // procedure returns more.
            Unit item = null;

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spUnitSelectSingleItem";
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", id);

                // The connection is opened just before executing and closed once the reader is
                // done, so each call uses its own connection.
                dbCommand.Connection.Open();
                using (DbDataReader dataReader = dbCommand.ExecuteReader())
                {
                    if (dataReader.Read())
                    {
                        item = FillDataRecord(dataReader);
                    }
                    dataReader.Close();
                }
                dbCommand.Connection.Close();
            }

            return item;
        }

        /// <summary>
        /// Returned empty, never null, when nothing matches.
        /// </summary>
        public static UnitCollection GetList(UnitCriteria criteria)
        {
            UnitCollection collection = new UnitCollection();

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spUnitSearchList";
                // Code and name are bound only when they are non-empty, so a null or empty filter
                // leaves that parameter off the call; the id is always bound, even when it is 0.
                if (!string.IsNullOrEmpty(criteria.mCode))
                    Helpers.CreateParameter(dbCommand, DbType.String, "@code", criteria.mCode);
                if (!string.IsNullOrEmpty(criteria.mName))
                    Helpers.CreateParameter(dbCommand, DbType.String, "@name", criteria.mName);
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", criteria.mId);

                dbCommand.Connection.Open();
                using (DbDataReader dataReader = dbCommand.ExecuteReader())
                {
                    if (dataReader.HasRows)
                    {
                        while (dataReader.Read())
                        {
                            collection.Add(FillDataRecord(dataReader));
                        }
                    }
                    dataReader.Close();
                }
                dbCommand.Connection.Close();
            }

            return collection;
        }

        /// <summary>
        /// Counts the rows GetList returns for the same criteria.
        /// </summary>
        public static int SelectCountForGetList(UnitCriteria criteria)
        {
            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spUnitSearchList";

                // The count comes back through the InputOutput @record_count parameter rather than
                // a result set: it is sent as 0 and read after ExecuteNonQuery.
                DbParameter dbParameter = dbCommand.CreateParameter();
                dbParameter.DbType = DbType.Int32;
                dbParameter.Direction = ParameterDirection.InputOutput;
                dbParameter.ParameterName = "@record_count";
                dbParameter.Value = 0;
                dbCommand.Parameters.Add(dbParameter);

                // The filters are bound by the same rules as in GetList, so both calls send the
                // procedure the same criteria.
                if (!string.IsNullOrEmpty(criteria.mCode))
                    Helpers.CreateParameter(dbCommand, DbType.String, "@code", criteria.mCode);
                if (!string.IsNullOrEmpty(criteria.mName))
                    Helpers.CreateParameter(dbCommand, DbType.String, "@name", criteria.mName);
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", criteria.mId);

                dbCommand.Connection.Open();
                dbCommand.ExecuteNonQuery();
                dbCommand.Connection.Close();

                // The cast expects the procedure to leave an int in the parameter; a DBNull value
                // there would make the unboxing throw.
                return (int)dbCommand.Parameters["@record_count"].Value;
            }
        }

        /// <summary>
        /// Inserts or updates and returns the id reported by the procedure.
        /// </summary>
        public static int Save(Unit myUnit)
        {
            // Validation runs first, so an invalid unit never opens a connection; the exception
            // tells the caller to check validity before calling Save.
            if (!myUnit.Validate())
            {
                throw new InvalidSaveOperationException("Can't save a unit in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }

            int id = 0;

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spUnitInsertUpdateSingleItem";
                Helpers.CreateParameter(dbCommand, DbType.String, "@code", myUnit.mCode);
                Helpers.CreateParameter(dbCommand, DbType.String, "@name", myUnit.mName);
                Helpers.CreateParameter(dbCommand, DbType.Boolean, "@post", myUnit.mPost);
                // The remaining save parameters are bound from myUnit after the unit-specific
                // code, name and post values.
                Helpers.SetSaveParameters(dbCommand, myUnit);

                dbCommand.Connection.Open();
                int noOfRowAffected = dbCommand.ExecuteNonQuery();
                // Zero affected rows is treated as the row having changed since it was loaded; the
                // connection is closed before the throw so the exception does not leave it open.
                if (noOfRowAffected == 0)
                {
                    dbCommand.Connection.Close();
                    throw new DBConcurrencyException("Can't update unit as it has been updated by someone else");
                }
                // The id is read from the command only after execution, so it holds what the
                // procedure reported for this insert or update.
                id = Helpers.GetBusinessBaseId(dbCommand);
                dbCommand.Connection.Close();
            }

            return id;
        }

        public static bool Delete(int id)
        {
            int noOfRowAffected = 0;

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spUnitDeleteSingleItem";
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", id);

                dbCommand.Connection.Open();
                noOfRowAffected = dbCommand.ExecuteNonQuery();
                dbCommand.Connection.Close();
            }

            // True when the procedure reports any affected row; an id with no matching row gives 0
            // and therefore false.
            return noOfRowAffected > 0;
        }

        /// <summary>
        /// Maps one record by column name, so column order in the result does not matter. Each
        /// column is read with a typed getter, so each must be present, non-null and of the
        /// matching type.
        /// </summary>
        private static Unit FillDataRecord(IDataRecord myDataRecord)
        {
            Unit item = new Unit();
            item.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            item.mCode = myDataRecord.GetString(myDataRecord.GetOrdinal("code"));
            item.mName = myDataRecord.GetString(myDataRecord.GetOrdinal("name"));
            item.mPost = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("post"));
            item.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            return item;
        }
    }
}
