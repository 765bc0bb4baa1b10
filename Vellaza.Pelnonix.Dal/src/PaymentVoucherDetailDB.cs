/*
 * Reads, counts, saves and deletes payment voucher detail rows through stored procedures, and
 * turns each result row into a PaymentVoucherDetail with FillDataRecord. Each method gets its own
 * command from AppConfiguration.CreateCommand, binds parameters through Helpers, opens the
 * connection, runs the command and closes the connection again, so the class keeps no state
 * between calls. GetItem and GetList share one row mapper. SelectCountForGetList runs the same
 * search procedure as GetList but only reads a record count back. Save writes the entity and then
 * copies the new concurrency id and record id from the command.
 */
using System;
using System.Text;
using System.Data;
using System.Data.Common;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Dal;

namespace Vellaza.Pelnonix.Dal
{
    public class PaymentVoucherDetailDB
    {
        /// <summary>
        /// Returns the detail with the given id, or null when the procedure returns no row; only
        /// the first row is read and mapped.
        /// </summary>
        public static PaymentVoucherDetail GetItem(int paymentvoucherdetailId)
        {
            PaymentVoucherDetail paymentvoucherdetail = null;

            // Get the database specific connection and command objects.
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "qaQt_spPaymentVoucherDetailSelectSingleItem";

                Helpers.CreateParameter(cmd, DbType.Int32, "@id", paymentvoucherdetailId);

                cmd.Connection.Open();

                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        paymentvoucherdetail = FillDataRecord(reader);
                    }
                    reader.Close();
                }

                cmd.Connection.Close();
            }

            return paymentvoucherdetail;
        }


        /// <summary>
        /// Returns the detail lines for the criteria's mPaymentVoucherId in the order the procedure
        /// yields them; when nothing matches, the result is an empty collection rather than null.
        /// </summary>
        public static PaymentVoucherDetailCollection GetList(PaymentVoucherDetailCriteria paymentvoucherdetailCriteria)
        {
            PaymentVoucherDetailCollection paymentvoucherdetailCollection = new PaymentVoucherDetailCollection();

            // Get the database specific connection and command objects.
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "qaQt_spPaymentVoucherDetailSearchList";

                Helpers.CreateParameter(cmd, DbType.Int32, "@payment_voucher_id", paymentvoucherdetailCriteria.mPaymentVoucherId);

                cmd.Connection.Open();

                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.HasRows)
                    {
                        paymentvoucherdetailCollection = new PaymentVoucherDetailCollection();
                        while (reader.Read())
                        {
                            paymentvoucherdetailCollection.Add(FillDataRecord(reader));
                        }
                        reader.Close();
                    }
                }

                cmd.Connection.Close();
            }

            return paymentvoucherdetailCollection;
        }

        public static int SelectCountForGetList(PaymentVoucherDetailCriteria paymentvoucherdetailCriteria)
        {
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "qaQt_spPaymentVoucherDetailSearchList";

                Helpers.CreateParameter(cmd, DbType.Int32, "@payment_voucher_id", paymentvoucherdetailCriteria.mPaymentVoucherId);

                DbParameter prmRecordCount = cmd.CreateParameter();
                prmRecordCount.DbType = DbType.Int32;
                // InputOutput with a starting value of 0, because the parameter is both sent to
                // the procedure and read back from it.
                prmRecordCount.Direction = ParameterDirection.InputOutput;
                prmRecordCount.ParameterName = "@record_count";
                prmRecordCount.Value = 0;
                cmd.Parameters.Add(prmRecordCount);

                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();

                // Output values can be read once ExecuteNonQuery has returned; the unboxing cast
                // needs the procedure to hand back an int.
                return (int)cmd.Parameters["@record_count"].Value;
            }
        }

        /// <summary>
        /// Inserts or updates one detail through a single procedure and returns the id the command
        /// reports; an entity that fails Validate throws InvalidSaveOperationException before any
        /// command is built.
        /// </summary>
        public static int Save(PaymentVoucherDetail myPaymentVoucherDetail)
        {
            if (!myPaymentVoucherDetail.Validate())
            {
                throw new Validation.InvalidSaveOperationException("Can't save a paymentvoucherdetail in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }

            int? id = 0;

            // Get the database specific connection and command objects.
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "qaQt_spPaymentVoucherDetailInsertUpdateSingleItem";

                Helpers.CreateParameter(cmd, DbType.Int32, "@payment_voucher_id", myPaymentVoucherDetail.mPaymentVoucherId);
                Helpers.CreateParameter(cmd, DbType.Int32, "@chart_of_account_id", myPaymentVoucherDetail.mChartOfAccountId);
                Helpers.CreateParameter(cmd, DbType.Boolean, "@normal_balance", myPaymentVoucherDetail.mNormalBalance);
                Helpers.CreateParameter(cmd, DbType.Double, "@amount", myPaymentVoucherDetail.mAmount);
                Helpers.CreateParameter(cmd, DbType.Double, "@amount_php", myPaymentVoucherDetail.mAmountPhp);
                Helpers.CreateParameter(cmd, DbType.String, "@remarks", myPaymentVoucherDetail.mRemarks);
                Helpers.CreateParameter(cmd, DbType.Boolean, "@is_cancelled", myPaymentVoucherDetail.mIsCancelled);
                Helpers.CreateParameter(cmd, DbType.Boolean, "@check_amount", myPaymentVoucherDetail.mCheckAmount);
                // Helpers.SetSaveParameters adds further save parameters from the entity;
                // GetConcurrencyId and GetBusinessBaseId below read their results back from this
                // same command after it has run.
                Helpers.SetSaveParameters(cmd, myPaymentVoucherDetail);
                
                cmd.Connection.Open();
                int rowAffected = cmd.ExecuteNonQuery();
                // Zero affected rows is reported as a concurrency conflict: the connection is
                // closed first, then DBConcurrencyException is thrown, and the entity keeps its
                // old concurrency id.
                if (rowAffected == 0)
                {
                    cmd.Connection.Close();
                    throw new DBConcurrencyException("Can't update paymentvoucherdetail as it has been updated by someone else");
                }
                // The entity takes the concurrency id returned by this save, so a later Save of
                // the same object sends the new value.
                myPaymentVoucherDetail.mConcurrencyId = Helpers.GetConcurrencyId(cmd);
                id = Helpers.GetBusinessBaseId(cmd);

                cmd.Connection.Close();
            }

            // The cast from int? to int needs GetBusinessBaseId to have returned a value.
            return (int)id;

        }

        /// <summary>
        /// Returns true when the delete procedure reports at least one affected row; a count of
        /// zero gives false, not an exception.
        /// </summary>
        public static bool Delete(int id)
        {
            int rows = 0;

            // Get the database specific connection and command objects.
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "qaQt_spPaymentVoucherDetailDeleteSingleItem";

                Helpers.CreateParameter(cmd, DbType.Int32, "@id", id);
                
                cmd.Connection.Open();
                rows = cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }

            return (rows > 0);
        }
        /// <summary>
        /// Maps the current reader row by column name, so the column order in the result set
        /// doesn't matter, but every named column must be present; the typed getters are called
        /// without IsDBNull checks.
        /// </summary>
        private static PaymentVoucherDetail FillDataRecord(IDataRecord myDataRecord)
        {
            PaymentVoucherDetail paymentvoucherdetail = new PaymentVoucherDetail();
            paymentvoucherdetail.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            paymentvoucherdetail.mPaymentVoucherId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("payment_voucher_id"));
            paymentvoucherdetail.mChartOfAccountId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("chart_of_account_id"));
            paymentvoucherdetail.mNormalBalance = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("normal_balance"));
            paymentvoucherdetail.mAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("amount"));
            paymentvoucherdetail.mAmountPhp = myDataRecord.GetDouble(myDataRecord.GetOrdinal("amount_php"));
            paymentvoucherdetail.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
            paymentvoucherdetail.mIsCancelled = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("is_cancelled"));
            paymentvoucherdetail.mCheckAmount = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("check_amount"));
            paymentvoucherdetail.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            paymentvoucherdetail.mConcurrencyId = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("concurrency_id"));
            paymentvoucherdetail.mChartOfAccountIdCode = myDataRecord.GetString(myDataRecord.GetOrdinal("chart_of_account_id_code"));
            paymentvoucherdetail.mChartOfAccountIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("chart_of_account_id_name"));
            // Splits the signed amount into two non-negative figures: 150.0 gives debit 150.0 and
            // credit 0, -75.0 gives debit 0 and credit 75.0, and 0 gives 0 for both.
            paymentvoucherdetail.mDebitAmount = (paymentvoucherdetail.mAmount > 0) ? paymentvoucherdetail.mAmount : 0;
            paymentvoucherdetail.mCreditAmount = (paymentvoucherdetail.mAmount < 0) ? paymentvoucherdetail.mAmount * -1 : 0;
            return paymentvoucherdetail;
        }
    }
}
