/*
 * Loads, searches, counts, saves and deletes return-to-warehouse headers through stored
 * procedures. Each call builds a fresh command from AppConfiguration.CreateCommand and closes its
 * connection before returning. Rows from the single-item and search procedures become entities
 * through FillDataRecord, so both result sets must carry every column it looks up by name. GetList
 * and SelectCountForGetList call the same search procedure with the same date filters; the count
 * variant adds @record_count and reads that value back instead of reading rows. Save validates the
 * entity before any database work, and the cancellation fields are the only ones given null
 * handling on both write and read.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Data.Common;
using Vellaza.Solrenex.Validation;
using Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Solrenex.Dal
{
	public class ReturnToWarehouseDB
	{
		
		#region Basic
		/// <summary>
		/// Returns null when the procedure yields no row for the id. Only the first row is read, so
		/// any further rows are ignored.
		/// </summary>
		public static ReturnToWarehouse GetItem(int returntowarehouseId)
		{
			ReturnToWarehouse returntowarehouse = null;
			
			using (DbCommand dbCommand = AppConfiguration.CreateCommand())
			{  
				dbCommand.CommandType = CommandType.StoredProcedure; 
				
				dbCommand.CommandText = "syBa_spReturnToWarehouseSelectSingleItem";
				
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", returntowarehouseId);

				dbCommand.Connection.Open();
				using (DbDataReader dataReader = dbCommand.ExecuteReader())
				{
					if (dataReader.Read())
					{
						returntowarehouse = FillDataRecord(dataReader);
					}
					
					dataReader.Close();
				}
				dbCommand.Connection.Close();
			}
			
			return returntowarehouse;
		}
		#endregion
		
		
		#region Genereated Code
		#region Select
		
		/// <summary>
		/// This method uses the ReturnToWarehouseCriteria object instead of primitive type as search parameters.
		/// </summary>
		public static ReturnToWarehouseCollection GetList(ReturnToWarehouseCriteria returntowarehouseCriteria)
		{
			// The collection starts out empty, so a search with no matches returns an empty
			// collection rather than null.
			ReturnToWarehouseCollection returntowarehouseCollection = new ReturnToWarehouseCollection();
			
			using (DbCommand dbCommand = AppConfiguration.CreateCommand())
			{  
				dbCommand.CommandType = CommandType.StoredProcedure;
				
				dbCommand.CommandText = "syBa_spReturnToWarehouseSearchList";
				
				// DateTime.MinValue marks an unset bound, and in that case the parameter is left
				// off the call entirely. For example, criteria with only mEndDate set send just
				// @end_date, and the procedure handles the missing start on its own terms.
				if (returntowarehouseCriteria.mStartDate != DateTime.MinValue)
					Helpers.CreateParameter(dbCommand, DbType.DateTime, "@start_date", returntowarehouseCriteria.mStartDate);
				if (returntowarehouseCriteria.mEndDate != DateTime.MinValue)
					Helpers.CreateParameter(dbCommand, DbType.DateTime, "@end_date", returntowarehouseCriteria.mEndDate);
				

				dbCommand.Connection.Open();
				using (DbDataReader dataReader = dbCommand.ExecuteReader())
				{
					if (dataReader.HasRows)
					{
						returntowarehouseCollection = new ReturnToWarehouseCollection();

						while (dataReader.Read())
						{
							returntowarehouseCollection.Add(FillDataRecord(dataReader));
						}
						
						dataReader.Close();
					}
				}
				dbCommand.Connection.Close();
			}
			
			return returntowarehouseCollection;
		}
		
		public static int SelectCountForGetList(ReturnToWarehouseCriteria returntowarehouseCriteria)
		{
			using (DbCommand dbCommand = AppConfiguration.CreateCommand())
			{
				dbCommand.CommandType = CommandType.StoredProcedure;
				
				dbCommand.CommandText = "syBa_spReturnToWarehouseSearchList";
				
				// The count comes back through @record_count, an InputOutput parameter seeded with
				// 0. The procedure is the same one GetList uses, so the date filters below must
				// stay identical to GetList's for the count to describe the same result set.
				DbParameter dbParameter = dbCommand.CreateParameter();
				dbParameter.DbType = DbType.Int32;
				dbParameter.Direction = ParameterDirection.InputOutput;

				dbParameter.ParameterName = "@record_count";
				dbParameter.Value = 0;

				
				dbCommand.Parameters.Add(dbParameter);
				
				if (returntowarehouseCriteria.mStartDate != DateTime.MinValue)
					Helpers.CreateParameter(dbCommand, DbType.DateTime, "@start_date", returntowarehouseCriteria.mStartDate);
				if (returntowarehouseCriteria.mEndDate != DateTime.MinValue)
					Helpers.CreateParameter(dbCommand, DbType.DateTime, "@end_date", returntowarehouseCriteria.mEndDate);
				
				dbCommand.Connection.Open();
				dbCommand.ExecuteNonQuery();
				dbCommand.Connection.Close();
				
				// The output value is still readable after the connection closes. Casting it to
				// int throws if the procedure leaves it as a database null.
				return (int)dbCommand.Parameters["@record_count"].Value;
			}
		}
		#endregion
		
		#region Insert/Update
		public static int Save(ReturnToWarehouse myReturnToWarehouse)
		{		
			// Validation runs before any command is created, so an invalid entity never reaches
			// the database.
			if (!myReturnToWarehouse.Validate())
			{
				throw new InvalidSaveOperationException("Can't save a returntowarehouse in an Invalid state. Make sure that IsValid() returns true before you call Save().");
			}

			int result = 0;
			
			using (DbCommand dbCommand = AppConfiguration.CreateCommand())
			{
				dbCommand.CommandType = CommandType.StoredProcedure;
				
				dbCommand.CommandText = "syBa_spReturnToWarehouseInsertUpdateSingleItem";
				
				// mDate and mNumber, which FillDataRecord reads back, are not sent as parameters
				// here.
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@issuance_id", myReturnToWarehouse.mIssuanceId);
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@prepared_by_id", myReturnToWarehouse.mPreparedById);
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@return_by_id", myReturnToWarehouse.mReturnById);
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@checked_by_id", myReturnToWarehouse.mCheckedById);
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@received_by_id", myReturnToWarehouse.mReceivedById);
				Helpers.CreateParameter(dbCommand, DbType.String, "@remarks", myReturnToWarehouse.mRemarks);
				Helpers.CreateParameter(dbCommand, DbType.Boolean, "@post", myReturnToWarehouse.mPost);
				
				// A null mCancelledBy becomes DBNull.Value.ToString(), which is an empty string,
				// so the procedure receives '' rather than a database null. @cancelled_remarks
				// below is handled the same way.
				Helpers.CreateParameter(dbCommand, DbType.String,   "@cancelled_by", myReturnToWarehouse.mCancelledBy == null? DBNull.Value.ToString() : myReturnToWarehouse.mCancelledBy);
				
				// The cancellation date is the only cancellation field sent as a real database
				// null when unset, with DateTime.MinValue again standing for unset.
				if (myReturnToWarehouse.mCancelledDate != DateTime.MinValue)
				    Helpers.CreateParameter(dbCommand, DbType.DateTime, "@cancelled_date",  myReturnToWarehouse.mCancelledDate );
				else
				    Helpers.CreateParameter(dbCommand, DbType.DateTime, "@cancelled_date",  DBNull.Value );
				Helpers.CreateParameter(dbCommand, DbType.String,   "@cancelled_remarks", myReturnToWarehouse.mCancelledRemarks == null? DBNull.Value.ToString() : myReturnToWarehouse.mCancelledRemarks );
				
				// This is called after the entity-specific parameters and before the connection
				// opens, so whatever it adds goes out in the same execution.
				Helpers.SetSaveParameters(dbCommand, myReturnToWarehouse);
				
				dbCommand.Connection.Open();
				
				int rowAffected = dbCommand.ExecuteNonQuery();
				// Zero rows affected is taken as a concurrency conflict: the row changed or went
				// away since it was loaded. The connection is closed before the exception is thrown.
				if (rowAffected == 0)
				{
					dbCommand.Connection.Close();
					throw new System.Data.DBConcurrencyException("Can't update returntowarehouse as it has been updated by someone else");
				}
				
				// The id is read from the command after execution through
				// Helpers.GetBusinessBaseId and becomes the value Save returns.
				result = Helpers.GetBusinessBaseId(dbCommand);
				
				dbCommand.Connection.Close();
			}

			return result;
		}
		#endregion

		#region Delete
		public static bool Delete(int id)
		{
			int rowAffected = 0;
			
			using (DbCommand dbCommand = AppConfiguration.CreateCommand())
			{
				dbCommand.CommandType = CommandType.StoredProcedure;
				
				dbCommand.CommandText = "syBa_spReturnToWarehouseDeleteSingleItem";
				
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", id);

				dbCommand.Connection.Open();
				rowAffected = dbCommand.ExecuteNonQuery();
				dbCommand.Connection.Close();
			}
			
			// Returns true when the procedure reports at least one affected row. An id with no
			// matching row gives false rather than an exception.
			return rowAffected > 0;
		}
		#endregion
		#endregion
		
		#region Private Helper Method
		/// <summary>
		/// Maps the current reader row to a new entity by column name, so column order in the
		/// result does not matter but every name must exist. The typed getters do not accept a
		/// database null, so each column read without a check must be non-null.
		/// </summary>
		private static ReturnToWarehouse FillDataRecord(IDataRecord myDataRecord)
		{
			ReturnToWarehouse returntowarehouse = new ReturnToWarehouse();

			returntowarehouse.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
			returntowarehouse.mDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date"));
			returntowarehouse.mNumber = myDataRecord.GetString(myDataRecord.GetOrdinal("number"));
			returntowarehouse.mIssuanceId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("issuance_id"));
			returntowarehouse.mPreparedById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("prepared_by_id"));
			returntowarehouse.mReturnById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("return_by_id"));
			returntowarehouse.mCheckedById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("checked_by_id"));
			returntowarehouse.mReceivedById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("received_by_id"));
			returntowarehouse.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
			returntowarehouse.mPost = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("post"));
			returntowarehouse.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
			// The issuance number and the name columns are display values read alongside the ids;
			// Save never sends them back.
			returntowarehouse.mIssuanceNo = myDataRecord.GetString(myDataRecord.GetOrdinal("issuance_no"));
			returntowarehouse.mPreparedByName = myDataRecord.GetString(myDataRecord.GetOrdinal("prepared_by_name"));
			returntowarehouse.mReturnByName = myDataRecord.GetString(myDataRecord.GetOrdinal("return_by_name"));
			returntowarehouse.mCheckedByName = myDataRecord.GetString(myDataRecord.GetOrdinal("checked_by_name"));
			
			// Only the cancellation columns are checked for DBNull. When one is null, the matching
			// field keeps whatever value the new entity was constructed with.
			if (myDataRecord["cancelled_by"]!=DBNull.Value)returntowarehouse.mCancelledBy = myDataRecord.GetString(myDataRecord.GetOrdinal("cancelled_by"));
			if (myDataRecord["cancelled_date"]!=DBNull.Value)returntowarehouse.mCancelledDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("cancelled_date"));
			if (myDataRecord["cancelled_remarks"]!=DBNull.Value)returntowarehouse.mCancelledRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("cancelled_remarks"));
			
			return returntowarehouse;
		}
		#endregion
	}
}
