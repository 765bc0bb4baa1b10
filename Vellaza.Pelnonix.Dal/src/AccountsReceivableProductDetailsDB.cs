/*
 * Maps accounts receivable product lines between the database and AccountsReceivableProductDetails
 * entities through one stored procedure per operation. Each public method takes a command from
 * AppConfiguration.CreateCommand, adds parameters through Helpers, and opens the command's
 * connection only around its single execute. Reads pass each row to FillDataRecord. Save validates
 * first, sends the line's quantities and amounts, treats zero affected rows as a concurrency
 * conflict, and writes the new concurrency value back to the entity. No state is shared between
 * the static methods.
 */
#region Namespace Declaration

using System;
using System.Data;
using System.Data.Common;

using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Validation;

#endregion

namespace Vellaza.Pelnonix.Dal
{
    /// <summary>
    /// AccountsReceivableProduct detail data access
    /// </summary>
    public class AccountsReceivableProductDetailsDB
    {
        #region public methods


        /// <summary>
        /// Get a accountsreceivableproductdetails object given its Id
        /// </summary>
        /// <param name="accountsreceivableproductdetailsId">Primary Key</param>
        /// <returns>AccountsReceivableProductDetails</returns>
        public static AccountsReceivableProductDetails GetItem(int accountsreceivableproductdetailsId)
        {
            // This stays null when the procedure returns no row, which is how callers detect an
            // unknown id.
            AccountsReceivableProductDetails accountsreceivableproductdetails = null;

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "qaQt_spAccountsReceivableProductDetailsSelectSingleItem";

                Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", accountsreceivableproductdetailsId);

                dbCommand.Connection.Open();

                using (DbDataReader dataReader = dbCommand.ExecuteReader())
                {
                    // Only the first returned row is mapped.
                    if (dataReader.Read())
                    {
                        accountsreceivableproductdetails = FillDataRecord(dataReader);
                    }
                    dataReader.Close();
                }

                dbCommand.Connection.Close();
            }

            return accountsreceivableproductdetails;
        }

        /// <summary>
        /// Get a Generic List of accountsreceivableproductdetails objects
        /// </summary>
        /// <param name="accountsreceivableproductdetailsCriteria">AccountsReceivableProductDetailsCriteria</param>
        /// <returns>AccountsReceivableProductDetailsCollection</returns>
        public static AccountsReceivableProductDetailsCollection GetList(AccountsReceivableProductDetailsCriteria accountsreceivableproductdetailsCriteria)
        {
            // The collection starts empty, so a receivable with no product lines yields an empty
            // collection rather than null.
            AccountsReceivableProductDetailsCollection accountsreceivableproductdetailsCollection = new AccountsReceivableProductDetailsCollection();

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "qaQt_spAccountsReceivableProductDetailsSearchList";

                // Product lines are searched by their parent receivable id alone, and no other
                // criterion is sent.
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@accounts_receivable_id", accountsreceivableproductdetailsCriteria.mAccountsReceivableId);

                dbCommand.Connection.Open();

                using (DbDataReader dataReader = dbCommand.ExecuteReader())
                {
                    if (dataReader.HasRows)
                    {
                        accountsreceivableproductdetailsCollection = new AccountsReceivableProductDetailsCollection();

                        while (dataReader.Read())
                        {
                            // Each row becomes one entity through FillDataRecord, and rows are
                            // added in result order.
                            accountsreceivableproductdetailsCollection.Add(FillDataRecord(dataReader));
                        }

                        dataReader.Close();
                    }
                }

                dbCommand.Connection.Close();
            }

            return accountsreceivableproductdetailsCollection;
        }

        /// <summary>
        /// Get the totalrows from the last select statement.
        /// </summary>
        /// <param name="accountsreceivableproductdetailsCriteria">AccountsReceivableProductDetailsCriteria</param>
        /// <returns>int</returns>
        public static int SelectCountForGetList(AccountsReceivableProductDetailsCriteria accountsreceivableproductdetailsCriteria)
        {
            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                // The same search procedure as GetList is called with the same receivable id plus
                // an @record_count in/out parameter. Rows are discarded and only the count the
                // procedure writes back is used.
                dbCommand.CommandText = "qaQt_spAccountsReceivableProductDetailsSearchList";

                Helpers.CreateParameter(dbCommand, DbType.Int32, "@accounts_receivable_id", accountsreceivableproductdetailsCriteria.mAccountsReceivableId);

                DbParameter totalRowsParameter = dbCommand.CreateParameter();

                totalRowsParameter.DbType = DbType.Int32;

                totalRowsParameter.Direction = ParameterDirection.InputOutput;
                totalRowsParameter.ParameterName = "@record_count";
                // The parameter is seeded with 0 because it is InputOutput and so carries a value
                // in as well as out.
                totalRowsParameter.Value = 0;

                dbCommand.Parameters.Add(totalRowsParameter);

                dbCommand.Connection.Open();
                dbCommand.ExecuteNonQuery();
                dbCommand.Connection.Close();

                // The count is read from the parameter after the connection is closed. The cast to
                // int throws if the procedure leaves it as DBNull.
                return (int)dbCommand.Parameters["@record_count"].Value;
            }
        }

        /// <summary>
        /// Save a accountsreceivableproductdetails object
        /// </summary>
        /// <param name="myAccountsReceivableProductDetails">AccountsReceivableProductDetails</param>
        /// <returns>integer</returns>
      public static int Save(AccountsReceivableProductDetails myAccountsReceivableProductDetails)
      {
        // Always validate before saving
        if (!myAccountsReceivableProductDetails.Validate())
        {
          // Validation failure stops the save before any command exists.
          throw new InvalidSaveOperationException("Can't save a accountsreceivableproductdetails in an Invalid state. Make sure that IsValid() returns true before you call Save().");
        }

        int retrnResult = 0;

        using (DbCommand dbCommand = AppConfiguration.CreateCommand())
        {
          dbCommand.CommandType = CommandType.StoredProcedure;
          dbCommand.CommandText = "qaQt_spAccountsReceivableProductDetailsInsertUpdateSingleItem";

          // Helpers.SetSaveParameters below adds the remaining parameters from the entity.
          // mDisable, mProductIdName and the debit and credit amounts are not sent.
          Helpers.CreateParameter(dbCommand, DbType.Int32, "@accounts_receivable_id", myAccountsReceivableProductDetails.mAccountsReceivableId);
          Helpers.CreateParameter(dbCommand, DbType.Int32, "@product_id", myAccountsReceivableProductDetails.mProductId);
          Helpers.CreateParameter(dbCommand, DbType.Double, "@quantity", myAccountsReceivableProductDetails.mQuantity);
          Helpers.CreateParameter(dbCommand, DbType.Double, "@unit_price", myAccountsReceivableProductDetails.mUnitPrice);
          Helpers.CreateParameter(dbCommand, DbType.Double, "@amount", myAccountsReceivableProductDetails.mAmount);
          Helpers.CreateParameter(dbCommand, DbType.Double, "@discount", myAccountsReceivableProductDetails.mDiscount);
          Helpers.CreateParameter(dbCommand, DbType.Double, "@discount_amount", myAccountsReceivableProductDetails.mDiscountAmount);
          // The amounts are sent exactly as the entity holds them. Nothing here relates quantity,
          // unit price, discount and total, so the entity must already carry consistent values.
          Helpers.CreateParameter(dbCommand, DbType.Double, "@total_amount", myAccountsReceivableProductDetails.mTotalAmount);

          // Create standard parameters
          Helpers.SetSaveParameters(dbCommand, myAccountsReceivableProductDetails);

          dbCommand.Connection.Open();
          // The finally block closes the connection after a normal save, after the concurrency
          // exception below, and when ExecuteNonQuery itself throws.
          try
          {
          int result = dbCommand.ExecuteNonQuery();

          // A zero row count is read as the row having changed since it was loaded, and the
          // entity's concurrency value is then left unchanged.
          if (result == 0)
          {
            throw new DBConcurrencyException("Can't update accountsreceivableproductdetails as it has been updated by someone else");
          }

          // On success, the entity takes the concurrency value that Helpers.GetConcurrencyId reads
          // from the command. The returned number comes from Helpers.GetBusinessBaseId.
          myAccountsReceivableProductDetails.mConcurrencyId = Helpers.GetConcurrencyId(dbCommand);
          retrnResult = Helpers.GetBusinessBaseId(dbCommand);
          
          }
          finally
          {
            dbCommand.Connection.Close();
          }
        }

        return retrnResult;
      }

        /// <summary>
        /// Delete a accountsreceivableproductdetails given its Id.
        /// </summary>
        /// <param name="id">AccountsReceivableProductDetails id</param>
        /// <returns>bool</returns>
        public static bool Delete(int id)
        {
            int returnResult = 0;
            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "qaQt_spAccountsReceivableProductDetailsDeleteSingleItem";
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", id);

                dbCommand.Connection.Open();
                // The result is true only for a positive affected-row count, so deleting a missing
                // id returns false.
                returnResult = dbCommand.ExecuteNonQuery();
                dbCommand.Connection.Close();
            }

            return returnResult > 0;
        }

        #endregion

        #region private methods

        /// <summary>
        /// Fills a AccountsReceivableProductDetails from a IDataRecord
        /// </summary>
        /// <param name="myDataRecord">IDataRecord</param>
        /// <returns>AccountsReceivableProductDetails</returns>
        private static AccountsReceivableProductDetails FillDataRecord(IDataRecord myDataRecord)
        {
            // Columns are found by name, so the result set's column order is free, but every named
            // column must exist or GetOrdinal throws.
            AccountsReceivableProductDetails accountsreceivableproductdetails = new AccountsReceivableProductDetails();

            accountsreceivableproductdetails.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            accountsreceivableproductdetails.mAccountsReceivableId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("accounts_receivable_id"));
            accountsreceivableproductdetails.mProductId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("product_id"));
            accountsreceivableproductdetails.mQuantity = myDataRecord.GetDouble(myDataRecord.GetOrdinal("quantity"));
            accountsreceivableproductdetails.mUnitPrice = myDataRecord.GetDouble(myDataRecord.GetOrdinal("unit_price"));
            accountsreceivableproductdetails.mAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("amount"));
            accountsreceivableproductdetails.mDiscount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("discount"));
            accountsreceivableproductdetails.mDiscountAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("discount_amount"));
            accountsreceivableproductdetails.mTotalAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("total_amount"));
            accountsreceivableproductdetails.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            // The concurrency value is taken as raw bytes, which needs a binary column.
            accountsreceivableproductdetails.mConcurrencyId = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("concurrency_id"));

            // The product name is read with GetString and no IsDBNull check, so the procedure must
            // return a non-null value.
            accountsreceivableproductdetails.mProductIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("product_id_name"));

            accountsreceivableproductdetails.mDebitAmount = accountsreceivableproductdetails.mNormalBalance ? accountsreceivableproductdetails.mAmount : 0;
            accountsreceivableproductdetails.mCreditAmount = !accountsreceivableproductdetails.mNormalBalance ? accountsreceivableproductdetails.mAmount : 0;

            return accountsreceivableproductdetails;
        }

        #endregion


    }
}
