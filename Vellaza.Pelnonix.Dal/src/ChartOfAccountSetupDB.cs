/*
 * Reads and writes chart-of-account setup records through stored procedures, turning each result
 * row into a ChartOfAccountSetup entity. Every method creates its own command from
 * AppConfiguration, opens the connection, runs one procedure and closes it again, so no connection
 * or state is shared between calls. GetItem and GetList both build entities through
 * FillDataRecord. Save checks the entity first, then writes it and copies the new concurrency
 * token back onto the entity so that a later Save sends the current token.
 */
using Vellaza.Pelnonix.BusinessEntities;
using System;
using System.Data;
using System.Data.Common;

namespace Vellaza.Pelnonix.Dal
{
	public class ChartOfAccountSetupDB
	{
		/// <summary>
		/// Returns null when the procedure yields no row for the id; otherwise the first row is
		/// mapped.
		/// </summary>
		public static ChartOfAccountSetup GetItem(int chartofaccountsetupId)
		{
			ChartOfAccountSetup result = null;
			using (DbCommand myCommand = AppConfiguration.CreateCommand())
			{
				myCommand.CommandType = CommandType.StoredProcedure;
				myCommand.CommandText = "qaQt_spChartOfAccountSetupSelectSingleItem";
				Helpers.CreateParameter(myCommand, DbType.Int32, "@id", chartofaccountsetupId);
				myCommand.Connection.Open();
				using (DbDataReader myDataReader = myCommand.ExecuteReader())
				{
					// Only the first row is read, so any further rows are ignored.
					if (myDataReader.Read())
					{
						result = ChartOfAccountSetupDB.FillDataRecord(myDataReader);
					}
					myDataReader.Close();
				}
				myCommand.Connection.Close();
			}
			return result;
		}
		/// <summary>
		/// The collection starts empty, so a search with no matches returns an empty collection
		/// rather than null.
		/// </summary>
		public static ChartOfAccountSetupCollection GetList(ChartOfAccountSetupCriteria chartofaccountsetupCriteria)
		{
			ChartOfAccountSetupCollection result = new ChartOfAccountSetupCollection();
			using (DbCommand myCommand = AppConfiguration.CreateCommand())
			{
				myCommand.CommandType = CommandType.StoredProcedure;
				myCommand.CommandText = "qaQt_spChartOfAccountSetupSearchList";
				Helpers.CreateParameter(myCommand, DbType.String, "@setup_name", chartofaccountsetupCriteria.mSetupName);
				myCommand.Connection.Open();
				using (DbDataReader myDataReader = myCommand.ExecuteReader())
				{
					if (myDataReader.HasRows)
					{
						result = new ChartOfAccountSetupCollection();
						while (myDataReader.Read())
						{
							result.Add(ChartOfAccountSetupDB.FillDataRecord(myDataReader));
						}
						myDataReader.Close();
					}
				}
				myCommand.Connection.Close();
			}
			return result;
		}
		public static int SelectCountForGetList(ChartOfAccountSetupCriteria chartofaccountsetupCriteria)
		{
			int result;
			using (DbCommand myCommand = AppConfiguration.CreateCommand())
			{
				myCommand.CommandType = CommandType.StoredProcedure;
				myCommand.CommandText = "qaQt_spChartOfAccountSetupSearchList";
				DbParameter myParam = myCommand.CreateParameter();
				myParam.DbType = DbType.Int32;
				myParam.Direction = ParameterDirection.InputOutput;
				myParam.ParameterName = "@record_count";
				// The parameter is InputOutput, so a starting value of 0 is sent in and the
				// procedure's assignment comes back.
				myParam.Value = 0;
				myCommand.Parameters.Add(myParam);
				Helpers.CreateParameter(myCommand, DbType.String, "@setup_name", chartofaccountsetupCriteria.mSetupName);
				myCommand.Connection.Open();
				myCommand.ExecuteNonQuery();
				myCommand.Connection.Close();
				// Output values are available once execution finishes, so reading after Close
				// works; the cast assumes the procedure set an integer.
				result = (int)myCommand.Parameters["@record_count"].Value;
			}
			return result;
		}
		public static int Save(ChartOfAccountSetup myChartOfAccountSetup)
		{
			// Validation runs before any database work, so an invalid entity never opens a
			// connection.
			if (!myChartOfAccountSetup.Validate())
			{
				throw new Vellaza.Pelnonix.Validation.InvalidSaveOperationException("Can't save a chartofaccountsetup in an Invalid state. Make sure that IsValid() returns true before you call Save().");
			}
			int result = 0;
			using (DbCommand myCommand = AppConfiguration.CreateCommand())
			{
				myCommand.CommandType = CommandType.StoredProcedure;
				myCommand.CommandText = "qaQt_spChartOfAccountSetupInsertUpdateSingleItem";
				Helpers.CreateParameter(myCommand, DbType.String, "@setup_name", myChartOfAccountSetup.mSetupName);
				Helpers.CreateParameter(myCommand, DbType.Int32, "@chart_of_account_id", myChartOfAccountSetup.mChartOfAccountId);
				Helpers.CreateParameter(myCommand, DbType.Boolean, "@normal_balance", myChartOfAccountSetup.mNormalBalance);
				Helpers.CreateParameter(myCommand, DbType.Int32, "@sort_by", myChartOfAccountSetup.mSortBy);
				Helpers.CreateParameter(myCommand, DbType.String, "@column_name", myChartOfAccountSetup.mColumnName);
				// Adds the parameters shared by all saves; these feed GetConcurrencyId and
				// GetBusinessBaseId below.
				Helpers.SetSaveParameters(myCommand, myChartOfAccountSetup);
				myCommand.Connection.Open();
				int rowAffected = myCommand.ExecuteNonQuery();
				// Zero affected rows is treated as a lost concurrency check; the connection is
				// closed before throwing.
				if (rowAffected == 0)
				{
					myCommand.Connection.Close();
					throw new DBConcurrencyException("Can't update chartofaccountsetup as it has been updated by someone else");
				}
				// The refreshed token is stored on the entity so that the next Save sends the
				// current value.
				myChartOfAccountSetup.mConcurrencyId = Helpers.GetConcurrencyId(myCommand);
				result = Helpers.GetBusinessBaseId(myCommand);
				myCommand.Connection.Close();
			}
			return result;
		}
		public static bool Delete(int id)
		{
			int results = 0;
			using (DbCommand myCommand = AppConfiguration.CreateCommand())
			{
				myCommand.CommandType = CommandType.StoredProcedure;
				myCommand.CommandText = "qaQt_spChartOfAccountSetupDeleteSingleItem";
				Helpers.CreateParameter(myCommand, DbType.Int32, "@id", id);
				myCommand.Connection.Open();
				results = myCommand.ExecuteNonQuery();
				myCommand.Connection.Close();
			}
			// True when at least one row was deleted; an unknown id gives false rather than an
			// exception.
			return results > 0;
		}
		/// <summary>
		/// Columns are looked up by name through GetOrdinal, so column order does not matter.
		/// GetString, GetInt32 and GetBoolean throw on NULL, so each of these columns must be
		/// non-null. sort_by is read as an int and widened to double, e.g. 3 becomes 3.0.
		/// </summary>
		private static ChartOfAccountSetup FillDataRecord(IDataRecord myDataRecord)
		{
			return new ChartOfAccountSetup
			{
				mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id")),
				mSetupName = myDataRecord.GetString(myDataRecord.GetOrdinal("setup_name")),
				mChartOfAccountId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("chart_of_account_id")),
				mNormalBalance = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("normal_balance")),
				mSortBy = (double)myDataRecord.GetInt32(myDataRecord.GetOrdinal("sort_by")),
				mColumnName = myDataRecord.GetString(myDataRecord.GetOrdinal("column_name")),
				mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable")),
				mConcurrencyId = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("concurrency_id")),
				mCode = myDataRecord.GetString(myDataRecord.GetOrdinal("code")),
				mName = myDataRecord.GetString(myDataRecord.GetOrdinal("name")),
				mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("column_name"))
			};
		}
	}
}
