using System;
using System.Text;
using System.Data;
using System.Data.Common;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Dal;
using Vellaza.Solrenex.Validation;
namespace Vellaza.Solrenex.Dal
{
	/// <summary>
    /// Supplies properties and methods for accessing data.
	/// </summary>
	public class StatusDB
	{
		#region "GetList"
        /// <summary>
        /// Reads a status record from the database.
        /// </summary>
        /// <param name="statusId">Identifier of the status record to read.</param>
        /// <returns>The status, or null when no record is found.</returns>
        public static Status GetItem(int statusId)
        {
            // Stays null unless the procedure returns a row, so callers must check for null before
            // use.
            Status myStatus = null;

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spStatusSelectSingleItem";
                // The record id is the only input; the procedure decides which row matches.
                Helpers.CreateParameter(myCommand, DbType.Int32, "@id",statusId);
                myCommand.Connection.Open();
                try
                {
                    using (DbDataReader myDataReader = myCommand.ExecuteReader())
                    {
                        // Only the first row is read; any further rows the procedure returns are
                        // ignored.
                        if (myDataReader.Read())
                        {
                            myStatus = FillDataRecord(myDataReader);

                        }
                        myDataReader.Close();
                    }
                }
                finally
                {
                    myCommand.Connection.Close();
                }
            }
            return myStatus;
        }
        /// <summary>
        /// Reads the status records matching the criteria from the database.
        /// </summary>
        /// <param name="statusCriteria">Status criteria object, sent as in SelectCountForGetList.</param>
        /// <returns>The matching status records.</returns>
        public static StatusCollection GetList(StatusCriteria statusCriteria)
        {
            // Starts empty so that a search with no rows returns an empty collection, never null.
            StatusCollection myStatuss = new StatusCollection();

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                // The criteria are sent the same way as in SelectCountForGetList.
                myCommand.CommandText = "syBa_spStatusSearchList";
                if (!string.IsNullOrEmpty(statusCriteria.mCode))
                    Helpers.CreateParameter(myCommand, DbType.String, "@code", statusCriteria.mCode);

                if (!string.IsNullOrEmpty(statusCriteria.mName))
                    Helpers.CreateParameter(myCommand, DbType.String, "@name", statusCriteria.mName);

                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", statusCriteria.mId);
                myCommand.Connection.Open();

                using (DbDataReader myDataReader = myCommand.ExecuteReader())
                {
                    // With no rows the loop is skipped and the empty collection from above is
                    // returned.
                    if (myDataReader.HasRows)
                    {
                        myStatuss = new StatusCollection();
                        while (myDataReader.Read())
                        {
                            myStatuss.Add(FillDataRecord(myDataReader));
                        }
                        myDataReader.Close();
                    }
                }
                myCommand.Connection.Close();
            }
            return myStatuss;
        }
        /// <summary>
        /// Get total number of records for the current search criteria
        /// </summary>
        /// <param name="statusCriteria">Criteria</param>
        /// <returns>Total number of filtered records.</returns>
        public static int SelectCountForGetList(StatusCriteria statusCriteria)
        {
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spStatusSearchList";
                // The count comes back through this parameter, not as a result set. It is
                // InputOutput with a starting value of 0, so it always carries a value into the
                // procedure.
                DbParameter myRecordCountParam = myCommand.CreateParameter();
                myRecordCountParam.DbType = DbType.Int32;
                myRecordCountParam.Direction = ParameterDirection.InputOutput;
                myRecordCountParam.ParameterName = "@record_count";
                myRecordCountParam.Value = 0;
                myCommand.Parameters.Add(myRecordCountParam);

                // Code and name are sent only when they are non-empty, so an empty string means no
                // filter rather than a match on an empty value.
                if (!string.IsNullOrEmpty(statusCriteria.mCode))
                    Helpers.CreateParameter(myCommand, DbType.String, "@code", statusCriteria.mCode);

                if (!string.IsNullOrEmpty(statusCriteria.mName))
                    Helpers.CreateParameter(myCommand, DbType.String, "@name", statusCriteria.mName);

                // The id is always sent, even when it is 0, so the procedure must treat whatever
                // value it gets as a filter.
                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", statusCriteria.mId);


                myCommand.Connection.Open();
                // Output parameter values can be read only after the command has run, so this must
                // stay before the read below.
                myCommand.ExecuteNonQuery();
                myCommand.Connection.Close();

                // The procedure must assign @record_count; a DBNull there would make this cast
                // throw.
                return (int)myCommand.Parameters["@record_count"].Value;
            }
        }
        #endregion
		#region "Save"
        /// <summary>
        /// Saves the specified status record.
        /// </summary>
        /// <param name="myStatus">Status instance to save</param>
        /// <returns>Newly saved id or 0 in case of updates</returns>
        public static int Save(Status myStatus)
        {
            //First validate the object to see whether it can be saved.
            if (!myStatus.Validate())
            {
                //The object can't be saved
                throw new InvalidSaveOperationException("Can't save a meter in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }
            // Stays 0 unless the helper reports a new id, which the summary ties to inserts.
            int newId = 0;
            //$ Create the database object.
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spStatusInsertUpdateSingleItem";
                Helpers.CreateParameter(myCommand, DbType.String, "@code", myStatus.mCode);
                Helpers.CreateParameter(myCommand, DbType.String, "@name", myStatus.mName);
                Helpers.CreateParameter(myCommand, DbType.Boolean, "@post", myStatus.mPost);
                Helpers.CreateParameter(myCommand, DbType.String, "@remarks", myStatus.mRemarks);

                // Runs after the field parameters so the shared helper adds its own parameters to
                // the same command.
                Helpers.SetSaveParameters(myCommand, myStatus);

                myCommand.Connection.Open();
                int rowsAffected = myCommand.ExecuteNonQuery();

                // Zero affected rows is read as another user having changed or removed the record
                // since it was loaded. The exception leaves the caller's object unchanged.
                if (rowsAffected == 0)
                {
                    myCommand.Connection.Close();
                    throw new System.Data.DBConcurrencyException("Can't update meter as it has been updated by someone else");
                }

                // Read while the command is still open and after execution, since it depends on
                // values the procedure returned.
                newId = Helpers.GetBusinessBaseId(myCommand);
                myCommand.Connection.Close();
            }
            return newId;
        }
        #endregion
		#region "Delete"
        /// <summary>
        /// Deletes the specified status record.
        /// </summary>
        /// <param name="id">Identifier of the record to delete.</param>
        /// <returns>True when a record was deleted.</returns>
        public static bool Delete(int id)
        {
            Int32 result = 0;
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spStatusDeleteSingleItem";
                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", id);

                myCommand.Connection.Open();
                // ExecuteNonQuery returns -1 when the statement does not report row counts, which
                // would also give false below.
                result = myCommand.ExecuteNonQuery();

                myCommand.Connection.Close();

            }
            // False when no row matched the id, for example after an earlier delete.
            return result > 0;
        }
        #endregion
		#region "FillDataRecord"
        /// <summary>
        /// Helper method that gets a datarecord and populates a status object.
        /// </summary>
        /// <param name="myDataRecord">The data record that contains the status record</param>
        /// <returns>Newly created status object filled from data record.</returns>
        private static Status FillDataRecord(IDataRecord myDataRecord)
        {
            Status myStatus = new Status();
            // Each column is looked up by name, so a missing column throws, and a DBNull in any of
            // these typed getters throws too. The procedure must return non-null values for every
            // column.
            myStatus.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            myStatus.mCode = myDataRecord.GetString(myDataRecord.GetOrdinal("code"));
            myStatus.mName = myDataRecord.GetString(myDataRecord.GetOrdinal("name"));
            myStatus.mPost = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("post"));
            myStatus.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
            myStatus.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            return myStatus;
        }
        #endregion
	}
}
