/*
 * Reads, lists, counts, saves and deletes sales debit memo detail rows through stored procedures,
 * using one command and connection per call. Each public method gets a command from
 * AppConfiguration, binds its parameters through Helpers, opens the connection, executes, and
 * closes it again. Rows read back are turned into SalesDebitMemoDetail objects by FillDataRecord,
 * the one place that maps column names to fields. No state is shared between calls, so the methods
 * can be called in any order.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Validation;
using System.Data.Common;

namespace Vellaza.Solrenex.Dal
{
	public class SalesDebitMemoDetailDB
	{
		/// <summary>
		/// Returns null when the procedure yields no row. If it yields several, only the first is
		/// mapped.
		/// </summary>
		public static SalesDebitMemoDetail GetItem(int salesdebitmemodetailId)
		{
			SalesDebitMemoDetail salesdebitmemodetail = null;

			// The second using disposes the connection that came with the command, so it is
			// released even when opening or executing throws.
			using (DbCommand dbCommand = AppConfiguration.CreateCommand())
			using (dbCommand.Connection)
			{
				dbCommand.CommandType = CommandType.StoredProcedure;
				dbCommand.CommandText = "syBa_spSalesDebitMemoDetailSelectSingleItem";

				Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", salesdebitmemodetailId);

				dbCommand.Connection.Open();

				using (DbDataReader dataReader = dbCommand.ExecuteReader())
				{
					if (dataReader.Read())
					{
						salesdebitmemodetail = FillDataRecord(dataReader);
					}

					dataReader.Close();
				}

				dbCommand.Connection.Close();
			}

			return salesdebitmemodetail;
		}

		/// <summary>
		/// Always returns a collection, never null, so callers can iterate without a null check. It
		/// stays empty when the search procedure returns no rows.
		/// </summary>
		public static SalesDebitMemoDetailCollection GetList(SalesDebitMemoDetailCriteria salesdebitmemodetailCriteria)
		{
			SalesDebitMemoDetailCollection mySalesDebitMemoDetailCollection = new SalesDebitMemoDetailCollection();
			
			using (DbCommand dbCommand = AppConfiguration.CreateCommand())
			using (dbCommand.Connection)
			{
				dbCommand.CommandType = CommandType.StoredProcedure;
				
				dbCommand.CommandText = "syBa_spSalesDebitMemoDetailSearchList";
				
				dbCommand.Connection.Open(); 

				using(DbDataReader dataReader = dbCommand.ExecuteReader())
				{
					// With no rows the reader is left to the using block to close, and the empty
					// collection made above is returned.
					if(dataReader.HasRows)
					{
						mySalesDebitMemoDetailCollection = new SalesDebitMemoDetailCollection();					
	 
						while(dataReader.Read())
						{
							mySalesDebitMemoDetailCollection.Add(FillDataRecord(dataReader));
						}
						
						dataReader.Close();
					}
				}
				
				dbCommand.Connection.Close();
			}

			return mySalesDebitMemoDetailCollection;
		}

		/// <summary>
		/// Calls the same search procedure as GetList but only for its count. The count comes back
		/// through an InputOutput parameter, not a result set.
		/// </summary>
		public static int SelectCountForGetList(SalesDebitMemoDetail salesdebitmemodetailCriteria)
		{	
			int totalRecords = 0;
			
			using (DbCommand dbCommand = AppConfiguration.CreateCommand())
			using (dbCommand.Connection)
			{
				dbCommand.CommandType = CommandType.StoredProcedure;
				
				dbCommand.CommandText = "syBa_spSalesDebitMemoDetailSearchList";
								
				DbParameter dbParam_TotalRecords = dbCommand.CreateParameter();
				dbParam_TotalRecords.DbType = DbType.Int32;
				dbParam_TotalRecords.Direction = ParameterDirection.InputOutput;
				dbParam_TotalRecords.ParameterName = "@record_count";
				// Seeding the parameter with 0 gives the procedure a defined starting value for
				// the count.
				dbParam_TotalRecords.Value = 0;
				dbCommand.Parameters.Add(dbParam_TotalRecords);

				dbCommand.Connection.Open();
				
				dbCommand.ExecuteNonQuery();

				dbCommand.Connection.Close();

				// The output value is read after execution. The cast expects the procedure to set
				// an integer, and a DBNull left in the parameter would make it throw
				// InvalidCastException.
				totalRecords = (int)dbCommand.Parameters["@record_count"].Value;
			}
			
			return totalRecords;
		}

		/// <summary>
		/// One procedure handles both insert and update. SetSaveParameters adds further parameters
		/// taken from the entity, and the resulting id is read back from the command after
		/// execution.
		/// </summary>
		public static int Save(SalesDebitMemoDetail mySalesDebitMemoDetail)
		{
			int salesdebitmemodetailId = 0;

			using (DbCommand dbCommand = AppConfiguration.CreateCommand())
			using (dbCommand.Connection)
			{
				dbCommand.CommandType = CommandType.StoredProcedure;
				dbCommand.CommandText = "syBa_spSalesDebitMemoDetailInsertUpdateSingleItem";

				Helpers.CreateParameter(dbCommand, DbType.Int32, "@sales_debit_memo_id", mySalesDebitMemoDetail.mSalesDebitMemoId);
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@service_invoice_id", mySalesDebitMemoDetail.mServiceInvoiceId);
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@service_invoice_detail_id", mySalesDebitMemoDetail.mServiceInvoiceDetailId);
				Helpers.CreateParameter(dbCommand, DbType.Decimal, "@quantity", mySalesDebitMemoDetail.mQuantity);
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@unit_id", mySalesDebitMemoDetail.mUnitId);
				Helpers.CreateParameter(dbCommand, DbType.Decimal, "@billed_at", mySalesDebitMemoDetail.mBilledAt);
				Helpers.CreateParameter(dbCommand, DbType.Decimal, "@should_be", mySalesDebitMemoDetail.mShouldBe);
				Helpers.CreateParameter(dbCommand, DbType.Decimal, "@amount", mySalesDebitMemoDetail.mAmount);

				Helpers.SetSaveParameters(dbCommand, mySalesDebitMemoDetail);
				dbCommand.Connection.Open();

				int rowsAffected = dbCommand.ExecuteNonQuery();

				// A save that touches no row is reported as a concurrency conflict. The using
				// blocks still dispose the connection when this throws.
				if (rowsAffected == 0)
				{
					throw new DBConcurrencyException("Can't update salesdebitmemodetail as it has been updated by someone else");
				}

				// Only reached when at least one row was affected, so a failed save never returns
				// an id.
				salesdebitmemodetailId = Helpers.GetBusinessBaseId(dbCommand);

				dbCommand.Connection.Close();
			}

			return salesdebitmemodetailId;
		}

		/// <summary>
		/// True only when the affected count is above zero. For example, 1 gives true, while 0, or
		/// -1 when no count is reported, gives false.
		/// </summary>
		public static bool Delete(int id)
		{
			int recordCount = 0;

			using (DbCommand dbCommand = AppConfiguration.CreateCommand())
			using (dbCommand.Connection)
			{
				dbCommand.CommandType = CommandType.StoredProcedure;
				dbCommand.CommandText = "syBa_spSalesDebitMemoDetailDeleteSingleItem";

				Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", id);

				dbCommand.Connection.Open();

				recordCount = dbCommand.ExecuteNonQuery();

				dbCommand.Connection.Close();
			}

			return (recordCount > 0);
		}

	  /// <summary>
	  /// Maps columns by name, so column order in the procedure's result does not matter.
	  /// GetOrdinal throws if a column is missing, and the typed getters throw if a column holds
	  /// NULL.
	  /// </summary>
	  private static SalesDebitMemoDetail FillDataRecord(IDataRecord myDataRecord)
	  {
	  		SalesDebitMemoDetail mySalesDebitMemoDetail = new SalesDebitMemoDetail();

				mySalesDebitMemoDetail.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
				mySalesDebitMemoDetail.mSalesDebitMemoId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("sales_debit_memo_id"));
				mySalesDebitMemoDetail.mServiceInvoiceId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("service_invoice_id"));
				mySalesDebitMemoDetail.mServiceInvoiceDetailId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("service_invoice_detail_id"));
				mySalesDebitMemoDetail.mQuantity = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("quantity"));
				mySalesDebitMemoDetail.mUnitId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("unit_id"));
				mySalesDebitMemoDetail.mBilledAt = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("billed_at"));
				mySalesDebitMemoDetail.mShouldBe = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("should_be"));
				mySalesDebitMemoDetail.mAmount = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("amount"));
				mySalesDebitMemoDetail.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));

			return mySalesDebitMemoDetail;
	  }
	}
}
