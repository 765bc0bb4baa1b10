/*
 * Stores and retrieves issuance records through stored procedures, with one static method per
 * operation: lookup by id, search by flag and date range, count of that search, insert-or-update
 * and delete. A search or count always sends the @for_is flag. It sends a start or end date only
 * when that date differs from DateTime.MinValue, so an unset date drops out of the call. Save
 * validates the object and brings its date into the range SqlDateTime can hold. It then sends its
 * fields plus those added by SetSaveParameters. FillDataRecord maps a row into an Issuance,
 * including the issuer and department names returned alongside their ids.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlTypes;
using System.Data.Common;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.BusinessEntities.SearchCriteria;
using Vellaza.Solrenex.Dal;


namespace Vellaza.Solrenex.Dal
{
    public class IssuanceDB
    {
        #region Methods

        /// <summary>
        /// Null when the procedure returns no row; only the first row is used.
        /// </summary>
        public static Issuance GetItem(int issuanceId)
        {
            Issuance issuance = null;

            using (DbCommand myDbCommand = AppConfiguration.CreateCommand())
            {
                myDbCommand.CommandType = CommandType.StoredProcedure;
                myDbCommand.CommandText = "syBa_spIssuanceSelectSingleItem";

                Helpers.CreateParameter(myDbCommand, DbType.Int32, "@id", issuanceId);

                myDbCommand.Connection.Open();

                using (DbDataReader reader = myDbCommand.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        issuance = FillDataRecord(reader);
                    }
                    reader.Close();
                }

                myDbCommand.Connection.Close();
            }

            return issuance;
        }

        public static IssuanceCollection GetList(IssuanceCriteria issuanceCriteria)
        {
            // Returned as is, still empty, when the search has no rows.
            IssuanceCollection issuance = new IssuanceCollection();

            using (DbCommand myDbCommand = AppConfiguration.CreateCommand())
            {
                myDbCommand.CommandType = CommandType.StoredProcedure;
                myDbCommand.CommandText = "syBa_spIssuanceSearchList";

                Helpers.CreateParameter(myDbCommand, DbType.Boolean, "@for_is", issuanceCriteria.mForIs);

                // DateTime.MinValue marks an unset date. For example, criteria with only mEndDate
                // set send @for_is and @end_date, and no @start_date.
                if (issuanceCriteria.mStartDate != DateTime.MinValue)
                    Helpers.CreateParameter(myDbCommand, DbType.DateTime, "@start_date", issuanceCriteria.mStartDate);

                if (issuanceCriteria.mEndDate != DateTime.MinValue)
                    Helpers.CreateParameter(myDbCommand, DbType.DateTime, "@end_date", issuanceCriteria.mEndDate);

                myDbCommand.Connection.Open();

                using (DbDataReader reader = myDbCommand.ExecuteReader())
                {
                    if (reader.HasRows)
                    {
                        issuance = new IssuanceCollection();

                        while (reader.Read())
                            issuance.Add(FillDataRecord(reader));

                        reader.Close();
                    }
                }

                myDbCommand.Connection.Close();
            }

            return issuance;
        }

        public static int SelectCountForGetList(IssuanceCriteria issuanceCriteria)
        {
            using (DbCommand myDbCommand = AppConfiguration.CreateCommand())
            {
                myDbCommand.CommandType = CommandType.StoredProcedure;
                myDbCommand.CommandText = "syBa_spIssuanceSearchList";

                DbParameter returnParameter = myDbCommand.CreateParameter();
                returnParameter.DbType = DbType.Int32;
                returnParameter.Direction = ParameterDirection.InputOutput;
                returnParameter.ParameterName = "@record_count";
                returnParameter.Value = 0;
                myDbCommand.Parameters.Add(returnParameter);

                // The for-is flag is always added, as in GetList.
                Helpers.CreateParameter(myDbCommand, DbType.Boolean, "@for_is", issuanceCriteria.mForIs);

                if (issuanceCriteria.mStartDate != DateTime.MinValue)
                    Helpers.CreateParameter(myDbCommand, DbType.DateTime, "@start_date", issuanceCriteria.mStartDate);

                if (issuanceCriteria.mEndDate != DateTime.MinValue)
                    Helpers.CreateParameter(myDbCommand, DbType.DateTime, "@end_date", issuanceCriteria.mEndDate);

                myDbCommand.Connection.Open();
                myDbCommand.ExecuteNonQuery();
                myDbCommand.Connection.Close();

                // Read after ExecuteNonQuery because output values exist only once the command has
                // run; the cast needs an Int32 back.
                return (int)myDbCommand.Parameters["@record_count"].Value;
            }
        }

        /// <summary>
        /// Returns the id of the written row, or throws InvalidSaveOperationException before any
        /// database work if Validate fails.
        /// </summary>
        public static int Save(Issuance myIssuance)
        {
            if (!myIssuance.Validate())
            {
                throw new Validation.InvalidSaveOperationException("Can't save an issuance in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }

            // SqlDateTime covers only part of DateTime's range, so a date outside it is replaced
            // with the current local time before saving. For example, an Issuance whose mDate was
            // never set holds DateTime.MinValue, which lies below SqlDateTime.MinValue, so it is
            // saved with DateTime.Now.
            if (myIssuance.mDate < SqlDateTime.MinValue.Value || myIssuance.mDate > SqlDateTime.MaxValue.Value)
            {
                myIssuance.mDate = DateTime.Now;
            }

            int issuanceId = 0;
            using (DbCommand myDbCommand = AppConfiguration.CreateCommand())
            {
                myDbCommand.CommandType = CommandType.StoredProcedure;
                myDbCommand.CommandText = "syBa_spIssuanceInsertUpdateSingleItem";

                Helpers.CreateParameter(myDbCommand, DbType.Int32, "@department_id", myIssuance.mDepartmentId);
                Helpers.CreateParameter(myDbCommand, DbType.Int32, "@rsm_by_id", myIssuance.mRsmId);
                Helpers.CreateParameter(myDbCommand, DbType.Int32, "@issued_by_id", myIssuance.mIssuedById);
                Helpers.CreateParameter(myDbCommand, DbType.String, "@issuance_type", myIssuance.mIssuanceType);
                Helpers.CreateParameter(myDbCommand, DbType.Boolean, "@is_inventory", myIssuance.mIsInventory);
                Helpers.CreateParameter(myDbCommand, DbType.String, "@remarks", myIssuance.mRemarks);
                Helpers.CreateParameter(myDbCommand, DbType.Boolean, "@post", myIssuance.mPost);

                // Adds the remaining parameters from the same entity; this must come before
                // execution.
                Helpers.SetSaveParameters(myDbCommand, myIssuance);

                myDbCommand.Connection.Open();

                int numRes = myDbCommand.ExecuteNonQuery();
                // No rows affected is read as a concurrent change: the row was not written and no
                // id is returned.
                if (numRes == 0)
                {
                    // This method has no finally block, so the connection is closed here by hand
                    // before the throw ends the method.
                    myDbCommand.Connection.Close();
                    throw new DBConcurrencyException("Can't update issuance as it has been updated by someone else");
                }

                // Taken from the command after execution, so it holds the id the procedure set for
                // a new or existing row.
                issuanceId = Helpers.GetBusinessBaseId(myDbCommand);

                myDbCommand.Connection.Close();
            }

            return issuanceId;
        }

        /// <summary>
        /// True only when a positive affected-row count comes back. Zero, or a negative count from
        /// a provider that does not report rows, gives false.
        /// </summary>
        public static bool Delete(int id)
        {
            int numVal = 0;

            using (DbCommand myDbCommand = AppConfiguration.CreateCommand())
            {
                myDbCommand.CommandType = CommandType.StoredProcedure;
                myDbCommand.CommandText = "syBa_spIssuanceDeleteSingleItem";

                Helpers.CreateParameter(myDbCommand, DbType.Int32, "@id", id);

                myDbCommand.Connection.Open();
                numVal = myDbCommand.ExecuteNonQuery();
                myDbCommand.Connection.Close();
            }

            return numVal > 0;
        }

        #region Private methods

        /// <summary>
        /// Maps the current row by column name, so column order does not matter. Each column must
        /// exist and be non-null, because GetString, GetInt32, GetDateTime and GetBoolean throw on
        /// a database null.
        /// </summary>
        private static Issuance FillDataRecord(IDataRecord myDataRecord)
        {
            Issuance issuance = new Issuance();
            issuance.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            issuance.mNumber = myDataRecord.GetString(myDataRecord.GetOrdinal("number"));
            issuance.mDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date"));
            issuance.mDepartmentId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("department_id"));
            issuance.mRsmId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("rsm_by_id"));
            issuance.mIssuedById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("issued_by_id"));
            issuance.mIssuanceType = myDataRecord.GetString(myDataRecord.GetOrdinal("issuance_type"));
            issuance.mIsInventory = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("is_inventory"));
            issuance.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
            issuance.mIssuedByName = myDataRecord.GetString(myDataRecord.GetOrdinal("issued_by_name"));
            issuance.mDepartmentByName = myDataRecord.GetString(myDataRecord.GetOrdinal("department_by_name"));
            issuance.mPost = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("post"));

            return issuance;
        }

        #endregion

        #endregion
    }
}
