/*
 * Reads and writes collection receipt detail rows through stored procedures, one static method per
 * procedure, each taking a command from AppConfiguration, binding parameters through Helpers, and
 * closing the connection before it returns. The two lookups by id return null when no row comes
 * back, while the list methods return an empty collection rather than null. Every list or item
 * method hands each reader row to one of four private mappers, chosen by the column set its
 * procedure returns, so a column renamed in a procedure must be renamed in its mapper too. Save
 * validates first, runs a single insert-or-update procedure, and then gets the resulting id from
 * the command through Helpers.
 */
using System;
using System.Data;
using System.Data.Common;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Validation;

namespace Vellaza.Solrenex.Dal
{
    /// <summary>
    /// Every member is static and the class holds no fields, so calls share nothing but the
    /// database and the command source in AppConfiguration.
    /// </summary>
    public class CollectionReceiptsDetailDB
    {
        public static CollectionReceiptsDetail GetItem(int collectionreceiptsdetailId)
        {
            CollectionReceiptsDetail entity = null;

            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "syBa_spCollectionReceiptsDetailSelectSingleItem";

                Helpers.CreateParameter(cmd, DbType.Int32, "@id", collectionreceiptsdetailId);

                // The connection is opened explicitly before execution and closed again once the
                // reader is finished.
                cmd.Connection.Open();
                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        entity = FillDataRecord(reader);
                    }

                    reader.Close();
                }

                cmd.Connection.Close();
            }

            return entity;
        }

        /// <summary>
        /// Filters by the criteria's receipt id and detail id, both sent as Int32. How a zero or
        /// unset value narrows the search is decided inside the procedure, since the code passes
        /// both values unchanged.
        /// </summary>
        public static CollectionReceiptsDetailCollection GetList(CollectionReceiptsDetailCriteria collectionreceiptsdetailCriteria)
        {
            CollectionReceiptsDetailCollection collection = new CollectionReceiptsDetailCollection();

            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "syBa_spCollectionReceiptsDetailSearchList";

                Helpers.CreateParameter(cmd, DbType.Int32, "@collection_receipts_id", collectionreceiptsdetailCriteria.mCollectionReceiptsId);
                Helpers.CreateParameter(cmd, DbType.Int32, "@id", collectionreceiptsdetailCriteria.mId);

                cmd.Connection.Open();
                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    // When the reader has no rows, the collection created above is returned empty,
                    // so this method does not return null for an empty result.
                    if (reader.HasRows)
                    {
                        collection = new CollectionReceiptsDetailCollection();
                        while (reader.Read())
                        {
                            // Each Read advances one row, and the mapper reads that row by column
                            // name, so the order of columns in the procedure's output does not
                            // matter.
                            collection.Add(FillDataRecord(reader));
                        }

                        reader.Close();
                    }
                }

                cmd.Connection.Close();
            }

            return collection;
        }

        public static int SelectCountForGetList(CollectionReceiptsDetailCriteria collectionreceiptsdetailCriteria)
        {
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "syBa_spCollectionReceiptsDetailSearchList";

                Helpers.CreateParameter(cmd, DbType.Int32, "@collection_receipts_id", collectionreceiptsdetailCriteria.mCollectionReceiptsId);
                Helpers.CreateParameter(cmd, DbType.Int32, "@id", collectionreceiptsdetailCriteria.mId);

                DbParameter myNewParameter = cmd.CreateParameter();
                myNewParameter.DbType = DbType.Int32;
                // @record_count is InputOutput and seeded with 0 so the procedure can both receive
                // it and overwrite it. It runs the same search procedure as GetList, with the same
                // criteria values.
                myNewParameter.Direction = ParameterDirection.InputOutput;
                myNewParameter.ParameterName = "@record_count";
                myNewParameter.Value = 0;
                cmd.Parameters.Add(myNewParameter);

                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();

                // The parameter value is still readable after the connection closes. The cast to
                // int throws if the procedure leaves @record_count as DBNull.
                return (int)cmd.Parameters["@record_count"].Value;
            }
        }

        /// <summary>
        /// Throws before any database work when Validate returns false. Otherwise one procedure
        /// handles both insert and update, and Helpers.SetSaveParameters adds the entity's own save
        /// fields on top of the five values bound here.
        /// </summary>
        public static int Save(CollectionReceiptsDetail myCollectionReceiptsDetail)
        {
            if (!myCollectionReceiptsDetail.Validate())
            {
                throw new InvalidSaveOperationException("Can't save a collectionreceiptsdetail in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }

            int collectionReceiptsDetailId = 0;

            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "syBa_spCollectionReceiptsDetailInsertUpdateSingleItem";

                Helpers.CreateParameter(cmd, DbType.Int32, "@collection_receipts_id", myCollectionReceiptsDetail.mCollectionReceiptsId);
                Helpers.CreateParameter(cmd, DbType.Int32, "@accounts_receivable_id", myCollectionReceiptsDetail.mAccountsReceivableId);
                Helpers.CreateParameter(cmd, DbType.Decimal, "@amount_paid", myCollectionReceiptsDetail.mAmountPaid);
                Helpers.CreateParameter(cmd, DbType.Decimal, "@amount", myCollectionReceiptsDetail.mAmount);
                Helpers.CreateParameter(cmd, DbType.Decimal, "@balance", myCollectionReceiptsDetail.mBalance);
                Helpers.SetSaveParameters(cmd, myCollectionReceiptsDetail);

                cmd.Connection.Open();
                int rowsAffected = cmd.ExecuteNonQuery();
                // Zero affected rows is treated as a concurrency conflict. The connection is
                // closed first and then DBConcurrencyException is thrown, so no id is returned.
                if (rowsAffected == 0)
                {
                    cmd.Connection.Close();
                    throw new DBConcurrencyException("Can't update collectionreceiptsdetail as it has been updated by someone else");
                }

                // This line is reached only after a non-zero row count, so the id is taken only
                // from a call that changed at least one row.
                collectionReceiptsDetailId = Helpers.GetBusinessBaseId(cmd);

                cmd.Connection.Close();
            }

            return collectionReceiptsDetailId;
        }

        /// <summary>
        /// Returns true when the delete procedure reports at least one affected row. An id with no
        /// matching row yields false rather than an exception.
        /// </summary>
        public static bool Delete(int id)
        {
            int rowsAffected = 0;

            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "syBa_spCollectionReceiptsDetailDeleteSingleItem";
                Helpers.CreateParameter(cmd, DbType.Int32, "@id", id);

                cmd.Connection.Open();
                rowsAffected = cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }

            return rowsAffected > 0;
        }

        /// <summary>
        /// Browses accounts receivable headers, with each row mapped by
        /// FillAccountsReceivableDataRecord. The returned collection is empty, not null, when
        /// nothing matches.
        /// </summary>
        public static CollectionReceiptsDetailCollection GetBrowseAccountsReceivableData(CollectionReceiptsDetailCriteria collectionreceiptsCriteria)
        {
            CollectionReceiptsDetailCollection collection = new CollectionReceiptsDetailCollection();
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "syBa_BrowseAccountsReceivableDetailsSearchList";

                // Each date bound is added only when it differs from DateTime.MinValue. An unset
                // start or end date therefore leaves that parameter off the call entirely instead
                // of sending the minimum date.
                if (collectionreceiptsCriteria.mStartDate != DateTime.MinValue) Helpers.CreateParameter(cmd, DbType.DateTime, "@start_date", collectionreceiptsCriteria.mStartDate);
                if (collectionreceiptsCriteria.mEndDate != DateTime.MinValue) Helpers.CreateParameter(cmd, DbType.DateTime, "@end_date", collectionreceiptsCriteria.mEndDate);

                cmd.Connection.Open();
                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.HasRows)
                    {
                        collection = new CollectionReceiptsDetailCollection();
                        while (reader.Read())
                        {
                            collection.Add(FillAccountsReceivableDataRecord(reader));
                        }

                        reader.Close();
                    }
                }

                cmd.Connection.Close();
            }

            return collection;
        }

        public static CollectionReceiptsDetailCollection GetBrowseAccountsReceivableDetailData(CollectionReceiptsDetailCriteria collectionreceiptsCriteria)
        {
            CollectionReceiptsDetailCollection collection = new CollectionReceiptsDetailCollection();
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "syBa_BrowseAccountsReceivableProductDetailsSelectSingleItem";

                Helpers.CreateParameter(cmd, DbType.Int32, "@id", collectionreceiptsCriteria.mAccountsReceivableId);

                cmd.Connection.Open();
                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.HasRows)
                    {
                        collection = new CollectionReceiptsDetailCollection();
                        while (reader.Read())
                        {
                            collection.Add(FillAccountsReceivableDetailDataRecord(reader));
                        }

                        reader.Close();
                    }
                }

                cmd.Connection.Close();
            }

            return collection;
        }

        public static CollectionReceiptsDetailCollection GetCollectionReceiptsDetailTransactionHitoryData(CollectionReceiptsDetailCriteria collectionreceiptsCriteria)
        {
            CollectionReceiptsDetailCollection collection = new CollectionReceiptsDetailCollection();
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "syBa_spCollectionReceiptsDetailTransactionHitorySelectSingleItem";

                Helpers.CreateParameter(cmd, DbType.Int32, "@accounts_receivable_id", collectionreceiptsCriteria.mAccountsReceivableId);

                cmd.Connection.Open();
                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.HasRows)
                    {
                        collection = new CollectionReceiptsDetailCollection();
                        while (reader.Read())
                        {
                            collection.Add(FillCollectionReceiptsDetailTransactionHitoryDataRecord(reader));
                        }

                        reader.Close();
                    }
                }

                cmd.Connection.Close();
            }

            return collection;
        }

        /// <summary>
        /// Follows the same single-row pattern as GetItem, but runs the receivable browse procedure
        /// and maps with FillAccountsReceivableDataRecord. The result therefore holds header fields
        /// such as customer and dates instead of receipt amounts.
        /// </summary>
        public static CollectionReceiptsDetail GetBrowseAccountsReceivableItem(int collectionreceiptsdetailId)
        {
            CollectionReceiptsDetail entity = null;

            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "syBa_BrowseAccountsReceivableDetailsSelectSingleItem";

                Helpers.CreateParameter(cmd, DbType.Int32, "@id", collectionreceiptsdetailId);

                cmd.Connection.Open();
                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        entity = FillAccountsReceivableDataRecord(reader);
                    }

                    reader.Close();
                }

                cmd.Connection.Close();
            }

            return entity;
        }

        #region " Privates "

        /// <summary>
        /// Maps a receipt detail row by column name. The typed getters throw on a database null, so
        /// the procedure must return non-null values in every column read here, including the text
        /// columns trx_no, si_no and dr_no.
        /// </summary>
        private static CollectionReceiptsDetail FillDataRecord(IDataRecord myDataRecord)
        {
            CollectionReceiptsDetail entity = new CollectionReceiptsDetail();
            entity.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            entity.mCollectionReceiptsId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("collection_receipts_id"));
            entity.mAccountsReceivableId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("accounts_receivable_id"));
            entity.mAmountPaid = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("amount_paid"));
            entity.mWithholdingTax = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("withholding_tax"));
            // The total_amount column fills mAmount, the same field that Save sends as @amount.
            entity.mAmount = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("total_amount"));
            entity.mBalance = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("balance"));
            entity.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            entity.mTrxNo = myDataRecord.GetString(myDataRecord.GetOrdinal("trx_no"));
            entity.mSiOrNo = myDataRecord.GetString(myDataRecord.GetOrdinal("si_no"));
            entity.mDrNo = myDataRecord.GetString(myDataRecord.GetOrdinal("dr_no"));
            entity.mSiAmount = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("sales_invoice_amount"));
            return entity;
        }
        /// <summary>
        /// Fills the receivable header view, taking the customer name from payee_information_name.
        /// Fields not set here, such as amount paid and balance, keep the values a new entity
        /// starts with.
        /// </summary>
        private static CollectionReceiptsDetail FillAccountsReceivableDataRecord(IDataRecord myDataRecord)
        {
            CollectionReceiptsDetail entity = new CollectionReceiptsDetail();
            entity.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            entity.mDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date_created"));
            entity.mCustomerName = myDataRecord.GetString(myDataRecord.GetOrdinal("payee_information_name"));
            entity.mAddress = myDataRecord.GetString(myDataRecord.GetOrdinal("address"));
            entity.mTinNo = myDataRecord.GetString(myDataRecord.GetOrdinal("tin_no"));
            entity.mDeliveryDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("delivery_date"));
            entity.mDueDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("due_date"));
            entity.mTrxNo = myDataRecord.GetString(myDataRecord.GetOrdinal("trx_no"));
            entity.mSiOrNo = myDataRecord.GetString(myDataRecord.GetOrdinal("si_no"));
            entity.mDrNo = myDataRecord.GetString(myDataRecord.GetOrdinal("dr_no"));
            entity.mWithholdingTax = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("withholding_tax"));
            entity.mAmount = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("total_amount"));
            entity.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
            return entity;
        }

        /// <summary>
        /// Here mAmount holds the unit price and mTotalAmount holds total_amount, unlike
        /// FillDataRecord, where total_amount goes to mAmount. For example, a row with quantity 3
        /// and unit_price 10 sets mQuantity to 3 and mAmount to 10, and mTotalAmount takes whatever
        /// total_amount the procedure returns.
        /// </summary>
        private static CollectionReceiptsDetail FillAccountsReceivableDetailDataRecord(IDataRecord myDataRecord)
        {
            CollectionReceiptsDetail entity = new CollectionReceiptsDetail();
            entity.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            entity.mUnit = myDataRecord.GetString(myDataRecord.GetOrdinal("unit"));
            entity.mItemDescription = myDataRecord.GetString(myDataRecord.GetOrdinal("item_description"));
            entity.mQuantity = myDataRecord.GetInt32(myDataRecord.GetOrdinal("quantity"));
            entity.mAmount = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("unit_price"));
            entity.mTotalAmount = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("total_amount"));
            return entity;
        }

        /// <summary>
        /// Leaves mId and every receipt field at their initial values. Only the transaction date,
        /// number, amount paid and balance are set, from the columns date, number, amount_paid and
        /// balance.
        /// </summary>
        private static CollectionReceiptsDetail FillCollectionReceiptsDetailTransactionHitoryDataRecord(IDataRecord myDataRecord)
        {
            CollectionReceiptsDetail entity = new CollectionReceiptsDetail();
            entity.mDateTransaction = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date"));
            entity.mNumberTransaction = myDataRecord.GetString(myDataRecord.GetOrdinal("number"));
            entity.mAmountPaidTransaction = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("amount_paid"));
            entity.mBalanceTransaction = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("balance"));
            return entity;
        }
        #endregion
    }
}
