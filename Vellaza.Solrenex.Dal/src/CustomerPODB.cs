/*
 * Reads, counts, saves and deletes customer purchase orders through stored procedures, and also
 * reads two kinds of summary data from database functions. Every method gets its command from
 * AppConfiguration.CreateCommand, adds parameters through Helpers, and opens and closes the
 * command's connection itself. GetItem and GetList turn rows into orders through FillDataRecord.
 * GetTransactionCount maps rows of status counts through FillDataRecordOfTransactionCount into
 * CustomerPO objects that hold only those counts. A date equal to DateTime.MinValue counts as
 * unset. The search methods leave such a date off the command, while GetTransactionCount and Save
 * send DBNull.Value in its place.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Validation;
using System.Security;

namespace Vellaza.Solrenex.Dal
{
    //CustomerPODB class is intented to carry out database functionality for CustomerPO objects.
    public class CustomerPODB
    {
        #region "CustomerPO Database Methods"

        //This method finds and retrieves a single CustomerPO from the database.
        public static CustomerPO GetItem(int customerpoId)
        {
            // Stays null when no row matches. Only the first row of the result is mapped.
            CustomerPO customerpo = null;
            using (DbCommand cmdGetCustomerPO = AppConfiguration.CreateCommand())
            {
                //Specify the name of the stored procedure to be used
                cmdGetCustomerPO.CommandType = CommandType.StoredProcedure;
                cmdGetCustomerPO.CommandText = "syBa_spCustomerPOSelectSingleItem";
                //Create the @id parameter and set it's value.
                Helpers.CreateParameter(cmdGetCustomerPO, DbType.Int32, "@id", customerpoId);
                cmdGetCustomerPO.Connection.Open();
                using (DbDataReader rdrCustomerPO = cmdGetCustomerPO.ExecuteReader())
                {
                    if (rdrCustomerPO.Read())
                    {
                        customerpo = FillDataRecord(rdrCustomerPO);
                    }
                    rdrCustomerPO.Close();
                }
                cmdGetCustomerPO.Connection.Close();
            }
            return customerpo;
        }

        //This method finds and retrieves all CustomerPO(s)
        public static CustomerPOCollection GetList(CustomerPOCriteria customerpoCriteria)
        {
            // A search with no matches returns this empty collection rather than null.
            CustomerPOCollection customerpos = new CustomerPOCollection();

            using (DbCommand cmdGetCustomerPO = AppConfiguration.CreateCommand())
            {
                //Specify the name of the stored procedure to be used
                cmdGetCustomerPO.CommandType = CommandType.StoredProcedure;
                cmdGetCustomerPO.CommandText = "syBa_spCustomerPOSearchList";
                //Create the parameters
                Helpers.CreateParameter(cmdGetCustomerPO, DbType.Boolean, "@for_dr", customerpoCriteria.mForDr);

                // The date filters are optional. A criteria with mStartDate left at
                // DateTime.MinValue and mEndDate set adds only @end_date, so the start date is
                // missing from the call rather than sent as a value. @for_dr is always sent.
                if (customerpoCriteria.mStartDate != DateTime.MinValue)
                    Helpers.CreateParameter(cmdGetCustomerPO, DbType.DateTime, "@start_date", customerpoCriteria.mStartDate);
                if (customerpoCriteria.mEndDate != DateTime.MinValue)
                    Helpers.CreateParameter(cmdGetCustomerPO, DbType.DateTime, "@end_date", customerpoCriteria.mEndDate);
                
                cmdGetCustomerPO.Connection.Open();

                using (DbDataReader DataReaderCustomerPO = cmdGetCustomerPO.ExecuteReader())
                {
                    if (DataReaderCustomerPO.HasRows)
                    {
                        customerpos = new CustomerPOCollection();

                        // Each row becomes one CustomerPO through FillDataRecord, in the order the
                        // procedure returned them.
                        while (DataReaderCustomerPO.Read())
                        {
                            customerpos.Add(FillDataRecord(DataReaderCustomerPO));
                        }
                        DataReaderCustomerPO.Close();
                    }
                }
                cmdGetCustomerPO.Connection.Close();
                
            }
            return customerpos;
        }
        public static int SelectCountForGetList(CustomerPOCriteria customerpoCriteria)
        {
            using (DbCommand cmdGet = AppConfiguration.CreateCommand())
            {
                cmdGet.CommandType = CommandType.StoredProcedure;
                cmdGet.CommandText = "syBa_spCustomerPOSearchList";
                //Create an output parameter to return the correct amount of rows.
                DbParameter cmdParam;
                cmdParam = cmdGet.CreateParameter();
                cmdParam.DbType = DbType.Int32;
                cmdParam.Direction = ParameterDirection.InputOutput;
                cmdParam.ParameterName = "@record_count";
                cmdParam.Value = 0;
                cmdGet.Parameters.Add(cmdParam);
                Helpers.CreateParameter(cmdGet, DbType.Boolean, "@for_dr", customerpoCriteria.mForDr);

              
                 
                if (customerpoCriteria.mStartDate != DateTime.MinValue)
                    Helpers.CreateParameter(cmdGet, DbType.DateTime, "@start_date", customerpoCriteria.mStartDate);
                if (customerpoCriteria.mEndDate != DateTime.MinValue)
                    Helpers.CreateParameter(cmdGet, DbType.DateTime, "@end_date", customerpoCriteria.mEndDate);
                 
                cmdGet.Connection.Open();
                cmdGet.ExecuteNonQuery();
                cmdGet.Connection.Close();

                // The value is read only after execution and must hold a boxed Int32 for the cast
                // to succeed.
                return (int)cmdGet.Parameters["@record_count"].Value;
            }
        }

        /// <summary>
        /// Collects every processed_in_dr value the function returns, in reader order, keeping any
        /// duplicates. An empty result gives an empty list, never null.
        /// </summary>
        public static List<int> GetProcessedInDRIds()
        {
            List<int> CustomerPOIds = new List<int>();
            using (DbCommand cmdGet = AppConfiguration.CreateCommand())
            {
                cmdGet.CommandType = CommandType.Text;
                cmdGet.CommandText = "SELECT processed_in_dr FROM dbo.syBa_fnGetProcessedInDRIds_CustomerPO()";

                cmdGet.Connection.Open();
                using (DbDataReader DataReaderCustomerPO = cmdGet.ExecuteReader())
                {
                    while (DataReaderCustomerPO.Read())
                    {
                        // Unboxing with (int) needs the column to hold an Int32. A null column
                        // arrives as DBNull, and the cast then throws InvalidCastException.
                        int id = (int)DataReaderCustomerPO["processed_in_dr"];
                        CustomerPOIds.Add(id);
                    }
                }
                cmdGet.Connection.Close();
            }
            return CustomerPOIds;
        }

        /// <summary>
        /// Returns one CustomerPO for each row the function yields. Each object carries only the
        /// five status counts, not an actual order.
        /// </summary>
        public static CustomerPOCollection GetTransactionCount(CustomerPOCriteria customerpoCriteria)
        {
            CustomerPOCollection customerpos = new CustomerPOCollection();

            using (DbCommand cmdGetCustomerPO = AppConfiguration.CreateCommand())
            {
                cmdGetCustomerPO.CommandType = CommandType.Text;
                // Both parameters appear in the SQL text, so both must always be added. An unset
                // date is therefore sent as DBNull.Value, instead of being left off as GetList
                // does.
                cmdGetCustomerPO.CommandText = @"SELECT * FROM syBa_fnGetListCustomerPOTransactionCount(@start_date, @end_date)";

                //Create the parameters
                Helpers.CreateParameter(cmdGetCustomerPO, DbType.DateTime, "@start_date", (customerpoCriteria.mStartDate != DateTime.MinValue) ? (object)customerpoCriteria.mStartDate : DBNull.Value);
                Helpers.CreateParameter(cmdGetCustomerPO, DbType.DateTime, "@end_date", (customerpoCriteria.mEndDate != DateTime.MinValue) ? (object)customerpoCriteria.mEndDate : DBNull.Value);

                cmdGetCustomerPO.Connection.Open();

                using (DbDataReader DataReaderCustomerPO = cmdGetCustomerPO.ExecuteReader())
                {
                    if (DataReaderCustomerPO.HasRows)
                    {
                        customerpos = new CustomerPOCollection();

                        while (DataReaderCustomerPO.Read())
                        {
                            // Uses the count mapper instead of FillDataRecord, because these rows
                            // hold count columns, not order columns.
                            customerpos.Add(FillDataRecordOfTransactionCount(DataReaderCustomerPO));
                        }
                        DataReaderCustomerPO.Close();
                    }
                }
                cmdGetCustomerPO.Connection.Close();

            }
            return customerpos;
        }

        //This method is for Create and Update CustomerPO.
        public static int Save(CustomerPO myCustomerPO)
        {
            // Validation runs before any command is built, so an invalid order never reaches the
            // database.
            if (!myCustomerPO.Validate())
            {
                //It means that this object is in an invalid state, don't continue with this operation.
                throw new InvalidSaveOperationException("Can't save a customerpo in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }
            int customerpoId = 0;
            using (DbCommand cmdSave = AppConfiguration.CreateCommand())
            {
                //Specify the name of the stored procedure to be used 
                cmdSave.CommandType = CommandType.StoredProcedure;
                cmdSave.CommandText = "syBa_spCustomerPOInsertUpdateSingleItem";
                // The order date is always sent as it is, with no DateTime.MinValue check, unlike
                // the cancellation date below.
                Helpers.CreateParameter(cmdSave, DbType.DateTime, "@date", myCustomerPO.mDate);
                Helpers.CreateParameter(cmdSave, DbType.String, "@number", myCustomerPO.mNumber);
                Helpers.CreateParameter(cmdSave, DbType.Int32, "@customer_id", myCustomerPO.mCustomerId);
                Helpers.CreateParameter(cmdSave, DbType.Int32, "@received_by_id", myCustomerPO.mReceivedById);
                Helpers.CreateParameter(cmdSave, DbType.Int32, "@checked_by_id", myCustomerPO.mCheckedById);
                Helpers.CreateParameter(cmdSave, DbType.Boolean, "@vat_prices", myCustomerPO.mVAT);
                Helpers.CreateParameter(cmdSave, DbType.String, "@remarks", myCustomerPO.mRemarks);
                Helpers.CreateParameter(cmdSave, DbType.Boolean, "@post", myCustomerPO.mPost);
                Helpers.CreateParameter(cmdSave, DbType.String, "@category_type", myCustomerPO.mCategoryType);
                Helpers.CreateParameter(cmdSave, DbType.Int32, "@prepared_by_id", myCustomerPO.mPreparedById);
                // DBNull.Value.ToString() returns an empty string, so a null mCancelledBy is sent
                // as '' rather than as a database null. @cancelled_remarks below works the same
                // way.
                Helpers.CreateParameter(cmdSave, DbType.String, "@cancelled_by", myCustomerPO.mCancelledBy ?? DBNull.Value.ToString());
                // A cancellation date still at DateTime.MinValue counts as not cancelled and is
                // sent as DBNull.Value. Both branches add @cancelled_date, so the parameter is
                // always present.
                if (myCustomerPO.mCancelledDate != DateTime.MinValue)
                    Helpers.CreateParameter(cmdSave, DbType.DateTime, "@cancelled_date", myCustomerPO.mCancelledDate);
                else
                    Helpers.CreateParameter(cmdSave, DbType.DateTime, "@cancelled_date", DBNull.Value);
                Helpers.CreateParameter(cmdSave, DbType.String, "@cancelled_remarks", myCustomerPO.mCancelledRemarks ?? DBNull.Value.ToString());
                //Create all the other parameters
                Helpers.SetSaveParameters(cmdSave, myCustomerPO);
                cmdSave.Connection.Open();
                int result = cmdSave.ExecuteNonQuery();
                // Zero affected rows is reported as a concurrency conflict. The connection is
                // closed first because the throw skips the later Close.
                if (result == 0)
                {
                    cmdSave.Connection.Close();
                    throw new DBConcurrencyException("Can't update customerpo as it has been updated by someone else");
                }
                //Get the CustomerPO_Id if the Save operation was a Create operation.
                customerpoId = Helpers.GetBusinessBaseId(cmdSave);
                cmdSave.Connection.Close();
            }
            return customerpoId;

        }

      
        /// <summary>
        /// Returns true only when the procedure reports more than zero affected rows; a count of 0
        /// or a negative count gives false.
        /// </summary>
        public static bool Delete(int id)
        {
            int result = 0;
            using (DbCommand cmdDelete = AppConfiguration.CreateCommand())
            {
                cmdDelete.CommandType = CommandType.StoredProcedure;
                cmdDelete.CommandText = "syBa_spCustomerPODeleteSingleItem";
                Helpers.CreateParameter(cmdDelete, DbType.Int32, "@id", id);
                cmdDelete.Connection.Open();
                result = cmdDelete.ExecuteNonQuery();
                cmdDelete.Connection.Close();
            }
            return (result > 0);
        }

        //This is a private utility method used by the GetItem and GetList methods.
        private static CustomerPO FillDataRecord(IDataRecord myDataRecord)
        {
            // Columns checked against DBNull first (address and the three cancellation columns)
            // keep their default values when null. For example, an order that was never cancelled
            // keeps mCancelledDate at DateTime.MinValue, which Save then sends back as
            // DBNull.Value. Every other column is read with a typed getter and must hold a value.
            CustomerPO customerpo = new CustomerPO();
            customerpo.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            customerpo.mNumber = myDataRecord.GetString(myDataRecord.GetOrdinal("number"));
            customerpo.mDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date"));
            customerpo.mCustomerId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("customer_id"));
            customerpo.mCustomerName = myDataRecord.GetString(myDataRecord.GetOrdinal("customer_name"));
            customerpo.mReceivedById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("received_by_id"));
            customerpo.mReceivedByName = myDataRecord.GetString(myDataRecord.GetOrdinal("received_by_name"));
            customerpo.mCheckedById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("checked_by_id"));
            customerpo.mCheckedByName = myDataRecord.GetString(myDataRecord.GetOrdinal("checked_by_name"));
            customerpo.mVAT = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("vat_prices"));
            customerpo.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
            customerpo.mTerms = myDataRecord.GetInt32(myDataRecord.GetOrdinal("terms"));
            customerpo.mPost = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("post"));
            customerpo.mCategoryType = myDataRecord.GetString(myDataRecord.GetOrdinal("category_type"));
            customerpo.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            // The indexer looks the column up by name, the same column GetOrdinal finds on the
            // next line.
            if (myDataRecord["address"] != DBNull.Value)
                customerpo.mAddress = myDataRecord.GetString(myDataRecord.GetOrdinal("address"));
            customerpo.mPreparedById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("prepared_by_id"));
            if (myDataRecord["cancelled_by"] != DBNull.Value)
                customerpo.mCancelledBy = myDataRecord.GetString(myDataRecord.GetOrdinal("cancelled_by"));
            if (myDataRecord["cancelled_date"] != DBNull.Value)
                customerpo.mCancelledDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("cancelled_date"));
            if (myDataRecord["cancelled_remarks"] != DBNull.Value)
                customerpo.mCancelledRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("cancelled_remarks"));
            return customerpo;
        }

        /// <summary>
        /// Fills only the five count fields. Every other field of the new CustomerPO keeps its
        /// default value, so mId stays 0 and mDate stays DateTime.MinValue.
        /// </summary>
        private static CustomerPO FillDataRecordOfTransactionCount(IDataRecord myDataRecord)
        {
            CustomerPO customerpo = new CustomerPO();
            customerpo.mForChecking = myDataRecord.GetInt32(myDataRecord.GetOrdinal("ForChecking"));
            customerpo.mChecked = myDataRecord.GetInt32(myDataRecord.GetOrdinal("Checked"));
            customerpo.mCancelled = myDataRecord.GetInt32(myDataRecord.GetOrdinal("Cancelled"));
            customerpo.mOrdered = myDataRecord.GetInt32(myDataRecord.GetOrdinal("Ordered"));
            customerpo.mTotal = myDataRecord.GetInt32(myDataRecord.GetOrdinal("Total"));
            return customerpo;
        }
        #endregion

    }
}
