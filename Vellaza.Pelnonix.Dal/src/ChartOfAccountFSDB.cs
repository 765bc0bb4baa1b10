/*
 * Reads, lists, counts, saves and deletes ChartOfAccountFS records through stored procedures,
 * opening and closing the command's connection on each call. Rows from both the single-item and
 * the search procedures pass through FillDataRecord, which also reads the linked account's code
 * and name. GetList and SelectCountForGetList call the same search procedure: one reads rows and
 * the other reads the @record_count output. Save validates first, treats zero affected rows as a
 * concurrency conflict and copies the new concurrency token back onto the entity.
 */
using System;
using System.Data;
using System.Data.Common;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.Dal
{
    public class ChartOfAccountFSDB
    {
        #region "Get Methods"

        /// <summary>
        /// Retrieves an existing instance of the ChartOfAccount.BusinessEntities.ChartOfAccountFS
        /// </summary>
        /// <param name="chartofaccountfsId">The Dal.chartofaccountfsId value</param>
        public static ChartOfAccountFS GetItem(int chartofaccountfsId)
        {
            // Remains null when no row matches the id; only the first returned row is mapped.
            ChartOfAccountFS myChartOfAccountFS = null;
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spChartOfAccountFSSelectSingleItem";

                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", chartofaccountfsId);

                myCommand.Connection.Open();

                using (DbDataReader datareader = myCommand.ExecuteReader())
                {
                    if (datareader.Read())
                    {
                        myChartOfAccountFS = ChartOfAccountFSDB.FillDataRecord(datareader);
                    }

                    datareader.Close();
                }

                myCommand.Connection.Close();
            }

            return myChartOfAccountFS;
        }

        /// <summary>
        /// Filters only by fs_settings, which is sent on every call even when null or empty. With
        /// no rows, the empty collection created first is returned, never null.
        /// </summary>
        public static ChartOfAccountFSCollection GetList(ChartOfAccountFSCriteria chartofaccountfsCriteria)
        {
            ChartOfAccountFSCollection myChartOfAccountFSs = new ChartOfAccountFSCollection();
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spChartOfAccountFSSearchList";

                Helpers.CreateParameter(myCommand, DbType.String, "@fs_settings", chartofaccountfsCriteria.mFsSettings);

                myCommand.Connection.Open();

                using (DbDataReader datareader = myCommand.ExecuteReader())
                {
                    if (datareader.HasRows)
                    {
                        myChartOfAccountFSs = new ChartOfAccountFSCollection();
                        while (datareader.Read())
                        {
                            myChartOfAccountFSs.Add(ChartOfAccountFSDB.FillDataRecord(datareader));
                        }

                        datareader.Close();
                    }
                }

                myCommand.Connection.Close();
            }

            return myChartOfAccountFSs;
        }

        /// <summary>
        /// Sends the same fs_settings filter that GetList applies, so the count reflects it.
        /// </summary>
        public static int SelectCountForGetList(ChartOfAccountFSCriteria chartofaccountfsCriteria)
        {
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spChartOfAccountFSSearchList";

                Helpers.CreateParameter(myCommand, DbType.String, "@fs_settings", chartofaccountfsCriteria.mFsSettings);

                // @record_count is seeded with 0 and marked InputOutput so the procedure can write
                // the total back. It is read after ExecuteNonQuery, with no reader opened.
                DbParameter paramOutput = myCommand.CreateParameter();
                paramOutput.DbType = DbType.Int32;
                paramOutput.Direction = ParameterDirection.InputOutput;
                paramOutput.ParameterName = "@record_count";
                paramOutput.Value = 0;
                myCommand.Parameters.Add(paramOutput);

                myCommand.Connection.Open();
                myCommand.ExecuteNonQuery();
                myCommand.Connection.Close();

                // The cast expects the procedure to leave an int in @record_count.
                return (int)myCommand.Parameters["@record_count"].Value;
            }
        }

        #endregion

        /// <summary>
        /// Persists a ChartOfAccountFS to a datasource.
        /// Returns the Data base Primary key of the saved instance.
        /// </summary>
        /// <param name="myChartOfAccountFS"></param>
        public static Int32 Save(ChartOfAccountFS myChartOfAccountFS)
        {
            // An entity that fails Validate throws InvalidSaveOperationException before a command
            // is built, so nothing reaches the database.
            if (!myChartOfAccountFS.Validate())
            {
                throw new InvalidSaveOperationException("Can't save a chartofaccountfs in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }
            Int32 myId = 0;

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spChartOfAccountFSInsertUpdateSingleItem";

                // Every field is sent on each call, since the same procedure inserts or updates
                // and Helpers.SetSaveParameters adds its save parameters for the entity. sort_by
                // is sent as Int32 here and is widened to double when read back in FillDataRecord.
                Helpers.CreateParameter(myCommand, DbType.String, "@fs_settings", myChartOfAccountFS.mFsSettings);
                Helpers.CreateParameter(myCommand, DbType.String, "@title_name", myChartOfAccountFS.mTitleName);
                Helpers.CreateParameter(myCommand, DbType.String, "@classification_name", myChartOfAccountFS.mClassificationName);
                Helpers.CreateParameter(myCommand, DbType.String, "@group_name", myChartOfAccountFS.mGroupName);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@chart_of_account_id", myChartOfAccountFS.mChartOfAccountId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@sort_by", myChartOfAccountFS.mSortBy);
                Helpers.CreateParameter(myCommand, DbType.Double, "@multiplier", myChartOfAccountFS.mMultiplier);
                Helpers.CreateParameter(myCommand, DbType.Boolean, "@left_value", myChartOfAccountFS.mLeftValue);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@group_no", myChartOfAccountFS.mGroupNo);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@padding_left", myChartOfAccountFS.mPaddingLeft);

                Helpers.SetSaveParameters(myCommand, myChartOfAccountFS);

                myCommand.Connection.Open();

                int myResult = myCommand.ExecuteNonQuery();
                // Zero affected rows is treated as a concurrency conflict. The connection is
                // closed and DBConcurrencyException is thrown, so no id is returned and the entity
                // keeps its old token.
                if (myResult == 0)
                {
                    myCommand.Connection.Close();
                    throw new DBConcurrencyException("Can't update chartofaccountfs as it has been updated by someone else");
                }

                // The new token is stored on the entity before the id is read, so the entity holds
                // the token of the row as just saved.
                myChartOfAccountFS.mConcurrencyId = Helpers.GetConcurrencyId(myCommand);

                myId = Helpers.GetBusinessBaseId(myCommand);

                myCommand.Connection.Close();
            }
            return myId;
        }

        /// <summary>
        /// Deletes an instance of ChartOfAccountFS from its datasource.
        /// </summary>
        /// <param name="id"></param>
        public static bool Delete(int id)
        {
            // Holds the affected-row count; the method returns true only when the delete procedure
            // reports at least one.
            int result = 0;
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spChartOfAccountFSDeleteSingleItem";

                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", id);

                myCommand.Connection.Open();

                result = myCommand.ExecuteNonQuery();

                myCommand.Connection.Close();
            }
            return result > 0;
        }

        #region "Private Methods"

        /// <summary>
        /// Maps one row by column name. Each column read here must be present and non-NULL, since
        /// GetOrdinal fails for a missing name and the typed getters do not convert NULL.
        /// </summary>
        private static ChartOfAccountFS FillDataRecord(IDataRecord myDataRecord)
        {
            ChartOfAccountFS myChartOfAccountFS = new ChartOfAccountFS();
            myChartOfAccountFS.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            myChartOfAccountFS.mFsSettings = myDataRecord.GetString(myDataRecord.GetOrdinal("fs_settings"));
            myChartOfAccountFS.mTitleName = myDataRecord.GetString(myDataRecord.GetOrdinal("title_name"));
            myChartOfAccountFS.mClassificationName = myDataRecord.GetString(myDataRecord.GetOrdinal("classification_name"));
            myChartOfAccountFS.mGroupName = myDataRecord.GetString(myDataRecord.GetOrdinal("group_name"));
            myChartOfAccountFS.mChartOfAccountId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("chart_of_account_id"));
            // sort_by is read as an integer and widened to double, so a stored 3 becomes 3.0.
            myChartOfAccountFS.mSortBy = (double)(myDataRecord.GetInt32(myDataRecord.GetOrdinal("sort_by")));
            myChartOfAccountFS.mMultiplier = myDataRecord.GetDouble(myDataRecord.GetOrdinal("multiplier"));
            myChartOfAccountFS.mLeftValue = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("left_value"));
            myChartOfAccountFS.mGroupNo = myDataRecord.GetInt32(myDataRecord.GetOrdinal("group_no"));
            myChartOfAccountFS.mPaddingLeft = myDataRecord.GetInt32(myDataRecord.GetOrdinal("padding_left"));
            myChartOfAccountFS.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            // The concurrency_id column must arrive as binary for the byte[] cast.
            myChartOfAccountFS.mConcurrencyId = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("concurrency_id"));
            // chart_of_account_id_code and chart_of_account_id_name describe the linked account
            // and are only read here; Save does not send them.
            myChartOfAccountFS.mChartOfAccountIdCode = myDataRecord.GetString(myDataRecord.GetOrdinal("chart_of_account_id_code"));
            myChartOfAccountFS.mChartOfAccountIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("chart_of_account_id_name"));

            return myChartOfAccountFS;
        }

        #endregion
    }
}
