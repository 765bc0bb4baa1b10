/*
 * Reads and writes petty cash voucher detail rows, one stored procedure per operation. Each method
 * builds its own command from AppConfiguration.CreateCommand, adds parameters through Helpers,
 * opens the connection, runs the command and closes the connection again, so no connection or
 * state is shared between calls and they can be made in any order. GetItem and GetList both turn
 * reader rows into entities through FillDataRecord, which also splits the signed amount into debit
 * and credit values. Save refuses entities that fail Validate, and treats a write that touches no
 * rows as a concurrency conflict.
 */
using System;
using System.Data;

using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.Dal
{
	public class PettyCashVoucherDetailDB
	{
		/// <summary>
		/// Maps only the first row the single-item procedure returns for the id; when there is no
		/// row, the method returns null, so callers must check for it.
		/// </summary>
		public static PettyCashVoucherDetail GetItem(int pettycashvoucherdetailId)
		{
			PettyCashVoucherDetail myPettyCashVoucherDetail = null;

			using(System.Data.Common.DbCommand dbCommand = AppConfiguration.CreateCommand())
			{
				dbCommand.CommandType = CommandType.StoredProcedure;
				dbCommand.CommandText = "qaQt_spPettyCashVoucherDetailSelectSingleItem";
				Helpers.CreateParameter(dbCommand,DbType.Int32, "@id", pettycashvoucherdetailId);
				dbCommand.Connection.Open();
				using(System.Data.Common.DbDataReader myDataReader = dbCommand.ExecuteReader())
				{
					if(myDataReader.Read())
					{
						myPettyCashVoucherDetail = FillDataRecord(myDataReader);
					}
					myDataReader.Close();
				}
				dbCommand.Connection.Close();
			}
			return myPettyCashVoucherDetail;
		}

		/// <summary>
		/// The only filter sent is the criteria's voucher id. When no rows come back, the method
		/// returns the empty collection created at the start rather than null.
		/// </summary>
		public static PettyCashVoucherDetailCollection GetList(PettyCashVoucherDetailCriteria pettycashvoucherdetailCriteria)
		{
			PettyCashVoucherDetailCollection pettycashvoucherdetailCollection = new PettyCashVoucherDetailCollection();

			using(System.Data.Common.DbCommand dbCommand = AppConfiguration.CreateCommand())
			{
				dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "qaQt_spPettyCashVoucherDetailSearchList";
				Helpers.CreateParameter(dbCommand,DbType.Int32, "@petty_cash_voucher_id", pettycashvoucherdetailCriteria.mPettyCashVoucherId);

				dbCommand.Connection.Open();

				using(System.Data.Common.DbDataReader myDataReader = dbCommand.ExecuteReader())
				{
					if (myDataReader.HasRows)
					{
						pettycashvoucherdetailCollection = new PettyCashVoucherDetailCollection();
						while(myDataReader.Read())
						{
							pettycashvoucherdetailCollection.Add(FillDataRecord(myDataReader));
						}
						myDataReader.Close();
					}
				}
				
				dbCommand.Connection.Close();
			}
			return pettycashvoucherdetailCollection;
		}

		public static int SelectCountForGetList(PettyCashVoucherDetailCriteria pettycashvoucherdetailCriteria)
		{

			using(System.Data.Common.DbCommand dbCommand = AppConfiguration.CreateCommand())
			{
				dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "qaQt_spPettyCashVoucherDetailSearchList";

				System.Data.Common.DbParameter countParameter = dbCommand.CreateParameter();
				countParameter.DbType = DbType.Int32;
				countParameter.Direction = ParameterDirection.InputOutput;
				countParameter.ParameterName = "@record_count";
				countParameter.Value = 0;
				dbCommand.Parameters.Add(countParameter);
				Helpers.CreateParameter(dbCommand,DbType.Int32, "@petty_cash_voucher_id", pettycashvoucherdetailCriteria.mPettyCashVoucherId);
				
				dbCommand.Connection.Open();
				dbCommand.ExecuteNonQuery();
				dbCommand.Connection.Close();
				return (int)dbCommand.Parameters["@record_count"].Value;
			}			
		}

		/// <summary>
		/// Validation runs before any database work, so an invalid entity never opens a connection.
		/// One procedure handles both insert and update, and the returned id is read back from the
		/// command after it runs.
		/// </summary>
		public static int Save(PettyCashVoucherDetail myPettyCashVoucherDetail)
		{
			if(!myPettyCashVoucherDetail.Validate())
			{
				throw new InvalidSaveOperationException("Can't save a pettycashvoucherdetail in an Invalid state. Make sure that IsValid() returns true before you call Save().");
			}

			int myPettyCashVoucherDetailId = 0;

			using(System.Data.Common.DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
				dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "qaQt_spPettyCashVoucherDetailInsertUpdateSingleItem";
				
				Helpers.CreateParameter(dbCommand,DbType.Int32, "@petty_cash_voucher_id", myPettyCashVoucherDetail.mPettyCashVoucherId);
				Helpers.CreateParameter(dbCommand,DbType.Int32, "@chart_of_account_id", myPettyCashVoucherDetail.mChartOfAccountId);
				Helpers.CreateParameter(dbCommand,DbType.Boolean, "@normal_balance", myPettyCashVoucherDetail.mNormalBalance);
				Helpers.CreateParameter(dbCommand,DbType.String, "@remarks", myPettyCashVoucherDetail.mRemarks);
				Helpers.CreateParameter(dbCommand,DbType.Double, "@amount", myPettyCashVoucherDetail.mAmount);
				Helpers.CreateParameter(dbCommand,DbType.Boolean, "@is_cancelled", myPettyCashVoucherDetail.mIsCancelled);
				Helpers.SetSaveParameters(dbCommand, myPettyCashVoucherDetail);
				
				dbCommand.Connection.Open();
				
				int rowsAffected = dbCommand.ExecuteNonQuery();

				// A zero row count means the procedure matched nothing to write, and this is
				// reported as a concurrency conflict. The connection is closed before the throw,
				// and the using block still disposes the command.
				if(rowsAffected == 0)
				{
					dbCommand.Connection.Close();
					throw new DBConcurrencyException("Can't update pettycashvoucherdetail as it has been updated by someone else");
				}

				// Refreshes the entity's concurrency id from the executed command, so the
				// in-memory object matches the row that was just written.
				myPettyCashVoucherDetail.mConcurrencyId = Helpers.GetConcurrencyId(dbCommand);
				myPettyCashVoucherDetailId = Helpers.GetBusinessBaseId(dbCommand);

				dbCommand.Connection.Close();
			}

			return myPettyCashVoucherDetailId;
		}

		/// <summary>
		/// Returns true when the delete procedure reports at least one affected row, and false when
		/// it reports none.
		/// </summary>
		public static bool Delete(int id)
		{
			int rowsAffected = 0;

			using(System.Data.Common.DbCommand dbCommand = AppConfiguration.CreateCommand())
			{
				dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "qaQt_spPettyCashVoucherDetailDeleteSingleItem";
				Helpers.CreateParameter(dbCommand,DbType.Int32, "@id", id);
				
				dbCommand.Connection.Open();
				rowsAffected = dbCommand.ExecuteNonQuery();
				dbCommand.Connection.Close();
			}
			return rowsAffected>0;
		}

		/// <summary>
		/// Columns are looked up by name, so their order in the result set does not matter, but
		/// every column listed must be present. Typed getters are used with no DBNull checks, so
		/// these columns are expected to be non-NULL.
		/// </summary>
		private static PettyCashVoucherDetail FillDataRecord(IDataRecord myDataRecord)
		{
			PettyCashVoucherDetail myPettyCashVoucherDetail = new PettyCashVoucherDetail();
			myPettyCashVoucherDetail.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
			myPettyCashVoucherDetail.mPettyCashVoucherId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("petty_cash_voucher_id"));
			myPettyCashVoucherDetail.mChartOfAccountId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("chart_of_account_id"));
			myPettyCashVoucherDetail.mNormalBalance = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("normal_balance"));
			myPettyCashVoucherDetail.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
			myPettyCashVoucherDetail.mAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("amount"));
			myPettyCashVoucherDetail.mIsCancelled = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("is_cancelled"));
			myPettyCashVoucherDetail.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
			myPettyCashVoucherDetail.mConcurrencyId = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("concurrency_id"));
			myPettyCashVoucherDetail.mChartOfAccountIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("chart_of_account_id_name"));
			// Debit and credit come from the sign of amount. For example, amount 150 gives debit
			// 150 and credit 0, amount -40 gives debit 0 and credit 40, and amount 0 gives 0 for
			// both.
			myPettyCashVoucherDetail.mDebitAmount = myPettyCashVoucherDetail.mAmount > 0 ? myPettyCashVoucherDetail.mAmount : 0;
			myPettyCashVoucherDetail.mCreditAmount = myPettyCashVoucherDetail.mAmount < 0 ? myPettyCashVoucherDetail.mAmount * -1 : 0;


			return myPettyCashVoucherDetail;
		}
	}
}
