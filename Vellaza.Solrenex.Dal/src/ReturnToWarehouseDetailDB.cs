/*
 * Provides load, search, count, save and delete operations for return-to-warehouse detail lines,
 * each through its own stored procedure and a command from AppConfiguration.CreateCommand. GetList
 * and SelectCountForGetList share one search procedure and one set of criteria parameters; the
 * count version reads @record_count back instead of rows. Every reader row passes through
 * FillDataRecord, which expects all of its columns to be non-null. Save validates before touching
 * the database and closes its connection in a finally block.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Data.Common;
using Vellaza.Solrenex.Validation;
using Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Solrenex.Dal
{
	public class ReturnToWarehouseDetailDB
	{
		
		#region Basic
		/// <summary>
		/// Returns null when no row matches the id; only the first row is mapped.
		/// </summary>
		public static ReturnToWarehouseDetail GetItem(int returntowarehousedetailId)
		{
			ReturnToWarehouseDetail returntowarehousedetail = null;
			
			using (DbCommand dbCommand = AppConfiguration.CreateCommand())
			{  
				dbCommand.CommandType = CommandType.StoredProcedure; 
				
				dbCommand.CommandText = "syBa_spReturnToWarehouseDetailSelectSingleItem";
				
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", returntowarehousedetailId);

				dbCommand.Connection.Open();
				using (DbDataReader dataReader = dbCommand.ExecuteReader())
				{
					if (dataReader.Read())
					{
						returntowarehousedetail = FillDataRecord(dataReader);
					}
					
					dataReader.Close();
				}
				dbCommand.Connection.Close();
			}
			
			return returntowarehousedetail;
		}
		#endregion
		
		
		#region Genereated Code
		#region Select
		
		/// <summary>
		/// This method uses the ReturnToWarehouseDetailCriteria object instead of primitive type as search parameters.
		/// </summary>
		public static ReturnToWarehouseDetailCollection GetList(ReturnToWarehouseDetailCriteria returntowarehousedetailCriteria)
		{
			// Starts as an empty collection, so a search with no matching rows gives an empty
			// result rather than null.
			ReturnToWarehouseDetailCollection returntowarehousedetailCollection = new ReturnToWarehouseDetailCollection();
			
			using (DbCommand dbCommand = AppConfiguration.CreateCommand())
			{  
				dbCommand.CommandType = CommandType.StoredProcedure;
				
				dbCommand.CommandText = "syBa_spReturnToWarehouseDetailSearchList";
				
				// Unlike the header search, all three criteria are sent on every call, whatever
				// value each field holds. Any filtering rule for a given value lives in the
				// procedure.
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@return_to_warehouse_id", returntowarehousedetailCriteria.mReturnToWarehouseId);
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@product_id", returntowarehousedetailCriteria.mProductId);
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", returntowarehousedetailCriteria.mId);
				

				dbCommand.Connection.Open();
				using (DbDataReader dataReader = dbCommand.ExecuteReader())
				{
					if (dataReader.HasRows)
					{
						returntowarehousedetailCollection = new ReturnToWarehouseDetailCollection();

						while (dataReader.Read())
						{
							returntowarehousedetailCollection.Add(FillDataRecord(dataReader));
						}
						
						dataReader.Close();
					}
				}
				dbCommand.Connection.Close();
			}
			
			return returntowarehousedetailCollection;
		}
		
		public static int SelectCountForGetList(ReturnToWarehouseDetailCriteria returntowarehousedetailCriteria)
		{
			using (DbCommand dbCommand = AppConfiguration.CreateCommand())
			{
				dbCommand.CommandType = CommandType.StoredProcedure;
				
				dbCommand.CommandText = "syBa_spReturnToWarehouseDetailSearchList";
				
				// @record_count is an InputOutput parameter seeded with 0 and read back after
				// execution. The three criteria that follow must stay identical to GetList's for
				// the count to match the list.
				DbParameter dbParameter = dbCommand.CreateParameter();
				dbParameter.DbType = DbType.Int32;
				dbParameter.Direction = ParameterDirection.InputOutput;

				dbParameter.ParameterName = "@record_count";
				dbParameter.Value = 0;

				
				dbCommand.Parameters.Add(dbParameter);
				
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@return_to_warehouse_id", returntowarehousedetailCriteria.mReturnToWarehouseId);
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@product_id", returntowarehousedetailCriteria.mProductId);
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", returntowarehousedetailCriteria.mId);
				
				dbCommand.Connection.Open();
				dbCommand.ExecuteNonQuery();
				dbCommand.Connection.Close();
				
				// A database null left in the output would make this cast throw.
				return (int)dbCommand.Parameters["@record_count"].Value;
			}
		}
		#endregion
		
		#region Insert/Update
		public static int Save(ReturnToWarehouseDetail myReturnToWarehouseDetail)
		{		
			// An entity that fails Validate is rejected before any command is created.
			if (!myReturnToWarehouseDetail.Validate())
			{
				throw new InvalidSaveOperationException("Can't save a returntowarehousedetail in an Invalid state. Make sure that IsValid() returns true before you call Save().");
			}

			int result = 0;
			
			using (DbCommand dbCommand = AppConfiguration.CreateCommand())
			{
				dbCommand.CommandType = CommandType.StoredProcedure;
				
				dbCommand.CommandText = "syBa_spReturnToWarehouseDetailInsertUpdateSingleItem";
				
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@return_to_warehouse_id", myReturnToWarehouseDetail.mReturnToWarehouseId);
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@issuance_detail_id", myReturnToWarehouseDetail.mIssuanceDetailId);
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@product_id", myReturnToWarehouseDetail.mProductId);
				// Quantity is sent as DbType.Decimal, matching the GetDecimal read in
				// FillDataRecord.
				Helpers.CreateParameter(dbCommand, DbType.Decimal, "@quantity", myReturnToWarehouseDetail.mQuantity);
				// Null remarks are sent as an empty string rather than a database null.
				Helpers.CreateParameter(dbCommand, DbType.String, "@remarks", myReturnToWarehouseDetail.mRemarks == null? "" : myReturnToWarehouseDetail.mRemarks);
				
				Helpers.SetSaveParameters(dbCommand, myReturnToWarehouseDetail);
				
				dbCommand.Connection.Open();
				
				// The finally block closes the connection whether execution succeeds, reports zero
				// rows or throws.
				try
				{
				int rowAffected = dbCommand.ExecuteNonQuery();
				// Zero affected rows is treated as a concurrency conflict, meaning the line
				// changed or disappeared after it was loaded.
				if (rowAffected == 0)
				{
					throw new System.Data.DBConcurrencyException("Can't update returntowarehousedetail as it has been updated by someone else");
				}
				
				// The id that Save returns is read from the command by Helpers.GetBusinessBaseId,
				// but only after execution succeeds.
				result = Helpers.GetBusinessBaseId(dbCommand);
				}
				finally
				{
				dbCommand.Connection.Close();
				}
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
				
				dbCommand.CommandText = "syBa_spReturnToWarehouseDetailDeleteSingleItem";
				
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", id);

				dbCommand.Connection.Open();
				rowAffected = dbCommand.ExecuteNonQuery();
				dbCommand.Connection.Close();
			}
			
			// Returns true only if at least one row was deleted; an unknown id returns false.
			return rowAffected > 0;
		}
		#endregion
		#endregion
		
		#region Private Helper Method
		/// <summary>
		/// Builds a new detail entity from the current row by column name. Unlike the header
		/// mapper, it checks no column for DBNull, so any null column makes its getter throw.
		/// </summary>
		private static ReturnToWarehouseDetail FillDataRecord(IDataRecord myDataRecord)
		{
			ReturnToWarehouseDetail returntowarehousedetail = new ReturnToWarehouseDetail();

			returntowarehousedetail.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
			returntowarehousedetail.mReturnToWarehouseId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("return_to_warehouse_id"));
			returntowarehousedetail.mIssuanceDetailId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("issuance_detail_id"));
			returntowarehousedetail.mProductId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("product_id"));
			returntowarehousedetail.mQuantity = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("quantity"));
			returntowarehousedetail.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
			returntowarehousedetail.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
			// Product code and name, unit name, issuance_no, po_no and rr_no are display values
			// from the procedure's result; Save sends none of them.
			returntowarehousedetail.mProductCode = myDataRecord.GetString(myDataRecord.GetOrdinal("product_code"));
			returntowarehousedetail.mProductName = myDataRecord.GetString(myDataRecord.GetOrdinal("product_name"));
			returntowarehousedetail.mUnitName = myDataRecord.GetString(myDataRecord.GetOrdinal("unit_name"));
			returntowarehousedetail.mQuantityIssued = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("quantity"));
			returntowarehousedetail.mIssuanceNo = myDataRecord.GetString(myDataRecord.GetOrdinal("issuance_no"));
			returntowarehousedetail.mPoNo = myDataRecord.GetString(myDataRecord.GetOrdinal("po_no"));
			returntowarehousedetail.mRrNo = myDataRecord.GetString(myDataRecord.GetOrdinal("rr_no"));
			
			return returntowarehousedetail;
		}
		#endregion
	}
}
