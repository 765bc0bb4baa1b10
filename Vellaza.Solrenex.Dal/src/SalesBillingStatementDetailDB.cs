/*
 * Reads, lists, counts, saves and deletes sales billing statement detail lines through stored
 * procedures, with every method static and no state kept between calls. Each public method gets a
 * command from AppConfiguration.CreateCommand, binds its parameters through
 * Helpers.CreateParameter, opens the command's connection, runs it and closes the connection
 * before returning. GetItem and GetList turn rows into entities through the private
 * FillDataRecord. GetList and SelectCountForGetList call the same search procedure with the same
 * three filters; one reads the rows, the other reads only the @record_count value written back.
 * Save checks the entity, binds its fields and then the shared ones, and takes the id from
 * Helpers.GetBusinessBaseId after the write.
 */
using System;
using System.Data;
using System.Data.Common;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Validation;

namespace Vellaza.Solrenex.Dal
{
    public class SalesBillingStatementDetailDB
    {
        /// <summary>
        /// Returns the detail line with the given id, or null if no row comes back.
        /// </summary>
        public static SalesBillingStatementDetail GetItem(int salesbillingstatementdetailId)
        {
            SalesBillingStatementDetail mySalesBillingStatementDetail = null;

            // The using block disposes the command if Open or ExecuteReader throws, in which case
            // the explicit Close calls below never run.
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {


                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spSalesBillingStatementDetailSelectSingleItem";

                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", salesbillingstatementdetailId);

                // The connection comes attached to the command from CreateCommand and must be open
                // before ExecuteReader is called.
                myCommand.Connection.Open();
                using (DbDataReader reader = myCommand.ExecuteReader())
                {
                    // Read is called once, so if the procedure returns several rows only the first
                    // is mapped and the rest are ignored.
                    if (reader.Read())
                    {
                        mySalesBillingStatementDetail = FillDataRecord(reader);
                    }
                    reader.Close();
                }
                myCommand.Connection.Close();
            }
            return mySalesBillingStatementDetail;
        }


        /// <summary>
        /// Returns the detail lines matching the criteria, or an empty collection when there are
        /// none.
        /// </summary>
        public static SalesBillingStatementDetailCollection GetList(SalesBillingStatementDetailCriteria salesbillingstatementdetailCriteria)
        {
            // Created before the query runs, so this is the object returned whenever the procedure
            // yields no rows.
            SalesBillingStatementDetailCollection mySalesBillingStatementDetailCollection = new SalesBillingStatementDetailCollection();
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spSalesBillingStatementDetailSearchList";

                // All three filters are always sent, including zero values, so how a zero id is
                // treated rests with the procedure.
                Helpers.CreateParameter(myCommand, DbType.Int32, "@salesbilling_statement_id", salesbillingstatementdetailCriteria.mSalesbillingStatementId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@product_id", salesbillingstatementdetailCriteria.mProductId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", salesbillingstatementdetailCriteria.mId);

                myCommand.Connection.Open();
                using (DbDataReader reader = myCommand.ExecuteReader())
                {
                    // For an empty result the loop and the Close call are skipped; the using block
                    // still disposes the reader.
                    if (reader.HasRows)
                    {
                        mySalesBillingStatementDetailCollection = new SalesBillingStatementDetailCollection();
                        while (reader.Read())
                        {
                            // Each row goes through FillDataRecord, so the search procedure's
                            // result must carry every column that method reads by name.
                            mySalesBillingStatementDetailCollection.Add(FillDataRecord(reader));
                        }
                        reader.Close();
                    }
                }
                myCommand.Connection.Close();
            }
            return mySalesBillingStatementDetailCollection;
        }

        public static int SelectCountForGetList(SalesBillingStatementDetailCriteria salesbillingstatementdetailCriteria)
        {
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                // Same procedure as GetList, so the count matches the list only while both methods
                // bind the same three filters.
                myCommand.CommandText = "syBa_spSalesBillingStatementDetailSearchList";

                // InputOutput seeded with 0. The value read back after ExecuteNonQuery is the
                // count, and reading it after the connection closes still works.
                DbParameter myRecordParameter = myCommand.CreateParameter();
                myRecordParameter.DbType = DbType.Int32;
                myRecordParameter.Direction = ParameterDirection.InputOutput;
                myRecordParameter.ParameterName = "@record_count";
                myRecordParameter.Value = 0;
                myCommand.Parameters.Add(myRecordParameter);

                Helpers.CreateParameter(myCommand, DbType.Int32, "@salesbilling_statement_id", salesbillingstatementdetailCriteria.mSalesbillingStatementId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@product_id", salesbillingstatementdetailCriteria.mProductId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", salesbillingstatementdetailCriteria.mId);

                myCommand.Connection.Open();
                // ExecuteNonQuery discards any rows the procedure returns; only the parameter
                // value is used afterwards.
                myCommand.ExecuteNonQuery();
                myCommand.Connection.Close();
                // The cast to int requires the procedure to leave an int in @record_count; a
                // DBNull there throws InvalidCastException.
                return (int)myCommand.Parameters["@record_count"].Value;
            }


        }

        /// <summary>
        /// Inserts or updates one detail line and returns the identity reported after the call. An
        /// entity that fails Validate throws before any database work.
        /// </summary>
        public static int Save(SalesBillingStatementDetail mySalesBillingStatementDetail)
        {
            if (!mySalesBillingStatementDetail.Validate())
            {
                throw new InvalidSaveOperationException("Can't save a salesbillingstatementdetail in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }

            // Every path that reaches the return overwrites this with GetBusinessBaseId, because a
            // write that changes no rows throws first.
            int Identity = 0;
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spSalesBillingStatementDetailInsertUpdateSingleItem";

              	// Twelve entity fields are bound here, and mId is not among them.
              	Helpers.CreateParameter(myCommand, DbType.Int32, "@salesbilling_statement_id", mySalesBillingStatementDetail.mSalesbillingStatementId);
		Helpers.CreateParameter(myCommand, DbType.Int32, "@deliveryreceipts_detail_id", mySalesBillingStatementDetail.mDeliveryreceiptsDetailId);
		Helpers.CreateParameter(myCommand, DbType.Int32, "@product_id", mySalesBillingStatementDetail.mProductId);
		Helpers.CreateParameter(myCommand, DbType.Int32, "@quantity", mySalesBillingStatementDetail.mQuantity);
		// Money values are sent as Decimal and quantity as Int32, the same types FillDataRecord
		// reads back with GetDecimal and GetInt32.
		Helpers.CreateParameter(myCommand, DbType.Decimal, "@price", mySalesBillingStatementDetail.mPrice);
		Helpers.CreateParameter(myCommand, DbType.Decimal, "@discount_amount", mySalesBillingStatementDetail.mDiscountAmount);
		Helpers.CreateParameter(myCommand, DbType.Decimal, "@net_of_discount", mySalesBillingStatementDetail.mNetOfDiscount);
		Helpers.CreateParameter(myCommand, DbType.String, "@remarks", mySalesBillingStatementDetail.mRemarks);
		Helpers.CreateParameter(myCommand, DbType.Decimal, "@vat", mySalesBillingStatementDetail.mVat);
		// The @net_of_vat parameter is filled from mNetAmountVat, the same field FillDataRecord
		// loads from net_of_vat.
		Helpers.CreateParameter(myCommand, DbType.Decimal, "@net_of_vat", mySalesBillingStatementDetail.mNetAmountVat);
		Helpers.CreateParameter(myCommand, DbType.Decimal, "@salescharge_amount", mySalesBillingStatementDetail.mSalesChargeAmount);
		Helpers.CreateParameter(myCommand, DbType.Int32, "@salescharge_id", mySalesBillingStatementDetail.mSalesChargeId);
		// Adds the parameters shared by all saved business entities, after the detail-specific
		// ones.
		Helpers.SetSaveParameters(myCommand, mySalesBillingStatementDetail);

                myCommand.Connection.Open();
                // For a stored procedure this is the count of rows its statements changed, or -1
                // when the procedure turns row counting off; only exactly 0 fails the check below.
                int RecordsAffected = myCommand.ExecuteNonQuery();
                // Zero affected rows is reported as a concurrent update, and the identity is then
                // not read.
                if (RecordsAffected == 0)
                {
                    // Closed here because the throw leaves the block before the Close that follows
                    // the id read.
                    myCommand.Connection.Close();
                    throw new System.Data.DBConcurrencyException("Can't update salesbillingstatementdetail as it has been updated by someone else");
                }
                // Reached only when the write reported a non-zero count, so an id is never read
                // for a write that changed nothing.
                Identity = Helpers.GetBusinessBaseId(myCommand);
                myCommand.Connection.Close();
            }
            return Identity;
        }


        /// <summary>
        /// True only when at least one row was deleted; a missing id returns false.
        /// </summary>
        public static bool Delete(int id)
        {
            int rowsAffected = 0;

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spSalesBillingStatementDetailDeleteSingleItem";

                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", id);

                myCommand.Connection.Open();
                // The procedure's reported count decides the result: 1 gives true, while 0, and
                // also -1 when row counting is off, give false.
                rowsAffected = myCommand.ExecuteNonQuery();
                myCommand.Connection.Close();

            }

            return rowsAffected > 0;
        }

        /// <summary>
        /// Maps one detail row. unit_name and currency_name may be null and then leave the entity's
        /// defaults in place. Every other column is read with a typed getter and must be non-null,
        /// or that getter throws.
        /// </summary>
        static SalesBillingStatementDetail FillDataRecord(IDataRecord myDataRecord)
        {
            // A new entity per row, so no value carries over from one row of a list to the next.
            SalesBillingStatementDetail mySalesBillingStatementDetail = new SalesBillingStatementDetail();

           
            // Columns are found by name with GetOrdinal, so their order in the result does not
            // matter, but a missing column throws IndexOutOfRangeException.
            mySalesBillingStatementDetail.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            mySalesBillingStatementDetail.mSalesbillingStatementId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("salesbilling_statement_id"));
            mySalesBillingStatementDetail.mDeliveryreceiptsDetailId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("deliveryreceipts_detail_id"));
            mySalesBillingStatementDetail.mProductId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("product_id"));
            mySalesBillingStatementDetail.mProductName = myDataRecord.GetString(myDataRecord.GetOrdinal("product_name"));
            // The name indexer returns DBNull.Value for a null column; skipping the assignment
            // leaves mUnitName at whatever the entity's constructor set.
            if (!(myDataRecord["unit_name"] == System.DBNull.Value))
                mySalesBillingStatementDetail.mUnitName = myDataRecord.GetString(myDataRecord.GetOrdinal("unit_name"));
            // currency_name fills mCurrency, while the currency_id column further down fills
            // mCurrencyId.
            if (!(myDataRecord["currency_name"] == System.DBNull.Value))
                mySalesBillingStatementDetail.mCurrency = myDataRecord.GetString(myDataRecord.GetOrdinal("currency_name"));
            mySalesBillingStatementDetail.mQuantity = myDataRecord.GetInt32(myDataRecord.GetOrdinal("quantity"));
            mySalesBillingStatementDetail.mPrice = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("price"));
            mySalesBillingStatementDetail.mDiscountAmount = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("discount_amount"));
            mySalesBillingStatementDetail.mNetOfDiscount = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("net_of_discount"));
            mySalesBillingStatementDetail.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
            // disable, product_name, salescharge_name and currency_id are loaded here but not
            // bound by Save.
            mySalesBillingStatementDetail.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            mySalesBillingStatementDetail.mVat = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("vat"));
            mySalesBillingStatementDetail.mNetAmountVat = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("net_of_vat"));
            mySalesBillingStatementDetail.mSalesChargeAmount = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("salescharge_amount"));
            mySalesBillingStatementDetail.mSalesChargeId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("salescharge_id"));
            // amount and total_amount are only read here and never sent by Save, so they come from
            // the database side.
            mySalesBillingStatementDetail.mAmount = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("amount"));
            mySalesBillingStatementDetail.mTotalAmount = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("total_amount"));
            // salescharge_name has no null check, so a line whose sales charge name is null throws
            // here and stops the whole list read.
            mySalesBillingStatementDetail.mSalesChargeName = myDataRecord.GetString(myDataRecord.GetOrdinal("salescharge_name"));
            mySalesBillingStatementDetail.mCurrencyId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("currency_id"));
            return mySalesBillingStatementDetail;
        }

        
    }
}
