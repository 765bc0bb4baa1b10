/*
 * Reads and writes bank reconciliation detail lines through stored procedures, following the same
 * open-execute-close pattern per call as the header class. Three mappers serve different result
 * shapes: FillDataRecord handles stored lines for GetItem and GetList, FillDataRecordListing
 * handles transaction rows for GetListListing, and FillDataRecordPrint handles rows for
 * GetListPrinting that carry both header and line fields. Optional dates are sent only when they
 * are not DateTime.MinValue and read only when they are not DBNull. Save and Delete follow the
 * header class: validate, execute, treat zero rows as a conflict, and copy back the concurrency
 * token and id.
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
	/// BankReconDetailsDB class is an in-memory representation of BankReconDetails table
	/// </summary>
	public class BankReconDetailsDB
	{
		#region Methods
		/// <summary>
		/// Fetches printable rows for one reconciliation id. Each row carries the header's period,
		/// account, currency name and balances alongside one line's fields, and all of it is mapped
		/// by FillDataRecordPrint.
		/// </summary>
		public static BankReconDetailsCollection GetListPrinting(int id)
		{
			BankReconDetailsCollection _myBankReconDetailsCol = new BankReconDetailsCollection();
			using (DbCommand _myCommand = AppConfiguration.CreateCommand())
			{
				_myCommand.CommandType = CommandType.StoredProcedure;
				_myCommand.CommandText = "qaQt_spBankReconDetailsSearchListPrinting";

				Helpers.CreateParameter(_myCommand, DbType.Int32, "@id", id);

				_myCommand.Connection.Open();
				using (var _dataReader = _myCommand.ExecuteReader())
				{
					// With no rows, the collection created above is returned empty rather than
					// null.
					if (_dataReader.HasRows)
					{
						_myBankReconDetailsCol = new BankReconDetailsCollection();
						while (_dataReader.Read())
						{
							_myBankReconDetailsCol.Add(FillDataRecordPrint(_dataReader));
						}

						_dataReader.Close();
					}
				}
				_myCommand.Connection.Close();
			}

			return _myBankReconDetailsCol;
		}

		/// <summary>
		/// Fetches transaction rows for one reconciliation, filtered by company, account and an
		/// optional date range. The result has a different column set from the stored details, so
		/// FillDataRecordListing maps it.
		/// </summary>
		public static BankReconDetailsCollection GetListListing(BankReconDetailsCriteria bankrecondetailsCriteria)
		{
			BankReconDetailsCollection _myBankReconDetailsCol = new BankReconDetailsCollection();
			using (DbCommand _myCommand = AppConfiguration.CreateCommand())
			{
				_myCommand.CommandType = CommandType.StoredProcedure;
				_myCommand.CommandText = "qaQt_spBankReconDetailsSearchListListing";

				Helpers.CreateParameter(_myCommand, DbType.Int32, "@bank_recon_id", bankrecondetailsCriteria.mBankReconId);
				// A DateTime.MinValue start or end date means no bound, so that parameter is left
				// off the command entirely instead of being sent.
				if (bankrecondetailsCriteria.mStartDate != DateTime.MinValue) Helpers.CreateParameter(_myCommand, DbType.DateTime, "@start_date", bankrecondetailsCriteria.mStartDate);
				if (bankrecondetailsCriteria.mEndDate != DateTime.MinValue) Helpers.CreateParameter(_myCommand, DbType.DateTime, "@end_date", bankrecondetailsCriteria.mEndDate);
				// Company and account ids are always sent, even when they are zero.
				Helpers.CreateParameter(_myCommand, DbType.Int32, "@company_names_id", bankrecondetailsCriteria.mCompanyNamesId);
				Helpers.CreateParameter(_myCommand, DbType.Int32, "@chart_of_account_id", bankrecondetailsCriteria.mChartOfAccountId);

				_myCommand.Connection.Open();
				using (var _dataReader = _myCommand.ExecuteReader())
				{
					if (_dataReader.HasRows)
					{
						_myBankReconDetailsCol = new BankReconDetailsCollection();
						while (_dataReader.Read())
						{
							_myBankReconDetailsCol.Add(FillDataRecordListing(_dataReader));
						}

						_dataReader.Close();
					}
				}
				_myCommand.Connection.Close();
			}

			return _myBankReconDetailsCol;
		}

		/// <summary>
		/// Returns null when the id matches no row; otherwise it maps the first row with the
		/// full-line mapper.
		/// </summary>
		public static BankReconDetails GetItem(int bankrecondetailsId)
		{
			BankReconDetails _myBankReconDetails = null;
			using (DbCommand _myCommand = AppConfiguration.CreateCommand())
			{
				_myCommand.CommandType = CommandType.StoredProcedure;
				_myCommand.CommandText = "qaQt_spBankReconDetailsSelectSingleItem";

				Helpers.CreateParameter(_myCommand, DbType.Int32, "@id", bankrecondetailsId);

				_myCommand.Connection.Open();
				using (var _dataReader = _myCommand.ExecuteReader())
				{
					if (_dataReader.Read())
					{
						_myBankReconDetails = FillDataRecord(_dataReader);
					}

					_dataReader.Close();
				}
				_myCommand.Connection.Close();
			}

			return _myBankReconDetails;
		}

		/// <summary>
		/// Maps every row of the search procedure with FillDataRecord; an empty result gives an
		/// empty collection, not null.
		/// </summary>
		public static BankReconDetailsCollection GetList(BankReconDetailsCriteria bankrecondetailsCriteria)
		{
			BankReconDetailsCollection _myBankReconDetailsCol = new BankReconDetailsCollection();
			using (DbCommand _myCommand = AppConfiguration.CreateCommand())
			{
				_myCommand.CommandType = CommandType.StoredProcedure;
				_myCommand.CommandText = "qaQt_spBankReconDetailsSearchList";

				_myCommand.Connection.Open();
				using (var _dataReader = _myCommand.ExecuteReader())
				{
					if (_dataReader.HasRows)
					{
						_myBankReconDetailsCol = new BankReconDetailsCollection();
						while (_dataReader.Read())
						{
							_myBankReconDetailsCol.Add(FillDataRecord(_dataReader));
						}

						_dataReader.Close();
					}
				}
				_myCommand.Connection.Close();
			}

			return _myBankReconDetailsCol;
		}

		public static int SelectCountForGetList(BankReconDetailsCriteria bankrecondetailsCriteria)
		{
			using (DbCommand _myCommand = AppConfiguration.CreateCommand())
			{
				_myCommand.CommandType = CommandType.StoredProcedure;
				_myCommand.CommandText = "qaQt_spBankReconDetailsSearchList";

				#region Set count
				var _param = _myCommand.CreateParameter();
				_param.DbType = DbType.Int32;
				_param.Direction = ParameterDirection.InputOutput;
				_param.ParameterName = "@record_count";
				_param.Value = 0;
				_myCommand.Parameters.Add(_param);
				#endregion

				_myCommand.Connection.Open();
				_myCommand.ExecuteNonQuery();
				_myCommand.Connection.Close();

				return (int)(_myCommand.Parameters["@record_count"].Value);
			}
		}

		public static int Save(BankReconDetails myBankReconDetails)
		{
			// Invalid entities are rejected with InvalidSaveOperationException before any
			// connection is opened.
			if (!myBankReconDetails.Validate())
			{
				throw new InvalidSaveOperationException("Can't save a bankrecondetails in an Invalid state. Make sure that IsValid() returns true before you call Save().");
			}

			int _id = 0;
			using (DbCommand myCommand = AppConfiguration.CreateCommand())
			{
				myCommand.CommandType = CommandType.StoredProcedure;
				myCommand.CommandText = "qaQt_spBankReconDetailsInsertUpdateSingleItem";

				Helpers.CreateParameter(myCommand, DbType.Int32, "@bank_recon_id", myBankReconDetails.mBankReconId);
				Helpers.CreateParameter(myCommand, DbType.Int32, "@ref_id", myBankReconDetails.mRefId);
				Helpers.CreateParameter(myCommand, DbType.String, "@ref_table", myBankReconDetails.mRefTable);
				Helpers.CreateParameter(myCommand, DbType.String, "@ref_no", myBankReconDetails.mRefNo);
				// Transaction and cleared dates are optional. A DateTime.MinValue value means
				// unset, so the parameter is omitted rather than sending the minimum date.
				if (myBankReconDetails.mTransactionDate != DateTime.MinValue) Helpers.CreateParameter(myCommand, DbType.DateTime, "@transaction_date", myBankReconDetails.mTransactionDate);
				Helpers.CreateParameter(myCommand, DbType.String, "@check_no", myBankReconDetails.mCheckNo);
				Helpers.CreateParameter(myCommand, DbType.String, "@payee_information_name", myBankReconDetails.mPayeeInformationName);
				Helpers.CreateParameter(myCommand, DbType.String, "@remarks", myBankReconDetails.mRemarks);
				// normal_balance is a flag; the listing mapper turns true into a debit amount and
				// false into a credit amount.
				Helpers.CreateParameter(myCommand, DbType.Boolean, "@normal_balance", myBankReconDetails.mNormalBalance);
				Helpers.CreateParameter(myCommand, DbType.Double, "@amount", myBankReconDetails.mAmount);
				Helpers.CreateParameter(myCommand, DbType.Boolean, "@cleared", myBankReconDetails.mCleared);
				if (myBankReconDetails.mClearedDate != DateTime.MinValue) Helpers.CreateParameter(myCommand, DbType.DateTime, "@cleared_date", myBankReconDetails.mClearedDate);

				Helpers.SetSaveParameters(myCommand, myBankReconDetails);

				myCommand.Connection.Open();
				int _rowAffected = myCommand.ExecuteNonQuery();
				// Zero affected rows is reported as a concurrency conflict. The connection is
				// closed first, and the entity keeps its old concurrency id.
				if (_rowAffected == 0)
				{
					myCommand.Connection.Close();
					throw new DBConcurrencyException("Can't update bankrecondetails as it has been updated by someone else");
				}
				// Copies the new concurrency token onto the entity, then reads the id; both values
				// come from the executed command.
				myBankReconDetails.mConcurrencyId = Helpers.GetConcurrencyId(myCommand);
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
				myCommand.CommandText = "qaQt_spBankReconDetailsDeleteSingleItem";

				Helpers.CreateParameter(myCommand, DbType.Int32, "@id", id);

				myCommand.Connection.Open();
				_rowAffected = myCommand.ExecuteNonQuery();
				myCommand.Connection.Close();
			}
			// Returns true only when the procedure reports at least one affected row.
			return (_rowAffected > 0);
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// populates the BankReconDetails object with data from database
		/// </summary>
		/// <param name="myDataRecord">IDataRecord object that contains all the datafields returned from datareader</param>
		/// <returns></returns>
		private static BankReconDetails FillDataRecord(IDataRecord myDataRecord)
		{
			// Maps a stored line. String, flag and amount columns use typed getters that throw on
			// DBNull, while the two date columns are checked for null first.
			BankReconDetails _myBankReconDetails = new BankReconDetails();
			_myBankReconDetails.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
			_myBankReconDetails.mBankReconId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("bank_recon_id"));
			_myBankReconDetails.mRefId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("ref_id"));
			_myBankReconDetails.mRefTable = myDataRecord.GetString(myDataRecord.GetOrdinal("ref_table"));
			_myBankReconDetails.mRefNo = myDataRecord.GetString(myDataRecord.GetOrdinal("ref_no"));
			// A null transaction_date skips the assignment, leaving mTransactionDate as the
			// freshly constructed entity set it.
			if (myDataRecord["transaction_date"] != DBNull.Value) _myBankReconDetails.mTransactionDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("transaction_date"));
			_myBankReconDetails.mCheckNo = myDataRecord.GetString(myDataRecord.GetOrdinal("check_no"));
			_myBankReconDetails.mPayeeInformationName = myDataRecord.GetString(myDataRecord.GetOrdinal("payee_information_name"));
			_myBankReconDetails.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
			_myBankReconDetails.mNormalBalance = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("normal_balance"));
			_myBankReconDetails.mAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("amount"));
			_myBankReconDetails.mCleared = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("cleared"));
			// The display string starts empty, so a line with no cleared date shows blank text.
			_myBankReconDetails.mClearedDateName = String.Empty;
			if (myDataRecord["cleared_date"] != DBNull.Value)
			{
				_myBankReconDetails.mClearedDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("cleared_date"));
				// The display form is two-digit month, day and year joined by hyphens.
				_myBankReconDetails.mClearedDateName = _myBankReconDetails.mClearedDate.ToString("MM-dd-yy");
			}
			// disable and concurrency_id are read only by this mapper, not by the listing or print
			// mappers. As a result, only objects built here carry a concurrency token for Save.
			_myBankReconDetails.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
			_myBankReconDetails.mConcurrencyId = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("concurrency_id"));

			return _myBankReconDetails;
		}

		/// <summary>
		/// populates the BankReconDetails object with data from database
		/// </summary>
		/// <param name="myDataRecord">IDataRecord object that contains all the datafields returned from datareader</param>
		/// <returns></returns>
		private static BankReconDetails FillDataRecordListing(IDataRecord myDataRecord)
		{
			BankReconDetails _myBankReconDetails = new BankReconDetails();
			_myBankReconDetails.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
			// transaction_date fills both mDateCreated and mTransactionDate. Here it is read
			// without a DBNull check, so the listing procedure must return a value for every row.
			_myBankReconDetails.mDateCreated = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("transaction_date"));
			_myBankReconDetails.mTransactionDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("transaction_date"));
			// trx_no supplies both mTrxNo and, further down, mRefNo.
			_myBankReconDetails.mTrxNo = myDataRecord.GetString(myDataRecord.GetOrdinal("trx_no"));
			_myBankReconDetails.mCheckNo = myDataRecord.GetString(myDataRecord.GetOrdinal("check_no"));
			_myBankReconDetails.mPayeeInformationName = myDataRecord.GetString(myDataRecord.GetOrdinal("payee_information_name"));
			_myBankReconDetails.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
			_myBankReconDetails.mNormalBalance = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("normal_balance"));
			_myBankReconDetails.mAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("amount"));
			// Routes the amount to one side. With normal_balance true and amount 250, mDebitAmount
			// becomes 250 and mCreditAmount is not assigned; with false, the reverse.
			if (_myBankReconDetails.mNormalBalance) _myBankReconDetails.mDebitAmount = _myBankReconDetails.mAmount;
			else _myBankReconDetails.mCreditAmount = _myBankReconDetails.mAmount;

			_myBankReconDetails.mRefId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("ref_id"));
			_myBankReconDetails.mRefTable = myDataRecord.GetString(myDataRecord.GetOrdinal("ref_table"));
			_myBankReconDetails.mRefNo = myDataRecord.GetString(myDataRecord.GetOrdinal("trx_no"));

			// Cleared state and its display date are mapped the same way as in FillDataRecord,
			// giving a blank string when cleared_date is null.
			_myBankReconDetails.mCleared = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("cleared"));
			_myBankReconDetails.mClearedDateName = String.Empty;
			if (myDataRecord["cleared_date"] != DBNull.Value)
			{
				_myBankReconDetails.mClearedDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("cleared_date"));
				_myBankReconDetails.mClearedDateName = _myBankReconDetails.mClearedDate.ToString("MM-dd-yy");
			}

			return _myBankReconDetails;
		}

		/// <summary>
		/// populates the BankReconDetails object with data from database
		/// </summary>
		/// <param name="myDataRecord">IDataRecord object that contains all the datafields returned from datareader</param>
		/// <returns></returns>
		private static BankReconDetails FillDataRecordPrint(IDataRecord myDataRecord)
		{
			BankReconDetails _myBankReconDetails = new BankReconDetails();
			// Print rows repeat the reconciliation header fields (period, account code and name,
			// currency name and balances) on every line, so each object holds both header and line
			// values.
			_myBankReconDetails.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
			_myBankReconDetails.mStartDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("start_date"));
			_myBankReconDetails.mEndDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("end_date"));
			_myBankReconDetails.mChartOfAccountIdCode = myDataRecord.GetString(myDataRecord.GetOrdinal("chart_of_account_id_code"));
			_myBankReconDetails.mChartOfAccountIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("chart_of_account_id_name"));
			_myBankReconDetails.mCurrencyIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("currency_id_name"));
			_myBankReconDetails.mStatementBalance = myDataRecord.GetDouble(myDataRecord.GetOrdinal("statement_balance"));
			_myBankReconDetails.mAccountBalance = myDataRecord.GetDouble(myDataRecord.GetOrdinal("account_balance"));

			_myBankReconDetails.mTransactionDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("transaction_date"));
			_myBankReconDetails.mRefNo = myDataRecord.GetString(myDataRecord.GetOrdinal("ref_no"));
			_myBankReconDetails.mCheckNo = myDataRecord.GetString(myDataRecord.GetOrdinal("check_no"));
			_myBankReconDetails.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
			// The side arrives as the text column normal_balance_name rather than the
			// normal_balance flag. No ref_id, ref_table, cleared or concurrency data is mapped
			// here, so these objects are not filled in for Save.
			_myBankReconDetails.mNormalBalanceName = myDataRecord.GetString(myDataRecord.GetOrdinal("normal_balance_name"));
			_myBankReconDetails.mAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("amount"));
			
			return _myBankReconDetails;
		}
		#endregion
	}
}
