/*
 * Maps delivery receipt detail rows between the database and DeliveryReceiptsDetail objects
 * through stored procedures. Each public method builds a fresh command from
 * AppConfiguration.CreateCommand, sets the procedure name and parameters through Helpers, opens
 * the command's connection, runs one execution and closes the connection before returning. GetItem
 * and GetList both turn result rows into objects with FillDataRecord, so every column it reads
 * must appear in both procedures' result sets. Save validates the entity first and treats zero
 * affected rows as a concurrency conflict, while Delete reports whether any row was removed. No
 * state is kept between calls.
 */
using System;
using System.Data;
using System.Data.Common;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Validation;


namespace Vellaza.Solrenex.Dal
{
	/// <summary>
	/// Deliveryreceiptsdetail data access.
	/// </summary>
	public class DeliveryReceiptsDetailDB
	{
      	/// <summary>
		/// Retrieves a deliveryreceiptsdetail for a specific deliveryreceiptsdetail id.
		/// </summary>
		/// <param name="deliveryreceiptsdetailId">The deliveryreceiptsdetail id.</param>
		public static DeliveryReceiptsDetail GetItem(int deliveryreceiptsdetailId)
		{      
			// Stays null when the procedure returns no row, so an unknown id gives the caller null
			// rather than an exception.
			DeliveryReceiptsDetail deliveryreceiptsdetailItem = null;

			using(DbCommand dbCommand = AppConfiguration.CreateCommand())
			{
				dbCommand.CommandType = CommandType.StoredProcedure;

				dbCommand.CommandText = "syBa_spDeliveryReceiptsDetailSelectSingleItem";

				Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", deliveryreceiptsdetailId);

				dbCommand.Connection.Open();
				using(DbDataReader dataReader = dbCommand.ExecuteReader())
				{
					// Only the first row is mapped; any further rows in the result are ignored.
					if (dataReader.Read())
					{
                        deliveryreceiptsdetailItem = FillDataRecord(dataReader);
					}
					dataReader.Close();
				}
				dbCommand.Connection.Close();
			}

			return deliveryreceiptsdetailItem;
		}

		/// <summary>
		/// Retrieves a collection of deliveryreceiptsdetails for a specific criteria.
		/// </summary>
		/// <param name="deliveryreceiptsdetailCriteria">The deliveryreceiptsdetail criteria.</param>
		public static DeliveryReceiptsDetailCollection GetList(DeliveryReceiptsDetailCriteria deliveryreceiptsdetailCriteria)
        {
            // Starting from an empty collection means a search that matches nothing returns an
            // empty collection, never null.
            DeliveryReceiptsDetailCollection deliveryreceiptsdetailCollection = new DeliveryReceiptsDetailCollection();

			using(DbCommand dbCommand = AppConfiguration.CreateCommand())
			{
				dbCommand.CommandType = CommandType.StoredProcedure;
				dbCommand.CommandText = "syBa_spDeliveryReceiptsDetailSearchList";
				// All three filters are sent on every call, whatever value each criteria field
				// holds; how a given value narrows the search is decided inside the procedure.
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@delivery_receipt_id", deliveryreceiptsdetailCriteria.mDeliveryreceiptsId);
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@product_id", deliveryreceiptsdetailCriteria.mProductId);
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", deliveryreceiptsdetailCriteria.mId);
				dbCommand.Connection.Open();
				using(DbDataReader dataReader = dbCommand.ExecuteReader())
				{
					if (dataReader.HasRows)
					{
                        deliveryreceiptsdetailCollection = new DeliveryReceiptsDetailCollection();

						// Each row becomes a new DeliveryReceiptsDetail in reader order, so the
						// collection keeps the order the procedure returns.
						while (dataReader.Read())
						{
							deliveryreceiptsdetailCollection.Add(FillDataRecord(dataReader));
						}

						dataReader.Close();
					}
				}
				dbCommand.Connection.Close();
			}

            return deliveryreceiptsdetailCollection;
		}

		/// <summary>
		/// Gets the number of records for a specific criteria.
		/// </summary>
		/// <param name="deliveryreceiptsdetailCriteria">The deliveryreceiptsdetail critiera.</param>
		public static int SelectCountForGetList(DeliveryReceiptsDetailCriteria deliveryreceiptsdetailCriteria)
		{
			// Runs the same search procedure as GetList with the same three filters, adding
			// @record_count so a total comes back through a parameter instead of rows.
			using(DbCommand dbCommand = AppConfiguration.CreateCommand())
			{
				dbCommand.CommandType = CommandType.StoredProcedure;
				dbCommand.CommandText = "syBa_spDeliveryReceiptsDetailSearchList";

				DbParameter dbParameter = dbCommand.CreateParameter();
				dbParameter.DbType = DbType.Int32;
				// InputOutput with a starting value of 0 sends the parameter in and lets its value
				// be read back after the call.
				dbParameter.Direction = ParameterDirection.InputOutput;
				dbParameter.ParameterName = "@record_count";
				dbParameter.Value = 0;

				dbCommand.Parameters.Add(dbParameter);

				Helpers.CreateParameter(dbCommand, DbType.Int32, "@delivery_receipt_id", deliveryreceiptsdetailCriteria.mDeliveryreceiptsId);
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@product_id", deliveryreceiptsdetailCriteria.mProductId);
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", deliveryreceiptsdetailCriteria.mId);
				dbCommand.Connection.Open();
				// ExecuteNonQuery is enough because only the output parameter is wanted; any rows
				// the procedure produces are discarded.
				dbCommand.ExecuteNonQuery();
				dbCommand.Connection.Close();

				// The output value stays readable on the parameter after the connection is closed;
				// the cast needs the procedure to leave an integer there.
				return (int)dbCommand.Parameters["@record_count"].Value;
			}
		}

        /// <summary>
        /// Inserts or updates one detail row through a single procedure and returns the id read
        /// back from the command. An entity for which Validate() returns false is rejected with
        /// InvalidSaveOperationException before any command is built.
        /// </summary>
        public static int Save(DeliveryReceiptsDetail myDeliveryReceiptsDetail)
		{
            if (!myDeliveryReceiptsDetail.Validate())
            {
				throw new InvalidSaveOperationException("Can't save a deliveryreceiptsdetail in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }

			int id = 0;

			using(DbCommand dbCommand = AppConfiguration.CreateCommand())
			{
				dbCommand.CommandType = CommandType.StoredProcedure;
				dbCommand.CommandText = "syBa_spDeliveryReceiptsDetailInsertUpdateSingleItem";
                
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@deliveryreceipts_id", myDeliveryReceiptsDetail.mDeliveryreceiptsId);
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@customerpo_detail_id", myDeliveryReceiptsDetail.mCustomerPODetailId);
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@product_id", myDeliveryReceiptsDetail.mProductId);
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@quantity", myDeliveryReceiptsDetail.mQuantity);
                Helpers.CreateParameter(dbCommand, DbType.Decimal, "@price", myDeliveryReceiptsDetail.mUnitPrice);
                // A null remark is sent as an empty string, so the remarks parameter never carries
                // null.
                Helpers.CreateParameter(dbCommand, DbType.String, "@remarks", myDeliveryReceiptsDetail.mRemarks != null ? myDeliveryReceiptsDetail.mRemarks : "");
                

                // Helpers.SetSaveParameters gets the command and entity after the field parameters
                // are set and before the connection opens.
                Helpers.SetSaveParameters(dbCommand, myDeliveryReceiptsDetail);
				dbCommand.Connection.Open();
				int noOfRowAffected = dbCommand.ExecuteNonQuery();
				// Zero affected rows is treated as a concurrency conflict and raised as
				// DBConcurrencyException; a save affecting 1 row goes on to read the id.
				if (noOfRowAffected == 0)
				{
					// The connection is closed before throwing because disposing the command at
					// the end of the using block does not close it.
					dbCommand.Connection.Close();
					throw new DBConcurrencyException("Can't update deliveryreceiptsdetail as it has been updated by someone else");
				}
				// The id is read through Helpers.GetBusinessBaseId from the executed command, so
				// this must happen before the command is disposed.
				id = Helpers.GetBusinessBaseId(dbCommand);
				dbCommand.Connection.Close();
			}

			return id;
		}

		/// <summary>
		/// Deletes a deliveryreceiptsdetail for a specific id.
		/// </summary>
		/// <param name="id">The deliveryreceiptsdetail id.</param>
		public static bool Delete(int id)
		{
			int noOfRowAffected = 0;

			using(DbCommand dbCommand = AppConfiguration.CreateCommand())
			{
				dbCommand.CommandType = CommandType.StoredProcedure;
				dbCommand.CommandText = "syBa_spDeliveryReceiptsDetailDeleteSingleItem";
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", id);

				dbCommand.Connection.Open();
				noOfRowAffected = dbCommand.ExecuteNonQuery();
				dbCommand.Connection.Close();
			}

			// True when at least one row was deleted: 1 affected row gives true, while an id that
			// matches nothing gives 0 and false.
			return noOfRowAffected > 0;
		}


		/// <summary>
		/// Fills the deliveryreceiptsdetails data to a data record.
		/// </summary>
		/// <param name="myDataRecord">My data record.</param>
		private static DeliveryReceiptsDetail FillDataRecord(IDataRecord myDataRecord)
		{
            // Columns are looked up by name through GetOrdinal, so their order in the result set
            // doesn't matter but every name must exist.
            DeliveryReceiptsDetail deliveryreceiptsdetailItem = new DeliveryReceiptsDetail();
            
			
			deliveryreceiptsdetailItem.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
			deliveryreceiptsdetailItem.mDeliveryreceiptsId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("deliveryreceipts_id"));
            deliveryreceiptsdetailItem.mCustomerPODetailId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("customerpo_detail_id"));
            deliveryreceiptsdetailItem.mProductId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("product_id"));
            deliveryreceiptsdetailItem.mQuantity = myDataRecord.GetInt32(myDataRecord.GetOrdinal("quantity"));
            // Price, remarks, unit_name, currency_name and vat_on_prices are checked against
            // DBNull; when one is NULL, its field keeps whatever the new object already holds.
            if (myDataRecord["price"] != DBNull.Value) deliveryreceiptsdetailItem.mUnitPrice = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("price"));
            if (myDataRecord["remarks"] != DBNull.Value) deliveryreceiptsdetailItem.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
            // Product_name, amount, disable, currency_id and the id columns are read without a
            // DBNull check, so they must never be NULL or the typed getter throws.
            deliveryreceiptsdetailItem.mProductName = myDataRecord.GetString(myDataRecord.GetOrdinal("product_name"));
            if (myDataRecord["unit_name"] != DBNull.Value) deliveryreceiptsdetailItem.mUnitName = myDataRecord.GetString(myDataRecord.GetOrdinal("unit_name"));
            if (myDataRecord["currency_name"] != DBNull.Value) deliveryreceiptsdetailItem.mCurrency = myDataRecord.GetString(myDataRecord.GetOrdinal("currency_name"));
            deliveryreceiptsdetailItem.mAmount = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("amount"));
            if (myDataRecord["vat_on_prices"] != DBNull.Value) deliveryreceiptsdetailItem.mVatOnPrices = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("vat_on_prices"));
            deliveryreceiptsdetailItem.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            deliveryreceiptsdetailItem.mCurrencyId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("currency_id"));
            
			return deliveryreceiptsdetailItem;
		}
	}
}
