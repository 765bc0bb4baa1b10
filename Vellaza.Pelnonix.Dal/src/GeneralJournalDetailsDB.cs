/*
 * Reads and writes general journal detail lines through stored procedures, using one fresh command
 * and connection per call and keeping no state between calls. GetItem and GetList turn rows into
 * GeneralJournalDetails through FillDataRecord, which also splits the signed amount into debit and
 * credit figures. GetList and SelectCountForGetList run the same search procedure with the
 * criteria's general journal id: the first collects rows and the second reads only the
 * @record_count output. Save validates a line, writes it and copies back the concurrency value and
 * id, and Delete reports whether any row was removed.
 */
using System.Data;
using System.Data.Common;
using Vellaza.Pelnonix.BusinessEntities;

namespace Vellaza.Pelnonix.Dal 
{ 
    /// <summary>
    /// DataBase logic for GeneralJournalDetails
    /// </summary>
    public class GeneralJournalDetailsDB
    {
        /// <summary>
        /// Returns null when no line has this id. Only the first returned row is mapped.
        /// </summary>
        public static GeneralJournalDetails GetItem(int generaljournaldetailsId)
        {
            GeneralJournalDetails generaljournaldetails = null;

            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "qaQt_spGeneralJournalDetailsSelectSingleItem";
                Helpers.CreateParameter(cmd, DbType.Int32, "@id", generaljournaldetailsId);

                cmd.Connection.Open();

                using(IDataReader rdr = cmd.ExecuteReader())
                {
                    if (rdr.Read())
                        generaljournaldetails = FillDataRecord(rdr);

                    rdr.Close();
                }

                cmd.Connection.Close();
            }

            return generaljournaldetails;
        }

        public static GeneralJournalDetailsCollection GetList(GeneralJournalDetailsCriteria generaljournaldetailsCriteria)
        {
            // Created before the query, so a search that matches nothing still returns a usable
            // empty collection.
            GeneralJournalDetailsCollection generaljournaldetailsCollection = new GeneralJournalDetailsCollection();

            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "qaQt_spGeneralJournalDetailsSearchList";
            
                // The criteria's general journal id is the only value bound to the search
                // procedure.
                Helpers.CreateParameter(cmd, DbType.Int32, "@general_journal_id", generaljournaldetailsCriteria.mGeneralJournalId);

                cmd.Connection.Open();
  
                using(DbDataReader rdr = cmd.ExecuteReader())
                {
                    // When the reader has no rows this block is skipped and the collection from
                    // the top of the method is returned empty, never null.
                    if (rdr.HasRows)
                    {
                        generaljournaldetailsCollection = new GeneralJournalDetailsCollection();
                        while (rdr.Read())
                        {
                            generaljournaldetailsCollection.Add(FillDataRecord(rdr));
                        }

                        rdr.Close();
                    }
                }

                cmd.Connection.Close();
            }

            return generaljournaldetailsCollection;
        }

        public static int SelectCountForGetList(GeneralJournalDetailsCriteria generaljournaldetailsCriteria)
        {
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "qaQt_spGeneralJournalDetailsSearchList";

                // Binds the same filter as GetList so the count describes the same search.
                Helpers.CreateParameter(cmd, DbType.Int32, "@general_journal_id", generaljournaldetailsCriteria.mGeneralJournalId);

                DbParameter outputParameter = cmd.CreateParameter();
                outputParameter.DbType = DbType.Int32;
                // Sent as InputOutput with a starting 0 and read after ExecuteNonQuery returns. If
                // the procedure leaves it DBNull, the int cast on the return line throws.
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
        /// Refuses an entity that fails Validate. Otherwise it writes the line's journal, account,
        /// balance side and amount, and returns the id read back from the command.
        /// </summary>
        public static int Save(GeneralJournalDetails myGeneralJournalDetails)
        {
            if (!myGeneralJournalDetails.Validate())
                throw new Validation.InvalidSaveOperationException("Can't save a generaljournaldetails in an Invalid state. Make sure that IsValid() returns true before you call Save().");

            int id = 0;

            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "qaQt_spGeneralJournalDetailsInsertUpdateSingleItem";
                Helpers.CreateParameter(cmd, DbType.Int32, "@general_journal_id", myGeneralJournalDetails.mGeneralJournalId);
            	Helpers.CreateParameter(cmd, DbType.Int32, "@chart_of_account_id", myGeneralJournalDetails.mChartOfAccountId);
            	Helpers.CreateParameter(cmd, DbType.Boolean, "@normal_balance", myGeneralJournalDetails.mNormalBalance);
            	Helpers.CreateParameter(cmd, DbType.Double, "@amount", myGeneralJournalDetails.mAmount);
            
                // Comes after the field parameters and before Open, so whatever it adds travels
                // with them in the single procedure call.
                Helpers.SetSaveParameters(cmd, myGeneralJournalDetails);

            	cmd.Connection.Open();
                // The try/finally closes the connection on every path, including the concurrency
                // exception below and any failure while reading results back.
                try
                {
                int result = cmd.ExecuteNonQuery();
                // No affected rows means the update did not apply, so the save is refused with a
                // concurrency error.
                if (result == 0) throw new System.Data.DBConcurrencyException("Can't update generaljournaldetails as it has been updated by someone else");
                // Read from the command only after execution. The fresh concurrency value replaces
                // the one held on the entity.
                myGeneralJournalDetails.mConcurrencyId = Helpers.GetConcurrencyId(cmd);
                id = Helpers.GetBusinessBaseId(cmd);
                }
                finally
                {
                    cmd.Connection.Close();
                }
            }

            return id;
        }

        /// <summary>
        /// Returns true when at least one row was affected, and false for an id that matches
        /// nothing.
        /// </summary>
        public static bool Delete(int id)
        {
            int recordsAffected = 0;

            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "qaQt_spGeneralJournalDetailsDeleteSingleItem";
                Helpers.CreateParameter(cmd, DbType.Int32, "@id", id);
                
                cmd.Connection.Open();
                recordsAffected = cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }

            return recordsAffected > 0;
        }

        /// <summary>
        /// Builds one entity from the current row by column name, including the account code and
        /// name columns that come back with the line. A NULL in any mapped column makes its typed
        /// getter throw.
        /// </summary>
        private static GeneralJournalDetails FillDataRecord(IDataRecord myDataRecord)
        {
            GeneralJournalDetails myGeneralJournalDetails = new GeneralJournalDetails();
            myGeneralJournalDetails.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id")); 
            myGeneralJournalDetails.mGeneralJournalId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("general_journal_id")); 
            myGeneralJournalDetails.mChartOfAccountId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("chart_of_account_id")); 
            myGeneralJournalDetails.mNormalBalance = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("normal_balance")); 
            myGeneralJournalDetails.mAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("amount")); 
            myGeneralJournalDetails.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable")); 
            myGeneralJournalDetails.mConcurrencyId = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("concurrency_id"));
            myGeneralJournalDetails.mChartOfAccountIdCode = myDataRecord.GetString(myDataRecord.GetOrdinal("chart_of_account_id_code"));
            myGeneralJournalDetails.mChartOfAccountIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("chart_of_account_id_name"));

            // Set Debit and Credit Amount
            myGeneralJournalDetails.mDebitAmount = myGeneralJournalDetails.mAmount > 0 ? myGeneralJournalDetails.mAmount : 0;
            // The sign of mAmount picks the column. An amount of 150 gives debit 150 and credit 0,
            // an amount of -75 gives debit 0 and credit 75 through the multiply by -1, and 0
            // leaves both at 0, so neither figure is ever negative.
            myGeneralJournalDetails.mCreditAmount = myGeneralJournalDetails.mAmount < 0 ? myGeneralJournalDetails.mAmount * -1 : 0;

            return myGeneralJournalDetails;
        }
    }
}
