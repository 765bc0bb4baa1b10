/*
 * Loads, counts, saves and deletes canvass detail rows through stored procedures. Each method
 * creates its own command from AppConfiguration, opens the connection, and closes it before
 * returning. Reads use one of two mappers. FillDataRecord serves the plain single-item and search
 * queries. FillDataRecordBrowse serves the browse and per-supplier price queries, which return
 * extra price, supplier and purchase request columns. Save calls Helpers.SetSaveParameters before
 * the command runs and Helpers.GetBusinessBaseId after it to return the row id. Every member is
 * static and works only on local objects, so no state carries over between calls.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Vellaza.Solrenex.BusinessEntities;
using System.Data.Common;

namespace Vellaza.Solrenex.Dal
{
	public class CanvassDetailDB
	{
        /// <summary>
        /// Returns the canvass detail with the given id, or null when the procedure yields no row.
        /// Only the first row is read, and it is mapped with FillDataRecord, so the result has no
        /// price or supplier fields.
        /// </summary>
        public static CanvassDetail GetItem(int canvassdetailId)
		{
			CanvassDetail myCanvassDetail = null;			
            using(DbCommand myCommand = AppConfiguration.CreateCommand())
            {
				myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spCanvassDetailSelectSingleItem";

                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", canvassdetailId);
				
				// ExecuteReader needs an open connection, so Open comes after the parameters are
				// set and before execution; the explicit Close below releases it once the reader
				// is finished.
				myCommand.Connection.Open();

				using(DbDataReader myDataReader = myCommand.ExecuteReader())
                {
					if (myDataReader.Read())
                    {
                        myCanvassDetail = FillDataRecord(myDataReader);
                    }                   
					
					myDataReader.Close();
				}
				
				myCommand.Connection.Close();
			}
			return myCanvassDetail;
		}

        /// <summary>
        /// Returns every row the search procedure gives for the criteria's canvass id, mapped with
        /// FillDataRecord. With no rows, the collection created at the start comes back empty, so
        /// callers get an empty collection rather than null.
        /// </summary>
        public static CanvassDetailCollection GetList(CanvassDetailCriteria canvassdetailCriteria)
		{
            CanvassDetailCollection myCanvassDetailCollection = new CanvassDetailCollection();

            using(DbCommand myCommand = AppConfiguration.CreateCommand())
            {
				myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spCanvassDetailSearchList";

                // Only the canvass id is sent here; mForPo, which GetListBrowse passes, does not
                // affect this query.
                Helpers.CreateParameter(myCommand, DbType.Int32, "@canvass_id", canvassdetailCriteria.mCanvassId);

                myCommand.Connection.Open();

                using (DbDataReader myDataReader = myCommand.ExecuteReader())
                {
                    if (myDataReader.HasRows)
                    {
                        myCanvassDetailCollection = new CanvassDetailCollection();

                        while (myDataReader.Read())
                         {
                             myCanvassDetailCollection.Add(FillDataRecord(myDataReader));
                         }
                        
                        myDataReader.Close();
                     }				
					
				}
				
				myCommand.Connection.Close();
			}
            return myCanvassDetailCollection;
		}

        /// <summary>
        /// Same lookup as GetItem, but it uses the browse procedure and FillDataRecordBrowse. The
        /// result therefore also carries unit price, supplier, purchase request number and canvass
        /// detail supplier id. Returns null when no row comes back.
        /// </summary>
        public static CanvassDetail GetItemBrowse(int canvassdetailId)
        {
            CanvassDetail myCanvassDetail = null;
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spCanvassDetailBrowseSelectSingleItem";

                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", canvassdetailId);

                myCommand.Connection.Open();

                using (DbDataReader myDataReader = myCommand.ExecuteReader())
                {
                    if (myDataReader.Read())
                    {
                        myCanvassDetail = FillDataRecordBrowse(myDataReader);
                    }

                    myDataReader.Close();
                }

                myCommand.Connection.Close();
            }
            return myCanvassDetail;
        }

        /// <summary>
        /// Browse list for one canvass. Besides the canvass id, it sends mForPo as a boolean
        /// parameter. Rows are mapped with FillDataRecordBrowse, and an empty result yields the
        /// empty collection created first.
        /// </summary>
        public static CanvassDetailCollection GetListBrowse(CanvassDetailCriteria canvassdetailCriteria)
        {
            CanvassDetailCollection myCanvassDetailCollection = new CanvassDetailCollection();
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spCanvassDetailBrowseSearchList";

                Helpers.CreateParameter(myCommand, DbType.Int32, "@canvass_id", canvassdetailCriteria.mCanvassId);
                Helpers.CreateParameter(myCommand, DbType.Boolean, "@for_po", canvassdetailCriteria.mForPo);

                myCommand.Connection.Open();

                using (DbDataReader myDataReader = myCommand.ExecuteReader())
                {
                    if (myDataReader.HasRows)
                    {
                        myCanvassDetailCollection = new CanvassDetailCollection();

                        while (myDataReader.Read())
                        {
                            myCanvassDetailCollection.Add(FillDataRecordBrowse(myDataReader));
                        }

                        myDataReader.Close();
                    }

                }

                myCommand.Connection.Close();
            }
            return myCanvassDetailCollection;
        }

        /// <summary>
        /// The canvass lines with each supplier's price, mapped like the browse list.
        /// </summary>
        public static CanvassDetailCollection GetListPricePerSupplier(CanvassDetailCriteria canvassdetailCriteria)
        {
            CanvassDetailCollection myCanvassDetailCollection = new CanvassDetailCollection();
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spCanvassDetailSearchListPricePerSupplier";

                Helpers.CreateParameter(myCommand, DbType.Int32, "@canvass_id", canvassdetailCriteria.mCanvassId);

                myCommand.Connection.Open();
                using (DbDataReader myDataReader = myCommand.ExecuteReader())
                {
                    // There is no HasRows check here; on an empty result Read returns false at
                    // once and the collection stays empty.
                    while (myDataReader.Read())
                    {
                        myCanvassDetailCollection.Add(FillDataRecordBrowse(myDataReader));
                    }
                    myDataReader.Close();
                }
                myCommand.Connection.Close();
            }
            return myCanvassDetailCollection;
        }

        public static int SelectCountForGetList(CanvassDetailCriteria canvassdetailCriteria)
        {
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spCanvassDetailSearchList";

                DbParameter paramCount = myCommand.CreateParameter();
                paramCount.DbType = DbType.Int32;
                // InputOutput lets the procedure receive the starting 0 and write the count back
                // into the same parameter.
                paramCount.Direction = ParameterDirection.InputOutput;
                paramCount.ParameterName = "@record_count";
                paramCount.Value = 0;
                myCommand.Parameters.Add(paramCount);

                Helpers.CreateParameter(myCommand, DbType.Int32, "@canvass_id", canvassdetailCriteria.mCanvassId);

                myCommand.Connection.Open();

                myCommand.ExecuteNonQuery();

                myCommand.Connection.Close();

                // Output parameter values are available once ExecuteNonQuery returns, even with
                // the connection closed. The cast to int needs the procedure to leave a non-null
                // integer there.
                return (int)myCommand.Parameters["@record_count"].Value;
            }
        }
		
		/// <summary>
		/// Inserts or updates one canvass detail and returns the id read back from the command.
		/// Validate must return true first; otherwise InvalidSaveOperationException is thrown
		/// before any database work.
		/// </summary>
		public static int Save(CanvassDetail myCanvassDetail)
		{
			if (!myCanvassDetail.Validate()) 
			{
				throw new Validation.InvalidSaveOperationException("Can't save a canvassdetail in an Invalid state. Make sure that IsValid() returns true before you call Save().");
			}
			
			int retVal = 0;
			
            using(DbCommand myCommand = AppConfiguration.CreateCommand())
            {
				myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spCanvassDetailInsertUpdateSingleItem";
     
                Helpers.CreateParameter(myCommand, DbType.Int32, "@canvass_id", myCanvassDetail.mCanvassId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@rsm_detail_ref_id", myCanvassDetail.mCanvassDetailRSMId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@product_id", myCanvassDetail.mProductId);
                Helpers.CreateParameter(myCommand, DbType.Decimal, "@quantity", myCanvassDetail.mQuantity);
                Helpers.CreateParameter(myCommand, DbType.String, "@product_name", myCanvassDetail.mProductName);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@unit_id", myCanvassDetail.mUnitId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@currency_id", myCanvassDetail.mCurrencyId);
                // Null and empty remarks are both sent as an empty string, so this parameter never
                // carries null.
                Helpers.CreateParameter(myCommand, DbType.String, "@remarks", (string.IsNullOrEmpty(myCanvassDetail.mRemarks) ? string.Empty : myCanvassDetail.mRemarks));
                
                // Helpers.SetSaveParameters gets the command and entity after the field parameters
                // are in place and before the connection opens.
                Helpers.SetSaveParameters(myCommand, myCanvassDetail);
				
				myCommand.Connection.Open();
				
				try
				{
				// Zero affected rows is treated as a concurrency conflict and raises
				// DBConcurrencyException. Any other count goes on to read the id.
				int rowsAffected = myCommand.ExecuteNonQuery();
				
				if (rowsAffected == 0)
                {
                    // The exception leaves the using block, which disposes the command; the finally
                    // below closes the connection first.
                    throw new DBConcurrencyException("Can't update canvassdetail as it has been updated by someone else");
                }

                // The id is taken from the command after execution, so this line has to stay after
                // ExecuteNonQuery.
                retVal = Helpers.GetBusinessBaseId(myCommand);
				}
				finally
				{

                // Runs on success and on any exception thrown by ExecuteNonQuery or
                // GetBusinessBaseId.
                myCommand.Connection.Close();
				}
			}
			return retVal;
		}
		
		/// <summary>
		/// Deletes by id and returns true only when the procedure reports at least one affected
		/// row. A count of 0, or -1 when no row count is reported, gives false.
		/// </summary>
		public static bool Delete(int id)
		{
			int retVal = 0;
			
            using(DbCommand myCommand = AppConfiguration.CreateCommand())
            {
				myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spCanvassDetailDeleteSingleItem";
     
                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", id);
				
				myCommand.Connection.Open();
				
				retVal = myCommand.ExecuteNonQuery();
				
				myCommand.Connection.Close();
			}
			
			return retVal > 0;
            
		}
		
		/// <summary>
		/// Maps one row of the plain select and search procedures. Columns are found by name with
		/// GetOrdinal, so their order does not matter, but every name must be present. Each typed
		/// getter throws on a NULL value. rsm_detail_ref_id is read here but not in the browse
		/// mapping.
		/// </summary>
		private static CanvassDetail FillDataRecord(IDataRecord myDataRecord)
		{
			CanvassDetail myCanvassDetail = new CanvassDetail();
			
            myCanvassDetail.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            myCanvassDetail.mCanvassId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("canvass_id"));
            myCanvassDetail.mProductName = myDataRecord.GetString(myDataRecord.GetOrdinal("product_name"));
            myCanvassDetail.mProductCode = myDataRecord.GetString(myDataRecord.GetOrdinal("product_code"));
            myCanvassDetail.mCanvassDetailRSMId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("rsm_detail_ref_id"));
            myCanvassDetail.mProductId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("product_id"));
            myCanvassDetail.mQuantity = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("quantity"));
            myCanvassDetail.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
            myCanvassDetail.mUnitId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("unit_id"));
            myCanvassDetail.mUnitName = myDataRecord.GetString(myDataRecord.GetOrdinal("unit_name"));
            myCanvassDetail.mCurrencyId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("currency_id"));
            myCanvassDetail.mCurrencyCode = myDataRecord.GetString(myDataRecord.GetOrdinal("currency_code"));
            myCanvassDetail.mDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date_prepared"));
            myCanvassDetail.mDateNeeded = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date_needed"));
            myCanvassDetail.mPreparedByName = myDataRecord.GetString(myDataRecord.GetOrdinal("prepared_by_name"));
            myCanvassDetail.mProjectByName = myDataRecord.GetString(myDataRecord.GetOrdinal("project_by_name"));
            myCanvassDetail.mNumber = myDataRecord.GetString(myDataRecord.GetOrdinal("canvass_no"));
            
			return myCanvassDetail;
		}

        /// <summary>
        /// Browse mapping used by GetItemBrowse, GetListBrowse and GetListPricePerSupplier. It adds
        /// unit_price, supplier_id, supplier_name, pr_no and canvass_detail_supplier_id, and leaves
        /// mCanvassDetailRSMId at its default. The same rules apply: every named column must exist
        /// and be non-null.
        /// </summary>
        private static CanvassDetail FillDataRecordBrowse(IDataRecord myDataRecord)
        {
            CanvassDetail myCanvassDetail = new CanvassDetail();

            myCanvassDetail.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            myCanvassDetail.mCanvassId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("canvass_id"));
            myCanvassDetail.mProductName = myDataRecord.GetString(myDataRecord.GetOrdinal("product_name"));
            myCanvassDetail.mProductCode = myDataRecord.GetString(myDataRecord.GetOrdinal("product_code"));
            myCanvassDetail.mProductId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("product_id"));
            myCanvassDetail.mQuantity = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("quantity"));
            myCanvassDetail.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
            myCanvassDetail.mUnitId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("unit_id"));
            myCanvassDetail.mUnitName = myDataRecord.GetString(myDataRecord.GetOrdinal("unit_name"));
            myCanvassDetail.mCurrencyId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("currency_id"));
            myCanvassDetail.mUnitPrice = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("unit_price"));
            myCanvassDetail.mCurrencyCode = myDataRecord.GetString(myDataRecord.GetOrdinal("currency_code"));
            myCanvassDetail.mSupplierId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("supplier_id"));
            myCanvassDetail.mSupplierIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("supplier_name"));
            myCanvassDetail.mDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date_prepared"));
            myCanvassDetail.mDateNeeded = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date_needed"));
            myCanvassDetail.mPreparedByName = myDataRecord.GetString(myDataRecord.GetOrdinal("prepared_by_name"));
            myCanvassDetail.mProjectByName = myDataRecord.GetString(myDataRecord.GetOrdinal("project_by_name"));
            myCanvassDetail.mNumber = myDataRecord.GetString(myDataRecord.GetOrdinal("canvass_no"));
            myCanvassDetail.mPurchaseRequestNo = myDataRecord.GetString(myDataRecord.GetOrdinal("pr_no"));
            
            myCanvassDetail.mCanvassDetailSupplierId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("canvass_detail_supplier_id"));

            return myCanvassDetail;
        }
    }
}
