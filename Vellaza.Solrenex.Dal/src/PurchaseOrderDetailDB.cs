/*
 * Maps purchase order detail rows to and from PurchaseOrderDetail objects through stored
 * procedures, with each method opening and closing its own connection from
 * AppConfiguration.CreateCommand. Every read goes through FillDataRecord, which turns one reader
 * row into an entity, so any procedure whose rows reach it must return every column it reads.
 * GetList and SelectCountForGetList call the same search procedure with the same two criteria ids;
 * the count variant adds an @record_count parameter and reads the total from it instead of reading
 * rows. Save validates the entity, sends its fields to one insert-or-update procedure and returns
 * the id reported back, while Delete reports whether any row was affected.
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
	/// The class holds only static methods and no fields, so each call builds, runs and disposes
	/// its own command and shares nothing with other calls.
	/// </summary>
	public class PurchaseOrderDetailDB
	{
		/// <summary>
		/// Returns null when the procedure yields no row. When it yields several, only the first is
		/// mapped and the rest are dropped when the reader closes.
		/// </summary>
		public static PurchaseOrderDetail GetItem(int purchaseorderdetailId)
		{
			PurchaseOrderDetail purchaseorderdetailInfo = null;

			using (DbCommand theCommand = AppConfiguration.CreateCommand())
			{
				theCommand.CommandType = CommandType.StoredProcedure;
				theCommand.CommandText = "syBa_spPurchaseOrderDetailSelectSingleItem";
				Helpers.CreateParameter(theCommand, DbType.Int32, "@id", purchaseorderdetailId);

				// The command arrives with a connection that this method opens here and closes
				// before returning, so the reader is closed first and the connection afterwards.
				theCommand.Connection.Open();
				using (DbDataReader myDataReader = theCommand.ExecuteReader())
				{
					if (myDataReader.Read())
					{
						purchaseorderdetailInfo = FillDataRecord(myDataReader);
					}
					myDataReader.Close();
				}
				theCommand.Connection.Close();
			}
			return purchaseorderdetailInfo;
		}
	
		/// <summary>
		/// Always returns a collection, never null: with no matching rows the one created up front
		/// comes back empty, so callers can check Count. Rows are mapped one by one through
		/// FillDataRecord in the order the reader returns them.
		/// </summary>
		public static PurchaseOrderDetailCollection GetList(PurchaseOrderDetailCriteria purchaseorderdetailCriteria)
		{
			PurchaseOrderDetailCollection purchaseorderdetailCollection = new PurchaseOrderDetailCollection();

			using (DbCommand theCommand = AppConfiguration.CreateCommand())
			{
				theCommand.CommandType = CommandType.StoredProcedure;
				theCommand.CommandText = "syBa_spPurchaseOrderDetailSearchList";
				// Both criteria ids are passed unchanged, zero included; the RSM search in
				// PurchaseRequestDetailDB is the one that turns a zero id into DBNull.
				Helpers.CreateParameter(theCommand, DbType.Int32, "@purchase_order_id", purchaseorderdetailCriteria.mPurchaseOrderId);
				Helpers.CreateParameter(theCommand, DbType.Int32, "@purchase_request_detail_id", purchaseorderdetailCriteria.mPurchaseRequestDetailId);

				theCommand.Connection.Open();
				using (DbDataReader myDataReader = theCommand.ExecuteReader())
				{
					// HasRows gates the read loop; when it is false nothing is added and the
					// reader is left for the using block to dispose.
					if (myDataReader.HasRows)
					{
						purchaseorderdetailCollection = new PurchaseOrderDetailCollection();
						while(myDataReader.Read()){
							purchaseorderdetailCollection.Add(FillDataRecord(myDataReader));
						}
						myDataReader.Close();
					}
				}
				theCommand.Connection.Close();
			}
			return purchaseorderdetailCollection;
		}

		public static int SelectCountForGetList(PurchaseOrderDetailCriteria purchaseorderdetailCriteria)
		{
			using (DbCommand theCommand = AppConfiguration.CreateCommand())
			{
				theCommand.CommandType = CommandType.StoredProcedure;
				theCommand.CommandText = "syBa_spPurchaseOrderDetailSearchList";
				// @record_count is InputOutput and seeded with 0; the procedure writes the total
				// back into it, and that value is readable once ExecuteNonQuery has returned.
				DbParameter matchingRows = theCommand.CreateParameter();
				matchingRows.DbType = DbType.Int32;
				matchingRows.Direction = ParameterDirection.InputOutput;
				matchingRows.ParameterName = "@record_count";
				matchingRows.Value = 0;
				theCommand.Parameters.Add(matchingRows);
				// The same ids as GetList are passed.
				Helpers.CreateParameter(theCommand, DbType.Int32, "@purchase_order_id", purchaseorderdetailCriteria.mPurchaseOrderId);
				Helpers.CreateParameter(theCommand, DbType.Int32, "@purchase_request_detail_id", purchaseorderdetailCriteria.mPurchaseRequestDetailId);

				theCommand.Connection.Open();
				theCommand.ExecuteNonQuery();
				theCommand.Connection.Close();
				// The unboxing cast needs the procedure to have left an int in the parameter; a
				// DBNull there makes it throw InvalidCastException.
				return (int)theCommand.Parameters["@record_count"].Value;
			}
		}

		/// <summary>
		/// An entity whose Validate returns false is refused with InvalidSaveOperationException
		/// before any database work. Otherwise every stored field is sent, the shared save
		/// parameters are added, and the id read back through Helpers.GetBusinessBaseId is
		/// returned.
		/// </summary>
		public static int Save(PurchaseOrderDetail myPurchaseOrderDetail)
		{
			if ( !myPurchaseOrderDetail.Validate() )
			{
				throw new InvalidSaveOperationException("Can't save a purchaseorderdetail in an Invalid state. Make sure that IsValid() returns true before you call Save().");
			}
			int id = 0;

			using (DbCommand theCommand = AppConfiguration.CreateCommand())
			{
				theCommand.CommandType = CommandType.StoredProcedure;
				theCommand.CommandText = "syBa_spPurchaseOrderDetailInsertUpdateSingleItem";
				Helpers.CreateParameter(theCommand, DbType.Int32, "@purchase_order_id", myPurchaseOrderDetail.mPurchaseOrderId);
				Helpers.CreateParameter(theCommand, DbType.Int32, "@purchase_request_detail_id", myPurchaseOrderDetail.mPurchaseRequestDetailId);
				Helpers.CreateParameter(theCommand, DbType.Int32, "@product_id", myPurchaseOrderDetail.mProductId);
				Helpers.CreateParameter(theCommand, DbType.Decimal, "@quantity", myPurchaseOrderDetail.mQuantity);
				Helpers.CreateParameter(theCommand, DbType.Decimal, "@price", myPurchaseOrderDetail.mPrice);
				Helpers.CreateParameter(theCommand, DbType.Decimal, "@vat_amount", myPurchaseOrderDetail.mVat);
				Helpers.CreateParameter(theCommand, DbType.Decimal, "@discount_amount", myPurchaseOrderDetail.mDiscount);
				Helpers.CreateParameter(theCommand, DbType.Decimal, "@purchasecharge_amount", myPurchaseOrderDetail.mPurchaseCharge);
				Helpers.CreateParameter(theCommand, DbType.String, "@remarks", myPurchaseOrderDetail.mRemarks);
				Helpers.CreateParameter(theCommand, DbType.Decimal, "@allowance", myPurchaseOrderDetail.mAllowance);
				Helpers.CreateParameter(theCommand, DbType.Boolean, "@is_close", myPurchaseOrderDetail.mIsClose);
				
				// A null string goes to the database as DBNull.Value; casting DBNull to object
				// lets ?? combine it with a string.
				Helpers.CreateParameter(theCommand, DbType.String, "@closed_by", myPurchaseOrderDetail.mClosedBy ?? (object) DBNull.Value);
				// Only dates inside the SQL datetime range are sent as values; anything outside
				// becomes DBNull. An unset DateTime holds DateTime.MinValue, which lies below
				// SqlDateTime.MinValue, so a detail that was never closed is stored with a null
				// closed date.
				Helpers.CreateParameter(theCommand, DbType.DateTime, "@closed_date", (myPurchaseOrderDetail.mClosedDate >= SqlDateTime.MinValue.Value && myPurchaseOrderDetail.mClosedDate <= SqlDateTime.MaxValue.Value) ? myPurchaseOrderDetail.mClosedDate : (object)DBNull.Value);
				Helpers.CreateParameter(theCommand, DbType.String, "@closed_remarks", myPurchaseOrderDetail.mClosedRemarks ?? (object) DBNull.Value);
				Helpers.CreateParameter(theCommand, DbType.Decimal, "@net_amount_vat", myPurchaseOrderDetail.mNetAmountVat);
				Helpers.CreateParameter(theCommand, DbType.Decimal, "@net_of_discount", myPurchaseOrderDetail.mNetOfDiscount);
				Helpers.CreateParameter(theCommand, DbType.Int32, "@purchasecharge_id", myPurchaseOrderDetail.mPurchaseChargeId);
				Helpers.CreateParameter(theCommand, DbType.Int32, "@purchase_request_id", myPurchaseOrderDetail.mPurchaseRequestId);
				
				Helpers.CreateParameter(theCommand, DbType.Int32, "@atc_code_id", myPurchaseOrderDetail.mAtcCodeId);
				Helpers.CreateParameter(theCommand, DbType.Int32, "@canvass_detail_id", myPurchaseOrderDetail.mCanvassDetailId);
				Helpers.CreateParameter(theCommand, DbType.Int32, "@canvass_detail_supplier_id", myPurchaseOrderDetail.mCanvassDetailSupplierId);
				// The entity is also passed to Helpers.SetSaveParameters, which adds its
				// parameters to this same command before it runs; Helpers.GetBusinessBaseId later
				// reads the id back from that command.
				Helpers.SetSaveParameters(theCommand, myPurchaseOrderDetail);

				theCommand.Connection.Open();
				int rows = theCommand.ExecuteNonQuery();

				// Zero affected rows is treated as a concurrent change: the connection is closed,
				// DBConcurrencyException is thrown, and no id is returned.
				if (rows == 0)
				{
					theCommand.Connection.Close();
					throw new DBConcurrencyException("Can't update purchaseorderdetail as it has been updated by someone else");
				}
				id = Helpers.GetBusinessBaseId(theCommand);
				theCommand.Connection.Close();
			}
			return id;
		}

		/// <summary>
		/// Returns true only when the procedure reports at least one affected row, and false
		/// otherwise.
		/// </summary>
		public static bool Delete(int id)
		{
			int rows = 0;

			using (DbCommand theCommand = AppConfiguration.CreateCommand())
			{
				theCommand.CommandType = CommandType.StoredProcedure;
				theCommand.CommandText = "syBa_spPurchaseOrderDetailDeleteSingleItem";
				Helpers.CreateParameter(theCommand, DbType.Int32, "@id", id);

				theCommand.Connection.Open();
				rows = theCommand.ExecuteNonQuery();
				theCommand.Connection.Close();
			}
			return (rows > 0);
		}

		/// <summary>
		/// Builds an entity from the current row by looking up each column by name. A column absent
		/// from the result makes GetOrdinal throw IndexOutOfRangeException, and a column read
		/// without a DBNull check makes its typed getter throw if it holds null. Guarded columns
		/// keep the entity's default value when null.
		/// </summary>
		private static PurchaseOrderDetail FillDataRecord(IDataRecord myDataRecord)
		{
			PurchaseOrderDetail purchaseorderdetailInfo = new PurchaseOrderDetail();
			
			purchaseorderdetailInfo.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
			purchaseorderdetailInfo.mPurchaseOrderId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("purchase_order_id"));
			purchaseorderdetailInfo.mPurchaseRequestDetailId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("purchase_request_detail_id"));
			purchaseorderdetailInfo.mProductName = myDataRecord.GetString(myDataRecord.GetOrdinal("product_name"));
			purchaseorderdetailInfo.mProductCode = myDataRecord.GetString(myDataRecord.GetOrdinal("product_code"));
			purchaseorderdetailInfo.mProductId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("product_id"));
			purchaseorderdetailInfo.mQuantity = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("quantity"));
			purchaseorderdetailInfo.mPrice = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("price"));
			purchaseorderdetailInfo.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
            // unit_name and currency_name may be null; the indexer check then leaves mUnitName and
            // mCurrencyName at their defaults.
            if (myDataRecord["unit_name"] != DBNull.Value) purchaseorderdetailInfo.mUnitName = myDataRecord.GetString(myDataRecord.GetOrdinal("unit_name"));
            if (myDataRecord["currency_name"] != DBNull.Value) purchaseorderdetailInfo.mCurrencyName = myDataRecord.GetString(myDataRecord.GetOrdinal("currency_name"));
			purchaseorderdetailInfo.mAmount = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("amount"));
            purchaseorderdetailInfo.mAllowance = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("allowance"));
            if (myDataRecord["purchase_charge_name"] != DBNull.Value) purchaseorderdetailInfo.mPurchaseChargeName = myDataRecord.GetString(myDataRecord.GetOrdinal("purchase_charge_name"));
            // vat_amount, discount_amount, purchasecharge_amount and total_amount may each be null
            // and then leave their field at its default, whereas net_amount_vat and
            // net_of_discount below are read without a check.
            if (myDataRecord["vat_amount"] != DBNull.Value) purchaseorderdetailInfo.mVat = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("vat_amount"));
            if (myDataRecord["discount_amount"] != DBNull.Value) purchaseorderdetailInfo.mDiscount = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("discount_amount"));
            if (myDataRecord["purchasecharge_amount"] != DBNull.Value) purchaseorderdetailInfo.mPurchaseCharge = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("purchasecharge_amount"));
            if (myDataRecord["total_amount"] != DBNull.Value) purchaseorderdetailInfo.mTotalAmount = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("total_amount"));
            if (myDataRecord["purchasecharge_amount"] != DBNull.Value) purchaseorderdetailInfo.mPurchaseChargeNetAmount = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("purchasecharge_amount"));
            if (myDataRecord["is_close"] != DBNull.Value) purchaseorderdetailInfo.mIsClose = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("is_close"));
            if (myDataRecord["closed_by"] != DBNull.Value) purchaseorderdetailInfo.mClosedBy = myDataRecord.GetString(myDataRecord.GetOrdinal("closed_by"));
            if (myDataRecord["closed_date"] != DBNull.Value) purchaseorderdetailInfo.mClosedDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("closed_date"));
            if (myDataRecord["closed_remarks"] != DBNull.Value) purchaseorderdetailInfo.mClosedRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("closed_remarks"));
            purchaseorderdetailInfo.mNetAmountVat = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("net_amount_vat"));
            purchaseorderdetailInfo.mNetOfDiscount = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("net_of_discount"));
            purchaseorderdetailInfo.mPurchaseChargeId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("purchasecharge_id"));
            purchaseorderdetailInfo.mRrQuantity = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("rr_quantity"));
            purchaseorderdetailInfo.mPurchaseRequestId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("purchase_request_id"));
            purchaseorderdetailInfo.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
            

            //Additional Fields
            purchaseorderdetailInfo.mPrNo = myDataRecord.GetString(myDataRecord.GetOrdinal("pr_no"));
            // These three ids are read without a DBNull check, so the procedures must return
            // non-null values for them. They are also the last three ids Save sends, so a detail
            // that is read and then saved carries them through.
            purchaseorderdetailInfo.mAtcCodeId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("atc_code_id"));
            purchaseorderdetailInfo.mCanvassDetailId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("canvass_detail_id"));
            purchaseorderdetailInfo.mCanvassDetailSupplierId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("canvass_detail_supplier_id"));
			return purchaseorderdetailInfo;
		}
	}
}
