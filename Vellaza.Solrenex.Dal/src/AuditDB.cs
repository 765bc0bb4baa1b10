/*
 * Reads and writes audit rows through three stored procedures, one command per call. Each call
 * builds its command with AppConfiguration.CreateCommand, adds parameters through Helpers, and
 * opens the connection only around execution. GetItem and GetList pass each reader row to
 * FillDataRecord, which maps columns by name onto a new Audit. GetList collects every row between
 * the criteria's two dates. Save sends the audit fields plus the @id/@concurrency_id pair from
 * Helpers.SetSaveParameters, treats zero affected rows as a concurrency failure, and returns the
 * id the procedure writes back into @id.
 */
using System;
using System.Data;
using System.Data.Common;
using Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Solrenex.Dal
{
    /// <summary>
    /// Audit trail data access: one row per changed field, insert or delete.
    /// </summary>
    public class AuditDB
    {
        /// <summary>
        /// Returns null when no audit row has this id.
        /// </summary>
        public static Audit GetItem(int id)
        {
            // Stays null unless the reader yields a row; if the procedure returned several, only
            // the first would be mapped.
            Audit item = null;

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spAuditSelectSingleItem";
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", id);

                // CreateCommand hands back a command whose connection is not yet open, so it must
                // be opened here before ExecuteReader.
                dbCommand.Connection.Open();
                using (DbDataReader dataReader = dbCommand.ExecuteReader())
                {
                    if (dataReader.Read())
                    {
                        item = FillDataRecord(dataReader);
                    }
                    dataReader.Close();
                }
                // Disposing the command at the end of the using block does not close its
                // connection, so the connection is closed explicitly here.
                dbCommand.Connection.Close();
            }

            return item;
        }

        /// <summary>
        /// The audit rows written from the criteria's start date to its end date.
        /// </summary>
        public static AuditCollection GetList(AuditCriteria criteria)
        {
            AuditCollection items = new AuditCollection();

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spAuditSearchList";
                // Both dates pass through CreateParameter, so a null value would reach the
                // procedure as DBNull rather than failing on the client.
                Helpers.CreateParameter(dbCommand, DbType.DateTime, "@start_date", criteria.mStartDate);
                Helpers.CreateParameter(dbCommand, DbType.DateTime, "@end_date", criteria.mEndDate);

                dbCommand.Connection.Open();
                using (DbDataReader dataReader = dbCommand.ExecuteReader())
                {
                    // Each row is mapped as it is read; when no audit row falls in the range, the
                    // empty collection is returned, not null.
                    while (dataReader.Read())
                    {
                        items.Add(FillDataRecord(dataReader));
                    }
                    dataReader.Close();
                }
                dbCommand.Connection.Close();
            }

            return items;
        }

        /// <summary>
        /// Inserts the audit row and returns its id.
        /// </summary>
        public static int Save(Audit myAudit)
        {
            int id = 0;

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spAuditInsertUpdateSingleItem";
                // The timestamp comes from this machine's clock at the moment of saving; the
                // object's own mDate is not sent.
                Helpers.CreateParameter(dbCommand, DbType.DateTime, "@date", DateTime.Now);
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@user_id", myAudit.mUserId);
                Helpers.CreateParameter(dbCommand, DbType.String, "@user_full_name", myAudit.mUserFullName);
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@table_id", myAudit.mTableId);
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@row_id", myAudit.mRowId);
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@action_id", myAudit.mActionId);
                Helpers.CreateParameter(dbCommand, DbType.String, "@field", myAudit.mField);
                Helpers.CreateParameter(dbCommand, DbType.String, "@old_value", myAudit.mOldValue);
                Helpers.CreateParameter(dbCommand, DbType.String, "@new_value", myAudit.mNewValue);
                // Adds @id, sent as DBNull when mId is 0, and the 8-byte @concurrency_id; both are
                // InputOutput so the procedure can write values back into them.
                Helpers.SetSaveParameters(dbCommand, myAudit);

                dbCommand.Connection.Open();
                int noOfRowAffected = dbCommand.ExecuteNonQuery();
                // A run that changes no row is reported as a concurrency conflict; the connection
                // is closed first so it is not left open when the exception leaves.
                if (noOfRowAffected == 0)
                {
                    dbCommand.Connection.Close();
                    throw new DBConcurrencyException("Can't update audit as it has been updated by someone else");
                }
                // Returns the value the procedure left in @id; for a new audit, DBNull goes in
                // and, say, 57 comes back and is returned. Only @id is read, and myAudit is not
                // updated here.
                id = Helpers.GetBusinessBaseId(dbCommand);
                dbCommand.Connection.Close();
            }

            return id;
        }

        /// <summary>
        /// Columns are found by name with GetOrdinal, so a renamed or missing result column makes
        /// this throw rather than map a wrong value.
        /// </summary>
        private static Audit FillDataRecord(IDataRecord myDataRecord)
        {
            Audit item = new Audit();
            // GetInt32 and GetDateTime throw on NULL, so id, date and user_id must be set in every
            // audit row.
            item.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            item.mDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date"));
            item.mUserId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("user_id"));
            // Text columns are NULL on insert and delete rows, which read back as null.
            item.mUserFullName = myDataRecord["user_full_name"] as string;
            // table_id, row_id and action_id are read the same strict way; only the four text
            // columns accept NULL.
            item.mTableId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("table_id"));
            item.mRowId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("row_id"));
            item.mActionId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("action_id"));
            item.mField = myDataRecord["field"] as string;
            item.mOldValue = myDataRecord["old_value"] as string;
            item.mNewValue = myDataRecord["new_value"] as string;
            return item;
        }
    }
}
