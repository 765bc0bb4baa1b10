/*
 * Writes and reads audit rows through two stored procedures, using commands from
 * AppConfiguration.CreateCommand. Save binds the Audit fields plus the id and concurrency pair
 * from Helpers.SetSaveParameters, then runs the insert procedure once. GetList sends a row-id
 * string and a date range to the search procedure and turns each returned row into an Audit
 * through FillDataRecord. Each call opens its own connection and closes it before returning.
 */
using System.Data;
using System.Data.Common;
using Vellaza.Pelnonix.BusinessEntities;

namespace Vellaza.Pelnonix.Dal
{
    /// <summary>
    /// Data Access Layer of 'Audit': one audit row per changed field, insert or delete.
    /// </summary>
    public static class AuditDB
    {
        public static void Save(Audit myAudit)
        {
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spAuditInsertUpdateSingleItem";

                // Parameter names must match the procedure's declared names, and CreateParameter
                // sends any null entity value as SQL NULL.
                Helpers.CreateParameter(myCommand, DbType.String, "@user_full_name", myAudit.mUserFullName);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@table_id", myAudit.mTableId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@row_id", myAudit.mRowId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@action", myAudit.mAction);
                Helpers.CreateParameter(myCommand, DbType.String, "@field", myAudit.mField);
                Helpers.CreateParameter(myCommand, DbType.String, "@old_value", myAudit.mOldValue);
                Helpers.CreateParameter(myCommand, DbType.String, "@new_value", myAudit.mNewValue);
                Helpers.CreateParameter(myCommand, DbType.String, "@description", myAudit.mDescription);
                // Added after the field parameters. When mId is 0, the procedure receives a NULL
                // @id.
                Helpers.SetSaveParameters(myCommand, myAudit);

                // The connection from CreateCommand is not open yet, so it is opened just before
                // execution.
                myCommand.Connection.Open();
                myCommand.ExecuteNonQuery();
                myCommand.Connection.Close();
            }
        }

        public static AuditCollection GetList(AuditCriteria myAuditCriteria)
        {
            AuditCollection myAuditCollection = new AuditCollection();
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spAuditSearchList";

                // Null criteria values become DBNull, so an unset filter reaches the procedure as
                // NULL.
                Helpers.CreateParameter(myCommand, DbType.String, "@row_ids", myAuditCriteria.mRowIds);
                Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_date", myAuditCriteria.mStartDate);
                Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_date", myAuditCriteria.mEndDate);

                myCommand.Connection.Open();
                using (DbDataReader myDataReader = myCommand.ExecuteReader())
                {
                    // Rows are added in the order the procedure returns them. With no rows, the
                    // result is an empty collection rather than null.
                    while (myDataReader.Read())
                    {
                        myAuditCollection.Add(FillDataRecord(myDataReader));
                    }
                    myDataReader.Close();
                }
                myCommand.Connection.Close();
            }
            return myAuditCollection;
        }

        private static Audit FillDataRecord(IDataRecord myDataRecord)
        {
            Audit myAudit = new Audit();
            // Integer and date columns use typed getters, which throw if the column holds NULL.
            // Text columns use 'as string', so a NULL there becomes null.
            myAudit.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            myAudit.mDateCreated = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date_created"));
            myAudit.mUserFullName = myDataRecord["user_full_name"] as string;
            myAudit.mTableId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("table_id"));
            myAudit.mRowId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("row_id"));
            myAudit.mAction = myDataRecord.GetInt32(myDataRecord.GetOrdinal("action"));
            myAudit.mField = myDataRecord["field"] as string;
            myAudit.mOldValue = myDataRecord["old_value"] as string;
            myAudit.mNewValue = myDataRecord["new_value"] as string;
            myAudit.mDescription = myDataRecord["description"] as string;
            return myAudit;
        }
    }
}
