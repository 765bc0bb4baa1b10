/*
 * Reads, counts, saves and deletes actual amount entries through stored procedures, each call
 * opening and closing its own connection on a command from AppConfiguration.CreateCommand. Both
 * readers build entries with FillDataRecord, which maps only the id and the disable flag. Save
 * sends nothing beyond the shared parameters from Helpers.SetSaveParameters, and the search
 * procedure is filtered on the criteria's id alone.
 */
using System;
using System.Data;
using System.Data.Common;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Validation;

namespace Vellaza.Solrenex.Dal
{
    /// <summary>
    /// Actual amount entry data access.
    /// </summary>
    public class ActualAmountEntryDB
    {
        /// <summary>
        /// Returns null when no row has this id.
        /// </summary>
        public static ActualAmountEntry GetItem(int id)
        {
            // Stays null when no row matches; only the first row returned is mapped.
            ActualAmountEntry item = null;

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spActualAmountEntrySelectSingleItem";
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", id);

                dbCommand.Connection.Open();
                using (DbDataReader dataReader = dbCommand.ExecuteReader())
                {
                    // A result with no rows leaves item null, which the caller must check for.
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
        public static ActualAmountEntryCollection GetList(ActualAmountEntryCriteria criteria)
        {
            // Created up front, so a search with no matches returns an empty collection rather
            // than null.
            ActualAmountEntryCollection collection = new ActualAmountEntryCollection();

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spActualAmountEntrySearchList";
                // The search passes only the criteria's id.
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
        public static int SelectCountForGetList(ActualAmountEntryCriteria criteria)
        {
            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spActualAmountEntrySearchList";

                // The count comes back through this InputOutput parameter, seeded with 0, rather
                // than through a result set.
                DbParameter dbParameter = dbCommand.CreateParameter();
                dbParameter.DbType = DbType.Int32;
                dbParameter.Direction = ParameterDirection.InputOutput;
                dbParameter.ParameterName = "@record_count";
                dbParameter.Value = 0;
                dbCommand.Parameters.Add(dbParameter);

                // The same filter that GetList sends, so the count matches that search.
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", criteria.mId);

                dbCommand.Connection.Open();
                // Any rows the procedure returns are discarded; only the output parameter is used.
                dbCommand.ExecuteNonQuery();
                dbCommand.Connection.Close();

                // Read after execution. If the procedure left the parameter as DBNull, the
                // unboxing throws InvalidCastException.
                return (int)dbCommand.Parameters["@record_count"].Value;
            }
        }

        /// <summary>
        /// Inserts or updates and returns the id reported by the procedure.
        /// </summary>
        public static int Save(ActualAmountEntry myActualAmountEntry)
        {
            // An invalid entry throws InvalidSaveOperationException before a command is built.
            if (!myActualAmountEntry.Validate())
            {
                throw new InvalidSaveOperationException("Can't save a actualamountentry in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }

            int id = 0;

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spActualAmountEntryInsertUpdateSingleItem";
                // The shared save parameters are the only ones sent, so whatever the procedure
                // stores comes from them.
                Helpers.SetSaveParameters(dbCommand, myActualAmountEntry);

                dbCommand.Connection.Open();
                int noOfRowAffected = dbCommand.ExecuteNonQuery();
                // No affected rows is reported as a concurrency conflict. The connection is closed
                // before the exception leaves.
                if (noOfRowAffected == 0)
                {
                    dbCommand.Connection.Close();
                    throw new DBConcurrencyException("Can't update actualamountentry as it has been updated by someone else");
                }
                // Taken from the executed command while its connection is still open.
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
                dbCommand.CommandText = "syBa_spActualAmountEntryDeleteSingleItem";
                // The id is the only parameter; the procedure decides which row goes.
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", id);

                dbCommand.Connection.Open();
                noOfRowAffected = dbCommand.ExecuteNonQuery();
                dbCommand.Connection.Close();
            }

            // False when the procedure reports no affected rows, for example when the id does not
            // exist.
            return noOfRowAffected > 0;
        }

        /// <summary>
        /// Only id and disable are read, by column name, so the result set must include both, and
        /// neither may be NULL.
        /// </summary>
        private static ActualAmountEntry FillDataRecord(IDataRecord myDataRecord)
        {
            ActualAmountEntry item = new ActualAmountEntry();
            item.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            item.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            return item;
        }
    }
}
