/*
 * Reads and writes default module settings rows through the qaQt_spDefaultModuleSettings stored
 * procedures, using commands from AppConfiguration and parameter routines in Helpers. Each public
 * method builds one command, opens its connection, runs one procedure and closes the connection
 * once the results are read. Rows become DefaultModuleSettings objects through FillDataRecord,
 * which reads each id together with its joined display name. Save validates the entity, writes its
 * fields and copies back a new concurrency id, raising DBConcurrencyException when the procedure
 * reports no affected rows.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.Common;

using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Validation;


namespace Vellaza.Pelnonix.Dal
{
    /// <summary>
    /// Business Logic Tier Class for DefaultModuleSettings.
    /// </summary>
    public class DefaultModuleSettingsDB
    {
        #region Methods

        #region GetItem Methods
        //************************
        //Get One Item methods
        //************************
        /// <summary>
        /// A method that gets 1 DefaultModuleSettings
        /// based on their id.
        /// </summary>
        /// <param name="defaultmodulesettingsId">the id of the defaultmodulesettings</param>
        /// <returns>DefaultModuleSettings object</returns>
        public static DefaultModuleSettings GetItem(int defaultmodulesettingsId)
        {
            // Null is returned when no row matches the id; only the first row of the result is
            // mapped.
            DefaultModuleSettings myDefaultModuleSettings = null;

            using (DbCommand myCommand = (DbCommand)AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spDefaultModuleSettingsSelectSingleItem";
                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", defaultmodulesettingsId);

                myCommand.Connection.Open();

                using (DbDataReader myDataReader = myCommand.ExecuteReader())
                {
                    if (myDataReader.Read())
                    {
                        myDefaultModuleSettings = FillDataRecord(myDataReader);
                    }
                    myDataReader.Close();
                }

                myCommand.Connection.Close();
            }

            return myDefaultModuleSettings;


        }
        #endregion

        #region GetList Methods
        //************************
        // Get List
        //************************

        /// <summary>
        /// A method that gets a list of DefaultModuleSettings.
        /// </summary>
        /// <param name="defaultmodulesettingsCriteria">the DefaultModuleSettingsCriteria object</param>
        /// <returns>A DefaultModuleSettingsCollection object</returns>
        public static DefaultModuleSettingsCollection GetList(
            DefaultModuleSettingsCriteria defaultmodulesettingsCriteria)
        {
            // Starts empty so a search with no rows returns an empty collection rather than null.
            DefaultModuleSettingsCollection myDefaultModuleSettingsCollection = new DefaultModuleSettingsCollection();

            using (DbCommand myCommand = (DbCommand)AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spDefaultModuleSettingsSearchList";

                myCommand.Connection.Open();


                using (DbDataReader myDataReader = myCommand.ExecuteReader())
                {
                    if (myDataReader.HasRows)
                    {
                        // Replaced only when rows exist; every row goes through FillDataRecord, so
                        // the search procedure must return all the *_name columns as well as the
                        // ids.
                        myDefaultModuleSettingsCollection = new DefaultModuleSettingsCollection();
                        while (myDataReader.Read())
                        {
                            myDefaultModuleSettingsCollection.Add(
                                FillDataRecord(myDataReader));
                        }
                        myDataReader.Close();
                    }
                }
                myCommand.Connection.Close();
            }

            return myDefaultModuleSettingsCollection;
        }
        #endregion

        #region Select Count Methods
        /// <summary>
        /// A method to get the maximum number of rows 
        /// when searching for defaultmodulesettings.
        /// </summary>
        /// <param name="defaultmodulesettingsCriteria"></param>
        /// <returns>An Int32</returns>
        public static int SelectCountForGetList(
            DefaultModuleSettingsCriteria defaultmodulesettingsCriteria)
        {
            // Runs the search procedure only to read @record_count: the value starts at 0 as an
            // InputOutput parameter, is read back after ExecuteNonQuery and is unboxed directly to
            // int, so the procedure is expected to set it.
            using (DbCommand myCommand = (DbCommand)AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spDefaultModuleSettingsSearchList";

                DbParameter myParam = myCommand.CreateParameter();
                myParam.DbType = DbType.Int32;
                myParam.Direction = ParameterDirection.InputOutput;
                myParam.ParameterName = "@record_count";
                myParam.Value = 0;
                myCommand.Parameters.Add(myParam);

                myCommand.Connection.Open();
                myCommand.ExecuteNonQuery();
                myCommand.Connection.Close();

                return (int)myCommand.Parameters["@record_count"].Value;
            }
        }
        #endregion

        #region Save Methods
        //************************
        // Save methods
        //************************

        /// <summary>
        /// A method to save a DefaultModuleSettings object
        /// to the database.
        /// </summary>
        /// <param name="myDefaultModuleSettings">The defaultmodulesettings object to be saved.</param>
        /// <exception cref="Vellaza.Pelnonix.Validation.InvalidSaveOperationException">Thrown when the operation cannot be completed.</exception>
        /// <returns>An Int32</returns>
        public static int Save(DefaultModuleSettings myDefaultModuleSettings)
        {
            // Validation comes first, so an invalid entity throws InvalidSaveOperationException
            // before any connection is opened.
            if (!myDefaultModuleSettings.Validate())
            {
                throw new InvalidSaveOperationException(
                    "Can't save a defaultmodulesettings in an Invalid state. Make sure that " +
                    "IsValid() returns true before you call Save().");
            }

            int newId = 0;

            using (DbCommand myCommand = (DbCommand)AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spDefaultModuleSettingsInsertUpdateSingleItem";

                #region Create Parameters 

                Helpers.CreateParameter(myCommand, DbType.String, "@module_type", myDefaultModuleSettings.mModuleType);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@company_names_id", myDefaultModuleSettings.mCompanyNamesId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@branch_id", myDefaultModuleSettings.mBranchId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@payee_account_id", myDefaultModuleSettings.mPayeeAccountId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@ewt_account_id", myDefaultModuleSettings.mEwtAccountId);
                // ewt_rate is sent as an Int32, the same type FillDataRecord reads it back as, so
                // fractional rates cannot pass through this path.
                Helpers.CreateParameter(myCommand, DbType.Int32, "@ewt_rate", myDefaultModuleSettings.mEwtRate);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@vatable_id", myDefaultModuleSettings.mVatableId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@transaction_book_id", myDefaultModuleSettings.mTransactionBookId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@payment_type_id", myDefaultModuleSettings.mPaymentTypeId);

                // Helpers.SetSaveParameters adds further parameters taken from the entity, after
                // the module fields above.
                Helpers.SetSaveParameters(myCommand, myDefaultModuleSettings);
                #endregion

                myCommand.Connection.Open();

                // A count of 0 means the procedure changed nothing, which is reported as a
                // concurrency conflict once the connection is closed.
                int result = myCommand.ExecuteNonQuery();

                if (result == 0)
                {
                    myCommand.Connection.Close();
                    throw new System.Data.DBConcurrencyException(
                        "Can't update defaultmodulesettings as it has been updated by someone else");
                }

                // get the new concurrency id
                myDefaultModuleSettings.mConcurrencyId = Helpers.GetConcurrencyId(myCommand);
                // Both values are read from the command after execution; the concurrency id goes
                // back onto the entity so a later Save sends the current one, and the id is
                // returned to the caller.
                newId = Helpers.GetBusinessBaseId(myCommand);

                myCommand.Connection.Close();
            }
            return newId;
        }
        #endregion

        #region Delete Methods
        //************************
        // Delete Methods
        //************************
        /// <summary>
        /// A method to delete a DefaultModuleSettings
        /// based on an id.
        /// </summary>
        /// <param name="id">the DefaultModuleSettings id</param>
        /// <returns>A boolean value</returns>
        public static bool Delete(int id)
        {
            // True only when the procedure reports one or more affected rows; an id that matches
            // nothing yields false.
            int result = 0;

            using (DbCommand myCommand = (DbCommand)AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spDefaultModuleSettingsDeleteSingleItem";
                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", id);
                myCommand.Connection.Open();
                result = myCommand.ExecuteNonQuery();
                myCommand.Connection.Close();
            }

            return (result > 0);
        }
        #endregion

        #region FillDataRecord method
        //************************
        // Private Methods
        //************************

        /// <summary>
        /// A private method that is used to fill a 
        /// DefaultModuleSettings object with the information
        /// contained in a datarecord.
        /// </summary>
        /// <param name="myDataRecord">a data record to fill from</param>
        /// <returns>an DefaultModuleSettings object</returns>
        private static DefaultModuleSettings FillDataRecord(IDataRecord myDataRecord)
        {
            // All columns are read with typed getters and no DBNull check, so each of them, the
            // joined *_name display columns included, must be non-null in every row the procedures
            // return.
            DefaultModuleSettings myDefaultModuleSettings = new DefaultModuleSettings();
            myDefaultModuleSettings.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            myDefaultModuleSettings.mModuleType = myDataRecord.GetString(myDataRecord.GetOrdinal("module_type"));
            myDefaultModuleSettings.mCompanyNamesId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("company_names_id"));
            myDefaultModuleSettings.mBranchId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("branch_id"));
            myDefaultModuleSettings.mPayeeAccountId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("payee_account_id"));
            myDefaultModuleSettings.mEwtAccountId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("ewt_account_id"));
            myDefaultModuleSettings.mEwtRate = myDataRecord.GetInt32(myDataRecord.GetOrdinal("ewt_rate"));
            myDefaultModuleSettings.mVatableId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("vatable_id"));
            myDefaultModuleSettings.mTransactionBookId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("transaction_book_id"));
            myDefaultModuleSettings.mPaymentTypeId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("payment_type_id"));
            myDefaultModuleSettings.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            // Raw concurrency bytes, replaced by Save after each successful write.
            myDefaultModuleSettings.mConcurrencyId = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("concurrency_id"));
            myDefaultModuleSettings.mCompanyNamesIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("company_names_id_name"));
            myDefaultModuleSettings.mBranchIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("branch_id_name"));
            myDefaultModuleSettings.mPayeeAccountIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("payee_account_id_name"));
            myDefaultModuleSettings.mEwtAccountIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("ewt_account_id_name"));
            myDefaultModuleSettings.mVatableIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("vatable_id_name"));
            myDefaultModuleSettings.mTransactionBookIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("transaction_book_id_name"));
            myDefaultModuleSettings.mPaymentTypeIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("payment_type_id_name"));
            return myDefaultModuleSettings;
        }

 
        #endregion

        #endregion
    }
}
