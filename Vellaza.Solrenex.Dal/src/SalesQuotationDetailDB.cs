/*
 * Reads and writes quotation line rows through stored procedures, each call getting its own
 * DbCommand from AppConfiguration.CreateCommand and adding parameters through
 * Helpers.CreateParameter. GetItem and GetList turn each returned row into a SalesQuotationDetail
 * through the shared FillDataRecord mapper, so both depend on the procedures returning the same
 * column names. GetList and SelectCountForGetList call the same search procedure with the same
 * three criteria values, and the count call reads its total back through an added @record_count
 * parameter instead of rows. Save validates first, then inserts or updates and returns the id, and
 * Delete reports whether any row was removed.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.Common;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Validation;

namespace Vellaza.Solrenex.Dal
{
    /// <summary>
    /// Holds no fields and every member is static, so callers use it without an instance and
    /// nothing is shared between calls.
    /// </summary>
    public class SalesQuotationDetailDB
    {
        // Fetches a single SalesQuotationDetail given the id
        public static SalesQuotationDetail GetItem(int salesquotationdetailId)
        {
            // Stays null when the procedure returns no row, so callers must check for null to tell
            // a missing id from a found one.
            SalesQuotationDetail salesquotationdetail = null;

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spSalesQuotationDetailSelectSingleItem";

                Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", salesquotationdetailId);

                dbCommand.Connection.Open();
                using (DbDataReader dataReader = dbCommand.ExecuteReader())
                {
                    // Only the first row is mapped, and any further rows the procedure returns are
                    // ignored.
                    if (dataReader.Read())
                        salesquotationdetail = FillDataRecord(dataReader);
                    dataReader.Close();
                }
                dbCommand.Connection.Close();
            }

            return salesquotationdetail;
        }

        // Fetches a list of SalesQuotationDetail
        public static SalesQuotationDetailCollection GetList(SalesQuotationDetailCriteria salesquotationdetailCriteria)
        {
            // Starting with an empty collection means a search with no matches returns an empty
            // list rather than null.
            SalesQuotationDetailCollection salesquotationdetailList = new SalesQuotationDetailCollection();

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spSalesQuotationDetailSearchList";
                // All three criteria values are always sent, whatever they hold, and how a zero or
                // default value filters the rows is left to the procedure.
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@sales_quotation_id", salesquotationdetailCriteria.mSalesQuotationId);
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@product_id", salesquotationdetailCriteria.mProductId);
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", salesquotationdetailCriteria.mId);
              

                dbCommand.Connection.Open();
                using (DbDataReader dataReader = dbCommand.ExecuteReader())
                {
                    if (dataReader.HasRows)
                    {
                        // Replaces the initial collection with a fresh one, and since the first is
                        // still empty at this point, the result is the same.
                        salesquotationdetailList = new SalesQuotationDetailCollection();

                        while (dataReader.Read())
                            salesquotationdetailList.Add(FillDataRecord(dataReader));

                        dataReader.Close();
                    }
                }
                dbCommand.Connection.Close();
            }

            return salesquotationdetailList;
        }

        // Fetches count of the SalesQuotationDetail List
        public static int SelectCountForGetList(SalesQuotationDetailCriteria salesquotationdetailCriteria)
        {
            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                // This is the same procedure GetList runs, and the added @record_count parameter
                // is the only difference from that call, so the criteria must match GetList's for
                // the count to describe the same list.
                dbCommand.CommandText = "syBa_spSalesQuotationDetailSearchList";

                // Pass the output parameter to the Stored Procedure
                DbParameter dbParameter = dbCommand.CreateParameter();
                dbParameter.DbType = DbType.Int32;
                // InputOutput with a starting value of 0 sends a defined value in, and the
                // procedure's count comes back in the same parameter.
                dbParameter.Direction = ParameterDirection.InputOutput;
                dbParameter.ParameterName = "@record_count";
                dbParameter.Value = 0;
                dbCommand.Parameters.Add(dbParameter);

                // Pass the rest of input parameters to the Stored Procedure
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@sales_quotation_id", salesquotationdetailCriteria.mSalesQuotationId);
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@product_id", salesquotationdetailCriteria.mProductId);
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", salesquotationdetailCriteria.mId);
                

                dbCommand.Connection.Open();
                dbCommand.ExecuteNonQuery();
                dbCommand.Connection.Close();

                // The parameter is read after ExecuteNonQuery has completed and the connection is
                // closed, so it holds whatever the procedure wrote into it.
                return (int)dbCommand.Parameters["@record_count"].Value;
            }
        }

        /// saves SalesQuotationDetail details
        public static int Save(SalesQuotationDetail mySalesQuotationDetail)
        {
            // No Save if object state is invalid
            if (!mySalesQuotationDetail.Validate())
                throw new InvalidSaveOperationException("Can't save a salesquotationdetail in an Invalid state. Make sure that IsValid() returns true before you call Save().");

            // Only reached with a valid entity, because a failed Validate throws
            // InvalidSaveOperationException before any database work starts.
            int salesquotationdetailId = 0;

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spSalesQuotationDetailInsertUpdateSingleItem";
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@sales_quotation_id", mySalesQuotationDetail.mSalesQuotationId);
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@product_id", mySalesQuotationDetail.mProductId);
                // Quantity, price and discount go as Decimal, so the stored values keep their
                // fractional part.
                Helpers.CreateParameter(dbCommand, DbType.Decimal, "@quantity", mySalesQuotationDetail.mQuantity);
                Helpers.CreateParameter(dbCommand, DbType.Decimal, "@price", mySalesQuotationDetail.mPrice);
                Helpers.CreateParameter(dbCommand, DbType.Decimal, "@discount", mySalesQuotationDetail.mDiscount);
                // A null remark is sent as an empty string, so the column gets text rather than a
                // database null.
                Helpers.CreateParameter(dbCommand, DbType.String, "@remarks", mySalesQuotationDetail.mRemarks ?? "");
                
              
                // Further parameters taken from the entity are added through
                // Helpers.SetSaveParameters, after the detail fields and before the connection
                // opens.
                Helpers.SetSaveParameters(dbCommand, mySalesQuotationDetail);

                dbCommand.Connection.Open();
                // The try/finally closes the connection even when the concurrency exception below
                // or a database error is thrown.
                try
                {
                    int rowCount = dbCommand.ExecuteNonQuery();

                    // Zero affected rows means the procedure changed nothing, which is reported as
                    // a concurrency conflict instead of returning an id.
                    if (rowCount == 0)
                        throw new DBConcurrencyException("Can't update salesquotationdetail as it has been updated by someone else");

                    // The saved row's id is read back from the command once the procedure has run,
                    // and becomes the return value.
                    salesquotationdetailId = Helpers.GetBusinessBaseId(dbCommand);
                }
                finally
                {
                    dbCommand.Connection.Close();
                }
            }

            return salesquotationdetailId;
        }

        // deletes the SalesQuotationDetail details
        public static bool Delete(int id)
        {
            int rowCount = 0;

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spSalesQuotationDetailDeleteSingleItem";

                Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", id);

                dbCommand.Connection.Open();
                rowCount = dbCommand.ExecuteNonQuery();
                dbCommand.Connection.Close();
            }
            // True when at least one row was deleted, so an unknown id gives false rather than an
            // exception.
            return (rowCount > 0);
        }

        /// Fills SalesQuotationDetail
        private static SalesQuotationDetail FillDataRecord(IDataRecord myDataRecord)
        {
            // Columns are found by name with GetOrdinal, so their order in the result set does not
            // matter but each named column must be present; product_name and disable are read
            // here, but Save does not send them itself.
            SalesQuotationDetail salesquotationdetail = new SalesQuotationDetail();
            salesquotationdetail.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            salesquotationdetail.mSalesQuotationId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("sales_quotation_id"));
            salesquotationdetail.mProductId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("product_id"));
            salesquotationdetail.mQuantity = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("quantity"));
            salesquotationdetail.mPrice = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("price"));
            salesquotationdetail.mDiscount = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("discount"));
            salesquotationdetail.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            salesquotationdetail.mProductName = myDataRecord.GetString(myDataRecord.GetOrdinal("product_name"));
            salesquotationdetail.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
            return salesquotationdetail;
        }
    }
}
