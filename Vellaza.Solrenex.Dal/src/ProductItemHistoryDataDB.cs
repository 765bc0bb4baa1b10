/*
 * Loads product-item history reports from the database. Each public GetList method runs one stored
 * procedure with its own filter parameters taken from ProductItemHistoryDataCriteria. It then maps
 * every returned row through its matching private FillData method into a ProductItemHistoryData,
 * and collects the results in a ProductItemHistoryDataCollection. All eight reports share that one
 * entity type, but each mapper fills a different subset of its fields, sometimes from differently
 * named columns. A consumer therefore has to know which list a record came from to read its fields
 * correctly. Every method opens and closes its own connection and keeps no state between calls.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.BusinessEntities.Collection;
using System.Data;
using System.Data.Common;

namespace Vellaza.Solrenex.Dal
{
    public class ProductItemHistoryDataDB
    {
        /// <summary>
        /// Fills ProductItemHistoryData GoodsInTransit object
        /// </summary>
        /// <param name="myDataRecord">IDataRecord interface object</param>
        /// <returns>ProductItemHistoryData entity</returns>
        private static ProductItemHistoryData FillDataGoodsIntransit(IDataRecord myDataRecord)
        {
            // Goods-in-transit mapping: the quantity column goes into mQty, git_quantity into
            // mOnGoing and received_quantity into mReceivedQty. The date, name and number columns
            // must be non-NULL, since only unit is checked.
            ProductItemHistoryData productItemHistoryData = new ProductItemHistoryData();

            productItemHistoryData.mDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date"));
            productItemHistoryData.mName = myDataRecord.GetString(myDataRecord.GetOrdinal("name"));
            productItemHistoryData.mNumber = myDataRecord.GetString(myDataRecord.GetOrdinal("number"));
            productItemHistoryData.mQty = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("quantity"));
            productItemHistoryData.mOnGoing = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("git_quantity"));
            productItemHistoryData.mReceivedQty = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("received_quantity"));

            // IsDBNull is tested first because GetString throws on NULL. A missing unit becomes a
            // null mUnit rather than an empty string.
            productItemHistoryData.mUnit = myDataRecord.IsDBNull(myDataRecord.GetOrdinal("unit")) ? null : myDataRecord.GetString(myDataRecord.GetOrdinal("unit"));

            return productItemHistoryData;
        }
        /// <summary>
        /// Fills ProductItemHistoryData IssuanceHistory object
        /// </summary>
        /// <param name="myDataRecord">IDataRecord interface object</param>
        /// <returns>ProductItemHistoryData entity</returns>
        private static ProductItemHistoryData FillDataIssuanceHistory(IDataRecord myDataRecord)
        {
            ProductItemHistoryData productItemHistoryData = new ProductItemHistoryData();

            // Issuance rows take their date from date_issued rather than date. The unit comes from
            // unit_name, and a NULL unit again becomes null.
            productItemHistoryData.mDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date_issued"));
            productItemHistoryData.mName = myDataRecord.GetString(myDataRecord.GetOrdinal("name"));
            productItemHistoryData.mNumber = myDataRecord.GetString(myDataRecord.GetOrdinal("number"));
            productItemHistoryData.mQty = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("quantity"));

            productItemHistoryData.mUnit = myDataRecord.IsDBNull(myDataRecord.GetOrdinal("unit_name")) ? null : myDataRecord.GetString(myDataRecord.GetOrdinal("unit_name"));

            return productItemHistoryData;
        }
        /// <summary>
        /// Fills ProductItemHistoryData PurchaseItemHistory object
        /// </summary>
        /// <param name="myDataRecord">IDataRecord interface object</param>
        /// <returns>ProductItemHistoryData entity</returns>
        private static ProductItemHistoryData FillDataPurchaseItemHistory(IDataRecord myDataRecord)
        {
            ProductItemHistoryData productItemHistoryData = new ProductItemHistoryData();

            // Purchase-history shape: description, unit price and currency_code are filled, while
            // quantities and unit are left unset. None of the six columns is NULL-checked, so each
            // must hold a value.
            productItemHistoryData.mDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date"));
            productItemHistoryData.mName = myDataRecord.GetString(myDataRecord.GetOrdinal("name"));
            productItemHistoryData.mNumber = myDataRecord.GetString(myDataRecord.GetOrdinal("number"));
            productItemHistoryData.mDescription = myDataRecord.GetString(myDataRecord.GetOrdinal("description"));
            productItemHistoryData.mUnitPrice = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("price"));
            productItemHistoryData.mCurrency = myDataRecord.GetString(myDataRecord.GetOrdinal("currency_code"));

            return productItemHistoryData;
        }
        /// <summary>
        /// Fills ProductItemHistoryData TransactionViewer object
        /// </summary>
        /// <param name="myDataRecord">IDataRecord interface object</param>
        /// <returns>ProductItemHistoryData entity</returns>
        private static ProductItemHistoryData FillDataTransactionViewer(IDataRecord myDataRecord)
        {
            ProductItemHistoryData productItemHistoryData = new ProductItemHistoryData();

            productItemHistoryData.mDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date"));
            productItemHistoryData.mDateRequired = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date_required"));
            // requested_by_name is the only NULL-tolerant column in this mapper. It becomes
            // string.Empty, unlike the unit handling in the goods-in-transit and issuance mappers,
            // which gives null.
            productItemHistoryData.mRequestedByName = myDataRecord.IsDBNull(myDataRecord.GetOrdinal("requested_by_name")) ? string.Empty : myDataRecord.GetString(myDataRecord.GetOrdinal("requested_by_name"));
            productItemHistoryData.mNumber = myDataRecord.GetString(myDataRecord.GetOrdinal("number"));
            productItemHistoryData.mProductCode = myDataRecord.GetString(myDataRecord.GetOrdinal("code"));
            // Here the product lives in mProductCode and mProductName, and mName is left unset,
            // whereas the goods-in-transit and issuance mappers put the name column in mName.
            productItemHistoryData.mProductName = myDataRecord.GetString(myDataRecord.GetOrdinal("product_name"));
            // mQty takes the request column and mOnGoing the on_going column, so in this report
            // they hold requested and outstanding amounts.
            productItemHistoryData.mQty = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("request"));
            productItemHistoryData.mOnGoing = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("on_going"));
            productItemHistoryData.mUnit = myDataRecord.GetString(myDataRecord.GetOrdinal("unit_name"));
            productItemHistoryData.mCheckedByName = myDataRecord.GetString(myDataRecord.GetOrdinal("checked_by_name"));
            productItemHistoryData.mPreparedByName = myDataRecord.GetString(myDataRecord.GetOrdinal("prepared_by_name"));
            productItemHistoryData.mProjectByName = myDataRecord.GetString(myDataRecord.GetOrdinal("project_by_name"));

            return productItemHistoryData;
        }
        /// <summary>
        /// Fills ProductItemHistoryData PurchasingTransactionStatus object
        /// </summary>
        /// <param name="myDataRecord">IDataRecord interface object</param>
        /// <returns>ProductItemHistoryData entity</returns>
        private static ProductItemHistoryData FillDataPurchasingTransactionStatus(IDataRecord myDataRecord)
        {
            ProductItemHistoryData productItemHistoryData = new ProductItemHistoryData();

            // Purchasing-status rows carry quantities for one product: pr_qty, po_qty and rr_qty
            // each go into their own field, and the name goes into mProductName, not mName. No
            // date, number or id is read.
            productItemHistoryData.mProductName = myDataRecord.GetString(myDataRecord.GetOrdinal("name"));
            productItemHistoryData.mPRQty = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("pr_qty"));
            productItemHistoryData.mPOQty = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("po_qty"));
            productItemHistoryData.mRRQty = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("rr_qty"));
            productItemHistoryData.mPaymentTerms = myDataRecord.GetString(myDataRecord.GetOrdinal("payment_terms"));

            return productItemHistoryData;
        }
        /// <summary>
        /// Fills ProductItemHistoryData ClosePR object
        /// </summary>
        /// <param name="myDataRecord">IDataRecord interface object</param>
        /// <returns>ProductItemHistoryData entity</returns>
        private static ProductItemHistoryData FillDataClosePR(IDataRecord myDataRecord)
        {
            ProductItemHistoryData productItemHistoryData = new ProductItemHistoryData();

            // The row id is kept so a caller can refer back to the record, together with is_close,
            // closed_remarks and approved_by_id, which describe its close state.
            productItemHistoryData.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            productItemHistoryData.mDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date"));
            productItemHistoryData.mNumber = myDataRecord.GetString(myDataRecord.GetOrdinal("number"));
            productItemHistoryData.mDescription = myDataRecord.GetString(myDataRecord.GetOrdinal("description"));
            // Field and column names cross over here: mRequested takes rsm and mOrdered takes
            // requested. A ClosePR record's mRequested and mOrdered therefore mean different
            // things from a ClosePO record's.
            productItemHistoryData.mRequested = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("rsm"));
            productItemHistoryData.mOrdered = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("requested"));
            productItemHistoryData.mOnGoing = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("on_going"));
            productItemHistoryData.mUnit = myDataRecord.GetString(myDataRecord.GetOrdinal("unit_name"));
            productItemHistoryData.mIsClose = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("is_close"));
            productItemHistoryData.mClosedRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("closed_remarks"));
            productItemHistoryData.mApprovedById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("approved_by_id"));
            // mName holds the closing user's name from closed_by, not a product name.
            productItemHistoryData.mName = myDataRecord.GetString(myDataRecord.GetOrdinal("closed_by"));

            return productItemHistoryData;
        }
        /// <summary>
        /// Fills ProductItemHistoryData ClosePO object
        /// </summary>
        /// <param name="myDataRecord">IDataRecord interface object</param>
        /// <returns>ProductItemHistoryData entity</returns>
        private static ProductItemHistoryData FillDataClosePO(IDataRecord myDataRecord)
        {
            ProductItemHistoryData productItemHistoryData = new ProductItemHistoryData();

            productItemHistoryData.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            productItemHistoryData.mNumber = myDataRecord.GetString(myDataRecord.GetOrdinal("number"));
            productItemHistoryData.mDescription = myDataRecord.GetString(myDataRecord.GetOrdinal("description"));
            // In this mapper mRequested holds the received amount and mOrdered the ordered amount.
            // Unlike the ClosePR mapper, no date is read.
            productItemHistoryData.mRequested = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("received"));
            productItemHistoryData.mOrdered = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("ordered"));
            productItemHistoryData.mOnGoing = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("on_going"));
            productItemHistoryData.mUnit = myDataRecord.GetString(myDataRecord.GetOrdinal("unit_name"));
            productItemHistoryData.mIsClose = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("is_close"));
            productItemHistoryData.mClosedRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("closed_remarks"));
            productItemHistoryData.mApprovedById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("approved_by_id"));
            // As in the ClosePR mapper, mName holds the closing user from closed_by.
            productItemHistoryData.mName = myDataRecord.GetString(myDataRecord.GetOrdinal("closed_by"));

            return productItemHistoryData;
        }
        /// <summary>
        /// Fills ProductItemHistoryData CancelPO object
        /// </summary>
        /// <param name="myDataRecord">IDataRecord interface object</param>
        /// <returns>ProductItemHistoryData entity</returns>
        private static ProductItemHistoryData FillDataCancelPO(IDataRecord myDataRecord)
        {
            ProductItemHistoryData productItemHistoryData = new ProductItemHistoryData();

            productItemHistoryData.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            productItemHistoryData.mNumber = myDataRecord.GetString(myDataRecord.GetOrdinal("number"));
            // mDate is the print time from datetime_printed, and mName holds the printing user
            // from printed_by.
            productItemHistoryData.mDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("datetime_printed"));
            productItemHistoryData.mName = myDataRecord.GetString(myDataRecord.GetOrdinal("printed_by"));
            // mStatus holds the same kind of value that GetListCancelPO sends as @status.
            productItemHistoryData.mStatus = myDataRecord.GetString(myDataRecord.GetOrdinal("status"));

            return productItemHistoryData;
        }
        /// <summary>
        /// Gets List of GoodsIntransit
        /// </summary>
        /// <returns>ProductItemHistoryDataCollection collection</returns>
        public static ProductItemHistoryDataCollection GetListGoodsIntransit(ProductItemHistoryDataCriteria criteria)
        {
            // The collection starts empty, so a procedure returning no rows yields an empty
            // collection, never null. The same holds for every list method below.
            ProductItemHistoryDataCollection productItemHistoryDataCollection = new ProductItemHistoryDataCollection();

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_GoodsIntransitSearchList";

                // Only criteria.mId is sent, so no other criteria field changes this list.
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", criteria.mId);

                dbCommand.Connection.Open();
                using (DbDataReader reader = dbCommand.ExecuteReader())
                {
                    // HasRows guards the loop, and rows are added in the order returned, each
                    // mapped by FillDataGoodsIntransit.
                    if (reader.HasRows)
                    {
                        productItemHistoryDataCollection = new ProductItemHistoryDataCollection();
                        while (reader.Read())
                        {
                            productItemHistoryDataCollection.Add(FillDataGoodsIntransit(reader));
                        }

                        reader.Close();
                    }
                }
                // The connection is closed after the reader's using block ends, because an open
                // reader holds the connection.
                dbCommand.Connection.Close();
            }

            return productItemHistoryDataCollection;
        }
        /// <summary>
        /// Gets List of IssuanceHistory
        /// </summary>
        /// <returns>ProductItemHistoryDataCollection collection</returns>
        public static ProductItemHistoryDataCollection GetListIssuanceHistory(ProductItemHistoryDataCriteria criteria)
        {
            ProductItemHistoryDataCollection productItemHistoryDataCollection = new ProductItemHistoryDataCollection();

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_IssuanceHistorySearchList";

                // Filters by the same criteria.mId as goods in transit, but rows are mapped with
                // the issuance column set, so the date comes from date_issued.
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", criteria.mId);

                dbCommand.Connection.Open();
                using (DbDataReader reader = dbCommand.ExecuteReader())
                {
                    if (reader.HasRows)
                    {
                        productItemHistoryDataCollection = new ProductItemHistoryDataCollection();
                        while (reader.Read())
                        {
                            // Each row must supply date_issued, name, number and quantity with
                            // values; only unit_name may be NULL.
                            productItemHistoryDataCollection.Add(FillDataIssuanceHistory(reader));
                        }

                        reader.Close();
                    }
                }
                dbCommand.Connection.Close();
            }

            return productItemHistoryDataCollection;
        }
        /// <summary>
        /// Gets List of PurchaseItemHistory
        /// </summary>
        /// <returns>ProductItemHistoryDataCollection collection</returns>
        public static ProductItemHistoryDataCollection GetListPurchaseItemHistory(ProductItemHistoryDataCriteria criteria)
        {
            ProductItemHistoryDataCollection productItemHistoryDataCollection = new ProductItemHistoryDataCollection();

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                // No parameter is added, so the criteria argument does not narrow the rows
                // returned.
                dbCommand.CommandText = "syBa_PurchaseItemHistorySearchList";

                dbCommand.Connection.Open();
                using (DbDataReader reader = dbCommand.ExecuteReader())
                {
                    if (reader.HasRows)
                    {
                        productItemHistoryDataCollection = new ProductItemHistoryDataCollection();
                        while (reader.Read())
                        {
                            // All six columns read by FillDataPurchaseItemHistory must be present
                            // and non-NULL in every row.
                            productItemHistoryDataCollection.Add(FillDataPurchaseItemHistory(reader));
                        }

                        reader.Close();
                    }
                }
                dbCommand.Connection.Close();
            }

            return productItemHistoryDataCollection;
        }
        /// <summary>
        /// Gets List of TransactionViewer
        /// </summary>
        /// <returns>ProductItemHistoryDataCollection collection</returns>
        public static ProductItemHistoryDataCollection GetListTransactionViewer(ProductItemHistoryDataCriteria criteria)
        {
            ProductItemHistoryDataCollection productItemHistoryDataCollection = new ProductItemHistoryDataCollection();

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_TransactionViewerSearchList";

                // Filters by criteria.ApprovedById, sent as @approvedById. The value goes in as
                // is, with no special handling for 0.
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@approvedById", criteria.ApprovedById);

                dbCommand.Connection.Open();
                using (DbDataReader reader = dbCommand.ExecuteReader())
                {
                    if (reader.HasRows)
                    {
                        productItemHistoryDataCollection = new ProductItemHistoryDataCollection();
                        while (reader.Read())
                        {
                            // Each row must carry every column FillDataTransactionViewer reads.
                            // That includes checked_by_name, prepared_by_name and project_by_name,
                            // which are not NULL-checked.
                            productItemHistoryDataCollection.Add(FillDataTransactionViewer(reader));
                        }

                        reader.Close();
                    }
                }
                dbCommand.Connection.Close();
            }

            return productItemHistoryDataCollection;
        }
        /// <summary>
        /// Gets List of PurchasingTransactionStatus
        /// </summary>
        /// <returns>ProductItemHistoryDataCollection collection</returns>
        public static ProductItemHistoryDataCollection GetListPurchasingTransactionStatus(ProductItemHistoryDataCriteria criteria)
        {
            ProductItemHistoryDataCollection productItemHistoryDataCollection = new ProductItemHistoryDataCollection();

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                // Like the purchase-history list, this sends no parameters, so criteria has no
                // effect on the result.
                dbCommand.CommandText = "syBa_PurchasingTransactionStatusSearchList";

                dbCommand.Connection.Open();
                using (DbDataReader reader = dbCommand.ExecuteReader())
                {
                    if (reader.HasRows)
                    {
                        productItemHistoryDataCollection = new ProductItemHistoryDataCollection();
                        while (reader.Read())
                        {
                            // Records from this list carry only the product name and the three
                            // quantities plus payment terms.
                            productItemHistoryDataCollection.Add(FillDataPurchasingTransactionStatus(reader));
                        }

                        reader.Close();
                    }
                }
                dbCommand.Connection.Close();
            }

            return productItemHistoryDataCollection;
        }

        /// <summary>
        /// Gets List of ClosePR
        /// </summary>
        /// <returns>ProductItemHistoryDataCollection collection</returns>
        public static ProductItemHistoryDataCollection GetListClosePR(ProductItemHistoryDataCriteria criteria)
        {
            ProductItemHistoryDataCollection productItemHistoryDataCollection = new ProductItemHistoryDataCollection();

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_ClosePRSearchList";

                // isClose is always sent. Each date is sent only when it is not DateTime.MinValue,
                // which here marks an unset date. For example, with only a start date set, the
                // command carries @isClose and @start_date, and @end_date is absent.
                Helpers.CreateParameter(dbCommand, DbType.Boolean, "@isClose", criteria.isClose);
                if (criteria.mStartDate != DateTime.MinValue) Helpers.CreateParameter(dbCommand, DbType.DateTime, "@start_date", criteria.mStartDate);
                if (criteria.mEndDate != DateTime.MinValue) Helpers.CreateParameter(dbCommand, DbType.DateTime, "@end_date", criteria.mEndDate);

                dbCommand.Connection.Open();
                using (DbDataReader reader = dbCommand.ExecuteReader())
                {
                    if (reader.HasRows)
                    {
                        productItemHistoryDataCollection = new ProductItemHistoryDataCollection();
                        while (reader.Read())
                        {
                            // Each row goes through FillDataClosePR, so mRequested comes from rsm
                            // and mOrdered from requested.
                            productItemHistoryDataCollection.Add(FillDataClosePR(reader));
                        }

                        reader.Close();
                    }
                }
                dbCommand.Connection.Close();
            }

            return productItemHistoryDataCollection;
        }
        /// <summary>
        /// Gets List of ClosePO
        /// </summary>
        /// <returns>ProductItemHistoryDataCollection collection</returns>
        public static ProductItemHistoryDataCollection GetListClosePO(ProductItemHistoryDataCriteria criteria)
        {
            ProductItemHistoryDataCollection productItemHistoryDataCollection = new ProductItemHistoryDataCollection();

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_ClosePOSearchList";

                // The filter rules match GetListClosePR: isClose is always sent, and dates are
                // skipped when left at DateTime.MinValue.
                Helpers.CreateParameter(dbCommand, DbType.Boolean, "@isClose", criteria.isClose);
                if (criteria.mStartDate != DateTime.MinValue) Helpers.CreateParameter(dbCommand, DbType.DateTime, "@start_date", criteria.mStartDate);
                if (criteria.mEndDate != DateTime.MinValue) Helpers.CreateParameter(dbCommand, DbType.DateTime, "@end_date", criteria.mEndDate);

                dbCommand.Connection.Open();
                using (DbDataReader reader = dbCommand.ExecuteReader())
                {
                    if (reader.HasRows)
                    {
                        productItemHistoryDataCollection = new ProductItemHistoryDataCollection();
                        while (reader.Read())
                        {
                            // Rows are mapped by FillDataClosePO, where mRequested is the received
                            // amount and mOrdered the ordered amount.
                            productItemHistoryDataCollection.Add(FillDataClosePO(reader));
                        }

                        reader.Close();
                    }
                }
                dbCommand.Connection.Close();
            }

            return productItemHistoryDataCollection;
        }
        /// <summary>
        /// Gets List of CanceledPO
        /// </summary>
        /// <returns>ProductItemHistoryDataCollection collection</returns>
        public static ProductItemHistoryDataCollection GetListCancelPO(ProductItemHistoryDataCriteria criteria)
        {
            ProductItemHistoryDataCollection productItemHistoryDataCollection = new ProductItemHistoryDataCollection();

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_GetListCancelPO";

                // criteria.ViewType is added unconditionally as the string @status, so a null or
                // empty ViewType is handed to Helpers.CreateParameter as it is.
                Helpers.CreateParameter(dbCommand, DbType.String, "@status", criteria.ViewType);

                dbCommand.Connection.Open();
                using (DbDataReader reader = dbCommand.ExecuteReader())
                {
                    if (reader.HasRows)
                    {
                        productItemHistoryDataCollection = new ProductItemHistoryDataCollection();
                        while (reader.Read())
                        {
                            // Mapped by FillDataCancelPO, so each record carries only id, number,
                            // print time, printing user and status.
                            productItemHistoryDataCollection.Add(FillDataCancelPO(reader));
                        }

                        reader.Close();
                    }
                }
                dbCommand.Connection.Close();
            }

            return productItemHistoryDataCollection;
        }

    }
}
