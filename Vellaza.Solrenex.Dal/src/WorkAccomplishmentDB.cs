/*
 * Maps work-accomplishment records between the database and WorkAccomplishment entities through
 * ADO.NET commands from AppConfiguration.CreateCommand. Each public method builds its own command,
 * opens the command's connection, runs a stored procedure or a query over a table-valued function,
 * and closes the connection before returning. Rows are turned into entities by one of three
 * private fillers, picked by the shape of the result: FillDataRecord for the standard list and
 * single item, FillDataRecordDraftProject for the draft-project queries, and
 * FillDataRecordOfTransactionCount for status totals. GetList and SelectCountForGetList send the
 * same criteria to the same procedure, and the count variant adds an output parameter. Save and
 * Delete write through stored procedures and report back an id or whether rows were affected.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;

using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.BusinessEntities.SearchCriteria;

namespace Vellaza.Solrenex.Dal
{
    /// <summary>
    /// Every member is static and no field is shared, so each call stands alone with its own
    /// command and connection and needs no set-up call first.
    /// </summary>
    public class WorkAccomplishmentDB
    {
        /// <summary>
        /// Returns draft-project rows filtered by both project_by_id and customer_id. Rows are
        /// mapped with FillDataRecordDraftProject, so each item also carries ref_id, si_remarks and
        /// net_amount. When no rows come back, the empty collection created on the next line is
        /// returned, so callers get an empty collection rather than null.
        /// </summary>
        public static WorkAccomplishmentCollection GetListDraftProjectBrowse(int project_by_id, int customer_id)
        {
            var myWorkAccomplishmentCollection = new WorkAccomplishmentCollection();

            using (var myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spWorkAccomplishmentSearchList3";
                Helpers.CreateParameter(myCommand, DbType.Int32, "@project_by_id", project_by_id);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@customer_id", customer_id);

                // The connection is opened only once all parameters are attached. The nested using
                // disposes the reader before the connection is closed below.
                myCommand.Connection.Open();
                using (var myDataReader = myCommand.ExecuteReader())
                {
                    // When HasRows is false the loop is skipped and the collection from the start
                    // of the method is returned unchanged.
                    if (myDataReader.HasRows)
                    {
                        myWorkAccomplishmentCollection = new WorkAccomplishmentCollection();
                        while (myDataReader.Read())
                        {
                            myWorkAccomplishmentCollection.Add(FillDataRecordDraftProject(myDataReader));
                        }
                        myDataReader.Close();
                    }
                }
                myCommand.Connection.Close();
            }
            return myWorkAccomplishmentCollection;
        }
        /// <summary>
        /// Same flow and mapping as GetListDraftProjectBrowse, but the procedure is filtered by a
        /// single draft_project_id. An id with no rows yields an empty collection.
        /// </summary>
        public static WorkAccomplishmentCollection GetListDraftProject(int draft_project_id)
        {
            var myWorkAccomplishmentCollection = new WorkAccomplishmentCollection();

            using (var myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spWorkAccomplishmentSearchList2";
                Helpers.CreateParameter(myCommand, DbType.Int32, "@draft_project_id", draft_project_id);

                myCommand.Connection.Open();
                using (var myDataReader = myCommand.ExecuteReader())
                {
                    if (myDataReader.HasRows)
                    {
                        myWorkAccomplishmentCollection = new WorkAccomplishmentCollection();
                        while (myDataReader.Read())
                        {
                            myWorkAccomplishmentCollection.Add(FillDataRecordDraftProject(myDataReader));
                        }
                        myDataReader.Close();
                    }
                }
                myCommand.Connection.Close();
            }
            return myWorkAccomplishmentCollection;
        }
        /// <summary>
        /// Reads at most the first row the procedure returns and maps it with FillDataRecord. If
        /// the id matches nothing, Read returns false and the method returns null, so callers must
        /// check for null.
        /// </summary>
        public static WorkAccomplishment GetItem(int workaccomplishmentId)
        {
            WorkAccomplishment myWorkAccomplishment = null;

            using (var myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spWorkAccomplishmentSelectSingleItem";
                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", workaccomplishmentId);

                myCommand.Connection.Open();
                using (var myDataReader = myCommand.ExecuteReader())
                {
                    if (myDataReader.Read())
                    {
                        myWorkAccomplishment = FillDataRecord(myDataReader);
                    }
                    myDataReader.Close();
                }
                myCommand.Connection.Close();
            }

            return myWorkAccomplishment;
        }
        /// <summary>
        /// Filters through the search procedure and maps each row with FillDataRecord. A date bound
        /// equal to DateTime.MinValue counts as unset, and its parameter is left off entirely
        /// rather than sent as null. The user id and the for_si flag are always sent.
        /// </summary>
        public static WorkAccomplishmentCollection GetList(WorkAccomplishmentCriteria workaccomplishmentCriteria)
        {
            var myWorkAccomplishmentCollection = new WorkAccomplishmentCollection();

            using (var myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spWorkAccomplishmentSearchList";

                // Example: criteria with mStartDate set and mEndDate left at DateTime.MinValue
                // sends @start_date, @current_user and @for_si, but no @end_date.
                if (workaccomplishmentCriteria.mStartDate != DateTime.MinValue) Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_date", workaccomplishmentCriteria.mStartDate);
                if (workaccomplishmentCriteria.mEndDate != DateTime.MinValue) Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_date", workaccomplishmentCriteria.mEndDate);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@current_user", workaccomplishmentCriteria.mUserId);
                Helpers.CreateParameter(myCommand, DbType.Boolean, "@for_si", workaccomplishmentCriteria.mForSi);

                myCommand.Connection.Open();
                using (var myDataReader = myCommand.ExecuteReader())
                {
                    if (myDataReader.HasRows)
                    {
                        myWorkAccomplishmentCollection = new WorkAccomplishmentCollection();
                        while (myDataReader.Read())
                        {
                            myWorkAccomplishmentCollection.Add(FillDataRecord(myDataReader));
                        }
                        myDataReader.Close();
                    }
                }
                myCommand.Connection.Close();
            }
            return myWorkAccomplishmentCollection;
        }
        public static int SelectCountForGetList(WorkAccomplishmentCriteria workaccomplishmentCriteria)
        {
            using (var myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spWorkAccomplishmentSearchList";
                DbParameter recordCount = myCommand.CreateParameter();
                recordCount.DbType = DbType.Int32;
                // InputOutput, not Input, so the procedure's value is copied back into this
                // parameter after execution.
                recordCount.Direction = ParameterDirection.InputOutput;
                recordCount.ParameterName = "@record_count";
                recordCount.Value = 0;
                myCommand.Parameters.Add(recordCount);

                if (workaccomplishmentCriteria.mStartDate != DateTime.MinValue) Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_date", workaccomplishmentCriteria.mStartDate);
                if (workaccomplishmentCriteria.mEndDate != DateTime.MinValue) Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_date", workaccomplishmentCriteria.mEndDate);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@current_user", workaccomplishmentCriteria.mUserId);
                Helpers.CreateParameter(myCommand, DbType.Boolean, "@for_si", workaccomplishmentCriteria.mForSi);

                myCommand.Connection.Open();
                myCommand.ExecuteNonQuery();
                myCommand.Connection.Close();

                // Output values are filled in once ExecuteNonQuery completes, so reading after
                // Close works. The cast expects the procedure to leave an int in the parameter.
                return (int)myCommand.Parameters["@record_count"].Value;
            }
        }
        /// <summary>
        /// Collects the processed_in_invoice value of every row from a table-valued function, in
        /// the order they are read. Duplicates are kept, and an empty result gives an empty list.
        /// Unlike the other readers, there is no HasRows check because the while loop already
        /// handles zero rows.
        /// </summary>
        public static List<int> GetProcessedInInvoiceIds()
        {
            var myProcessedInInvoices = new List<int>();

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.Text;
                myCommand.CommandText = "SELECT processed_in_invoice FROM dbo.syBa_fnGetProcessedInInvoiceIds_WorkAccomplishment()";

                myCommand.Connection.Open();
                using (DbDataReader myDataReader = myCommand.ExecuteReader())
                {
                    while (myDataReader.Read())
                    {
                        // The unboxing cast needs the column to hold a non-null int. Any other
                        // type or a database NULL throws instead of being skipped.
                        var i = (int)myDataReader["processed_in_invoice"];
                        myProcessedInInvoices.Add(i);
                    }
                }
                myCommand.Connection.Close();
            }
            return myProcessedInInvoices;
        }
        public static WorkAccomplishmentCollection GetTransactionCount(WorkAccomplishmentCriteria workaccomplishmentCriteria)
        {
            var collection = new WorkAccomplishmentCollection();

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.Text;
                myCommand.CommandText = "SELECT * FROM syBa_fnGetListWorkAccomplishmentTransactionCount(@start_date, @end_date)";

                // The object cast makes both branches of the conditional the same type, so a
                // DateTime and DBNull.Value can share one expression.
                Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_date", 
                    workaccomplishmentCriteria.mStartDate != DateTime.MinValue ? workaccomplishmentCriteria.mStartDate : (object)DBNull.Value);
                Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_date",
                    workaccomplishmentCriteria.mEndDate != DateTime.MinValue ? workaccomplishmentCriteria.mEndDate : (object)DBNull.Value);
                

                myCommand.Connection.Open();
                using (DbDataReader myDataReader = myCommand.ExecuteReader())
                {
                    if (myDataReader.HasRows)
                    {
                        collection = new WorkAccomplishmentCollection();
                        while (myDataReader.Read())
                        {
                            collection.Add(FillDataRecordOfTransactionCount(myDataReader));
                        }
                        myDataReader.Close();
                    }
                }
                myCommand.Connection.Close();
            }
            return collection;
        }
        /// <summary>
        /// Sends every editable field to the insert-or-update procedure, followed by the common
        /// parameters from Helpers.SetSaveParameters. It returns the id read back by
        /// Helpers.GetBusinessBaseId. Whether a row is inserted or updated is decided by that
        /// procedure and those common parameters.
        /// </summary>
        public static int Save(WorkAccomplishment myWorkAccomplishment)
        {
            int myResult = 0;

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spWorkAccomplishmentInsertUpdateSingleItem";

                Helpers.CreateParameter(myCommand, DbType.String, "@number", myWorkAccomplishment.mNumber);
                Helpers.CreateParameter(myCommand, DbType.DateTime, "@date", myWorkAccomplishment.mDate);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@customer_id", myWorkAccomplishment.mCustomerId);
                Helpers.CreateParameter(myCommand, DbType.String, "@accomplishment_description", myWorkAccomplishment.mAccomplishmentDescription);
                Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_accomplishment_period", myWorkAccomplishment.mStartAccomplishmentPeriod);
                Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_accomplishment_period", myWorkAccomplishment.mEndAccomplishmentPeriod);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@project_by_id", myWorkAccomplishment.mProjectById);
                Helpers.CreateParameter(myCommand, DbType.String, "@project_title", myWorkAccomplishment.mProjectTitle);
                Helpers.CreateParameter(myCommand, DbType.String, "@contract_duration", myWorkAccomplishment.mContractDuration);
                Helpers.CreateParameter(myCommand, DbType.DateTime, "@contract_effectivity", myWorkAccomplishment.mContractEffectivity);
                Helpers.CreateParameter(myCommand, DbType.DateTime, "@contract_expiry", myWorkAccomplishment.mContractExpiry);
                Helpers.CreateParameter(myCommand, DbType.DateTime, "@revised_contract_expiry", myWorkAccomplishment.mRevisedContractExpiry);
                Helpers.CreateParameter(myCommand, DbType.Boolean, "@is_revised_contract_expiry", myWorkAccomplishment.mIsRevisedContractExpiry);
                Helpers.CreateParameter(myCommand, DbType.String, "@remarks", myWorkAccomplishment.mRemarks);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@prepared_by_id", myWorkAccomplishment.mPreparedById);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@checked_by_id", myWorkAccomplishment.mCheckedById);
                // A null name is replaced by DBNull.Value.ToString(), so this parameter always
                // carries a string. @cancelled_date, by contrast, sends a real DBNull.Value when
                // unset.
                Helpers.CreateParameter(myCommand, DbType.String, "@cancelled_by", myWorkAccomplishment.mCancelledBy ?? DBNull.Value.ToString());

                // DateTime.MinValue means not cancelled. It is sent as a database null so the
                // column stays empty rather than holding the minimum date. This matches
                // FillDataRecord, which leaves mCancelledDate at its default when the column is
                // null.
                if (myWorkAccomplishment.mCancelledDate != DateTime.MinValue) Helpers.CreateParameter(myCommand, DbType.DateTime, "@cancelled_date", myWorkAccomplishment.mCancelledDate);
                else Helpers.CreateParameter(myCommand, DbType.DateTime, "@cancelled_date", DBNull.Value);

                Helpers.CreateParameter(myCommand, DbType.String, "@cancelled_remarks", myWorkAccomplishment.mCancelledRemarks ?? DBNull.Value.ToString());

                Helpers.CreateParameter(myCommand, DbType.Boolean, "@post", myWorkAccomplishment.mPost);
                // The shared save parameters are added after the field parameters and before the
                // connection opens, because GetBusinessBaseId reads what they return once the
                // command has run.
                Helpers.SetSaveParameters(myCommand, myWorkAccomplishment);

                myCommand.Connection.Open();

                int i = myCommand.ExecuteNonQuery();
                // Zero affected rows is treated as a lost concurrent update. The connection is
                // closed before the exception is thrown.
                if (i == 0)
                {
                    myCommand.Connection.Close();
                    throw new DBConcurrencyException("Can't update workaccomplishment as it has been updated by someone else");
                }

                // The id is read only after ExecuteNonQuery has succeeded with at least one
                // affected row, which is when the procedure's output values are available.
                myResult = Helpers.GetBusinessBaseId(myCommand);
                myCommand.Connection.Close();
            }

            return myResult;
        }
        /// <summary>
        /// Deletes through the procedure and returns true when the affected-row count is above
        /// zero. An id that matches nothing gives 0, so the method returns false.
        /// </summary>
        public static bool Delete(int id)
        {
            int myResult = 0;

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = System.Data.CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spWorkAccomplishmentDeleteSingleItem";
                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", id);

                myCommand.Connection.Open();
                myResult = myCommand.ExecuteNonQuery();
                myCommand.Connection.Close();
            }
            return myResult > 0;
        }

        /// <summary>
        /// Maps one row of the standard result shape. Columns are looked up by name, so their order
        /// does not matter, but each one read with a typed getter must exist and be non-null or the
        /// getter throws. Only the three cancellation columns are checked for DBNull; when null,
        /// those properties keep the entity's defaults.
        /// </summary>
        private static WorkAccomplishment FillDataRecord(IDataRecord myDataRecord)
        {
            var obj = new WorkAccomplishment();

            obj.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            obj.mNumber = myDataRecord.GetString(myDataRecord.GetOrdinal("number"));
            obj.mDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date"));
            obj.mCustomerId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("customer_id"));
            obj.mAccomplishmentDescription = myDataRecord.GetString(myDataRecord.GetOrdinal("accomplishment_description"));
            obj.mStartAccomplishmentPeriod = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("start_accomplishment_period"));
            obj.mEndAccomplishmentPeriod = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("end_accomplishment_period"));
            obj.mProjectById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("project_by_id"));
            obj.mProjectTitle = myDataRecord.GetString(myDataRecord.GetOrdinal("project_title"));
            obj.mContractDuration = myDataRecord.GetString(myDataRecord.GetOrdinal("contract_duration"));
            obj.mContractEffectivity = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("contract_effectivity"));
            obj.mContractExpiry = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("contract_expiry"));
            obj.mRevisedContractExpiry = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("revised_contract_expiry"));
            obj.mIsRevisedContractExpiry = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("is_revised_contract_expiry"));
            obj.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
            obj.mPost = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("post"));
            obj.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            obj.mPreparedById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("prepared_by_id"));
            obj.mPreparedByName = myDataRecord.GetString(myDataRecord.GetOrdinal("prepared_by_name"));
            obj.mCheckedByName = myDataRecord.GetString(myDataRecord.GetOrdinal("checked_by_name"));
            obj.mCheckedById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("checked_by_id"));

            // mAccomplishmentPeriod is derived here rather than read: both period bounds are
            // formatted as abbreviated month, two-digit day and four-digit year under the current
            // culture, then joined with " - ". For example, day 3 of a month is shown as 03.
            obj.mAccomplishmentPeriod = obj.mStartAccomplishmentPeriod.ToString("MMM dd, yyyy") + " - " +
               obj.mEndAccomplishmentPeriod.ToString("MMM dd, yyyy");

            // The indexer finds the column by name to test for DBNull before the typed read.
            // Skipping a null leaves mCancelledDate at DateTime.MinValue, which Save turns back
            // into a database null.
            if (myDataRecord["cancelled_by"] != DBNull.Value) obj.mCancelledBy = myDataRecord.GetString(myDataRecord.GetOrdinal("cancelled_by"));
            if (myDataRecord["cancelled_date"] != DBNull.Value) obj.mCancelledDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("cancelled_date"));
            if (myDataRecord["cancelled_remarks"] != DBNull.Value) obj.mCancelledRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("cancelled_remarks"));

            // In this result shape the display names come from the customer_name and
            // project_by_name columns. The draft-project shape uses different column names.
            obj.mCustomerIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("customer_name"));
            obj.mProjectByIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("project_by_name"));


            return obj;
        }
        /// <summary>
        /// Maps a row of status totals. Only the five integer counts are set, and every other
        /// WorkAccomplishment field keeps its default. Each count column must be non-null or
        /// GetInt32 throws.
        /// </summary>
        private static WorkAccomplishment FillDataRecordOfTransactionCount(IDataRecord myDataRecord)
        {
            var obj = new WorkAccomplishment();

            obj.mForChecking = myDataRecord.GetInt32(myDataRecord.GetOrdinal("ForChecking"));
            obj.mChecked = myDataRecord.GetInt32(myDataRecord.GetOrdinal("Checked"));
            obj.mCancelled = myDataRecord.GetInt32(myDataRecord.GetOrdinal("Cancelled"));
            obj.mInvoiced = myDataRecord.GetInt32(myDataRecord.GetOrdinal("Invoiced"));
            obj.mTotal = myDataRecord.GetInt32(myDataRecord.GetOrdinal("Total"));

            return obj;
        }

        /// <summary>
        /// Mirrors FillDataRecord field for field, with two differences. Display names are read
        /// from customer_id_name and project_by_id_name. Three draft-only columns are also read:
        /// ref_id, si_remarks and net_amount. Changes to the shared fields need to be made in both
        /// fillers.
        /// </summary>
        private static WorkAccomplishment FillDataRecordDraftProject(IDataRecord myDataRecord)
        {
            var obj = new WorkAccomplishment();

            obj.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            obj.mNumber = myDataRecord.GetString(myDataRecord.GetOrdinal("number"));
            obj.mDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date"));
            obj.mCustomerId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("customer_id"));
            obj.mAccomplishmentDescription = myDataRecord.GetString(myDataRecord.GetOrdinal("accomplishment_description"));
            obj.mStartAccomplishmentPeriod = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("start_accomplishment_period"));
            obj.mEndAccomplishmentPeriod = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("end_accomplishment_period"));
            obj.mProjectById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("project_by_id"));
            obj.mProjectTitle = myDataRecord.GetString(myDataRecord.GetOrdinal("project_title"));
            obj.mContractDuration = myDataRecord.GetString(myDataRecord.GetOrdinal("contract_duration"));
            obj.mContractEffectivity = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("contract_effectivity"));
            obj.mContractExpiry = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("contract_expiry"));
            obj.mRevisedContractExpiry = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("revised_contract_expiry"));
            obj.mIsRevisedContractExpiry = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("is_revised_contract_expiry"));
            obj.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
            obj.mPost = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("post"));
            obj.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            obj.mPreparedById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("prepared_by_id"));
            obj.mPreparedByName = myDataRecord.GetString(myDataRecord.GetOrdinal("prepared_by_name"));
            obj.mCheckedByName = myDataRecord.GetString(myDataRecord.GetOrdinal("checked_by_name"));
            obj.mCheckedById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("checked_by_id"));
            obj.mAccomplishmentPeriod = obj.mStartAccomplishmentPeriod.ToString("MMM dd, yyyy") + " - " +
               obj.mEndAccomplishmentPeriod.ToString("MMM dd, yyyy");

            if (myDataRecord["cancelled_by"] != DBNull.Value) obj.mCancelledBy = myDataRecord.GetString(myDataRecord.GetOrdinal("cancelled_by"));
            if (myDataRecord["cancelled_date"] != DBNull.Value) obj.mCancelledDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("cancelled_date"));
            if (myDataRecord["cancelled_remarks"] != DBNull.Value) obj.mCancelledRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("cancelled_remarks"));
            // The column names differ from FillDataRecord's customer_name and project_by_name, so
            // the two fillers cannot be swapped between result shapes.
            obj.mCustomerIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("customer_id_name"));
            obj.mProjectByIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("project_by_id_name"));
            obj.mRefId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("ref_id"));
            obj.mSiRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("si_remarks"));
            // net_amount is read with GetDouble, so the column is expected to come back as a
            // floating-point value. It is not checked for DBNull, unlike the cancellation columns.
            obj.mNetAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("net_amount"));

            return obj;
        }
    }
}
