/*
 * Records and reads cancelled petty cash vouchers through stored procedures, each cancellation
 * linking a reference id to a reverse id. SaveByIdEncodedBy writes a cancellation from only an id
 * and the encoder's name, while Save sends the full entity after validation and refreshes its
 * concurrency id. GetList and SelectCountForGetList call the same search procedure with the same
 * two criteria fields: one reads the rows, the other only the @record_count output, so a list and
 * its total use the same filter. FillDataRecord maps each row to an entity for GetItem and
 * GetList. Each database method opens and closes its own connection within the call.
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
    /// Data Access class for PettyCashVoucherCancelled.
    /// </summary>
    public class PettyCashVoucherCancelledDB
    {
        /// <summary>
        /// Saves a PettyCashVoucherCancelled by id and encoder.
        /// </summary>
        /// <param name="id">The PettyCashVoucherCancelled id.</param>
        /// <param name="encoded_by">The encoder.</param>
        public static bool SaveByIdEncodedBy(int id, string encoded_by)
        {
            // Stays 0 unless the procedure reports affected rows, so the method returns false when
            // nothing was written.
            int rowsaffected = 0;

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                // Only the id and the encoder are sent; any other column values are left to the
                // procedure.
                myCommand.CommandText = "qaQt_spPettyCashVoucherCancelledInsertUpdateByIdEncodedBy";
                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", id);
                Helpers.CreateParameter(myCommand, DbType.String, "@encoded_by", encoded_by);

                myCommand.Connection.Open();

                rowsaffected = myCommand.ExecuteNonQuery();

                myCommand.Connection.Close();
            }

            // For example, 1 affected row gives true and 0 gives false; no exception is raised
            // when nothing is written.
            return (rowsaffected > 0);
        }

        public static PettyCashVoucherCancelled GetItem(int pettycashvouchercancelledId)
        {
            // Stays null when no row matches the id, so callers must check the result for null.
            PettyCashVoucherCancelled myPettyCashVoucherCancelled = null;

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spPettyCashVoucherCancelledSelectSingleItem";

                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", pettycashvouchercancelledId);

                myCommand.Connection.Open();

                // Create the DataReader
                using (DbDataReader myReader = myCommand.ExecuteReader())
                {
                    // Only the first row is mapped; any further rows are ignored.
                    if (myReader.Read())
                    {
                        myPettyCashVoucherCancelled = FillDataRecord(myReader);
                    }

                    myReader.Close();
                }

                myCommand.Connection.Close();
            }

            return myPettyCashVoucherCancelled;
        }

        /// <summary>
        /// Gets a collection of PettyCashVoucherCancelled objects.
        /// </summary>
        public static PettyCashVoucherCancelledCollection GetList(PettyCashVoucherCancelledCriteria pettycashvouchercancelledCriteria)
        {
            // An empty collection is returned as is when the search finds no rows, so callers
            // never receive null.
            PettyCashVoucherCancelledCollection myPettyCashVoucherCancelledCollection = new PettyCashVoucherCancelledCollection();
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spPettyCashVoucherCancelledSearchList";

                // The search keeps to the cancelled voucher and the reversing entry of the criteria.
                Helpers.CreateParameter(myCommand, DbType.Int32, "@reference_id", pettycashvouchercancelledCriteria.mReferenceId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@reverse_id", pettycashvouchercancelledCriteria.mReverseId);
                myCommand.Connection.Open();

                // Create the DataReader
                using (DbDataReader myReader = myCommand.ExecuteReader())
                {
                    // The loop runs only when rows exist; otherwise the empty collection made
                    // above is returned.
                    if (myReader.HasRows)
                    {
                        myPettyCashVoucherCancelledCollection = new PettyCashVoucherCancelledCollection();
                        while (myReader.Read())
                        {
                            myPettyCashVoucherCancelledCollection.Add(FillDataRecord(myReader));
                        }
                        myReader.Close();
                    }
                }
                myCommand.Connection.Close();
            }

            return myPettyCashVoucherCancelledCollection;
        }

        public static int SelectCountForGetList(PettyCashVoucherCancelledCriteria pettycashvouchercancelledCriteria)
        {
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spPettyCashVoucherCancelledSearchList";
                DbParameter myParameter = myCommand.CreateParameter();
                myParameter.DbType = DbType.Int32;
                // InputOutput lets the procedure overwrite the seeded 0 with the total when the
                // call finishes.
                myParameter.Direction = ParameterDirection.InputOutput;
                myParameter.ParameterName = "@record_count";
                myParameter.Value = 0;
                myCommand.Parameters.Add(myParameter);
                // The same two criteria values as GetList, so the count and the list are filtered
                // the same way.
                Helpers.CreateParameter(myCommand, DbType.Int32, "@reference_id", pettycashvouchercancelledCriteria.mReferenceId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@reverse_id", pettycashvouchercancelledCriteria.mReverseId);
                myCommand.Connection.Open();
                myCommand.ExecuteNonQuery();
                myCommand.Connection.Close();
                // Read only after ExecuteNonQuery has completed; the int cast throws if the output
                // was left as DBNull.
                return(int) myCommand.Parameters["@record_count"].Value;
            }
        }

        /// <summary>
        /// Saves PettyCashVoucherCancelled.
        /// </summary>
        /// <param name="myPettyCashVoucherCancelled">The PettyCashVoucherCancelled.</param>
        public static int Save(PettyCashVoucherCancelled myPettyCashVoucherCancelled)
        {
            // Validation runs before any command is built, so an invalid entity raises
            // InvalidSaveOperationException and never reaches the database.
            if (!myPettyCashVoucherCancelled.Validate())
            {
                throw new InvalidSaveOperationException("Can't save a pettycashvouchercancelled in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }

            int id = 0;

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spPettyCashVoucherCancelledInsertUpdateSingleItem";
				
				// date_created and encoded_by are taken from the entity, so the caller must set
				// them before Save; the common parameters are added by SetSaveParameters below.
				Helpers.CreateParameter (myCommand, DbType.DateTime, "@date_created", myPettyCashVoucherCancelled.mDateCreated);
				Helpers.CreateParameter (myCommand, DbType.String, "@encoded_by", myPettyCashVoucherCancelled.mEncodedBy);
				Helpers.CreateParameter (myCommand, DbType.Int32, "@reference_id", myPettyCashVoucherCancelled.mReferenceId);
				Helpers.CreateParameter (myCommand, DbType.Int32, "@reverse_id", myPettyCashVoucherCancelled.mReverseId);
                
                Helpers.SetSaveParameters(myCommand, myPettyCashVoucherCancelled);
                myCommand.Connection.Open();
                int result = myCommand.ExecuteNonQuery();
                // Zero affected rows is reported as a concurrency conflict; the connection is
                // closed before the exception is thrown.
                if (result ==  0)
                {
                    myCommand.Connection.Close();
                    throw new DBConcurrencyException("Can't update pettycashvouchercancelled as it has been updated by someone else");
                }

                // The entity takes the concurrency id returned by this save, so a second Save of
                // the same object is sent with the current value.
                myPettyCashVoucherCancelled.mConcurrencyId = Helpers.GetConcurrencyId(myCommand);
                // The id comes back from the command, so a newly inserted cancellation returns the
                // id the database gave it.
                id = Helpers.GetBusinessBaseId(myCommand);
                myCommand.Connection.Close();
            }

            return id;
        }

        /// <summary>
        /// Deletes a PettyCashVoucherCancelled.
        /// </summary>
        /// <param name="id">The PettyCashVoucherCancelled id.</param>
        public static bool Delete(int id)
        {
            int rowsaffected = 0;

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spPettyCashVoucherCancelledDeleteSingleItem";
                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", id);

                myCommand.Connection.Open();
                rowsaffected = myCommand.ExecuteNonQuery();
                myCommand.Connection.Close();
            }

            // True when at least one row was deleted; an unknown id gives false.
            return (rowsaffected > 0);
        }

        /// <summary>
        /// Fill the DataRecord.
        /// </summary>
        /// <param name="myDataRecord">The myDataRecord.</param>
        private static PettyCashVoucherCancelled FillDataRecord(IDataRecord myDataRecord)
        {
            PettyCashVoucherCancelled myPettyCashVoucherCancelled = new PettyCashVoucherCancelled();
            // Columns are looked up by name, so their order in the result set is free, but a
            // missing column throws, and the typed getters throw when a column holds NULL.
            myPettyCashVoucherCancelled.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
			myPettyCashVoucherCancelled.mDateCreated = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date_created"));
			myPettyCashVoucherCancelled.mEncodedBy = myDataRecord.GetString(myDataRecord.GetOrdinal("encoded_by"));
			myPettyCashVoucherCancelled.mReferenceId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("reference_id"));
			myPettyCashVoucherCancelled.mReverseId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("reverse_id"));
            myPettyCashVoucherCancelled.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            // concurrency_id is read as an untyped value and cast to a byte array, the form Save
            // later sends back.
            myPettyCashVoucherCancelled.mConcurrencyId = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("concurrency_id"));

            return myPettyCashVoucherCancelled;
        }
    }
}
