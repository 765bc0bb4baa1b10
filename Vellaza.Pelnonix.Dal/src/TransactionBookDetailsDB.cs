/*
 * Reads, counts, saves and deletes transaction book lines through stored procedures, and asks five
 * compute procedures to turn one amount into the account lines of an entry. Every public method
 * follows one pattern: AppConfiguration.CreateCommand supplies a command, its connection is
 * opened, one procedure runs, and the connection is closed before the method returns, so no state
 * is shared between calls. Stored lines are mapped by FillDataRecord, while computed rows, which
 * come back with a different set of columns, go through FillDataRecordComputeAccgt. Save relies on
 * Helpers to add the shared save parameters and to read the new concurrency id and item id back
 * from the same command after it runs.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using Vellaza.Pelnonix.BusinessEntities;

namespace Vellaza.Pelnonix.Dal
{
    /// <summary>
    /// Data access for transaction book lines, plus procedures that turn one amount into the debit
    /// and credit lines of an entry.
    /// </summary>
    public class TransactionBookDetailsDB
    {
        /// <summary>
        /// The rows come from the procedure; this method only maps them through
        /// FillDataRecordComputeAccgt, which splits signed amounts into debit or credit.
        /// </summary>
        public static TransactionBookDetailsCollection GetListComputeAccgtCashReceipts(double amount, int product_item)
        {
            TransactionBookDetailsCollection myTransactionBookDetailsCollection = new TransactionBookDetailsCollection();
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                // Each call builds its own command, so the five compute methods share nothing and
                // can be called in any order.
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "qaQt_spTransactionBookDetailsComputeAccgtCashReceipts";
                
                // The amount is sent as given; its sign is not interpreted here but in
                // FillDataRecordComputeAccgt, after the procedure has returned its rows.
                Helpers.CreateParameter(cmd, DbType.Double, "@amount", amount);
                // product_item is not checked here, so a zero or unknown id goes straight to the
                // procedure and what comes back depends wholly on it.
                Helpers.CreateParameter(cmd, DbType.Int32, "@product_item", product_item);
                
                cmd.Connection.Open();
                // The reader needs the open connection, so every row must be mapped inside this
                // block, before the connection is closed below.
                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    // With no rows the empty collection from the start of the method is returned,
                    // never null.
                    if (reader.HasRows)
                    {
                        myTransactionBookDetailsCollection = new TransactionBookDetailsCollection();

                        while (reader.Read())
                        {
                            // Rows are appended in the order the procedure returns them; no
                            // sorting or filtering happens on this side.
                            myTransactionBookDetailsCollection.Add(FillDataRecordComputeAccgt(reader));
                        }
                        // When HasRows is false this call is skipped, but the using block still
                        // disposes the reader on that path.
                        reader.Close();
                    }
                }
                cmd.Connection.Close();
            }
            return myTransactionBookDetailsCollection;
        }

        /// <summary>
        /// Same shape as the cash receipts variant, only the procedure differs.
        /// </summary>
        public static TransactionBookDetailsCollection GetListComputeAccgtCashDisbursement(double amount, int product_item)
        {
            TransactionBookDetailsCollection myTransactionBookDetailsCollection = new TransactionBookDetailsCollection();
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                // Parameters and row mapping match the cash receipts method exactly; only this
                // procedure name sets the two apart.
                cmd.CommandText = "qaQt_spTransactionBookDetailsComputeAccgtCashDisbursement";
                
                Helpers.CreateParameter(cmd, DbType.Double, "@amount", amount);
                Helpers.CreateParameter(cmd, DbType.Int32, "@product_item", product_item);
                
                cmd.Connection.Open();
                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.HasRows)
                    {
                        myTransactionBookDetailsCollection = new TransactionBookDetailsCollection();

                        while (reader.Read())
                        {
                            myTransactionBookDetailsCollection.Add(FillDataRecordComputeAccgt(reader));
                        }
                        reader.Close();
                    }
                }
                cmd.Connection.Close();
            }
            return myTransactionBookDetailsCollection;
        }

        /// <summary>
        /// Same shape as the cash receipts variant, only the procedure differs.
        /// </summary>
        public static TransactionBookDetailsCollection GetListComputeAccgtSales(double amount, int product_item)
        {
            TransactionBookDetailsCollection myTransactionBookDetailsCollection = new TransactionBookDetailsCollection();
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                // As with the other product item variants, only the procedure name differs; the
                // result is mapped by the same FillDataRecordComputeAccgt.
                cmd.CommandText = "qaQt_spTransactionBookDetailsComputeAccgtSales";
                
                Helpers.CreateParameter(cmd, DbType.Double, "@amount", amount);
                Helpers.CreateParameter(cmd, DbType.Int32, "@product_item", product_item);
                
                cmd.Connection.Open();
                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.HasRows)
                    {
                        myTransactionBookDetailsCollection = new TransactionBookDetailsCollection();

                        while (reader.Read())
                        {
                            myTransactionBookDetailsCollection.Add(FillDataRecordComputeAccgt(reader));
                        }
                        reader.Close();
                    }
                }
                cmd.Connection.Close();
            }
            return myTransactionBookDetailsCollection;
        }

        /// <summary>
        /// Same shape as the cash receipts variant, only the procedure differs.
        /// </summary>
        public static TransactionBookDetailsCollection GetListComputeAccgtPurchases(double amount, int product_item)
        {
            TransactionBookDetailsCollection myTransactionBookDetailsCollection = new TransactionBookDetailsCollection();
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                // Same parameters as the sales and cash variants, so the amount and product item
                // reach this procedure unchanged.
                cmd.CommandText = "qaQt_spTransactionBookDetailsComputeAccgtPurchases";
                
                Helpers.CreateParameter(cmd, DbType.Double, "@amount", amount);
                Helpers.CreateParameter(cmd, DbType.Int32, "@product_item", product_item);
                
                cmd.Connection.Open();
                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.HasRows)
                    {
                        myTransactionBookDetailsCollection = new TransactionBookDetailsCollection();

                        while (reader.Read())
                        {
                            myTransactionBookDetailsCollection.Add(FillDataRecordComputeAccgt(reader));
                        }
                        reader.Close();
                    }
                }
                cmd.Connection.Close();
            }
            return myTransactionBookDetailsCollection;
        }

        /// <summary>
        /// General form: the transaction book id and bank id are passed to the procedure instead of
        /// a product item.
        /// </summary>
        public static TransactionBookDetailsCollection GetListComputeAccgt(int transaction_book_id, double amount, int bank_id)
        {
            TransactionBookDetailsCollection myTransactionBookDetailsCollection = new TransactionBookDetailsCollection();
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "qaQt_spTransactionBookDetailsComputeAccgt";
                
                // This variant sends the book id and a bank id instead of a product item; the
                // amount keeps the same Double type as in the other compute methods.
                Helpers.CreateParameter(cmd, DbType.Int32, "@transaction_book_id", transaction_book_id);
                Helpers.CreateParameter(cmd, DbType.Double, "@amount", amount);
                Helpers.CreateParameter(cmd, DbType.Int32, "@bank_id", bank_id);
                
                cmd.Connection.Open();
                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.HasRows)
                    {
                        myTransactionBookDetailsCollection = new TransactionBookDetailsCollection();

                        while (reader.Read())
                        {
                            // Mapped like the product item variants, so the rows carry signed
                            // amounts split into debit or credit.
                            myTransactionBookDetailsCollection.Add(FillDataRecordComputeAccgt(reader));
                        }
                        reader.Close();
                    }
                }
                cmd.Connection.Close();
            }
            return myTransactionBookDetailsCollection;
        }

        /// <summary>
        /// Returns null when no line has this id.
        /// </summary>
        public static TransactionBookDetails  GetItem(int transactionbookdetailsId)
		{
            // Stays null unless Read finds a row, which is how callers can tell that the id does
            // not exist.
            TransactionBookDetails myTransactionBookDetails = null;
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "qaQt_spTransactionBookDetailsSelectSingleItem";
                Helpers.CreateParameter(cmd, DbType.Int32, "@id", transactionbookdetailsId);
                cmd.Connection.Open();
                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    // Only the first row is mapped; any further rows from the procedure are
                    // ignored.
                    if (reader.Read())
                    {
                        myTransactionBookDetails  = FillDataRecord(reader);
                    }
                    reader.Close();
                }
                cmd.Connection.Close();
            }
            return myTransactionBookDetails;
        }

        /// <summary>
        /// Unlike the other GetList methods, this one filters by the criteria's transaction book
        /// id.
        /// </summary>
        public static TransactionBookDetailsCollection GetList(TransactionBookDetailsCriteria transactionbookdetailsCriteria)
        {
            TransactionBookDetailsCollection myTransactionBookDetailsCollection = new TransactionBookDetailsCollection();
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "qaQt_spTransactionBookDetailsSearchList";
                
                // The field is read before any connection is opened, so a null criteria object
                // throws a NullReferenceException here without touching the database.
                Helpers.CreateParameter(cmd, DbType.Int32, "@transaction_book_id", transactionbookdetailsCriteria.mTransactionBookId);
                
                cmd.Connection.Open();
                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.HasRows)
                    {
                        myTransactionBookDetailsCollection = new TransactionBookDetailsCollection();

                        while (reader.Read())
                        {
                            // Stored lines go through FillDataRecord, so chart code and name come
                            // from the chart_of_account_id_ columns and the debit and credit
                            // fields are left unfilled.
                            myTransactionBookDetailsCollection.Add(FillDataRecord(reader));
                        }
                        reader.Close();
                    }
                }
                cmd.Connection.Close();
            }
            return myTransactionBookDetailsCollection;
        }

        public static int SelectCountForGetList(TransactionBookDetailsCriteria transactionbookdetailsCriteria)
        {
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "qaQt_spTransactionBookDetailsSearchList";

                
                // The filter must match the one in GetList so that the count describes the same
                // set of rows the list returns.
                Helpers.CreateParameter(cmd, DbType.Int32, "@transaction_book_id", transactionbookdetailsCriteria.mTransactionBookId);

                DbParameter paramRecordCount = cmd.CreateParameter();
                paramRecordCount.DbType = DbType.Int32;
                paramRecordCount.Direction = ParameterDirection.InputOutput;
                // The name must match the procedure's parameter exactly, since the value is looked
                // up by this name after execution.
                paramRecordCount.ParameterName = "@record_count";
                paramRecordCount.Value = 0;
                cmd.Parameters.Add(paramRecordCount);
                
                cmd.Connection.Open();
                // ExecuteNonQuery discards any rows the procedure selects; only the output
                // parameter is wanted, and it is set by the time the call returns.
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                // The cast fails if @record_count comes back as DBNull.
                return (int)cmd.Parameters["@record_count"].Value;
            }
        }
        
        /// <summary>
        /// Inserts or updates one line and returns its id from Helpers.GetBusinessBaseId.
        /// </summary>
        public static int Save(TransactionBookDetails myTransactionBookDetails)
        {
            // Validation happens before any connection is opened.
            if (!myTransactionBookDetails.Validate()) { throw new Vellaza.Pelnonix.Validation.InvalidSaveOperationException("Can't save a transactionbookdetails in an Invalid state. Make sure that IsValid() returns true before you call Save()."); }

			int itemId = 0;

            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "qaQt_spTransactionBookDetailsInsertUpdateSingleItem";
                // Chart code and name are not sent; they are only filled when reading, so changing
                // them on the entity has no effect on what Save stores.
                Helpers.CreateParameter(cmd, DbType.Int32, "@transaction_book_id", myTransactionBookDetails.mTransactionBookId);
                Helpers.CreateParameter(cmd, DbType.Int32, "@chart_of_account_id", myTransactionBookDetails.mChartOfAccountId);
                Helpers.CreateParameter(cmd, DbType.Boolean, "@normal_balance", myTransactionBookDetails.mNormalBalance);
                Helpers.CreateParameter(cmd, DbType.String, "@remarks", myTransactionBookDetails.mRemarks);
                Helpers.CreateParameter(cmd, DbType.Boolean, "@is_payable", myTransactionBookDetails.mIsPayable);
                Helpers.CreateParameter(cmd, DbType.Boolean, "@net_purchases_sales", myTransactionBookDetails.mNetPurchasesSales);
                Helpers.CreateParameter(cmd, DbType.Boolean, "@vat", myTransactionBookDetails.mVat);
                Helpers.CreateParameter(cmd, DbType.Boolean, "@discount", myTransactionBookDetails.mDiscount);
                // no_sequence and formula_string are saved here and read back by FillDataRecord,
                // but computed rows from FillDataRecordComputeAccgt never carry them.
                Helpers.CreateParameter(cmd, DbType.Int32, "@no_sequence", myTransactionBookDetails.mNoSequence);
                Helpers.CreateParameter(cmd, DbType.String, "@formula_string", myTransactionBookDetails.mFormulaString);
                Helpers.CreateParameter(cmd, DbType.Boolean, "@check_amount", myTransactionBookDetails.mCheckAmount);
                // Added after the field parameters; GetConcurrencyId and GetBusinessBaseId below
                // read their results back from this same command.
                Helpers.SetSaveParameters(cmd, myTransactionBookDetails);
                
                cmd.Connection.Open();


                // ExecuteNonQuery returns the affected row count; a procedure that suppresses
                // counts returns -1, which is not 0 and so passes the check below.
                int result = cmd.ExecuteNonQuery();
                // Zero affected rows is treated as a lost update by another user.
                if (result == 0)
                {
                    // Closing before the throw matters because disposing the command in the using
                    // block does not close its connection.
                    cmd.Connection.Close();
                    throw new System.Data.DBConcurrencyException("Can't update transactionbookdetails as it has been updated by someone else");
                }

                // Refreshing the concurrency id lets the same object be saved again without a
                // false conflict.
                myTransactionBookDetails.mConcurrencyId = Helpers.GetConcurrencyId(cmd);
				// Both values are read from the command after execution, so these calls must stay
				// after ExecuteNonQuery; the returned id covers both insert and update.
				itemId = Helpers.GetBusinessBaseId(cmd);

                cmd.Connection.Close();
            }
			return itemId;
        }

        /// <summary>
        /// True only when at least one row was removed.
        /// </summary>
        public static bool Delete(int id)
        {
			// A count of -1, as returned when the procedure reports no row counts, also ends as
			// false, because only a positive count means success.
			int itemCount = 0;
			using (DbCommand cmd = AppConfiguration.CreateCommand())
			{
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.CommandText = "qaQt_spTransactionBookDetailsDeleteSingleItem";
				Helpers.CreateParameter(cmd, DbType.Int32, "@id", id);
				cmd.Connection.Open();
				itemCount = cmd.ExecuteNonQuery();
				cmd.Connection.Close();
			}
			return (itemCount > 0);
        }
		
        /// <summary>
        /// Code and name come from the joined chart of account; all columns must be non-null for
        /// the typed getters.
        /// </summary>
        private static TransactionBookDetails  FillDataRecord(IDataRecord myDataRecord)
        {
			// A new entity is built for each row, so entities returned in one collection never
			// share state.
			TransactionBookDetails myTransactionBookDetails  = new TransactionBookDetails();
			// GetOrdinal throws IndexOutOfRangeException when a column is missing, so the
			// procedures must return every name read here.
			myTransactionBookDetails.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
			myTransactionBookDetails.mTransactionBookId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("transaction_book_id"));
			myTransactionBookDetails.mChartOfAccountId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("chart_of_account_id"));
			myTransactionBookDetails.mNormalBalance = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("normal_balance"));
			myTransactionBookDetails.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
			myTransactionBookDetails.mIsPayable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("is_payable"));
			myTransactionBookDetails.mNetPurchasesSales = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("net_purchases_sales"));
			myTransactionBookDetails.mVat = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("vat"));
			myTransactionBookDetails.mDiscount = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("discount"));
			myTransactionBookDetails.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
			// The cast assumes a binary column; a DBNull value here would make the cast throw
			// InvalidCastException.
			myTransactionBookDetails.mConcurrencyId = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("concurrency_id"));
			// These two columns come from the chart of account and are not saved back, so they
			// reflect the account as it was when the line was read.
			myTransactionBookDetails.mChartOfAccountIdCode = myDataRecord.GetString(myDataRecord.GetOrdinal("chart_of_account_id_code"));
			myTransactionBookDetails.mChartOfAccountIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("chart_of_account_id_name"));
			myTransactionBookDetails.mNoSequence = myDataRecord.GetInt32(myDataRecord.GetOrdinal("no_sequence"));
			myTransactionBookDetails.mFormulaString = myDataRecord.GetString(myDataRecord.GetOrdinal("formula_string"));
			myTransactionBookDetails.mCheckAmount = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("check_amount"));
			return myTransactionBookDetails;
        }

        /// <summary>
        /// Maps computed rows, whose columns differ from the stored line: code and name come in
        /// without the chart_of_account_id_ prefix.
        /// </summary>
        private static TransactionBookDetails  FillDataRecordComputeAccgt(IDataRecord myDataRecord)
        {
			// Fields not read here, such as mTransactionBookId, mChartOfAccountId and
			// mConcurrencyId, keep whatever new TransactionBookDetails() gives them.
			TransactionBookDetails myTransactionBookDetails  = new TransactionBookDetails();
			myTransactionBookDetails.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
			myTransactionBookDetails.mChartOfAccountIdCode = myDataRecord.GetString(myDataRecord.GetOrdinal("code"));
			myTransactionBookDetails.mChartOfAccountIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("name"));
			myTransactionBookDetails.mNormalBalance = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("normal_balance"));
			// GetDouble does no conversion, so the procedures must return amount as a
			// floating-point column or this read throws.
			myTransactionBookDetails.mAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("amount"));
			// A positive amount is a debit; zero or negative goes to credit as a positive number.
			// For example, -250.00 gives credit 250.00 and 0.00 gives credit 0.00, while the other
			// side stays at its default.
			if (myTransactionBookDetails.mAmount > 0.00)
				myTransactionBookDetails.mDebitAmount = myTransactionBookDetails.mAmount;
			else
				myTransactionBookDetails.mCreditAmount =  myTransactionBookDetails.mAmount * -1.00 ;
			// These flags are read after the split and do not touch the amounts, so their place
			// relative to it does not matter.
			myTransactionBookDetails.mIsPayable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("is_payable"));
			myTransactionBookDetails.mCheckAmount = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("check_amount"));

			// mAmount keeps the signed value, so a caller can still tell debit from credit without
			// looking at the split fields.
			return myTransactionBookDetails;
        }
    }
}
