/*
 * Reads and writes bank reconciliation header rows through stored procedures, using one
 * short-lived command and connection per call. Each public method builds its command from
 * AppConfiguration.CreateCommand, adds parameters through Helpers, opens the connection, executes,
 * and closes it before the using block disposes the command. Every read funnels result rows
 * through FillDataRecord, which maps columns by name into a BankRecon. Save validates the entity
 * first, executes the insert-or-update procedure, and then writes the returned concurrency token
 * back onto the same entity before returning the id.
 */
using System;
using System.Data.Common;
using System.Data;
using Vellaza.Pelnonix.BusinessEntities;
using System.Data.SqlClient;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.Dal
{
	/// <summary>
	/// BankReconDB class is an in-memory representation of BankRecon table
	/// </summary>
	public class BankReconDB
	{
		#region Methods
		/// <summary>
		/// Looks up one reconciliation by id and maps only the first row returned; when the
		/// procedure returns no rows the result stays null, so callers must check before use.
		/// </summary>
		public static BankRecon GetItem(int bankreconId)
		{
			BankRecon _myBankRecon = null;
			using (DbCommand _myCommand = AppConfiguration.CreateCommand())
			{
				_myCommand.CommandType = CommandType.StoredProcedure;
				_myCommand.CommandText = "qaQt_spBankReconSelectSingleItem";

				Helpers.CreateParameter(_myCommand, DbType.Int32, "@id", bankreconId);

				_myCommand.Connection.Open();
				using (var _dataReader = _myCommand.ExecuteReader())
				{
					if (_dataReader.Read())
					{
						_myBankRecon = FillDataRecord(_dataReader);
					}

					_dataReader.Close();
				}
				_myCommand.Connection.Close();
			}

			return _myBankRecon;
		}

		/// <summary>
		/// Runs the search procedure and maps each row into the collection; when no rows come back,
		/// the empty collection created at the start is returned rather than null.
		/// </summary>
		public static BankReconCollection GetList(BankReconCriteria bankreconCriteria)
		{
			BankReconCollection _myBankReconCol = new BankReconCollection();
			using (DbCommand _myCommand = AppConfiguration.CreateCommand())
			{
				_myCommand.CommandType = CommandType.StoredProcedure;
				_myCommand.CommandText = "qaQt_spBankReconSearchList";

				_myCommand.Connection.Open();
				using (var _dataReader = _myCommand.ExecuteReader())
				{
					if (_dataReader.HasRows)
					{
						_myBankReconCol = new BankReconCollection();
						while (_dataReader.Read())
						{
							_myBankReconCol.Add(FillDataRecord(_dataReader));
						}

						_dataReader.Close();
					}
				}
				_myCommand.Connection.Close();
			}

			return _myBankReconCol;
		}

		public static int SelectCountForGetList(BankReconCriteria bankreconCriteria)
		{
			using (DbCommand _myCommand = AppConfiguration.CreateCommand())
			{
				_myCommand.CommandType = CommandType.StoredProcedure;
				_myCommand.CommandText = "qaQt_spBankReconSearchList";

				#region Set count
				var _param = _myCommand.CreateParameter();
				_param.DbType = DbType.Int32;
				// InputOutput with an initial 0 gives the procedure a defined value that it can
				// overwrite with the count.
				_param.Direction = ParameterDirection.InputOutput;
				_param.ParameterName = "@record_count";
				_param.Value = 0;
				_myCommand.Parameters.Add(_param);
				#endregion

				_myCommand.Connection.Open();
				_myCommand.ExecuteNonQuery();
				_myCommand.Connection.Close();

				// Output parameter values are filled in only once execution completes, so this
				// read must stay after ExecuteNonQuery; the cast expects the procedure to have set
				// an integer.
				return (int)(_myCommand.Parameters["@record_count"].Value);
			}
		}

		public static int Save(BankRecon myBankRecon)
		{
			// Validation runs before any connection is opened, so an invalid entity throws
			// InvalidSaveOperationException without touching the database.
			if (!myBankRecon.Validate())
			{
				throw new InvalidSaveOperationException("Can't save a bankrecon in an Invalid state. Make sure that IsValid() returns true before you call Save().");
			}

			int _id = 0;
			using (DbCommand myCommand = AppConfiguration.CreateCommand())
			{
				myCommand.CommandType = CommandType.StoredProcedure;
				myCommand.CommandText = "qaQt_spBankReconInsertUpdateSingleItem";

				Helpers.CreateParameter(myCommand, DbType.Int32, "@chart_of_account_id", myBankRecon.mChartOfAccountId);
				Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_date", myBankRecon.mStartDate);
				Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_date", myBankRecon.mEndDate);
				Helpers.CreateParameter(myCommand, DbType.Int32, "@currency_id", myBankRecon.mCurrencyId);
				Helpers.CreateParameter(myCommand, DbType.Double, "@statement_balance", myBankRecon.mStatementBalance);
				Helpers.CreateParameter(myCommand, DbType.Double, "@account_balance", myBankRecon.mAccountBalance);
				Helpers.CreateParameter(myCommand, DbType.String, "@remarks", myBankRecon.mRemarks);
				
				// Adds the shared save parameters from the entity; the later GetConcurrencyId and
				// GetBusinessBaseId calls read their results back from this same command.
				Helpers.SetSaveParameters(myCommand, myBankRecon);

				myCommand.Connection.Open();
				int _rowAffected = myCommand.ExecuteNonQuery();
				// Zero affected rows is treated as a concurrency conflict and raised as
				// DBConcurrencyException; in that case the entity keeps its old concurrency id.
				if (_rowAffected == 0)
				{
					myCommand.Connection.Close();
					throw new DBConcurrencyException("Can't update bankrecon as it has been updated by someone else");
				}
				// Stores the token from the executed command on the entity so that a later Save of
				// the same object sends the current value.
				myBankRecon.mConcurrencyId = Helpers.GetConcurrencyId(myCommand);
				_id = Helpers.GetBusinessBaseId(myCommand);
				myCommand.Connection.Close();
			}
			return _id;
		}

		public static bool Delete(int id)
		{
			int _rowAffected = 0;
			using (DbCommand myCommand = AppConfiguration.CreateCommand())
			{
				myCommand.CommandType = CommandType.StoredProcedure;
				myCommand.CommandText = "qaQt_spBankReconDeleteSingleItem";

				Helpers.CreateParameter(myCommand, DbType.Int32, "@id", id);

				myCommand.Connection.Open();
				_rowAffected = myCommand.ExecuteNonQuery();
				myCommand.Connection.Close();
			}
			// True when at least one row was affected; an id that matches no row yields false
			// rather than an exception.
			return (_rowAffected > 0);
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// populates the BankRecon object with data from database
		/// </summary>
		/// <param name="myDataRecord">IDataRecord object that contains all the datafields returned from datareader</param>
		/// <returns></returns>
		private static BankRecon FillDataRecord(IDataRecord myDataRecord)
		{
			// Columns are located by name with GetOrdinal, so their order in the result does not
			// matter, but every listed column must be present. No DBNull checks are made here, and
			// typed getters such as GetString and GetDateTime throw on a null column.
			BankRecon _myBankRecon = new BankRecon();
			_myBankRecon.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
			_myBankRecon.mDateCreated = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date_created"));
			_myBankRecon.mChartOfAccountId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("chart_of_account_id"));
			_myBankRecon.mStartDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("start_date"));
			_myBankRecon.mEndDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("end_date"));
			_myBankRecon.mCurrencyId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("currency_id"));
			_myBankRecon.mStatementBalance = myDataRecord.GetDouble(myDataRecord.GetOrdinal("statement_balance"));
			_myBankRecon.mAccountBalance = myDataRecord.GetDouble(myDataRecord.GetOrdinal("account_balance"));
			_myBankRecon.mOutstanding = myDataRecord.GetDouble(myDataRecord.GetOrdinal("outstanding"));
			_myBankRecon.mDeposits = myDataRecord.GetDouble(myDataRecord.GetOrdinal("deposits"));
			_myBankRecon.mBalance = myDataRecord.GetDouble(myDataRecord.GetOrdinal("balance"));
			_myBankRecon.mChartOfAccountIdCode = myDataRecord.GetString(myDataRecord.GetOrdinal("chart_of_account_id_code"));
			_myBankRecon.mChartOfAccountIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("chart_of_account_id_name"));
			_myBankRecon.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
			_myBankRecon.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
			// The concurrency token is fetched as a raw value with GetValue and cast to a byte
			// array.
			_myBankRecon.mConcurrencyId = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("concurrency_id"));

			return _myBankRecon;
		}
		#endregion
	}
}
