/*
 * Moves PaymentVoucherCancelled records between entities and stored procedures through static
 * methods that share no state. Each method gets a command from AppConfiguration.CreateCommand,
 * names a stored procedure, adds parameters, opens the command's connection, runs it and closes
 * the connection. Reads go through FillDataRecord, which turns the reader's current row into a new
 * entity. Writes report whether any row changed, except Save, which also copies the new
 * concurrency id back onto the entity and returns an id read from the command.
 */
using System;
using System.Data;
using System.Data.Common;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.Dal
{
    public class PaymentVoucherCancelledDB
    {
        /// <summary>
        /// Sends only the id and encoder name to the insert-or-update procedure, skipping entity
        /// validation; returns true when the procedure reports at least one affected row.
        /// </summary>
        public static bool SaveByIdEncodedBy(int id, string encoded_by)
        {
            int rowsAffected = 0;
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "qaQt_spPaymentVoucherCancelledInsertUpdateByIdEncodedBy";

                Helpers.CreateParameter(cmd, DbType.Int32, "@id", id);
                Helpers.CreateParameter(cmd, DbType.String, "@encoded_by", encoded_by);

                cmd.Connection.Open();
                rowsAffected = cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }
            return rowsAffected > 0;
        }

        /// <summary>
        /// Returns null when the procedure yields no row; when it yields several, only the first is
        /// mapped.
        /// </summary>
        public static PaymentVoucherCancelled GetItem(int paymentvouchercancelledId)
        {
            PaymentVoucherCancelled item = null;

            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "qaQt_spPaymentVoucherCancelledSelectSingleItem";

                Helpers.CreateParameter(cmd, DbType.Int32, "@id", paymentvouchercancelledId);

                cmd.Connection.Open();

                using (DbDataReader dataReader = cmd.ExecuteReader())
                {
                    // Read advances to the first row and returns false on an empty result, so item
                    // stays null.
                    if (dataReader.Read())
                    {
                        item = FillDataRecord(dataReader);
                    }
                    dataReader.Close();
                }

                cmd.Connection.Close();

            }

            return item;
        }

        /// <summary>
        /// Returns an empty collection rather than null when there are no rows.
        /// </summary>
        public static PaymentVoucherCancelledCollection GetList(PaymentVoucherCancelledCriteria paymentvouchercancelledCriteria)
        {
            PaymentVoucherCancelledCollection myPaymentVoucherCancelledCollection = new PaymentVoucherCancelledCollection();

            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "qaQt_spPaymentVoucherCancelledSearchList";

                cmd.Connection.Open();

                using (DbDataReader dataReader = cmd.ExecuteReader())
                {
                    // The Close inside this branch only runs when rows exist; the using block
                    // disposes the reader in either case.
                    if (dataReader.HasRows)
                    {
                        myPaymentVoucherCancelledCollection = new PaymentVoucherCancelledCollection();
                        while (dataReader.Read())
                        {
                            myPaymentVoucherCancelledCollection.Add(FillDataRecord(dataReader));
                        }
                        dataReader.Close();
                    }
                }

                cmd.Connection.Close();
            }

            return myPaymentVoucherCancelledCollection;
        }

        /// <summary>
        /// Gets the total through an output parameter instead of reading rows.
        /// </summary>
        public static int SelectCountForGetList(PaymentVoucherCancelledCriteria paymentvouchercancelledCriteria)
        {
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "qaQt_spPaymentVoucherCancelledSearchList";

                DbParameter recordCountParameter = cmd.CreateParameter();
                recordCountParameter.DbType = DbType.Int32;
                // InputOutput with a starting value of 0 sends the parameter in and lets the
                // procedure overwrite it.
                recordCountParameter.Direction = System.Data.ParameterDirection.InputOutput;
                recordCountParameter.ParameterName = "@record_count";
                recordCountParameter.Value = 0;
                cmd.Parameters.Add(recordCountParameter);

                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();

                // The cast assumes the procedure left an int in the parameter.
                return (int)cmd.Parameters["@record_count"].Value;
            }
        }

        /// <summary>
        /// Throws InvalidSaveOperationException before touching the database when Validate returns
        /// false.
        /// </summary>
        public static int Save(PaymentVoucherCancelled myPaymentVoucherCancelled)
        {

            if (!myPaymentVoucherCancelled.Validate())
            {
                throw new InvalidSaveOperationException("Can't save a paymentvouchercancelled in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }

            int recordsAffected = 0;

            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "qaQt_spPaymentVoucherCancelledInsertUpdateSingleItem";

                //input parameters
                Helpers.CreateParameter(cmd, DbType.DateTime, "@date_created", myPaymentVoucherCancelled.mDateCreated);
                Helpers.CreateParameter(cmd, DbType.String, "@encoded_by", myPaymentVoucherCancelled.mEncodedBy);
                Helpers.CreateParameter(cmd, DbType.Int32, "@reference_id", myPaymentVoucherCancelled.mReferenceId);
                Helpers.CreateParameter(cmd, DbType.Int32, "@reverse_id", myPaymentVoucherCancelled.mReverseId);
                Helpers.SetSaveParameters(cmd, myPaymentVoucherCancelled);

                cmd.Connection.Open();

                recordsAffected = cmd.ExecuteNonQuery();

                // Zero affected rows is read as a concurrency clash, so the connection is closed
                // by hand and DBConcurrencyException is thrown instead of returning 0.
                if (recordsAffected == 0)
                {
                    cmd.Connection.Close();
                    throw new DBConcurrencyException("Can't update paymentvouchercancelled as it has been updated by someone else");
                }

                //Get output parameters
                myPaymentVoucherCancelled.mConcurrencyId = Helpers.GetConcurrencyId(cmd);
                // recordsAffected is reused here, so the method returns the id that
                // Helpers.GetBusinessBaseId reads from the command, not a row count.
                recordsAffected = Helpers.GetBusinessBaseId(cmd);

                cmd.Connection.Close();

            }

            return recordsAffected;
        }

        /// <summary>
        /// Returns false when no row matched the id.
        /// </summary>
        public static bool Delete(int id)
        {
            int rowsAffected = 0;
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "qaQt_spPaymentVoucherCancelledDeleteSingleItem";

                Helpers.CreateParameter(cmd, DbType.Int32, "@id", id);

                cmd.Connection.Open();
                rowsAffected = cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }
            return rowsAffected > 0;
        }

        /// <summary>
        /// Columns are found by name through GetOrdinal, so their order in the result set does not
        /// matter, but each named column must be present. The caller must have positioned the
        /// reader on a row with Read first.
        /// </summary>
        private static PaymentVoucherCancelled FillDataRecord(IDataRecord myDataRecord)
        {
            PaymentVoucherCancelled myPaymentVoucherCancelled = new PaymentVoucherCancelled();

            myPaymentVoucherCancelled.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            myPaymentVoucherCancelled.mDateCreated = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date_created"));
            myPaymentVoucherCancelled.mEncodedBy = myDataRecord.GetString(myDataRecord.GetOrdinal("encoded_by"));
            myPaymentVoucherCancelled.mReferenceId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("reference_id"));
            myPaymentVoucherCancelled.mReverseId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("reverse_id"));
            myPaymentVoucherCancelled.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            // The concurrency value comes back as a byte array and is stored as-is, which is what
            // Save later writes back through SetSaveParameters.
            myPaymentVoucherCancelled.mConcurrencyId = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("concurrency_id"));

            return myPaymentVoucherCancelled;
        }
    }
}
