/*
 * Reads, counts, saves and deletes the link rows that join a payment voucher to a payee
 * information ledger detail, all through stored procedures. Each method builds a fresh command
 * from AppConfiguration.CreateCommand and opens and closes its own connection. Rows read from the
 * database pass through FillDataRecord. Save sends the two ids plus the parameters that Helpers
 * adds, then copies the new concurrency id and record id from the command.
 */
using System;
using System.Data;
using System.Data.Common;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Dal;

namespace Vellaza.Pelnonix.Dal
{
    public class PaymentVoucherPLDDB
    {
        /// <summary>
        /// Returns the link with the given id, or null when the procedure returns no row; only the
        /// first row is mapped.
        /// </summary>
        public static PaymentVoucherPLD GetItem(int paymentvoucherpldId)
        {
            PaymentVoucherPLD paymentvoucherpld = null;

            // Get the database specific connection and command objects.
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "qaQt_spPaymentVoucherPLDSelectSingleItem";

                Helpers.CreateParameter(cmd, DbType.Int32, "@id", paymentvoucherpldId);

                cmd.Connection.Open();

                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        paymentvoucherpld = FillDataRecord(reader);
                    }
                    reader.Close();
                }

                cmd.Connection.Close();
            }

            return paymentvoucherpld;
        }


        /// <summary>
        /// Maps every row the search procedure returns; when the result has no rows, an empty
        /// collection is returned rather than null.
        /// </summary>
        public static PaymentVoucherPLDCollection GetList(PaymentVoucherPLDCriteria paymentvoucherpldCriteria)
        {
            PaymentVoucherPLDCollection paymentvoucherpldCollection = new PaymentVoucherPLDCollection();

            // Get the database specific connection and command objects.
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "qaQt_spPaymentVoucherPLDSearchList";

                cmd.Connection.Open();

                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.HasRows)
                    {
                        paymentvoucherpldCollection = new PaymentVoucherPLDCollection();
                        while (reader.Read())
                        {
                            paymentvoucherpldCollection.Add(FillDataRecord(reader));
                        }
                        reader.Close();
                    }
                }

                cmd.Connection.Close();
            }

            return paymentvoucherpldCollection;
        }

        public static int SelectCountForGetList(PaymentVoucherPLDCriteria paymentvoucherpldCriteria)
        {
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "qaQt_spPaymentVoucherPLDSearchList";

                DbParameter prmRecordCount = cmd.CreateParameter();
                prmRecordCount.DbType = DbType.Int32;
                prmRecordCount.Direction = ParameterDirection.InputOutput;
                prmRecordCount.ParameterName = "@record_count";
                // Starts at 0 because an InputOutput parameter is sent in as well as read back.
                prmRecordCount.Value = 0;
                cmd.Parameters.Add(prmRecordCount);

                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();

                return (int)cmd.Parameters["@record_count"].Value;
            }
        }

        /// <summary>
        /// Saves one voucher-to-ledger-detail link and returns the id the command reports; Validate
        /// must pass first, otherwise InvalidSaveOperationException is thrown before any command is
        /// built.
        /// </summary>
        public static int Save(PaymentVoucherPLD myPaymentVoucherPLD)
        {
            if (!myPaymentVoucherPLD.Validate())
            {
                throw new Validation.InvalidSaveOperationException("Can't save a paymentvoucherpld in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }

            int? id = 0;

            // Get the database specific connection and command objects.
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "qaQt_spPaymentVoucherPLDInsertUpdateSingleItem";

                Helpers.CreateParameter(cmd, DbType.Int32, "@payment_voucher_id", myPaymentVoucherPLD.mPaymentVoucherId);
                Helpers.CreateParameter(cmd, DbType.Int32, "@payee_information_ledger_details_id", myPaymentVoucherPLD.mPayeeInformationLedgerDetailsId);
                // Further save parameters come from Helpers.SetSaveParameters; the helpers after
                // the execute read their results from this same command.
                Helpers.SetSaveParameters(cmd, myPaymentVoucherPLD);
                
                cmd.Connection.Open();
                int rowAffected = cmd.ExecuteNonQuery();
                // No affected rows means a concurrency conflict: the connection is closed before
                // DBConcurrencyException is thrown, and the entity keeps its old concurrency id.
                if (rowAffected == 0)
                {
                    cmd.Connection.Close();
                    throw new DBConcurrencyException("Can't update paymentvoucherpld as it has been updated by someone else");
                }
                myPaymentVoucherPLD.mConcurrencyId = Helpers.GetConcurrencyId(cmd);
                id = Helpers.GetBusinessBaseId(cmd);

                cmd.Connection.Close();
            }

            // The cast from int? needs GetBusinessBaseId to have returned a value.
            return (int)id;

        }

        /// <summary>
        /// Returns true when at least one row was reported deleted; zero gives false.
        /// </summary>
        public static bool Delete(int id)
        {
            int rows = 0;

            // Get the database specific connection and command objects.
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "qaQt_spPaymentVoucherPLDDeleteSingleItem";

                Helpers.CreateParameter(cmd, DbType.Int32, "@id", id);
                
                cmd.Connection.Open();
                rows = cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }

            return (rows > 0);
        }
        /// <summary>
        /// Maps the current row by column name, so every named column must be present, and the
        /// typed getters are called without IsDBNull checks.
        /// </summary>
        private static PaymentVoucherPLD FillDataRecord(IDataRecord myDataRecord)
        {
            PaymentVoucherPLD paymentvoucherpld = new PaymentVoucherPLD();
            paymentvoucherpld.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            paymentvoucherpld.mPaymentVoucherId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("payment_voucher_id"));
            paymentvoucherpld.mPayeeInformationLedgerDetailsId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("payee_information_ledger_details_id"));
            paymentvoucherpld.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            paymentvoucherpld.mConcurrencyId = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("concurrency_id"));
            return paymentvoucherpld;
        }
    }
}
