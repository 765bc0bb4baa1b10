/*
 * Moves acknowledgement receipt detail rows between the database and AcknowledgementReceiptDetail
 * objects through stored procedures. Each call opens and closes its own connection on a command
 * from AppConfiguration.CreateCommand. GetItem and GetList both map rows through FillDataRecord,
 * so they share one column mapping. SelectCountForGetList runs the same search procedure as
 * GetList but reads only a count output parameter. Save validates first, sends the detail's fields
 * plus the shared save parameters from Helpers, treats zero affected rows as a concurrency
 * conflict and reads the id back.
 */
using System;
using System.Data;
using System.Data.Common;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Validation;

namespace Vellaza.Solrenex.Dal
{
    /// <summary>
    /// Acknowledgement receipt detail data access.
    /// </summary>
    public class AcknowledgementReceiptDetailDB
    {
        /// <summary>
        /// Returns null when no row has this id.
        /// </summary>
        public static AcknowledgementReceiptDetail GetItem(int id)
        {
            // Stays null unless the reader yields a row. If the procedure returns several rows,
            // only the first is mapped.
            AcknowledgementReceiptDetail item = null;

            // Each method makes its own command and connection, so no connection is held between
            // calls. The using block disposes the command when the block ends.
            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spAcknowledgementReceiptDetailSelectSingleItem";
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", id);

                // The connection must be open before ExecuteReader runs, and the reader is used
                // only while it stays open.
                dbCommand.Connection.Open();
                using (DbDataReader dataReader = dbCommand.ExecuteReader())
                {
                    if (dataReader.Read())
                    {
                        item = FillDataRecord(dataReader);
                    }
                    dataReader.Close();
                }
                dbCommand.Connection.Close();
            }

            return item;
        }

        /// <summary>
        /// Returned empty, never null, when nothing matches.
        /// </summary>
        public static AcknowledgementReceiptDetailCollection GetList(AcknowledgementReceiptDetailCriteria criteria)
        {
            // Created before the query, so the caller gets an empty collection when no rows come
            // back.
            AcknowledgementReceiptDetailCollection collection = new AcknowledgementReceiptDetailCollection();

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spAcknowledgementReceiptDetailSearchList";
                // The parent receipt id from the criteria is the only filter passed to the search
                // procedure.
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@acknowledgement_receipt_id", criteria.mAcknowledgementReceiptId);

                dbCommand.Connection.Open();
                using (DbDataReader dataReader = dbCommand.ExecuteReader())
                {
                    // If the result is empty, the loop is skipped and the collection stays empty.
                    if (dataReader.HasRows)
                    {
                        while (dataReader.Read())
                        {
                            collection.Add(FillDataRecord(dataReader));
                        }
                    }
                    dataReader.Close();
                }
                dbCommand.Connection.Close();
            }

            return collection;
        }

        /// <summary>
        /// Counts the rows GetList returns for the same criteria.
        /// </summary>
        public static int SelectCountForGetList(AcknowledgementReceiptDetailCriteria criteria)
        {
            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spAcknowledgementReceiptDetailSearchList";

                // @record_count is built by hand with InputOutput direction so the procedure can
                // write the count back into it. It starts at 0.
                DbParameter dbParameter = dbCommand.CreateParameter();
                dbParameter.DbType = DbType.Int32;
                dbParameter.Direction = ParameterDirection.InputOutput;
                dbParameter.ParameterName = "@record_count";
                dbParameter.Value = 0;
                dbCommand.Parameters.Add(dbParameter);

                // The filter must match the one GetList sends, or the count would describe a
                // different search.
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@acknowledgement_receipt_id", criteria.mAcknowledgementReceiptId);

                dbCommand.Connection.Open();
                // ExecuteNonQuery discards any rows the procedure returns. Output parameter values
                // can be read only after execution finishes.
                dbCommand.ExecuteNonQuery();
                dbCommand.Connection.Close();

                // Unboxing to int requires the procedure to have set an integer; a DBNull value
                // here throws InvalidCastException.
                return (int)dbCommand.Parameters["@record_count"].Value;
            }
        }

        /// <summary>
        /// Inserts or updates and returns the id reported by the procedure.
        /// </summary>
        public static int Save(AcknowledgementReceiptDetail myAcknowledgementReceiptDetail)
        {
            // Validation runs before any database work, so an invalid detail throws without a
            // connection ever being opened.
            if (!myAcknowledgementReceiptDetail.Validate())
            {
                throw new InvalidSaveOperationException("Can't save a acknowledgementreceiptdetail in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }

            int id = 0;

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spAcknowledgementReceiptDetailInsertUpdateSingleItem";
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@acknowledgement_receipt_id", myAcknowledgementReceiptDetail.mAcknowledgementReceiptId);
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@accounts_receivable_id", myAcknowledgementReceiptDetail.mAccountsReceivableId);
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@accounts_receivable_detail_id", myAcknowledgementReceiptDetail.mAccountsReceivableDetailId);
                // Amounts are sent as DbType.Decimal, matching the GetDecimal reads in
                // FillDataRecord.
                Helpers.CreateParameter(dbCommand, DbType.Decimal, "@invoice_amount", myAcknowledgementReceiptDetail.mInvoiceAmount);
                Helpers.CreateParameter(dbCommand, DbType.Decimal, "@ewt_amount", myAcknowledgementReceiptDetail.mEwtAmount);
                Helpers.CreateParameter(dbCommand, DbType.Decimal, "@withholding_tax", myAcknowledgementReceiptDetail.mWithholdingTax);
                Helpers.CreateParameter(dbCommand, DbType.Decimal, "@amount_paid", myAcknowledgementReceiptDetail.mAmountPaid);
                Helpers.CreateParameter(dbCommand, DbType.Decimal, "@balance", myAcknowledgementReceiptDetail.mBalance);
                // After execution, GetBusinessBaseId reads the id back from this same command.
                Helpers.SetSaveParameters(dbCommand, myAcknowledgementReceiptDetail);

                dbCommand.Connection.Open();
                int noOfRowAffected = dbCommand.ExecuteNonQuery();
                // Zero affected rows is taken to mean another user changed or removed the row
                // after it was read. The connection is closed before the throw.
                if (noOfRowAffected == 0)
                {
                    dbCommand.Connection.Close();
                    throw new DBConcurrencyException("Can't update acknowledgementreceiptdetail as it has been updated by someone else");
                }
                // Read while the connection is still open and after ExecuteNonQuery has finished,
                // so any output value is already set.
                id = Helpers.GetBusinessBaseId(dbCommand);
                dbCommand.Connection.Close();
            }

            return id;
        }

        public static bool Delete(int id)
        {
            int noOfRowAffected = 0;

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spAcknowledgementReceiptDetailDeleteSingleItem";
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", id);

                dbCommand.Connection.Open();
                noOfRowAffected = dbCommand.ExecuteNonQuery();
                dbCommand.Connection.Close();
            }

            // True when the procedure reports at least one affected row. An id with no row gives
            // false rather than an exception.
            return noOfRowAffected > 0;
        }

        /// <summary>
        /// Columns are found by name through GetOrdinal, so their order in the result does not
        /// matter. A missing column, or a NULL in any of these columns, makes the typed getter
        /// throw.
        /// </summary>
        private static AcknowledgementReceiptDetail FillDataRecord(IDataRecord myDataRecord)
        {
            AcknowledgementReceiptDetail item = new AcknowledgementReceiptDetail();
            item.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            item.mAcknowledgementReceiptId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("acknowledgement_receipt_id"));
            item.mAccountsReceivableId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("accounts_receivable_id"));
            item.mAccountsReceivableDetailId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("accounts_receivable_detail_id"));
            item.mInvoiceAmount = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("invoice_amount"));
            item.mEwtAmount = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("ewt_amount"));
            item.mWithholdingTax = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("withholding_tax"));
            item.mAmountPaid = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("amount_paid"));
            item.mBalance = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("balance"));
            // GetString throws on DBNull, so the three text columns must come back non-NULL.
            item.mServiceInvoiceNo = myDataRecord.GetString(myDataRecord.GetOrdinal("service_invoice_no"));
            item.mTrxNo = myDataRecord.GetString(myDataRecord.GetOrdinal("trx_no"));
            item.mWacNo = myDataRecord.GetString(myDataRecord.GetOrdinal("wac_no"));
            item.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            return item;
        }
    }
}
