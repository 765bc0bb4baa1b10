/*
 * Handles statement-of-accounts detail lines: single reads, filtered lists, counts, saves and
 * deletes through stored procedures. It also has a separate lookup of a customer's AR outstanding
 * balance rows through a table-valued function. Two mappers turn rows into
 * StatementOfAccountsDetail. FillDataRecord handles the procedures' full detail rows, and
 * FillArOutstandingBalanceDataRecord handles the function's narrower rows. The function's row id
 * goes into mArOutstandingBalId, which Save later sends as @ar_outstanding_bal_id. A detail built
 * from the balance list can therefore be saved against its source row. Each method opens its own
 * command and closes the connection when done, so nothing is shared between calls.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Text;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Validation;

namespace Vellaza.Solrenex.Dal
{
    /// <summary>
    /// DAL class for StatementOfAccountsDetail table
    /// </summary>
    public class StatementOfAccountsDetailDB
    {
        #region Public Methods

        /// <summary>
        /// Gets the StatementOfAccountsDetail single item based on statementofaccountsdetail ID.
        /// </summary>
        /// <param name="statementofaccountsdetailId">The ID.</param>
        public static StatementOfAccountsDetail GetItem(int statementofaccountsdetailId)
        {
            // Stays null when no row matches; callers must check for null.
            StatementOfAccountsDetail statementofaccountsdetail = null;

            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "syBa_spStatementOfAccountsDetailSelectSingleItem";

                Helpers.CreateParameter(cmd, DbType.Int32, "@id", statementofaccountsdetailId);

                cmd.Connection.Open();
                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    // Only the first returned row is mapped.
                    if (reader.Read())
                    {
                        statementofaccountsdetail = FillDataRecord(reader);
                    }
                    reader.Close();
                }
                cmd.Connection.Close();
            }

            return statementofaccountsdetail;
        }

        /// <summary>
        /// Gets the list of statementofaccountsdetails.
        /// </summary>
        /// <param name="statementofaccountsdetailCriteria">The search criteria.</param>
        public static StatementOfAccountsDetailCollection GetList(StatementOfAccountsDetailCriteria statementofaccountsdetailCriteria)
        {
            // Created first so an empty collection, never null, is returned when the search yields
            // no rows.
            StatementOfAccountsDetailCollection mStatementOfAccountsDetailCollection = new StatementOfAccountsDetailCollection();

            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "syBa_spStatementOfAccountsDetailSearchList";

                // All three filters are sent every time, including zero values, unlike the
                // optional code and name in the shipping method search.
                Helpers.CreateParameter(cmd, DbType.Int32, "@soa_id", statementofaccountsdetailCriteria.mSoaId);
                Helpers.CreateParameter(cmd, DbType.Int32, "@product_id", statementofaccountsdetailCriteria.mProductId);
                Helpers.CreateParameter(cmd, DbType.Int32, "@id", statementofaccountsdetailCriteria.mId);

                cmd.Connection.Open();
                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    // The collection is rebuilt only when rows exist; reader.Close here is skipped
                    // otherwise, but the using block still disposes the reader.
                    if (reader.HasRows)
                    {
                        mStatementOfAccountsDetailCollection = new StatementOfAccountsDetailCollection();

                        while (reader.Read())
                        {
                            mStatementOfAccountsDetailCollection.Add(FillDataRecord(reader));
                        }

                        reader.Close();
                    }
                }

                cmd.Connection.Close();
            }

            return mStatementOfAccountsDetailCollection;
        }

        /// <summary>
        /// Gets the AR outstanding balance list of a customer.
        /// </summary>
        public static StatementOfAccountsDetailCollection GetArOutstandingBalanceList(StatementOfAccountsDetailCriteria statementofaccountsdetailCriteria)
        {
            // Starts as an empty collection so a customer with no outstanding rows gets an empty
            // result rather than null.
            StatementOfAccountsDetailCollection mStatementOfAccountsDetailCollection = new StatementOfAccountsDetailCollection();

            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {

                // A text command is used because the source is a table-valued function rather than
                // a procedure. The two values are still bound as named parameters in the SQL, not
                // pasted into the string.
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = "SELECT * FROM syBa_fnGetArOutstandingBalance(@customer_id, @is_filter)";

                Helpers.CreateParameter(cmd, DbType.Int32, "@customer_id", statementofaccountsdetailCriteria.mCustomerId); 
                // is_filter is passed through as a Boolean exactly as the criteria hold it.
                Helpers.CreateParameter(cmd, DbType.Boolean, "@is_filter", statementofaccountsdetailCriteria.is_filter);

                cmd.Connection.Open();
                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.HasRows)
                    {
                        mStatementOfAccountsDetailCollection = new StatementOfAccountsDetailCollection();

                        while (reader.Read())
                        {
                            // The function returns a different column set from the detail
                            // procedures, so it needs its own mapper instead of FillDataRecord.
                            mStatementOfAccountsDetailCollection.Add(FillArOutstandingBalanceDataRecord(reader));
                        }

                        reader.Close();
                    }
                }

                cmd.Connection.Close();
            }

            return mStatementOfAccountsDetailCollection;
        }

        /// <summary>
        /// Selects the count for get list.
        /// </summary>
        public static int SelectCountForGetList(StatementOfAccountsDetailCriteria statementofaccountsdetailCriteria)
        {
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "syBa_spStatementOfAccountsDetailSearchList";

                // @record_count is InputOutput starting at 0; the procedure's count is read from
                // it after ExecuteNonQuery.
                DbParameter returnValue;
                returnValue = cmd.CreateParameter();
                returnValue.DbType = DbType.Int32;
                returnValue.Direction = ParameterDirection.InputOutput;
                returnValue.ParameterName = "@record_count";
                returnValue.Value = 0;
                cmd.Parameters.Add(returnValue);

                // These must stay identical to GetList's parameters so the count covers the same
                // rows as the list.
                Helpers.CreateParameter(cmd, DbType.Int32, "@soa_id", statementofaccountsdetailCriteria.mSoaId);
                Helpers.CreateParameter(cmd, DbType.Int32, "@product_id", statementofaccountsdetailCriteria.mProductId);
                Helpers.CreateParameter(cmd, DbType.Int32, "@id", statementofaccountsdetailCriteria.mId);

                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();

                // Output values are available once execution finishes, so reading after Close
                // returns the count the procedure set.
                return (int)cmd.Parameters["@record_count"].Value;
            }
        }

        /// <summary>
        /// Saves StatementOfAccountsDetail.
        /// </summary>
        /// <param name="myStatementOfAccountsDetail">My StatementOfAccountsDetail.</param>
        public static int Save(StatementOfAccountsDetail myStatementOfAccountsDetail)
        {
            // A false Validate result throws InvalidSaveOperationException before any database
            // work starts.
            if (!myStatementOfAccountsDetail.Validate())
            {
                throw new InvalidSaveOperationException("Can't save a statementofaccountsdetail in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }

            int id = 0;

            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "syBa_spStatementOfAccountsDetailInsertUpdateSingleItem";

                #region Set Database Parameters.
                Helpers.CreateParameter(cmd, DbType.Int32, "@soa_id", myStatementOfAccountsDetail.mSoaId);
                // Carries the source row ID that FillArOutstandingBalanceDataRecord put in
                // mArOutstandingBalId, linking the detail line to its outstanding balance row.
                Helpers.CreateParameter(cmd, DbType.Int32, "@ar_outstanding_bal_id", myStatementOfAccountsDetail.mArOutstandingBalId);
                Helpers.CreateParameter(cmd, DbType.Int32, "@product_id", myStatementOfAccountsDetail.mProductId);
                // Quantity, unit price, amount, VAT and net-of-VAT are all sent exactly as stored
                // on the entity. None is computed here, so any relation between them must already
                // hold before Save is called.
                Helpers.CreateParameter(cmd, DbType.Decimal, "@quantity", myStatementOfAccountsDetail.mQuantity);
                Helpers.CreateParameter(cmd, DbType.String, "@remarks", myStatementOfAccountsDetail.mRemarks);
                Helpers.CreateParameter(cmd, DbType.Decimal, "@unit_price", myStatementOfAccountsDetail.mUnitPrice);
                Helpers.CreateParameter(cmd, DbType.Decimal, "@amount", myStatementOfAccountsDetail.mAmount);
                Helpers.CreateParameter(cmd, DbType.Decimal, "@vat", myStatementOfAccountsDetail.mVat);
                Helpers.CreateParameter(cmd, DbType.Decimal, "@net_of_vat", myStatementOfAccountsDetail.mNetOfVat);

                // Adds the further parameters Helpers takes from the entity; GetBusinessBaseId
                // reads the resulting ID back from this command.
                Helpers.SetSaveParameters(cmd, myStatementOfAccountsDetail);
                #endregion

                cmd.Connection.Open();
                // Unlike the other Save methods, this one has no try/finally. The connection is
                // closed by hand on both the conflict path and the success path.
                int recordsAffected = cmd.ExecuteNonQuery();
                if (recordsAffected == 0)
                {
                    // Closed before throwing, because the normal Close further down would not run
                    // once the exception leaves the method.
                    cmd.Connection.Close();
                    throw new DBConcurrencyException("Can't update statementofaccountsdetail as it has been updated by someone else");
                }

                // The saved row's ID is taken from the command after execution rather than from
                // the entity, so a newly inserted line gets its ID here.
                id = Helpers.GetBusinessBaseId(cmd);

                cmd.Connection.Close();
            }

            return id;
        }

        /// <summary>
        /// Deletes the StatementOfAccountsDetail based on statementofaccountsdetail ID.
        /// </summary>
        /// <param name="id">The ID.</param>
        public static bool Delete(int id)
        {
            int affectedRows = 0;

            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "syBa_spStatementOfAccountsDetailDeleteSingleItem";

                Helpers.CreateParameter(cmd, DbType.Int32, "@id", id);

                cmd.Connection.Open();
                affectedRows = cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }

            // True when at least one row was deleted, false when no row had that ID.
            return affectedRows > 0 ? true : false;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Fills the data record with data from database. This method is used internally by other
        /// methods in this class that generate an StatementOfAccountsDetails from a IDataRecord instance.
        /// </summary>
        /// <param name="myDataRecord">The data record.</param>
        private static StatementOfAccountsDetail FillDataRecord(System.Data.IDataRecord myDataRecord)
        {
            // Columns are matched by name through GetOrdinal, and several names differ from the
            // fields: date_created fills mDate, si_no fills mRefNo and trx_no fills mDocNo. Every
            // name must exist in the result, and no DBNull checks are made.
            StatementOfAccountsDetail statementofaccountsdetail = new StatementOfAccountsDetail();

            statementofaccountsdetail.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            statementofaccountsdetail.mSoaId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("soa_id"));
            statementofaccountsdetail.mArOutstandingBalId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("ar_outstanding_bal_id"));
            statementofaccountsdetail.mProductId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("product_id"));
            statementofaccountsdetail.mQuantity = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("quantity"));
            statementofaccountsdetail.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
            statementofaccountsdetail.mUnitPrice = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("unit_price"));
            statementofaccountsdetail.mAmount = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("amount"));
            statementofaccountsdetail.mVat = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("vat"));
            statementofaccountsdetail.mNetOfVat = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("net_of_vat"));
            statementofaccountsdetail.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            statementofaccountsdetail.mDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date_created"));
            // billing_no, si_no, trx_no, product_name and product_code are only read for display;
            // Save sends none of them.
            statementofaccountsdetail.mBillingNo = myDataRecord.GetString(myDataRecord.GetOrdinal("billing_no"));
            statementofaccountsdetail.mRefNo = myDataRecord.GetString(myDataRecord.GetOrdinal("si_no"));
            statementofaccountsdetail.mDocNo = myDataRecord.GetString(myDataRecord.GetOrdinal("trx_no"));
            statementofaccountsdetail.mProductName = myDataRecord.GetString(myDataRecord.GetOrdinal("product_name"));
            statementofaccountsdetail.mProductCode = myDataRecord.GetString(myDataRecord.GetOrdinal("product_code"));
            return statementofaccountsdetail;
        }

        /// <summary>
        /// Fills the AR outstanding balance data record.
        /// </summary>
        private static StatementOfAccountsDetail FillArOutstandingBalanceDataRecord(System.Data.IDataRecord myDataRecord)
        {
            // Maps the function's own column set. Its id goes to mArOutstandingBalId rather than
            // mId, and mId, mSoaId, mRemarks and mDisable are left as the new entity sets them.
            StatementOfAccountsDetail statementofaccountsdetail = new StatementOfAccountsDetail();
            
            statementofaccountsdetail.mArOutstandingBalId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            statementofaccountsdetail.mProductId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("product_id"));
            // The date, billing_no, si_no and trx_no mappings match FillDataRecord's, so lines
            // from either source show the same reference fields.
            statementofaccountsdetail.mDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date_created")); 
            statementofaccountsdetail.mBillingNo = myDataRecord.GetString(myDataRecord.GetOrdinal("billing_no"));
            statementofaccountsdetail.mRefNo = myDataRecord.GetString(myDataRecord.GetOrdinal("si_no"));
            statementofaccountsdetail.mDocNo = myDataRecord.GetString(myDataRecord.GetOrdinal("trx_no"));
            statementofaccountsdetail.mQuantity = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("quantity"));
            statementofaccountsdetail.mProductName = myDataRecord.GetString(myDataRecord.GetOrdinal("product_name"));
            statementofaccountsdetail.mProductCode = myDataRecord.GetString(myDataRecord.GetOrdinal("product_code"));
            // The function names its unit price column price, while the detail procedures name it
            // unit_price; both end up in mUnitPrice.
            statementofaccountsdetail.mUnitPrice = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("price"));
            statementofaccountsdetail.mAmount = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("amount"));
            statementofaccountsdetail.mVat = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("vat"));
            statementofaccountsdetail.mNetOfVat = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("net_of_vat"));
            return statementofaccountsdetail;
        }
        #endregion
    }
}
