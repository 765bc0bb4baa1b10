/*
 * Reads, searches, counts, saves and deletes work centers through stored procedures, and every
 * method opens and closes its own connection from AppConfiguration.CreateCommand. GetList and
 * SelectCountForGetList call the same search procedure with the same filter parameters. The count
 * version adds an InputOutput @record_count and runs without a reader. GetItem and GetList both
 * turn rows into WorkCenter objects through FillDataRecord. Save validates first, then sends the
 * fields with the shared parameters from Helpers.SetSaveParameters and reads the resulting id back
 * through Helpers.GetBusinessBaseId. The class holds no fields, so no state carries over between
 * calls.
 */
using System;
using System.Data;
using System.Data.Common;

using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.BusinessEntities.SearchCriteria;
using Vellaza.Solrenex.Validation;

namespace Vellaza.Solrenex.Dal
{
    /// <summary>
    /// Data access for work centers, using the same one-connection-per-call stored-procedure
    /// pattern as the work accomplishment reports.
    /// </summary>
    public class WorkCenterDB
    {
        /// <summary>
        /// Returns null when no work center has this id. Only the first row returned is read.
        /// </summary>
        public static WorkCenter GetItem(int workcenterId)
        {
            WorkCenter myWorkCenter = null;

            using (var myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spWorkCenterSelectSingleItem";
                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", workcenterId);

                myCommand.Connection.Open();
                using (var myDataReader = myCommand.ExecuteReader())
                {
                    if (myDataReader.Read())
                    {
                        myWorkCenter = FillDataRecord(myDataReader);
                    }
                    myDataReader.Close();
                }
                myCommand.Connection.Close();
            }

            return myWorkCenter;
        }
        /// <summary>
        /// The criteria are sent as in SelectCountForGetList. The result is an empty collection,
        /// never null, when there are no rows.
        /// </summary>
        public static WorkCenterCollection GetList(WorkCenterCriteria workcenterCriteria)
        {
            var myWorkCenterCollection = new WorkCenterCollection();

            using (var myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spWorkCenterSearchList";

                // A null or empty code or name leaves that parameter off, so the procedure's own
                // default applies. For example, mCode "" with mName "Assembly" sends only @name
                // and @id.
                if (!string.IsNullOrEmpty(workcenterCriteria.mCode)) Helpers.CreateParameter(myCommand, DbType.String, "@code", workcenterCriteria.mCode);
                if (!string.IsNullOrEmpty(workcenterCriteria.mName)) Helpers.CreateParameter(myCommand, DbType.String, "@name", workcenterCriteria.mName);
                // Unlike code and name, @id is always bound, whatever value mId holds.
                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", workcenterCriteria.mId);

                myCommand.Connection.Open();
                using (var myDataReader = myCommand.ExecuteReader())
                {
                    if (myDataReader.HasRows)
                    {
                        // The collection is replaced only when rows exist, so an empty result
                        // returns the instance created at the top rather than null.
                        myWorkCenterCollection = new WorkCenterCollection();
                        while (myDataReader.Read())
                        {
                            myWorkCenterCollection.Add(FillDataRecord(myDataReader));
                        }
                        myDataReader.Close();
                    }
                }
                myCommand.Connection.Close();
            }
            return myWorkCenterCollection;
        }
        public static int SelectCountForGetList(WorkCenterCriteria workcenterCriteria)
        {
            using (var myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spWorkCenterSearchList";
                DbParameter recordCount = myCommand.CreateParameter();
                recordCount.DbType = DbType.Int32;
                // InputOutput with a starting value of 0 gives the procedure a defined input. The
                // value it writes back replaces that 0 once execution finishes.
                recordCount.Direction = ParameterDirection.InputOutput;
                recordCount.ParameterName = "@record_count";
                recordCount.Value = 0;
                myCommand.Parameters.Add(recordCount);

                // These filter rules must stay in step with GetList, or the count will not match
                // the list that the same criteria return.
                if (!string.IsNullOrEmpty(workcenterCriteria.mCode)) Helpers.CreateParameter(myCommand, DbType.String, "@code", workcenterCriteria.mCode);
                if (!string.IsNullOrEmpty(workcenterCriteria.mName)) Helpers.CreateParameter(myCommand, DbType.String, "@name", workcenterCriteria.mName);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", workcenterCriteria.mId);

                myCommand.Connection.Open();
                // ExecuteNonQuery discards any rows the procedure selects. Only the output
                // parameter is used afterwards.
                myCommand.ExecuteNonQuery();
                myCommand.Connection.Close();

                // The unboxing cast throws if the procedure leaves the count as DBNull.
                return (int)myCommand.Parameters["@record_count"].Value;
            }
        }
        /// <summary>
        /// Validation runs before any connection is opened, so an invalid work center never reaches
        /// the database.
        /// </summary>
        public static int Save(WorkCenter myWorkCenter)
        {
            if (!myWorkCenter.Validate())
            {
                throw new InvalidSaveOperationException("Can't save a workcenter in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }

            int myResult = 0;

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spWorkCenterInsertUpdateSingleItem";

                Helpers.CreateParameter(myCommand, DbType.String, "@code", myWorkCenter.mCode);
                Helpers.CreateParameter(myCommand, DbType.String, "@name", myWorkCenter.mName);
                Helpers.CreateParameter(myCommand, DbType.Boolean, "@post", myWorkCenter.mPost);
                // This must run before the command executes, because it adds the id and
                // concurrency parameters that the procedure expects and that GetBusinessBaseId
                // reads back.
                Helpers.SetSaveParameters(myCommand, myWorkCenter);

                myCommand.Connection.Open();

                // Zero affected rows is reported as a concurrency conflict. The connection is
                // closed before the exception is thrown.
                int i = myCommand.ExecuteNonQuery();
                if (i == 0)
                {
                    myCommand.Connection.Close();
                    throw new DBConcurrencyException("Can't update workcenter as it has been updated by someone else");
                }

                // The id is read only after the zero-row check passes, so a conflicting update
                // never yields an id.
                myResult = Helpers.GetBusinessBaseId(myCommand);
                myCommand.Connection.Close();
            }

            return myResult;
        }
        /// <summary>
        /// Returns true only when the procedure reports at least one affected row.
        /// </summary>
        public static bool Delete(int id)
        {
            int myResult = 0;

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = System.Data.CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spWorkCenterDeleteSingleItem";
                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", id);

                myCommand.Connection.Open();
                // The return value is the affected row count reported for the command, so a count
                // of 0 becomes false in the return below rather than an exception.
                myResult = myCommand.ExecuteNonQuery();
                myCommand.Connection.Close();
            }
            return myResult > 0;
        }

        /// <summary>
        /// All five columns must be non-null, because the typed getters throw on DBNull.
        /// </summary>
        private static WorkCenter FillDataRecord(IDataRecord myDataRecord)
        {
            var obj = new WorkCenter();

            // Columns are located by name through GetOrdinal, so the procedures may return them in
            // any order, but the names must match exactly.
            obj.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            obj.mCode = myDataRecord.GetString(myDataRecord.GetOrdinal("code"));
            obj.mName = myDataRecord.GetString(myDataRecord.GetOrdinal("name"));
            // GetBoolean requires a bit column, and a different column type here would throw
            // rather than convert.
            obj.mPost = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("post"));
            obj.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));

            return obj;
        }
    }
}
