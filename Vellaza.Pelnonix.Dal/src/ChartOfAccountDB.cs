/*
 * Loads, lists, counts, saves and deletes chart-of-account records through stored procedures, and
 * maps each result row onto a ChartOfAccount entity. Every public method follows the same
 * sequence: build a command from AppConfiguration.CreateCommand, add parameters, open the
 * command's connection, execute, then close the connection inside a using block that disposes the
 * command. Reads pass through one of two private mappers. FillDataRecord builds the full entity,
 * and FillDataRecordClosing builds a reduced one that looks up its category separately. Save
 * copies the returned concurrency token back onto the entity, so the entity holds the token of its
 * latest saved state.
 */
using System;
using System.Data;
using System.Data.Common;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.Dal
{
    public class ChartOfAccountDB
    {
        #region "Get Methods"

        /// <summary>
        /// Retrieves an existing instance of the ChartOfAccount.BusinessEntities.ChartOfAccount
        /// </summary>
        /// <param name="chartofaccountId">The Dal.chartofaccountId value</param>
        public static ChartOfAccount GetItem(int chartofaccountId)
        {
            // Stays null when the procedure returns no row, so an unknown id gives the caller null
            // rather than an exception.
            ChartOfAccount myChartOfAccount = null;
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spChartOfAccountSelectSingleItem";

                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", chartofaccountId);

                // The command already carries a connection from AppConfiguration.CreateCommand.
                // That connection must be opened before ExecuteReader and is closed again below,
                // once the reader is done.
                myCommand.Connection.Open();

                using (DbDataReader datareader = myCommand.ExecuteReader())
                {
                    // Only the first row is mapped; any further rows the procedure returns are
                    // ignored.
                    if (datareader.Read())
                    {
                        myChartOfAccount = ChartOfAccountDB.FillDataRecord(datareader);
                    }

                    datareader.Close();
                }

                myCommand.Connection.Close();
            }

            return myChartOfAccount;
        }

        /// <summary>
        /// Runs the same single-item procedure as GetItem but maps the row with
        /// FillDataRecordClosing, which fills fewer fields and resolves the category code through
        /// AccountCategoryDB. It returns null when no row matches.
        /// </summary>
        public static ChartOfAccount GetItemClosing(int chartofaccountId)
        {
            ChartOfAccount myChartOfAccount = null;
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spChartOfAccountSelectSingleItem";

                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", chartofaccountId);

                myCommand.Connection.Open();

                using (DbDataReader datareader = myCommand.ExecuteReader())
                {
                    if (datareader.Read())
                    {
                        myChartOfAccount = ChartOfAccountDB.FillDataRecordClosing(datareader);
                    }

                    datareader.Close();
                }

                myCommand.Connection.Close();
            }

            return myChartOfAccount;
        }


        public static ChartOfAccountCollection GetList(ChartOfAccountCriteria chartofaccountCriteria)
        {
            ChartOfAccountCollection myChartOfAccounts = new ChartOfAccountCollection();
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spChartOfAccountSearchList";

                Helpers.CreateParameter(myCommand, DbType.Int32, "@parent_id", chartofaccountCriteria.mParentId);

                if (!string.IsNullOrEmpty(chartofaccountCriteria.mCode)) Helpers.CreateParameter(myCommand, DbType.String, "@code", chartofaccountCriteria.mCode);
                if (!string.IsNullOrEmpty(chartofaccountCriteria.mName)) Helpers.CreateParameter(myCommand, DbType.String, "@name", chartofaccountCriteria.mName);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", chartofaccountCriteria.mId);


                myCommand.Connection.Open();

                using (DbDataReader datareader = myCommand.ExecuteReader())
                {
                    // Each row goes through FillDataRecord, so the search result must carry every
                    // column that mapper reads, including the name columns such as
                    // account_type_name and account_group_name.
                    if (datareader.HasRows)
                    {
                        myChartOfAccounts = new ChartOfAccountCollection();
                        while (datareader.Read())
                        {
                            myChartOfAccounts.Add(ChartOfAccountDB.FillDataRecord(datareader));
                        }

                        datareader.Close();
                    }
                }

                myCommand.Connection.Close();
            }

            return myChartOfAccounts;
        }

        public static int SelectCountForGetList(ChartOfAccountCriteria chartofaccountCriteria)
        {
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spChartOfAccountSearchList";

                DbParameter paramOutput = myCommand.CreateParameter();
                paramOutput.DbType = DbType.Int32;
                paramOutput.Direction = ParameterDirection.InputOutput;
                paramOutput.ParameterName = "@record_count";
                paramOutput.Value = 0;
                myCommand.Parameters.Add(paramOutput);

                DbParameter paramLineInput = myCommand.CreateParameter();
                paramLineInput.DbType = DbType.Int32;
                paramLineInput.Direction = ParameterDirection.Input;
                paramLineInput.ParameterName = "@parent_id";
                // Parent id is taken from the criteria, the same as in GetList.
                paramLineInput.Value = chartofaccountCriteria.mParentId;
                myCommand.Parameters.Add(paramLineInput);

                if (!string.IsNullOrEmpty(chartofaccountCriteria.mCode)) Helpers.CreateParameter(myCommand, DbType.String, "@code", chartofaccountCriteria.mCode);
                if (!string.IsNullOrEmpty(chartofaccountCriteria.mName)) Helpers.CreateParameter(myCommand, DbType.String, "@name", chartofaccountCriteria.mName);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", chartofaccountCriteria.mId);

                myCommand.Connection.Open();
                myCommand.ExecuteNonQuery();
                myCommand.Connection.Close();

                // The value is read after the connection is closed, because the parameter already
                // holds what the procedure set during execution. The cast expects an int in it.
                return (int)myCommand.Parameters["@record_count"].Value;
            }
        }

        #endregion

        /// <summary>
        /// Persists a ChartOfAccount to a datasource.
        /// Returns the Data base Primary key of the saved instance.
        /// </summary>
        /// <param name="myChartOfAccount"></param>
        public static Int32 Save(ChartOfAccount myChartOfAccount)
        {
            // Validation runs before any database work, so an invalid entity throws
            // InvalidSaveOperationException and no command is created.
            if (!myChartOfAccount.Validate())
            {
                throw new InvalidSaveOperationException("Can't save a chartofaccount in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }
            Int32 myId = 0;

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                // One procedure handles both insert and update. All the entity values below are
                // sent on every call, whichever of the two happens.
                myCommand.CommandText = "qaQt_spChartOfAccountInsertUpdateSingleItem";

                

                Helpers.CreateParameter(myCommand, DbType.Int32, "@account_classification_id", myChartOfAccount.mAccountClassificationId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@account_group_id", myChartOfAccount.mAccountGroupId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@account_type_id", myChartOfAccount.mAccountTypeId);
                Helpers.CreateParameter(myCommand, DbType.String, "@code", myChartOfAccount.mCode);
                Helpers.CreateParameter(myCommand, DbType.String, "@name", myChartOfAccount.mName);
                Helpers.CreateParameter(myCommand, DbType.String, "@remarks", myChartOfAccount.mRemarks);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@parent_id", myChartOfAccount.mParentId);

                Helpers.CreateParameter(myCommand, DbType.Int32, "@account_category_id", myChartOfAccount.mAccountCategoryId);
                Helpers.CreateParameter(myCommand, DbType.Boolean, "@is_payable", myChartOfAccount.mIsPayable);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@closing_account_id", myChartOfAccount.mClosingAccountId);
                Helpers.CreateParameter(myCommand, DbType.Boolean, "@is_vat", myChartOfAccount.mIsVat);
                Helpers.CreateParameter(myCommand, DbType.Boolean, "@discount", myChartOfAccount.mDiscount);
                Helpers.CreateParameter(myCommand, DbType.String, "@atc_code", myChartOfAccount.mAtcCode);
                Helpers.CreateParameter(myCommand, DbType.String, "@atc_remarks", myChartOfAccount.mAtcRemarks);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@vatable_rate", myChartOfAccount.mVatableRate);

                Helpers.CreateParameter(myCommand, DbType.Boolean, "@normal_balance", myChartOfAccount.mNormalBalance);
                Helpers.CreateParameter(myCommand, DbType.String, "@module_type", myChartOfAccount.mModuleType);
                Helpers.CreateParameter(myCommand, DbType.String, "@bank_recon_account", myChartOfAccount.mBankReconAccount);
                Helpers.CreateParameter(myCommand, DbType.Boolean, "@exclude_qap", myChartOfAccount.mExcludeQap);

                // Runs before execution, because GetConcurrencyId and GetBusinessBaseId later read
                // their results back from this same command.
                Helpers.SetSaveParameters(myCommand, myChartOfAccount);

                
                myCommand.Connection.Open();

                int myResult = myCommand.ExecuteNonQuery();
                // Zero affected rows is treated as a concurrency conflict. The connection is
                // closed explicitly before DBConcurrencyException is thrown, the entity keeps its
                // old token and no id is returned.
                if (myResult == 0)
                {
                    myCommand.Connection.Close();
                    throw new DBConcurrencyException("Can't update chartofaccount as it has been updated by someone else");
                }

                // The entity takes the new concurrency token so it matches the row as saved.
                // GetBusinessBaseId then yields the primary key, which for an insert is the newly
                // created one.
                myChartOfAccount.mConcurrencyId = Helpers.GetConcurrencyId(myCommand);

                myId = Helpers.GetBusinessBaseId(myCommand);

                myCommand.Connection.Close();
            }
            return myId;
        }

        /// <summary>
        /// Deletes an instance of ChartOfAccount from its datasource.
        /// </summary>
        /// <param name="id"></param>
        public static bool Delete(int id)
        {
            int result = 0;
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spChartOfAccountDeleteSingleItem";

                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", id);

                myCommand.Connection.Open();

                result = myCommand.ExecuteNonQuery();

                myCommand.Connection.Close();
            }
            // True when the procedure reports at least one affected row; an id with no matching
            // row gives false rather than an exception.
            return result > 0;
        }

        #region "Private Methods"

        /// <summary>
        /// Maps one result row to a full ChartOfAccount by column name, so column order in the
        /// result does not matter but every named column must be present. The typed getters such as
        /// GetString and GetInt32 do not convert database NULL, so those columns need values.
        /// </summary>
        private static ChartOfAccount FillDataRecord(IDataRecord myDataRecord)
        {
            ChartOfAccount myChartOfAccount = new ChartOfAccount();
            myChartOfAccount.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            myChartOfAccount.mAccountClassificationId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("account_classification_id"));
            myChartOfAccount.mAccountGroupId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("account_group_id"));
            myChartOfAccount.mAccountTypeId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("account_type_id"));
            myChartOfAccount.mAccountCategoryId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("account_category_id"));
            myChartOfAccount.mCode = myDataRecord.GetString(myDataRecord.GetOrdinal("code"));
            myChartOfAccount.mName = myDataRecord.GetString(myDataRecord.GetOrdinal("name"));
            myChartOfAccount.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
            myChartOfAccount.mParentId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("parent_id"));
            myChartOfAccount.mIsPayable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("is_payable"));
            myChartOfAccount.mClosingAccountId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("closing_account_id"));
            // A closing account id of 0 means none, and in that case the name column is not read
            // and the name stays empty. For example closing_account_id 0 gives an empty
            // mClosingAccountIdName, while 15 reads closing_account_id_name.
            myChartOfAccount.mClosingAccountIdName = string.Empty;
            if (myChartOfAccount.mClosingAccountId != 0)
                myChartOfAccount.mClosingAccountIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("closing_account_id_name"));
            myChartOfAccount.mIsVat = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("is_vat"));
            myChartOfAccount.mDiscount = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("discount"));
            myChartOfAccount.mAtcCode = myDataRecord.GetString(myDataRecord.GetOrdinal("atc_code"));
            myChartOfAccount.mAtcRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("atc_remarks"));
            myChartOfAccount.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            // concurrency_id is read as a raw value and cast to byte[], so the column must come
            // back as binary. Save later replaces this token with the one returned by the
            // procedure.
            myChartOfAccount.mConcurrencyId = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("concurrency_id"));
            myChartOfAccount.mAccountTypeName = myDataRecord.GetString(myDataRecord.GetOrdinal("account_type_name"));
            myChartOfAccount.mAccountTypeNormalBalance = myDataRecord.GetString(myDataRecord.GetOrdinal("account_type_normal_balance"));
            myChartOfAccount.mAccountClassificationName = myDataRecord.GetString(myDataRecord.GetOrdinal("account_classification_name"));
            myChartOfAccount.mAccountGroupName = myDataRecord.GetString(myDataRecord.GetOrdinal("account_group_name"));
            // Same rule as the closing account: category id 0 leaves the category name empty
            // instead of reading account_category_id_name.
            myChartOfAccount.mAccountCategoryName = myChartOfAccount.mAccountCategoryId == 0 ? string.Empty : myDataRecord.GetString(myDataRecord.GetOrdinal("account_category_id_name"));
            myChartOfAccount.mMainAccountCode = myDataRecord.GetString(myDataRecord.GetOrdinal("main_account_code"));

            // Code and name are read again from the record, joined with " - " and upper-cased, so
            // code "1010" and name "Cash" give "1010 - CASH".
            myChartOfAccount.mCodeName = (myDataRecord.GetString(myDataRecord.GetOrdinal("code")) + " - " + myDataRecord.GetString(myDataRecord.GetOrdinal("name"))).ToUpper();

            myChartOfAccount.mVatableRate = myDataRecord.GetInt32(myDataRecord.GetOrdinal("vatable_rate"));

            myChartOfAccount.mNormalBalance = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("normal_balance"));
            myChartOfAccount.mModuleType = myDataRecord.GetString(myDataRecord.GetOrdinal("module_type"));
            myChartOfAccount.mBankReconAccount = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("bank_recon_account"));
            myChartOfAccount.mExcludeQap = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("exclude_qap"));


            return myChartOfAccount;
        }

        /// <summary>
        /// Reduced mapping used by GetItemClosing. It skips the closing account, VAT, discount,
        /// ATC, vatable rate, normal balance, module type, bank reconciliation and exclude_qap
        /// fields, which keep whatever a new ChartOfAccount holds.
        /// </summary>
        private static ChartOfAccount FillDataRecordClosing(IDataRecord myDataRecord)
        {
            ChartOfAccount myChartOfAccount = new ChartOfAccount();
            myChartOfAccount.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            myChartOfAccount.mAccountClassificationId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("account_classification_id"));
            myChartOfAccount.mAccountGroupId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("account_group_id"));
            myChartOfAccount.mAccountTypeId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("account_type_id"));
            myChartOfAccount.mAccountCategoryId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("account_category_id"));
            myChartOfAccount.mCode = myDataRecord.GetString(myDataRecord.GetOrdinal("code"));
            myChartOfAccount.mName = myDataRecord.GetString(myDataRecord.GetOrdinal("name"));
            myChartOfAccount.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
            myChartOfAccount.mParentId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("parent_id"));
            myChartOfAccount.mIsPayable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("is_payable"));
            myChartOfAccount.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            myChartOfAccount.mConcurrencyId = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("concurrency_id"));
            myChartOfAccount.mAccountTypeName = myDataRecord.GetString(myDataRecord.GetOrdinal("account_type_name"));
            myChartOfAccount.mAccountTypeNormalBalance = myDataRecord.GetString(myDataRecord.GetOrdinal("account_type_normal_balance"));
            myChartOfAccount.mAccountClassificationName = myDataRecord.GetString(myDataRecord.GetOrdinal("account_classification_name"));
            myChartOfAccount.mAccountGroupName = myDataRecord.GetString(myDataRecord.GetOrdinal("account_group_name"));
            // Unlike FillDataRecord, this resolves the category with a separate
            // AccountCategoryDB.GetItem query for each row. The name field receives that
            // category's mCode rather than a name column, and id 0 skips the lookup.
            myChartOfAccount.mAccountCategoryName = myChartOfAccount.mAccountCategoryId == 0 ? string.Empty : AccountCategoryDB.GetItem(myChartOfAccount.mAccountCategoryId).mCode;
            myChartOfAccount.mMainAccountCode = myDataRecord.GetString(myDataRecord.GetOrdinal("main_account_code"));


            myChartOfAccount.mCodeName = (myDataRecord.GetString(myDataRecord.GetOrdinal("code")) + " - " + myDataRecord.GetString(myDataRecord.GetOrdinal("name"))).ToUpper();

            return myChartOfAccount;
        }

        public static int GetCOASubAccountCount(int chartofaccountId)
        {
            int iRet = 0;

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.Text;
                myCommand.CommandText = "SELECT dbo.qaQt_fnGetCOASubAccountCount(@id)";

                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", chartofaccountId);

                myCommand.Connection.Open();

                // ExecuteScalar returns the first column of the first row as object, and the cast
                // expects the function to return an int.
                iRet = (int)myCommand.ExecuteScalar();

                myCommand.Connection.Close();

            }

            return iRet;

        }

        #endregion
    }
}
