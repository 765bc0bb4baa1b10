/*
 * Reads, counts, saves and deletes credit memo line items; each call opens its own connection from
 * AppConfiguration.CreateCommand and runs one stored procedure, and nothing is kept between calls.
 * GetItem and GetList both map rows through FillDataRecord, so single and listed details come back
 * shaped alike. SelectCountForGetList runs the same search procedure as GetList with the same two
 * filters, but collects only a count through an InputOutput parameter. Save validates the entity
 * first, then sends its fields plus the shared parameters from Helpers.SetSaveParameters, and
 * reads the resulting id back with Helpers.GetBusinessBaseId.
 */
using System;
using System.Data;
using System.Data.Common;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Validation;

namespace Vellaza.Solrenex.Dal
{
    /// <summary>
    /// Data access for credit memo line items, following the same one-connection-per-call pattern
    /// as the header class.
    /// </summary>
    public class PurchaseCreditMemoDetailDB
    {

        /// <summary>
        /// Returns null when no detail row has that id.
        /// </summary>
        public static PurchaseCreditMemoDetail GetItem(int purchasecreditmemodetailId)
        {
            PurchaseCreditMemoDetail myPurchaseCreditMemoDetail = null;
            using (DbCommand myDbCommand = AppConfiguration.CreateCommand())
            {
                myDbCommand.CommandType = CommandType.StoredProcedure;
                myDbCommand.CommandText = "syBa_spPurchaseCreditMemoDetailSelectSingleItem";
                Helpers.CreateParameter(myDbCommand, DbType.Int32, "@id", purchasecreditmemodetailId);
                // The connection is opened only after the command text and parameter are fully set
                // up, and it is closed explicitly once the reader is done.
                myDbCommand.Connection.Open();
                using (DbDataReader myReader = myDbCommand.ExecuteReader())
                {
                    // Read is called once, so if the procedure returned several rows for the id,
                    // only the first would be mapped.
                    if (myReader.Read())
                    {
                        myPurchaseCreditMemoDetail = FillDataRecord(myReader);
                    } // end if
                    myReader.Close();
                } // end using
                myDbCommand.Connection.Close();
            }
            return myPurchaseCreditMemoDetail;
        }

        /// <summary>
        /// Both filter ids are always sent, including zero values; the procedure decides how zero
        /// is treated.
        /// </summary>
        public static PurchaseCreditMemoDetailCollection GetList(PurchaseCreditMemoDetailCriteria purchasecreditmemodetailCriteria)
        {
            // Created up front so an empty search returns an empty collection, never null; it is
            // replaced by a fresh collection only when rows exist.
            PurchaseCreditMemoDetailCollection myPurchaseCreditMemoDetailCollection = new PurchaseCreditMemoDetailCollection();
            using (DbCommand myDbCommand = AppConfiguration.CreateCommand())
            {
                myDbCommand.CommandType = CommandType.StoredProcedure;
                myDbCommand.CommandText = "syBa_spPurchaseCreditMemoDetailSearchList";

                Helpers.CreateParameter(myDbCommand, DbType.Int32, "@credit_memo_id", purchasecreditmemodetailCriteria.mCreditMemoId);
                Helpers.CreateParameter(myDbCommand, DbType.Int32, "@purchase_order_detail_id", purchasecreditmemodetailCriteria.mPurchaseOrderDetailId);

                myDbCommand.Connection.Open();
                using (DbDataReader myReader = myDbCommand.ExecuteReader())
                {
                    if (myReader.HasRows)
                    {
                        // populate only if there are records returned
                        myPurchaseCreditMemoDetailCollection = new PurchaseCreditMemoDetailCollection();
                        while (myReader.Read())
                        {
                            myPurchaseCreditMemoDetailCollection.Add(FillDataRecord(myReader));
                        }
                        myReader.Close();
                    } // endif myReader.HasRows
                } // end using
                myDbCommand.Connection.Close();
            }
            return myPurchaseCreditMemoDetailCollection;
        }

        public static int SelectCountForGetList(PurchaseCreditMemoDetailCriteria purchasecreditmemodetailCriteria)
        {
            using (DbCommand myDbCommand = AppConfiguration.CreateCommand())
            {
                myDbCommand.CommandType = CommandType.StoredProcedure;
                myDbCommand.CommandText = "syBa_spPurchaseCreditMemoDetailSearchList";


                DbParameter myParam = myDbCommand.CreateParameter();
                myParam.DbType = DbType.Int32;
                myParam.Direction = ParameterDirection.InputOutput;
                myParam.ParameterName = "@record_count";
                // The value is sent in as 0; the int cast at the end assumes the procedure writes
                // back an integer, because a DBNull left there would make the cast throw.
                myParam.Value = 0;
                myDbCommand.Parameters.Add(myParam);

                Helpers.CreateParameter(myDbCommand, DbType.Int32, "@credit_memo_id", purchasecreditmemodetailCriteria.mCreditMemoId);
                Helpers.CreateParameter(myDbCommand, DbType.Int32, "@purchase_order_detail_id", purchasecreditmemodetailCriteria.mPurchaseOrderDetailId);
                myDbCommand.Connection.Open();
                // Any result set the procedure produces is discarded; only the value written to
                // @record_count is used.
                myDbCommand.ExecuteNonQuery();
                myDbCommand.Connection.Close();

                // Reading after Close still works because the output value is kept on the
                // command's parameter object, not on the connection.
                return (int)myDbCommand.Parameters["@record_count"].Value;
            } // end using
        }

        /// <summary>
        /// Validation happens before any database work, so an invalid detail never opens a
        /// connection.
        /// </summary>
        public static int Save(PurchaseCreditMemoDetail myPurchaseCreditMemoDetail)
        {
            // Validate runs on the entity itself; a false result throws before any command or
            // connection is created.
            if (!myPurchaseCreditMemoDetail.Validate())
            {
                throw new InvalidSaveOperationException("Can't save a purchasecreditmemodetail in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }

            int purchasecreditmemodetailId = 0; // new purchasecreditmemodetail, default to 0
            using (DbCommand myDbCommand = AppConfiguration.CreateCommand())
            {
                myDbCommand.CommandType = CommandType.StoredProcedure;
                myDbCommand.CommandText = "syBa_spPurchaseCreditMemoDetailInsertUpdateSingleItem";

                Helpers.CreateParameter(myDbCommand, DbType.Int32, "@credit_memo_id", myPurchaseCreditMemoDetail.mCreditMemoId);
                Helpers.CreateParameter(myDbCommand, DbType.Int32, "@purchase_order_detail_id", myPurchaseCreditMemoDetail.mPurchaseOrderDetailId);
                Helpers.CreateParameter(myDbCommand, DbType.Int32, "@quantity", myPurchaseCreditMemoDetail.mQuantity);
                // No amount parameter is sent, so the amount that FillDataRecord later reads comes
                // from the database side, not from this entity.
                Helpers.CreateParameter(myDbCommand, DbType.Decimal, "@price", myPurchaseCreditMemoDetail.mUnitPrice);

                // A null remark is saved as an empty string rather than NULL, which keeps
                // FillDataRecord's non-null GetString on remarks from failing on reload.
                Helpers.CreateParameter(myDbCommand, DbType.String, "@remarks", myPurchaseCreditMemoDetail.mRemarks ?? DBNull.Value.ToString());

                // Added after the field parameters and before execution, since GetBusinessBaseId
                // later reads the id back from this same command.
                Helpers.SetSaveParameters(myDbCommand, myPurchaseCreditMemoDetail);
                myDbCommand.Connection.Open();

                int recordsAffected = myDbCommand.ExecuteNonQuery();

                // Zero rows affected is treated as a concurrency conflict rather than a silent
                // no-op.
                if (recordsAffected == 0)
                {
                    // Closed here explicitly because throwing skips the normal Close at the end of
                    // the block.
                    myDbCommand.Connection.Close();
                    throw new DBConcurrencyException("Can't update purchasecreditmemodetail as it has been updated by someone else");
                }
                // Taken only after execution has populated the command's parameters; this is the
                // value returned for both a new detail, which started as 0, and an existing one.
                purchasecreditmemodetailId = Helpers.GetBusinessBaseId(myDbCommand);

                myDbCommand.Connection.Close();
            }
            return purchasecreditmemodetailId;
        }

        /// <summary>
        /// True only when the procedure reports at least one affected row.
        /// </summary>
        public static bool Delete(int id)
        {
            int result = 0;
            using (DbCommand myDbCommand = AppConfiguration.CreateCommand())
            {
                myDbCommand.CommandType = CommandType.StoredProcedure;
                myDbCommand.CommandText = "syBa_spPurchaseCreditMemoDetailDeleteSingleItem";

                Helpers.CreateParameter(myDbCommand, DbType.Int32, "@id", id);

                myDbCommand.Connection.Open();
                // An id that matches no row affects nothing, so result stays 0 and Delete returns
                // false instead of throwing.
                result = myDbCommand.ExecuteNonQuery();
                myDbCommand.Connection.Close();
            }
            return result > 0;
        }

        /// <summary>
        /// unit_name is the only nullable column here; it stays at its default when NULL. Amount is
        /// read from the row as returned, not computed from quantity and price.
        /// </summary>
        private static PurchaseCreditMemoDetail FillDataRecord(IDataRecord myDataRecord)
        {
            PurchaseCreditMemoDetail myPurchaseCreditMemoDetail = new PurchaseCreditMemoDetail();

            // Each column is found by name through GetOrdinal, so the order of columns in the
            // result does not matter, but a renamed or missing column makes the call throw.
            myPurchaseCreditMemoDetail.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            myPurchaseCreditMemoDetail.mCreditMemoId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("credit_memo_id"));
            myPurchaseCreditMemoDetail.mPurchaseOrderDetailId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("purchase_order_detail_id"));
            // product_name is loaded for display but never sent by Save; it comes only from the
            // select or search procedure.
            myPurchaseCreditMemoDetail.mProductName = myDataRecord.GetString(myDataRecord.GetOrdinal("product_name"));
            myPurchaseCreditMemoDetail.mQuantity = myDataRecord.GetInt32(myDataRecord.GetOrdinal("quantity"));
            myPurchaseCreditMemoDetail.mUnitPrice = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("price"));

            // The NULL test is needed because GetString throws on a NULL column; checking through
            // the indexer first lets a missing unit name pass through harmlessly.
            if (myDataRecord["unit_name"] != DBNull.Value) myPurchaseCreditMemoDetail.mUnitName = myDataRecord.GetString(myDataRecord.GetOrdinal("unit_name"));

            myPurchaseCreditMemoDetail.mAmount = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("amount"));
            myPurchaseCreditMemoDetail.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
            myPurchaseCreditMemoDetail.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));

            return myPurchaseCreditMemoDetail;
        }



    } // end of class

} // end of namespace
