/*
 * Maps purchase request detail rows to and from PurchaseRequestDetail objects through stored
 * procedures, with each call opening and closing its own connection. There are two read paths.
 * GetItem, GetList and SelectCountForGetList use the regular detail procedures and FillDataRecord,
 * while GetItemPurchaseRequestDetailRSM and GetPurchaseRequestDetailRSMData use the RSM browse
 * procedures and FillPurchaseRequestDetailRSMDataRecord, which fills a different set of fields on
 * the same entity type. GetList and SelectCountForGetList share one search procedure and three
 * criteria ids, and the count variant reads its total from @record_count. Save validates, writes
 * and returns the id reported back, and Delete reports whether any row was affected.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlTypes;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Validation;

namespace Vellaza.Solrenex.Dal
{
	/// <summary>
	/// The class is static-only and stateless, so every method builds and disposes its own command
	/// independently of the others.
	/// </summary>
	public class PurchaseRequestDetailDB
	{
		/// <summary>
		/// Returns null when no row matches; when several rows come back, only the first is mapped
		/// through FillDataRecord.
		/// </summary>
		public static PurchaseRequestDetail GetItem(int purchaserequestdetailId)
		{
			PurchaseRequestDetail purchaserequestdetailInfo = null;

			using (DbCommand theCommand = AppConfiguration.CreateCommand())
			{
				theCommand.CommandType = CommandType.StoredProcedure;
				theCommand.CommandText = "syBa_spPurchaseRequestDetailSelectSingleItem";
				Helpers.CreateParameter(theCommand, DbType.Int32, "@id", purchaserequestdetailId);

				theCommand.Connection.Open();
				using (DbDataReader myDataReader = theCommand.ExecuteReader())
				{
					if (myDataReader.Read())
					{
						purchaserequestdetailInfo = FillDataRecord(myDataReader);
					}
					myDataReader.Close();
				}
				theCommand.Connection.Close();
			}
			return purchaserequestdetailInfo;
		}
	
		/// <summary>
		/// Returns an empty collection rather than null when nothing matches. Each row goes through
		/// FillDataRecord, so the search procedure must return every column that method reads.
		/// </summary>
		public static PurchaseRequestDetailCollection GetList(PurchaseRequestDetailCriteria purchaserequestdetailCriteria)
		{
			PurchaseRequestDetailCollection purchaserequestdetailCollection = new PurchaseRequestDetailCollection();

			using (DbCommand theCommand = AppConfiguration.CreateCommand())
			{
				theCommand.CommandType = CommandType.StoredProcedure;
				theCommand.CommandText = "syBa_spPurchaseRequestDetailSearchList";
				// All three criteria ids are sent unchanged, zero included, unlike the RSM search
				// below, which turns a zero id into DBNull.
				Helpers.CreateParameter(theCommand, DbType.Int32, "@purchase_request_id", purchaserequestdetailCriteria.mPurchaseRequestId);
                Helpers.CreateParameter(theCommand, DbType.Int32, "@canvass_detail_id", purchaserequestdetailCriteria.mCanvassDetailId);
                // Id filter, also sent by the count call below.
                Helpers.CreateParameter(theCommand, DbType.Int32, "@id", purchaserequestdetailCriteria.mId);

				theCommand.Connection.Open();
				using (DbDataReader myDataReader = theCommand.ExecuteReader())
				{
					if (myDataReader.HasRows)
					{
						purchaserequestdetailCollection = new PurchaseRequestDetailCollection();
						while(myDataReader.Read()){
							purchaserequestdetailCollection.Add(FillDataRecord(myDataReader));
						}
						myDataReader.Close();
					}
				}
				theCommand.Connection.Close();
			}
			return purchaserequestdetailCollection;
		}

		public static int SelectCountForGetList(PurchaseRequestDetailCriteria purchaserequestdetailCriteria)
		{
			using (DbCommand theCommand = AppConfiguration.CreateCommand())
			{
				theCommand.CommandType = CommandType.StoredProcedure;
				theCommand.CommandText = "syBa_spPurchaseRequestDetailSearchList";
				DbParameter matchingRows = theCommand.CreateParameter();
				matchingRows.DbType = DbType.Int32;
				matchingRows.Direction = ParameterDirection.InputOutput;
				matchingRows.ParameterName = "@record_count";
				matchingRows.Value = 0;
				theCommand.Parameters.Add(matchingRows);
				Helpers.CreateParameter(theCommand, DbType.Int32, "@purchase_request_id", purchaserequestdetailCriteria.mPurchaseRequestId);
                Helpers.CreateParameter(theCommand, DbType.Int32, "@canvass_detail_id", purchaserequestdetailCriteria.mCanvassDetailId);
                Helpers.CreateParameter(theCommand, DbType.Int32, "@id", purchaserequestdetailCriteria.mId);

				theCommand.Connection.Open();
				theCommand.ExecuteNonQuery();
				theCommand.Connection.Close();
				// The unboxing cast needs an int in @record_count; a DBNull left there makes it
				// throw InvalidCastException.
				return (int)theCommand.Parameters["@record_count"].Value;
			}
		}


        /// <summary>
        /// Fetches one RSM-sourced detail by id through the RSM browse procedure and maps it with
        /// FillPurchaseRequestDetailRSMDataRecord. The returned entity therefore carries fields
        /// such as mRSMNo and mDepartmentCode instead of the ones FillDataRecord sets. Returns null
        /// when no row comes back.
        /// </summary>
        public static PurchaseRequestDetail GetItemPurchaseRequestDetailRSM(int purchaserequestdetailrsmId)
        {
            PurchaseRequestDetail purchaserequestdetailInfo = null;

            using (DbCommand theCommand = AppConfiguration.CreateCommand())
            {
                theCommand.CommandType = CommandType.StoredProcedure;
                theCommand.CommandText = "syBa_spApiPurchaseRequestDetailFromRSMBrowseSelectSingleItem";
                Helpers.CreateParameter(theCommand, DbType.Int32, "@id", purchaserequestdetailrsmId);

                theCommand.Connection.Open();
                using (DbDataReader myDataReader = theCommand.ExecuteReader())
                {
                    if (myDataReader.Read())
                    {
                        purchaserequestdetailInfo = FillPurchaseRequestDetailRSMDataRecord(myDataReader);
                    }
                    myDataReader.Close();
                }
                theCommand.Connection.Close();
            }
            return purchaserequestdetailInfo;
        }

        /// <summary>
        /// Lists RSM-sourced details through the RSM browse search procedure, mapping each row with
        /// FillPurchaseRequestDetailRSMDataRecord. It returns an empty collection, not null, when
        /// nothing matches.
        /// </summary>
        public static PurchaseRequestDetailCollection GetPurchaseRequestDetailRSMData(PurchaseRequestDetailCriteria criteria)
        {
            PurchaseRequestDetailCollection purchaserequestdetailCollection = new PurchaseRequestDetailCollection();

            using (DbCommand theCommand = AppConfiguration.CreateCommand())
            {
                theCommand.CommandType = CommandType.StoredProcedure;
                theCommand.CommandText = "syBa_spApiPurchaseRequestDetailFromRSMBrowseSearchList";
                // The start and end dates are sent as they are, without the SQL date-range check
                // that Save applies to the closed date.
                Helpers.CreateParameter(theCommand, DbType.DateTime, "@start_date", criteria.mStartDate);
                Helpers.CreateParameter(theCommand, DbType.DateTime, "@end_date", criteria.mEndDate);
                // A zero id is sent as DBNull and any other id as given. For example, 0 becomes
                // (int?)null and then DBNull.Value through ??, while 17 goes through the ternary
                // as 17 and is sent as 17.
                Helpers.CreateParameter(theCommand, DbType.Int32, "@id", ((criteria.mPurchaseRequestDetailRSMId != 0) ? criteria.mPurchaseRequestDetailRSMId : (int?)null) ?? (object)DBNull.Value);
                
                theCommand.Connection.Open();
                using (DbDataReader myDataReader = theCommand.ExecuteReader())
                {
                    if (myDataReader.HasRows)
                    {
                        purchaserequestdetailCollection = new PurchaseRequestDetailCollection();
                        while (myDataReader.Read())
                        {
                            purchaserequestdetailCollection.Add(FillPurchaseRequestDetailRSMDataRecord(myDataReader));
                        }
                        myDataReader.Close();
                    }
                }
                theCommand.Connection.Close();
            }
            return purchaserequestdetailCollection;
        }

		public static int Save(PurchaseRequestDetail myPurchaseRequestDetail)
		{
			if ( !myPurchaseRequestDetail.Validate() )
			{
				throw new InvalidSaveOperationException("Can't save a purchaserequestdetail in an Invalid state. Make sure that IsValid() returns true before you call Save().");
			}
			int id = 0;

			using (DbCommand theCommand = AppConfiguration.CreateCommand())
			{
				theCommand.CommandType = CommandType.StoredProcedure;
				theCommand.CommandText = "syBa_spPurchaseRequestDetailInsertUpdateSingleItem";
				Helpers.CreateParameter(theCommand, DbType.Int32, "@purchase_request_id", myPurchaseRequestDetail.mPurchaseRequestId);
				Helpers.CreateParameter(theCommand, DbType.Int32, "@canvass_detail_supplier_id", myPurchaseRequestDetail.mCanvassDetailSupplierId);
				Helpers.CreateParameter(theCommand, DbType.Int32, "@product_id", myPurchaseRequestDetail.mProductId);
				Helpers.CreateParameter(theCommand, DbType.Decimal, "@quantity", myPurchaseRequestDetail.mQuantity);
				Helpers.CreateParameter(theCommand, DbType.String, "@remarks", myPurchaseRequestDetail.mRemarks);

				Helpers.CreateParameter(theCommand, DbType.Boolean, "@is_close", myPurchaseRequestDetail.mIsClose);

				// Null closing strings are sent as DBNull.Value; the object cast lets ?? mix a
				// string with DBNull.
				Helpers.CreateParameter(theCommand, DbType.String, "@closed_by", myPurchaseRequestDetail.mClosedBy ?? (object) DBNull.Value);
				// Only dates within the SQL datetime range are sent as values. An unset closed
				// date holds DateTime.MinValue, which lies below SqlDateTime.MinValue, so it is
				// stored as null.
				Helpers.CreateParameter(theCommand, DbType.DateTime, "@closed_date", (myPurchaseRequestDetail.mClosedDate >= SqlDateTime.MinValue.Value && myPurchaseRequestDetail.mClosedDate <= SqlDateTime.MaxValue.Value) ? myPurchaseRequestDetail.mClosedDate : (object)DBNull.Value);
				Helpers.CreateParameter(theCommand, DbType.String, "@closed_remarks", myPurchaseRequestDetail.mClosedRemarks ?? (object) DBNull.Value);
				// mRsmDetailRefId is the same field FillDataRecord fills from rsm_detail_ref_id,
				// so a detail that is read and then saved keeps its link.
				Helpers.CreateParameter(theCommand, DbType.Int32, "@rsm_detail_ref_id", myPurchaseRequestDetail.mRsmDetailRefId);
                Helpers.CreateParameter(theCommand, DbType.Int32, "@unit_id", myPurchaseRequestDetail.mUnitId);
                Helpers.CreateParameter(theCommand, DbType.String, "@product_name", myPurchaseRequestDetail.mProductName);
				// Helpers.SetSaveParameters adds its parameters for this entity to the same
				// command, and Helpers.GetBusinessBaseId reads the resulting id back from that
				// command after it runs.
				Helpers.SetSaveParameters(theCommand, myPurchaseRequestDetail);

				theCommand.Connection.Open();
				int rows = theCommand.ExecuteNonQuery();

				// Zero affected rows is treated as a concurrent change: the connection is closed
				// and DBConcurrencyException is thrown before any id is read.
				if (rows == 0)
				{
					theCommand.Connection.Close();
					throw new DBConcurrencyException("Can't update purchaserequestdetail as it has been updated by someone else");
				}
				id = Helpers.GetBusinessBaseId(theCommand);
				theCommand.Connection.Close();
			}
			return id;
		}

		/// <summary>
		/// Returns true only when the procedure reports at least one affected row.
		/// </summary>
		public static bool Delete(int id)
		{
			int rows = 0;

			using (DbCommand theCommand = AppConfiguration.CreateCommand())
			{
				theCommand.CommandType = CommandType.StoredProcedure;
				theCommand.CommandText = "syBa_spPurchaseRequestDetailDeleteSingleItem";
				Helpers.CreateParameter(theCommand, DbType.Int32, "@id", id);

				theCommand.Connection.Open();
				rows = theCommand.ExecuteNonQuery();
				theCommand.Connection.Close();
			}
			return (rows > 0);
		}

		/// <summary>
		/// Maps a regular detail row by column name. A listed column missing from the result makes
		/// GetOrdinal throw IndexOutOfRangeException, and a column read without a DBNull check
		/// throws in its typed getter when it holds null. closed_by, closed_date and closed_remarks
		/// are checked first and keep the entity's defaults when null.
		/// </summary>
		private static PurchaseRequestDetail FillDataRecord(IDataRecord myDataRecord)
		{
			PurchaseRequestDetail purchaserequestdetailInfo = new PurchaseRequestDetail();
			
			purchaserequestdetailInfo.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
			purchaserequestdetailInfo.mPurchaseRequestId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("purchase_request_id"));
			purchaserequestdetailInfo.mCanvassDetailSupplierId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("canvass_detail_supplier_id"));
            purchaserequestdetailInfo.mCanvassDetailCurrencyId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("canvass_detail_currency_id"));
            purchaserequestdetailInfo.mProductName = myDataRecord.GetString(myDataRecord.GetOrdinal("product_name"));
			purchaserequestdetailInfo.mProductCode = myDataRecord.GetString(myDataRecord.GetOrdinal("product_code"));
			purchaserequestdetailInfo.mProductId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("product_id"));
			purchaserequestdetailInfo.mQuantity = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("quantity"));
            purchaserequestdetailInfo.mUnitId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("unit_id"));
            purchaserequestdetailInfo.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
            if (myDataRecord["is_close"] != DBNull.Value) purchaserequestdetailInfo.mIsClose = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("is_close"));
            if (myDataRecord["closed_by"] != DBNull.Value) purchaserequestdetailInfo.mClosedBy = myDataRecord.GetString(myDataRecord.GetOrdinal("closed_by"));
            if (myDataRecord["closed_date"] != DBNull.Value) purchaserequestdetailInfo.mClosedDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("closed_date"));
            if (myDataRecord["closed_remarks"] != DBNull.Value) purchaserequestdetailInfo.mClosedRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("closed_remarks"));
            purchaserequestdetailInfo.mIsClose = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("is_close"));
            //Additional Fields
            purchaserequestdetailInfo.mPoQuantity = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("po_quantity"));
            // rsm_detail_ref_id is read into the field that Save sends back as @rsm_detail_ref_id.
            purchaserequestdetailInfo.mRsmDetailRefId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("rsm_detail_ref_id"));
            // mProductName, first set from product_name, is overwritten here from
            // product_name_update, so the entity ends up holding that column's value, which Save
            // then sends as @product_name.
            purchaserequestdetailInfo.mProductName = myDataRecord.GetString(myDataRecord.GetOrdinal("product_name_update"));
            purchaserequestdetailInfo.mUnitName = myDataRecord.GetString(myDataRecord.GetOrdinal("unit_name"));
			return purchaserequestdetailInfo;
		}

        /// <summary>
        /// Maps an RSM browse row, whose columns differ from the regular detail ones, such as
        /// ref_id, pr_rsm_detail_id, ref_date and rsm_number, into a PurchaseRequestDetail. Every
        /// column is read without a DBNull check, so each must be non-null in the RSM procedures'
        /// results. Fields that only FillDataRecord sets, such as mPurchaseRequestId and mUnitId,
        /// stay at the entity's defaults.
        /// </summary>
        private static PurchaseRequestDetail FillPurchaseRequestDetailRSMDataRecord(IDataRecord myDataRecord)
        {
            PurchaseRequestDetail purchaserequestdetailInfo = new PurchaseRequestDetail();

            purchaserequestdetailInfo.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            purchaserequestdetailInfo.mPurchaseRequestFromRSMId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("ref_id"));
            purchaserequestdetailInfo.mPurchaseRequestDetailRSMId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("pr_rsm_detail_id"));
            // ref_date goes into mDate, and ref_id and pr_rsm_detail_id into the two RSM id
            // fields. The entity's own mId still comes from the id column above.
            purchaserequestdetailInfo.mDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("ref_date"));
            purchaserequestdetailInfo.mRSMNo = myDataRecord.GetString(myDataRecord.GetOrdinal("rsm_number"));
            purchaserequestdetailInfo.mRequestedByName = myDataRecord.GetString(myDataRecord.GetOrdinal("requested_by_name"));
            purchaserequestdetailInfo.mDepartmentCode = myDataRecord.GetString(myDataRecord.GetOrdinal("department_code"));
            purchaserequestdetailInfo.mWarehouseCode = myDataRecord.GetString(myDataRecord.GetOrdinal("warehouse_code"));
            purchaserequestdetailInfo.mProductCode = myDataRecord.GetString(myDataRecord.GetOrdinal("product_code"));
            purchaserequestdetailInfo.mQuantity = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("quantity"));
            purchaserequestdetailInfo.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));

            // API Additional Fields
            purchaserequestdetailInfo.mProductId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("product_id"));
            purchaserequestdetailInfo.mProductName = myDataRecord.GetString(myDataRecord.GetOrdinal("product_name"));
            purchaserequestdetailInfo.mUnitName = myDataRecord.GetString(myDataRecord.GetOrdinal("unit_name"));
            purchaserequestdetailInfo.mDepartmentName = myDataRecord.GetString(myDataRecord.GetOrdinal("department_name"));
            return purchaserequestdetailInfo;
        }
     }
}
