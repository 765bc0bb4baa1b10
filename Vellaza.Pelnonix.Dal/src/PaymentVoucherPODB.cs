/*
 * Reads, lists, counts, saves and deletes payment voucher PO records through stored procedures.
 * Each database method builds its own command with AppConfiguration.CreateCommand and opens and
 * closes the connection within the call. Rows come back through a data reader, and FillDataRecord
 * maps each row onto the entity's fields, so GetItem and GetList share one mapping. Save validates
 * the entity first, then sends its own columns plus the shared save parameters. It copies the
 * concurrency id back from the command into the entity before returning the id, and treats a zero
 * row count as a concurrency conflict.
 */
#region using

using System;
using System.Data;
using System.Data.Common;

using Vellaza.Pelnonix.Validation;
using Vellaza.Pelnonix.BusinessEntities;

#endregion

namespace Vellaza.Pelnonix.Dal
{
    /// <summary>
    /// Data Access class for PaymentVoucherPO.
    /// </summary>
    public class PaymentVoucherPODB
    {
        /// <summary>
        /// Gets PaymentVoucherPO.
        /// </summary>
        /// <param name="paymentvoucherpoId">PaymentVoucherPOId.</param>
        public static PaymentVoucherPO GetItem(int paymentvoucherpoId)
        {
            // Stays null when the procedure returns no row, so callers must check for null rather
            // than expect an exception.
            PaymentVoucherPO myPaymentVoucherPO = null;

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spPaymentVoucherPOSelectSingleItem";

                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", paymentvoucherpoId);

                myCommand.Connection.Open();

                // Create the DataReader
                using (DbDataReader myReader = myCommand.ExecuteReader())
                {
                    // Only the first row is mapped; any further rows in the result are left
                    // unread.
                    if (myReader.Read())
                    {
                        myPaymentVoucherPO = FillDataRecord(myReader);
                    }

                    myReader.Close();
                }

                myCommand.Connection.Close();
            }

            return myPaymentVoucherPO;
        }

        /// <summary>
        /// Gets a collection of PaymentVoucherPO objects.
        /// </summary>
        public static PaymentVoucherPOCollection GetList(PaymentVoucherPOCriteria paymentvoucherpoCriteria)
        {
            // Starts as an empty collection, so a search that matches nothing returns an empty
            // collection rather than null.
            PaymentVoucherPOCollection myPaymentVoucherPOCollection = new PaymentVoucherPOCollection();
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spPaymentVoucherPOSearchList";

                myCommand.Connection.Open();

                // Create the DataReader
                using (DbDataReader myReader = myCommand.ExecuteReader())
                {
                    // With no rows the loop is skipped and the empty collection made above is
                    // returned.
                    if (myReader.HasRows)
                    {
                        myPaymentVoucherPOCollection = new PaymentVoucherPOCollection();
                        while (myReader.Read())
                        {
                            myPaymentVoucherPOCollection.Add(FillDataRecord(myReader));
                        }
                        myReader.Close();
                    }
                }
                myCommand.Connection.Close();
            }

            return myPaymentVoucherPOCollection;
        }

        public static int SelectCountForGetList(PaymentVoucherPOCriteria paymentvoucherpoCriteria)
        {
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spPaymentVoucherPOSearchList";
                DbParameter myParameter = myCommand.CreateParameter();
                myParameter.DbType = DbType.Int32;
                // InputOutput lets the procedure write the total back into this parameter, which
                // is seeded with 0 on the way in.
                myParameter.Direction = ParameterDirection.InputOutput;
                myParameter.ParameterName = "@record_count";
                myParameter.Value = 0;
                myCommand.Parameters.Add(myParameter);
                myCommand.Connection.Open();
                myCommand.ExecuteNonQuery();
                myCommand.Connection.Close();
                // The output value is read only after ExecuteNonQuery has run; the int cast throws
                // if the procedure left it as DBNull.
                return(int) myCommand.Parameters["@record_count"].Value;
            }
        }

        /// <summary>
        /// Saves PaymentVoucherPO.
        /// </summary>
        /// <param name="myPaymentVoucherPO">The PaymentVoucherPO.</param>
        public static int Save(PaymentVoucherPO myPaymentVoucherPO)
        {
            // Validation happens before any command is built, so an invalid entity never reaches
            // the database and the caller gets an exception instead of an id.
            if (!myPaymentVoucherPO.Validate())
            {
                throw new InvalidSaveOperationException("Can't save a paymentvoucherpo in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }

            int id = 0;

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spPaymentVoucherPOInsertUpdateSingleItem";
				
				// These five fields are the entity's own columns; the remaining parameters are
				// added by Helpers.SetSaveParameters below.
				Helpers.CreateParameter (myCommand, DbType.Int32, "@payment_voucher_id", myPaymentVoucherPO.mPaymentVoucherId);
				Helpers.CreateParameter (myCommand, DbType.Int32, "@receiving_id", myPaymentVoucherPO.mReceivingId);
			 	Helpers.CreateParameter (myCommand, DbType.Int32, "@receiving_detail_id", myPaymentVoucherPO.mReceivingDetailId);
				Helpers.CreateParameter (myCommand, DbType.String, "@posting_type", myPaymentVoucherPO.mPostingType);
				Helpers.CreateParameter (myCommand, DbType.String, "@purchases_type", myPaymentVoucherPO.mPurchasesType);
                
                Helpers.SetSaveParameters(myCommand, myPaymentVoucherPO);
                myCommand.Connection.Open();
                int result = myCommand.ExecuteNonQuery();
                // Zero affected rows means the insert or update did not take effect, which is
                // reported as the row having been changed by someone else; the connection is
                // closed before throwing.
                if (result ==  0)
                {
                    myCommand.Connection.Close();
                    throw new DBConcurrencyException("Can't update paymentvoucherpo as it has been updated by someone else");
                }

                // The entity keeps the concurrency id returned by this save, so its next Save is
                // sent with the current value rather than the one it was loaded with.
                myPaymentVoucherPO.mConcurrencyId = Helpers.GetConcurrencyId(myCommand);
                id = Helpers.GetBusinessBaseId(myCommand);
                myCommand.Connection.Close();
            }

            return id;
        }

        /// <summary>
        /// Deletes a PaymentVoucherPO.
        /// </summary>
        /// <param name="id">The PaymentVoucherPO id.</param>
        public static bool Delete(int id)
        {
            int rowsaffected = 0;

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spPaymentVoucherPODeleteSingleItem";
                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", id);

                myCommand.Connection.Open();
                rowsaffected = myCommand.ExecuteNonQuery();
                myCommand.Connection.Close();
            }

            // True when the procedure reports at least one deleted row; an id that matches nothing
            // gives false, not an exception.
            return (rowsaffected > 0);
        }

        /// <summary>
        /// Fill the DataRecord.
        /// </summary>
        /// <param name="myDataRecord">The myDataRecord.</param>
        private static PaymentVoucherPO FillDataRecord(IDataRecord myDataRecord)
        {
            // Columns are found by name through GetOrdinal, so their order in the result set does
            // not matter, but a missing column throws, and the typed getters throw on NULL values.
            PaymentVoucherPO myPaymentVoucherPO = new PaymentVoucherPO();
            myPaymentVoucherPO.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
			myPaymentVoucherPO.mPaymentVoucherId = myDataRecord.GetInt32 (myDataRecord.GetOrdinal ("payment_voucher_id"));
			myPaymentVoucherPO.mReceivingId = myDataRecord.GetInt32 (myDataRecord.GetOrdinal ("receiving_id"));
			myPaymentVoucherPO.mReceivingDetailId = myDataRecord.GetInt32 (myDataRecord.GetOrdinal ("receiving_detail_id"));
			myPaymentVoucherPO.mPurchasesType = myDataRecord.GetString (myDataRecord.GetOrdinal ("purchases_type"));
			myPaymentVoucherPO.mPostingType = myDataRecord.GetString (myDataRecord.GetOrdinal ("posting_type"));
            myPaymentVoucherPO.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            // concurrency_id is read as an untyped value and cast to a byte array, the same form
            // Save writes back into mConcurrencyId.
            myPaymentVoucherPO.mConcurrencyId = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("concurrency_id"));

            return myPaymentVoucherPO;
        }
    }
}
