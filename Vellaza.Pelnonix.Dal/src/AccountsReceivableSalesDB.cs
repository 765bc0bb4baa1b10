/*
 * Stores rows that pair an accounts receivable id with a receiving id and a receiving detail id,
 * and lists a customer's receiving lines. Two customer searches, which differ only in the
 * procedure they call, map each row through FillDataRecordReceiving into a wide
 * AccountsReceivableSales with chart of account, product, customer, document number, date and
 * amount fields. GetItem and GetList use FillDataRecord, which fills only the pairing ids, disable
 * and the concurrency value. Save and Delete run one procedure each on a connection opened just
 * for that call, and Save validates first and treats zero affected rows as a concurrency conflict.
 */
#region Namespace Declaration

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Validation;

#endregion

namespace Vellaza.Pelnonix.Dal
{
	/// <summary>
	/// AccountsReceivableSales data access
	/// </summary>
	public class AccountsReceivableSalesDB
	{
        #region public methods

        /// <summary>
        /// Lists a customer's receiving lines through the ...ByCustomerIdCRV procedure. Apart from
        /// the procedure name, it works exactly like GetListReceiving.
        /// </summary>
        public static AccountsReceivableSalesCollection GetListReceivingCRV(int customer_id)
        {
            // The collection starts empty, so a customer with no matching lines gets an empty
            // collection, not null.
            AccountsReceivableSalesCollection accountsreceivablesalesCollection = new AccountsReceivableSalesCollection();

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "qaQt_spAccountsReceivableSalesSearchListByCustomerIdCRV";
                // The customer id is the only parameter the procedure receives.
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@customer_id", customer_id);

                dbCommand.Connection.Open();

                using (DbDataReader dataReader = dbCommand.ExecuteReader())
                {
                    if (dataReader.HasRows)
                    {
                        accountsreceivablesalesCollection = new AccountsReceivableSalesCollection();

                        while (dataReader.Read())
                        {
                            // Rows go through FillDataRecordReceiving, not FillDataRecord, so the
                            // procedure must return the wider receiving column set.
                            accountsreceivablesalesCollection.Add(FillDataRecordReceiving(dataReader));
                        }

                        dataReader.Close();
                    }
                }

                dbCommand.Connection.Close();
            }

            return accountsreceivablesalesCollection;
        }


        /// <summary>
        /// Same flow as GetListReceivingCRV, but it calls the ...ByCustomerId procedure. Both use
        /// FillDataRecordReceiving, so both procedures must return the same columns.
        /// </summary>
        public static AccountsReceivableSalesCollection GetListReceiving(int customer_id)
        {
            AccountsReceivableSalesCollection accountsreceivablesalesCollection = new AccountsReceivableSalesCollection();

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "qaQt_spAccountsReceivableSalesSearchListByCustomerId";
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@customer_id", customer_id);

                dbCommand.Connection.Open();

                using (DbDataReader dataReader = dbCommand.ExecuteReader())
                {
                    if (dataReader.HasRows)
                    {
                        accountsreceivablesalesCollection = new AccountsReceivableSalesCollection();

                        while (dataReader.Read())
                        {
                            // Each row is mapped by FillDataRecordReceiving and added in result
                            // order.
                            accountsreceivablesalesCollection.Add(FillDataRecordReceiving(dataReader));
                        }

                        dataReader.Close();
                    }
                }

                dbCommand.Connection.Close();
            }

            return accountsreceivablesalesCollection;
        }


        /// <summary>
        /// Get a accountsreceivablesales object given its Id
        /// </summary>
        /// <param name="accountsreceivablesalesId">Primary Key</param>
        /// <returns>AccountsReceivableSales</returns>
        public static AccountsReceivableSales GetItem(int accountsreceivablesalesId)
        {
            // This stays null when no row comes back for the id.
            AccountsReceivableSales accountsreceivablesales = null;

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "qaQt_spAccountsReceivableSalesSelectSingleItem";

                Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", accountsreceivablesalesId);

                dbCommand.Connection.Open();

                using (DbDataReader dataReader = dbCommand.ExecuteReader())
                {
                    // Only the first row is mapped, through the narrow FillDataRecord.
                    if (dataReader.Read())
                    {
                        accountsreceivablesales = FillDataRecord(dataReader);
                    }
                    dataReader.Close();
                }

                dbCommand.Connection.Close();
            }

            return accountsreceivablesales;
        }

        /// <summary>
        /// Get a Generic List of accountsreceivablesales objects
        /// </summary>
        /// <param name="accountsreceivablesalesCriteria">AccountsReceivableSalesCriteria</param>
        /// <returns>AccountsReceivableSalesCollection</returns>
        public static AccountsReceivableSalesCollection GetList(AccountsReceivableSalesCriteria accountsreceivablesalesCriteria)
        {
            // The collection starts empty, so no matches gives an empty collection rather than
            // null.
            AccountsReceivableSalesCollection accountsreceivablesalesCollection = new AccountsReceivableSalesCollection();

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "qaQt_spAccountsReceivableSalesSearchList";
                // The receivable id is the only search criterion sent.
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@accounts_receivable_id", accountsreceivablesalesCriteria.mAccountsReceivableId);


                dbCommand.Connection.Open();

                using (DbDataReader dataReader = dbCommand.ExecuteReader())
                {
                    if (dataReader.HasRows)
                    {
                        accountsreceivablesalesCollection = new AccountsReceivableSalesCollection();

                        while (dataReader.Read())
                        {
                            // Rows from this search use FillDataRecord, so these entities hold the
                            // pairing ids and concurrency value but none of the receiving display
                            // fields.
                            accountsreceivablesalesCollection.Add(FillDataRecord(dataReader));
                        }

                        dataReader.Close();
                    }
                }

                dbCommand.Connection.Close();
            }

            return accountsreceivablesalesCollection;
        }

        /// <summary>
        /// Get the totalrows from the last select statement.
        /// </summary>
        /// <param name="accountsreceivablesalesCriteria">AccountsReceivableSalesCriteria</param>
        /// <returns>int</returns>
        public static int SelectCountForGetList(AccountsReceivableSalesCriteria accountsreceivablesalesCriteria)
        {
            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                // This calls the same search procedure as GetList and reads only the row count the
                // procedure writes into @record_count.
                dbCommand.CommandText = "qaQt_spAccountsReceivableSalesSearchList"; DbParameter totalRowsParameter = dbCommand.CreateParameter();

                totalRowsParameter.DbType = DbType.Int32;

                totalRowsParameter.Direction = ParameterDirection.InputOutput;
                totalRowsParameter.ParameterName = "@record_count";
                // The parameter is seeded with 0 because it is InputOutput.
                totalRowsParameter.Value = 0;

                dbCommand.Parameters.Add(totalRowsParameter);
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@accounts_receivable_id", accountsreceivablesalesCriteria.mAccountsReceivableId);

                dbCommand.Connection.Open();
                dbCommand.ExecuteNonQuery();
                dbCommand.Connection.Close();

                // The count is read after execution and the connection close. The int cast throws
                // if the procedure leaves @record_count as DBNull.
                return (int)dbCommand.Parameters["@record_count"].Value;
            }
        }

        /// <summary>
        /// Save a accountsreceivablesales object
        /// </summary>
        /// <param name="myAccountsReceivableSales">AccountsReceivableSales</param>
        /// <returns>integer</returns>
      public static int Save(AccountsReceivableSales myAccountsReceivableSales)
      {
        // Always validate before saving
        if (!myAccountsReceivableSales.Validate())
        {
          // The exception is thrown before any command is built, so an invalid entity never
          // reaches the database.
          throw new InvalidSaveOperationException("Can't save a accountsreceivablesales in an Invalid state. Make sure that IsValid() returns true before you call Save().");
        }

        int retrnResult = 0;

        using (DbCommand dbCommand = AppConfiguration.CreateCommand())
        {
          dbCommand.CommandType = CommandType.StoredProcedure;
          dbCommand.CommandText = "qaQt_spAccountsReceivableSalesInsertUpdateSingleItem";

          // Only the three ids are sent. Product, customer, amount, date and document fields that
          // FillDataRecordReceiving reads are not saved by this method.
          Helpers.CreateParameter(dbCommand, DbType.Int32, "@accounts_receivable_id", myAccountsReceivableSales.mAccountsReceivableId);
          Helpers.CreateParameter(dbCommand, DbType.Int32, "@receiving_id", myAccountsReceivableSales.mReceivingId);
          Helpers.CreateParameter(dbCommand, DbType.Int32, "@receiving_detail_id", myAccountsReceivableSales.mReceivingDetailId);
    
          // Create standard parameters
          Helpers.SetSaveParameters(dbCommand, myAccountsReceivableSales);

          dbCommand.Connection.Open();
          int result = dbCommand.ExecuteNonQuery();

          // A zero row count is treated as a concurrency conflict. The connection is closed before
          // the throw, and the entity keeps its old concurrency value.
          if (result == 0)
          {
            dbCommand.Connection.Close();
            throw new DBConcurrencyException("Can't update accountsreceivablesales as it has been updated by someone else");
          }

          // On success, the entity takes the concurrency value from Helpers.GetConcurrencyId. The
          // returned number comes from Helpers.GetBusinessBaseId.
          myAccountsReceivableSales.mConcurrencyId = Helpers.GetConcurrencyId(dbCommand);
          retrnResult = Helpers.GetBusinessBaseId(dbCommand);
          
          dbCommand.Connection.Close();
        }

        return retrnResult;
      }

        /// <summary>
        /// Delete a accountsreceivablesales given its Id.
        /// </summary>
        /// <param name="id">AccountsReceivableSales id</param>
        /// <returns>bool</returns>
        public static bool Delete(int id)
        {
            int returnResult = 0;
            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "qaQt_spAccountsReceivableSalesDeleteSingleItem";
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", id);

                dbCommand.Connection.Open();
                // The method reports true only for a positive affected-row count, so a missing id
                // gives false.
                returnResult = dbCommand.ExecuteNonQuery();
                dbCommand.Connection.Close();
            }

            return returnResult > 0;
        }

        #endregion

        #region private methods

        /// <summary>
        /// Fills a AccountsReceivableSales from a IDataRecord
        /// </summary>
        /// <param name="myDataRecord">IDataRecord</param>
        /// <returns>AccountsReceivableSales</returns>
        private static AccountsReceivableSales FillDataRecord(IDataRecord myDataRecord)
        {
            // Only the pairing ids, disable and the concurrency value are filled. Product,
            // customer and amount fields stay at whatever the constructor leaves.
            AccountsReceivableSales accountsreceivablesales = new AccountsReceivableSales();

            accountsreceivablesales.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            accountsreceivablesales.mAccountsReceivableId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("accounts_receivable_id"));
            accountsreceivablesales.mReceivingId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("receiving_id"));
            accountsreceivablesales.mReceivingDetailId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("receiving_detail_id"));
            accountsreceivablesales.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            // The concurrency value is read as raw bytes, so the column must be binary.
            accountsreceivablesales.mConcurrencyId = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("concurrency_id"));

            return accountsreceivablesales;
        }

        /// <summary>
        /// Builds an entity from one customer receiving row. It reads neither id,
        /// accounts_receivable_id, disable nor concurrency_id, so any object from the customer
        /// lists that is passed to Save sends whatever mAccountsReceivableId and the shared values
        /// the entity already holds.
        /// </summary>
        private static AccountsReceivableSales FillDataRecordReceiving(IDataRecord myDataRecord)
        {
            AccountsReceivableSales accountsreceivablesales = new AccountsReceivableSales();

            // The column is named coa_id but fills mChartOfAccountId.
            accountsreceivablesales.mChartOfAccountId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("coa_id"));
            accountsreceivablesales.mQuantity = myDataRecord.GetDouble(myDataRecord.GetOrdinal("quantity")); 
            accountsreceivablesales.mUnitName = myDataRecord.GetString(myDataRecord.GetOrdinal("unit_name"));
            accountsreceivablesales.mProductName = myDataRecord.GetString(myDataRecord.GetOrdinal("product_name"));
            accountsreceivablesales.mPrice = myDataRecord.GetDouble(myDataRecord.GetOrdinal("price"));
            // The normal balance and amount are stored as returned, and no debit or credit split
            // is derived here.
            accountsreceivablesales.mNormalBalance = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("normal_balance"));
            accountsreceivablesales.mAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("amount")); 
            accountsreceivablesales.mSiNo = myDataRecord.GetString(myDataRecord.GetOrdinal("si_no"));
            accountsreceivablesales.mDrNo = myDataRecord.GetString(myDataRecord.GetOrdinal("dr_no"));
            // Both dates are read with GetDateTime and no IsDBNull check, so the procedure must
            // return non-null dates.
            accountsreceivablesales.mDrDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("dr_date"));
            accountsreceivablesales.mSiDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("si_date"));
            accountsreceivablesales.mPoNo = myDataRecord.GetString(myDataRecord.GetOrdinal("po_no"));
            accountsreceivablesales.mRrNo = myDataRecord.GetString(myDataRecord.GetOrdinal("rr_no"));
            accountsreceivablesales.mPrNo = myDataRecord.GetString(myDataRecord.GetOrdinal("pr_no"));
            accountsreceivablesales.mSalesId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("sales_id"));
            accountsreceivablesales.mProductId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("product_id"));
            accountsreceivablesales.mCustomerId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("customer_id"));

            // The customer name comes back alongside the id, so no second lookup is needed.
            accountsreceivablesales.mCustomerIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("customer_id_name"));

            // The receiving id and receiving detail id read here are the two ids Save sends
            // besides the receivable id.
            accountsreceivablesales.mReceivingId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("receiving_id"));
            accountsreceivablesales.mReceivingDetailId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("receiving_detail_id"));
            return accountsreceivablesales;
        }

        #endregion


    }
}
