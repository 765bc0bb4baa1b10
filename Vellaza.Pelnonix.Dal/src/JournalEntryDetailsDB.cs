/*
 * Reads and writes journal entry detail lines through stored procedures, with each public method
 * using its own command and connection and keeping no state between calls. FillDataRecord maps
 * rows for GetItem and GetList and copies the amount as stored, with no debit or credit split.
 * GetList and SelectCountForGetList run one search procedure filtered by the criteria's journal
 * entry id, and the second reads only its @record_count output. Save validates a line, writes it
 * with its remarks and copies back the concurrency value and id, and Delete reports whether any
 * row was removed.
 */
using System.Data;
using System.Data.Common;
using Vellaza.Pelnonix.BusinessEntities;

namespace Vellaza.Pelnonix.Dal 
{ 
    /// <summary>
    /// DataBase logic for JournalEntryDetails
    /// </summary>
    public class JournalEntryDetailsDB
    {
        /// <summary>
        /// Returns null when the procedure yields no row for this id. Only the first row is mapped.
        /// </summary>
        public static JournalEntryDetails GetItem(int journalentrydetailsId)
        {
            JournalEntryDetails journalentrydetails = null;

            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "qaQt_spJournalEntryDetailsSelectSingleItem";
                Helpers.CreateParameter(cmd, DbType.Int32, "@id", journalentrydetailsId);

                cmd.Connection.Open();

                using(IDataReader rdr = cmd.ExecuteReader())
                {
                    if (rdr.Read())
                        journalentrydetails = FillDataRecord(rdr);

                    rdr.Close();
                }

                cmd.Connection.Close();
            }

            return journalentrydetails;
        }

        public static JournalEntryDetailsCollection GetList(JournalEntryDetailsCriteria journalentrydetailsCriteria)
        {
            // Created before the query, so an empty result returns this empty collection rather
            // than null.
            JournalEntryDetailsCollection journalentrydetailsCollection = new JournalEntryDetailsCollection();

            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "qaQt_spJournalEntryDetailsSearchList";
            
                // The criteria's journal entry id is the only value bound to the search.
                Helpers.CreateParameter(cmd, DbType.Int32, "@journal_entry_id", journalentrydetailsCriteria.mJournalEntryId);

                cmd.Connection.Open();
  
                using(DbDataReader rdr = cmd.ExecuteReader())
                {
                    // Skipped when the reader has no rows, which leaves the collection from the
                    // top of the method empty.
                    if (rdr.HasRows)
                    {
                        journalentrydetailsCollection = new JournalEntryDetailsCollection();
                        while (rdr.Read())
                        {
                            journalentrydetailsCollection.Add(FillDataRecord(rdr));
                        }

                        rdr.Close();
                    }
                }

                cmd.Connection.Close();
            }

            return journalentrydetailsCollection;
        }

        public static int SelectCountForGetList(JournalEntryDetailsCriteria journalentrydetailsCriteria)
        {
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "qaQt_spJournalEntryDetailsSearchList";

                Helpers.CreateParameter(cmd, DbType.Int32, "@journal_entry_id", journalentrydetailsCriteria.mJournalEntryId);

                DbParameter outputParameter = cmd.CreateParameter();
                outputParameter.DbType = DbType.Int32;
                // InputOutput with a starting 0, so the parameter has a value going in. The value
                // is read after ExecuteNonQuery, and a DBNull left by the procedure would make the
                // int cast throw.
                outputParameter.Direction = ParameterDirection.InputOutput;
                outputParameter.ParameterName = "@record_count";
                outputParameter.Value = 0;
                cmd.Parameters.Add(outputParameter);

                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();

                return (int)cmd.Parameters["@record_count"].Value;
            }
        }

        /// <summary>
        /// Refuses an entity that fails Validate. Otherwise it writes the line, remarks included,
        /// through the insert-or-update procedure and returns the id read back from the command.
        /// </summary>
        public static int Save(JournalEntryDetails myJournalEntryDetails)
        {
            if (!myJournalEntryDetails.Validate())
                throw new Validation.InvalidSaveOperationException("Can't save a journalentrydetails in an Invalid state. Make sure that IsValid() returns true before you call Save().");

            int id = 0;

            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "qaQt_spJournalEntryDetailsInsertUpdateSingleItem";
                Helpers.CreateParameter(cmd, DbType.Int32, "@journal_entry_id", myJournalEntryDetails.mJournalEntryId);
            	Helpers.CreateParameter(cmd, DbType.Int32, "@chart_of_account_id", myJournalEntryDetails.mChartOfAccountId);
            	Helpers.CreateParameter(cmd, DbType.Boolean, "@normal_balance", myJournalEntryDetails.mNormalBalance);
            	Helpers.CreateParameter(cmd, DbType.Double, "@amount", myJournalEntryDetails.mAmount);
            	Helpers.CreateParameter(cmd, DbType.String, "@remarks", myJournalEntryDetails.mRemarks);
            
                // Runs before Open, so whatever it adds is part of the same procedure call as the
                // field parameters above.
                Helpers.SetSaveParameters(cmd, myJournalEntryDetails);

            	cmd.Connection.Open();
                int result = cmd.ExecuteNonQuery();
                // Zero affected rows means the update did not apply and is reported as a
                // concurrency error.
                if (result == 0)
                {
                    // Closed here because the throw below skips the Close at the end of the block.
                    cmd.Connection.Close();
                    throw new System.Data.DBConcurrencyException("Can't update journalentrydetails as it has been updated by someone else");
                }
                // Both values are read from the command after execution. The new concurrency value
                // is written onto the entity that was passed in.
                myJournalEntryDetails.mConcurrencyId = Helpers.GetConcurrencyId(cmd);
                id = Helpers.GetBusinessBaseId(cmd);
                cmd.Connection.Close();
            }

            return id;
        }

        public static bool Delete(int id)
        {
            int recordsAffected = 0;

            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "qaQt_spJournalEntryDetailsDeleteSingleItem";
                Helpers.CreateParameter(cmd, DbType.Int32, "@id", id);
                
                cmd.Connection.Open();
                recordsAffected = cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }

            // Returns true when at least one row was affected, and false for an id that matches
            // nothing.
            return recordsAffected > 0;
        }

        /// <summary>
        /// Builds one entity from the current row by column name, including the account code and
        /// name that come back with the line. A NULL in any mapped column makes its typed getter
        /// throw, and concurrency_id must hold a byte array.
        /// </summary>
        private static JournalEntryDetails FillDataRecord(IDataRecord myDataRecord)
        {
            JournalEntryDetails myJournalEntryDetails = new JournalEntryDetails();
            myJournalEntryDetails.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id")); 
            myJournalEntryDetails.mJournalEntryId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("journal_entry_id")); 
            myJournalEntryDetails.mChartOfAccountId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("chart_of_account_id")); 
            myJournalEntryDetails.mNormalBalance = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("normal_balance")); 
            // Kept as the signed value from the row. Unlike the general journal lines, this
            // mapping does not split it into debit and credit amounts.
            myJournalEntryDetails.mAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("amount")); 
            myJournalEntryDetails.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks")); 
            myJournalEntryDetails.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable")); 
            myJournalEntryDetails.mConcurrencyId = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("concurrency_id"));
            myJournalEntryDetails.mChartOfAccountIdCode = myDataRecord.GetString(myDataRecord.GetOrdinal("chart_of_account_id_code"));
            myJournalEntryDetails.mChartOfAccountIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("chart_of_account_id_name"));

            return myJournalEntryDetails;
        }
    }
}
