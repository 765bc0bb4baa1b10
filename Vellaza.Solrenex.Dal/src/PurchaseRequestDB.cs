/*
 * Maps purchase request rows in the database to PurchaseRequest objects and writes them back,
 * using stored procedures, inline SQL and table-valued functions. Each method builds its own
 * command from AppConfiguration.CreateCommand, opens that command's connection, runs one statement
 * and closes it again, so no state is kept between calls. Full rows are turned into entities by
 * FillDataRecord, and rows of status counts by FillDataRecordOfTransactionCount. GetList and
 * SelectCountForGetList call the same search procedure with the same filter parameters, so their
 * results match. Save requires the entity to pass Validate and returns the id read back through
 * Helpers.GetBusinessBaseId.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Validation;

namespace Vellaza.Solrenex.Dal
{
    /// <summary>
    /// A static class with no fields, so every method stands alone and may be called in any order.
    /// </summary>
    public class PurchaseRequestDB
    {
        /// <summary>
        /// Returns null when the procedure yields no row for the id. When it yields several, only
        /// the first is mapped.
        /// </summary>
        public static PurchaseRequest GetItem(int purchaseRequestId)
        {
            PurchaseRequest myPurchaseRequest = null;
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spPurchaseRequestSelectSingleItem";
               // The id is the only input, and it is bound as "@id".
               Helpers.CreateParameter(myCommand, DbType.Int32, "@id", purchaseRequestId);
                myCommand.Connection.Open();
                using (DbDataReader myReader = myCommand.ExecuteReader())
                {
                    // A single Read call means only the first row is used. Any further rows are
                    // discarded when the reader closes.
                    if (myReader.Read())
                    {
                        myPurchaseRequest = FillDataRecord(myReader);
                    }
                    myReader.Close();
                }
                myCommand.Connection.Close();
            }
            return myPurchaseRequest;
        }

        /// <summary>
        /// Never returns null. When the search yields no rows, the caller gets the empty collection
        /// created first, so callers can iterate the result without a null check.
        /// </summary>
        public static PurchaseRequestCollection GetList(PurchaseRequestCriteria purchaseRequestCriteria)
        {
            PurchaseRequestCollection myPurchaseRequestCollection = new PurchaseRequestCollection();
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spPurchaseRequestSearchList";

                // DateTime.MinValue marks a date filter as unset, and that parameter is then left
                // off the command entirely. For example, a criteria object with only
                // mStartDatePrepared set sends "@start_date" and none of the other three date
                // parameters.
                if (purchaseRequestCriteria.mStartDatePrepared != DateTime.MinValue) Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_date", purchaseRequestCriteria.mStartDatePrepared);
                if (purchaseRequestCriteria.mEndDatePrepared != DateTime.MinValue) Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_date", purchaseRequestCriteria.mEndDatePrepared);
                if (purchaseRequestCriteria.mStartDateNeeded != DateTime.MinValue) Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_date_needed", purchaseRequestCriteria.mStartDateNeeded);
                if (purchaseRequestCriteria.mEndDateNeeded != DateTime.MinValue) Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_date_needed", purchaseRequestCriteria.mEndDateNeeded);
                // The two flags and the user id are bound on every call, whether or not any date
                // filter is set.
                Helpers.CreateParameter(myCommand, DbType.Boolean, "@for_po", purchaseRequestCriteria.mForPo);
                Helpers.CreateParameter(myCommand, DbType.Boolean, "@for_canvass", purchaseRequestCriteria.mForCanvass);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@current_user", purchaseRequestCriteria.mUserId);

                myCommand.Connection.Open();
                using (DbDataReader myReader = myCommand.ExecuteReader())
                {
                    if (myReader.HasRows)
                    {                        
                        myPurchaseRequestCollection = new PurchaseRequestCollection();
                        // Each row is mapped through FillDataRecord, so the search procedure must
                        // return every column that method reads.
                        while (myReader.Read())
                        {
                            myPurchaseRequestCollection.Add(FillDataRecord(myReader));
                        }
                        myReader.Close();
                    }
                }
                myCommand.Connection.Close();
            }
            return myPurchaseRequestCollection;
        }

        public static int SelectCountForGetList(PurchaseRequestCriteria purchaseRequestCriteria)
        {
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spPurchaseRequestSearchList";

                DbParameter myParameterCount = myCommand.CreateParameter();
                myParameterCount.DbType = DbType.Int32;
                myParameterCount.Direction = ParameterDirection.InputOutput;
                myParameterCount.ParameterName = "@record_count";
                // The parameter is seeded with 0 so that its input side carries a value.
                myParameterCount.Value = 0;
                myCommand.Parameters.Add(myParameterCount);

                if (purchaseRequestCriteria.mStartDatePrepared != DateTime.MinValue) Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_date", purchaseRequestCriteria.mStartDatePrepared);
                if (purchaseRequestCriteria.mEndDatePrepared != DateTime.MinValue) Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_date", purchaseRequestCriteria.mEndDatePrepared);
                if (purchaseRequestCriteria.mStartDateNeeded != DateTime.MinValue) Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_date_needed", purchaseRequestCriteria.mStartDateNeeded);
                if (purchaseRequestCriteria.mEndDateNeeded != DateTime.MinValue) Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_date_needed", purchaseRequestCriteria.mEndDateNeeded);
                Helpers.CreateParameter(myCommand, DbType.Boolean, "@for_po", purchaseRequestCriteria.mForPo);
                Helpers.CreateParameter(myCommand, DbType.Boolean, "@for_canvass", purchaseRequestCriteria.mForCanvass);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@current_user", purchaseRequestCriteria.mUserId);
                
                myCommand.Connection.Open();
                // ExecuteNonQuery is used because only the output parameter is wanted. Any rows
                // the procedure selects are not read.
                myCommand.ExecuteNonQuery();
                myCommand.Connection.Close();

                // The output value stays on the parameter object after the connection closes. The
                // direct int cast requires the procedure to leave an integer there, and a DBNull
                // would throw InvalidCastException.
                return (int)myCommand.Parameters["@record_count"].Value;
            }
        }
        
        /// <summary>
        /// Throws InvalidSaveOperationException before touching the database when Validate returns
        /// false. Otherwise it returns the id that Helpers.GetBusinessBaseId reads from the
        /// executed command.
        /// </summary>
        public static int Save(PurchaseRequest myPurchaseRequest)
        {
            if (!myPurchaseRequest.Validate())
            {
                throw new InvalidSaveOperationException("Can't save a purchaseRequest in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }
            int myBusinessBaseId = 0;
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spPurchaseRequestInsertUpdateSingleItem";

               // The entity's fields are bound under the parameter names the insert/update
               // procedure expects. The DbType of each one has to match what the procedure
               // declares for it.
               Helpers.CreateParameter(myCommand, DbType.Int32, "@canvass_id", myPurchaseRequest.mCanvassId);
               Helpers.CreateParameter(myCommand, DbType.Date, "@date", myPurchaseRequest.mDate);
               Helpers.CreateParameter(myCommand, DbType.Date, "@date_required", myPurchaseRequest.mDateRequired);
               Helpers.CreateParameter(myCommand, DbType.Int32, "@requested_by_id", myPurchaseRequest.mRequestedById);
               Helpers.CreateParameter(myCommand, DbType.Int32, "@prepared_by_id", myPurchaseRequest.mPreparedById);
               Helpers.CreateParameter(myCommand, DbType.Int32, "@checked_by_id", myPurchaseRequest.mCheckedById);
               Helpers.CreateParameter(myCommand, DbType.Int32, "@approved_by_id", myPurchaseRequest.mApprovedById);
               Helpers.CreateParameter(myCommand, DbType.Int32, "@received_by_id", myPurchaseRequest.mReceivedById);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@department_by_id", myPurchaseRequest.mDepartmentById);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@division_by_id", myPurchaseRequest.mDivisionById);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@section_by_id", myPurchaseRequest.mSectionById);
                Helpers.CreateParameter(myCommand, DbType.String, "@purpose", myPurchaseRequest.mPurpose);
               Helpers.CreateParameter(myCommand, DbType.Boolean, "@post", myPurchaseRequest.mPost);
               Helpers.CreateParameter(myCommand, DbType.Int32, "@rsm_ref_id", myPurchaseRequest.mRsmRefId);
               Helpers.CreateParameter(myCommand, DbType.Int32, "@project_id", myPurchaseRequest.mProjectId);
               // A null cancellation string is replaced by DBNull.Value.ToString(), so this
               // parameter always receives a string and never a null reference. The same applies
               // to "@cancelled_remarks" below.
               Helpers.CreateParameter(myCommand, DbType.String, "@cancelled_by", myPurchaseRequest.mCancelledBy ?? DBNull.Value.ToString());

               // A cancellation date of DateTime.MinValue is sent as a database NULL, and any
               // other date is sent as is. When that column comes back NULL, FillDataRecord leaves
               // mCancelledDate unassigned.
               if (myPurchaseRequest.mCancelledDate != DateTime.MinValue) Helpers.CreateParameter(myCommand, DbType.DateTime, "@cancelled_date", myPurchaseRequest.mCancelledDate); else Helpers.CreateParameter(myCommand, DbType.DateTime, "@cancelled_date", DBNull.Value);
               Helpers.CreateParameter(myCommand, DbType.String, "@cancelled_remarks", myPurchaseRequest.mCancelledRemarks ?? DBNull.Value.ToString());
                Helpers.CreateParameter(myCommand, DbType.Int32, "@supplier_id", myPurchaseRequest.mSupplierId);
                Helpers.CreateParameter(myCommand, DbType.String, "@payment_terms", myPurchaseRequest.mPaymentTerms);

               // Helpers.SetSaveParameters receives the command and the entity after all the
               // entity's own fields are bound. Helpers.GetBusinessBaseId later reads the id back
               // from this same command.
               Helpers.SetSaveParameters(myCommand, myPurchaseRequest );


                myCommand.Connection.Open();
                // Zero affected rows is reported as DBConcurrencyException. The connection is
                // closed by hand before the throw, because the using block disposes only the
                // command.
                int myRowsAffected = myCommand.ExecuteNonQuery();
                if (myRowsAffected == 0)
                {
                    myCommand.Connection.Close();
                    throw new DBConcurrencyException("Can't update purchaseRequest as it has been updated by someone else");
                }
                // The id is read after the statement has run and before the connection closes.
                myBusinessBaseId = Helpers.GetBusinessBaseId(myCommand);
                myCommand.Connection.Close();
            }
            return myBusinessBaseId;
        }

        /// <summary>
        /// Sets is_reprinted to 1 with an inline UPDATE rather than a procedure. Returns true when
        /// at least one row matched the id, and false for an id that does not exist. Calling it
        /// again for the same id still returns true.
        /// </summary>
        public static bool PrintUpdate(int id)
        {
            int afftectedRecord = 0;
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.Text;
                myCommand.CommandText = "UPDATE syBa_PurchaseRequest SET is_reprinted = 1 WHERE id = @id";

                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", id);

                myCommand.Connection.Open();
                afftectedRecord = myCommand.ExecuteNonQuery();
                myCommand.Connection.Close();
            }
            return afftectedRecord > 0;
        }

        /// <summary>
        /// Each returned PurchaseRequest carries only status counts filled by
        /// FillDataRecordOfTransactionCount, not a real request. An empty collection comes back
        /// when the function returns no rows.
        /// </summary>
        public static PurchaseRequestCollection GetTransactionCount(PurchaseRequestCriteria purchaseRequestCriteria)
        {
            PurchaseRequestCollection myPurchaseRequestCollection = new PurchaseRequestCollection();

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.Text;
                myCommand.CommandText = "SELECT * " +
                                        "FROM syBa_fnGetListPurchaseRequestTransactionCount(@start_date, @end_date, @start_date_needed, @end_date_needed)";

                // The function takes four positional arguments, so all four dates are always
                // bound. The MinValue check that GetList uses to omit unset dates is not applied
                // here.
                Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_date", (object)purchaseRequestCriteria.mStartDatePrepared ?? DBNull.Value);
                Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_date", (object)purchaseRequestCriteria.mEndDatePrepared ?? DBNull.Value);
                Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_date_needed", (object)purchaseRequestCriteria.mStartDateNeeded ?? DBNull.Value);
                Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_date_needed", (object)purchaseRequestCriteria.mEndDateNeeded ?? DBNull.Value);

                myCommand.Connection.Open();

                // Each row the function returns becomes one entry in the collection.
                using (DbDataReader myReader = myCommand.ExecuteReader())
                {
                    if (myReader.HasRows)
                    {
                        myPurchaseRequestCollection = new PurchaseRequestCollection();
                        while (myReader.Read())
                        {
                            myPurchaseRequestCollection.Add(FillDataRecordOfTransactionCount(myReader));
                        }
                        myReader.Close();
                    }
                }

                myCommand.Connection.Close();
            }
            return myPurchaseRequestCollection;
        }

        /// <summary>
        /// Returns true when the delete procedure reports at least one affected row. It returns
        /// false when nothing matched, for example an id that does not exist.
        /// </summary>
        public static bool Delete(int id)
        {
            int rowsAffected = 0;
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spPurchaseRequestDeleteSingleItem";

               Helpers.CreateParameter(myCommand, DbType.Int32, "@id", id);

                myCommand.Connection.Open();
                rowsAffected = myCommand.ExecuteNonQuery();
                myCommand.Connection.Close();
            }
            return (rowsAffected > 0);
        }

        /// <summary>
        /// Reads one column from a table-valued function and returns the values in the order the
        /// function gives them, duplicates included. The direct int cast requires every
        /// processed_in_po value to be a non-null integer, and an empty result gives an empty list.
        /// </summary>
        public static List<int> GetProcessedInPOIds()
        {
            List<int> myprocessedInPOIds = new List<int>();
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.Text;
                myCommand.CommandText = "SELECT processed_in_po " +
                                        "FROM dbo.syBa_fnGetProcessedInPOIds_PurchaseRequest()";

                myCommand.Connection.Open();
                using (DbDataReader myReader = myCommand.ExecuteReader())
                {
                    while (myReader.Read())
                    {
                        // The column is read by name through the reader indexer and unboxed
                        // straight to int.
                        int processedInPoId = (int)myReader["processed_in_po"];
                        myprocessedInPOIds.Add(processedInPoId);
                    }
                }
                myCommand.Connection.Close();
            }
            return myprocessedInPOIds;
        }

        /// <summary>
        /// Built the same way as GetProcessedInPOIds, but reads processed_in_canvass from the
        /// canvass function. The same rule applies: every value must be a non-null integer.
        /// </summary>
        public static List<int> GetProcessedInCanvassIds()
        {
            List<int> myprocessedInCanvassIds = new List<int>();
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.Text;
                myCommand.CommandText = "SELECT processed_in_canvass " +
                                        "FROM dbo.syBa_fnGetProcessedInCanvassIds_PurchaseRequest()";

                myCommand.Connection.Open();
                using (DbDataReader myReader = myCommand.ExecuteReader())
                {
                    while (myReader.Read())
                    {
                        int processedInCanvassId = (int)myReader["processed_in_canvass"];
                        myprocessedInCanvassIds.Add(processedInCanvassId);
                    }
                }
                myCommand.Connection.Close();
            }
            return myprocessedInCanvassIds;
        }

        /// <summary>
        /// Purchase requests that wait for a signatory, from the procedure named after this method.
        /// </summary>
        public static PurchaseRequestCollection GetListPurchaseRequestSignatories()
        {
            // Takes no parameters. There is no HasRows check here, so when the procedure returns
            // no rows the loop does not run and the empty collection is returned.
            PurchaseRequestCollection myPurchaseRequestCollection = new PurchaseRequestCollection();

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_GetListPurchaseRequestSignatories";

                myCommand.Connection.Open();
                using (DbDataReader myReader = myCommand.ExecuteReader())
                {
                    while (myReader.Read())
                    {
                        myPurchaseRequestCollection.Add(FillDataRecord(myReader));
                    }
                    myReader.Close();
                }
                myCommand.Connection.Close();
            }
            return myPurchaseRequestCollection;
        }

        /// <summary>
        /// Shared by GetItem, GetList and GetListPurchaseRequestSignatories, so each of their
        /// procedures must return every column named here. Columns are located by name through
        /// GetOrdinal, so their order in the result does not matter. The typed getters throw on a
        /// database NULL, so only the six columns checked against DBNull may be NULL.
        /// </summary>
        private static PurchaseRequest FillDataRecord(IDataRecord myDataRecord)
        {
            PurchaseRequest myPurchaseRequest = new PurchaseRequest();
            myPurchaseRequest.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            myPurchaseRequest.mCanvassId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("canvass_id"));
            myPurchaseRequest.mDateRequired = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date_required"));
            myPurchaseRequest.mCanvassNo = myDataRecord.GetString(myDataRecord.GetOrdinal("canvass_no"));
            myPurchaseRequest.mDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date"));
            myPurchaseRequest.mNumber = myDataRecord.GetString(myDataRecord.GetOrdinal("number"));
            myPurchaseRequest.mPreparedByName = myDataRecord.GetString(myDataRecord.GetOrdinal("prepared_by_name"));
            myPurchaseRequest.mPreparedById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("prepared_by_id"));
            myPurchaseRequest.mRequestedByName = myDataRecord.GetString(myDataRecord.GetOrdinal("requested_by_name"));
            myPurchaseRequest.mRequestedById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("requested_by_id"));
            myPurchaseRequest.mDepartmentById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("department_by_id"));
            myPurchaseRequest.mDivisionById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("division_by_id"));
            myPurchaseRequest.mSectionById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("section_by_id"));
            myPurchaseRequest.mCheckedByName = myDataRecord.GetString(myDataRecord.GetOrdinal("checked_by_name"));
            myPurchaseRequest.mCheckedById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("checked_by_id"));
            myPurchaseRequest.mApprovedByName = myDataRecord.GetString(myDataRecord.GetOrdinal("approved_by_name"));
            myPurchaseRequest.mApprovedById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("approved_by_id"));
            myPurchaseRequest.mReceivedById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("received_by_id"));
            myPurchaseRequest.mPurpose = myDataRecord.GetString(myDataRecord.GetOrdinal("purpose"));
            myPurchaseRequest.mPost = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("post"));
            myPurchaseRequest.mRsmRefId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("rsm_ref_id"));
            myPurchaseRequest.mProjectId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("project_id"));
            // The indexer value is compared with DBNull.Value first. When the column is NULL, the
            // matching field is not assigned at all.
            if (myDataRecord["cancelled_by"] != DBNull.Value) myPurchaseRequest.mCancelledBy = myDataRecord.GetString(myDataRecord.GetOrdinal("cancelled_by"));
            if (myDataRecord["cancelled_date"] != DBNull.Value) myPurchaseRequest.mCancelledDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("cancelled_date"));
            if (myDataRecord["cancelled_remarks"] != DBNull.Value) myPurchaseRequest.mCancelledRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("cancelled_remarks"));
            // The signature columns are copied as raw byte arrays through GetValue and a cast, and
            // only when they are not NULL.
            if (myDataRecord["prepared_by_signature"] != DBNull.Value) myPurchaseRequest.mPreparedBySignature = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("prepared_by_signature"));
            if (myDataRecord["approved_by_signature"] != DBNull.Value) myPurchaseRequest.mApprovedBySignature = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("approved_by_signature"));
            if (myDataRecord["checked_by_signature"] != DBNull.Value) myPurchaseRequest.mCheckedBySignature = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("checked_by_signature"));
            // From here on the columns are read without a NULL check. A NULL in is_reprinted, the
            // name columns, supplier_id, payment_terms or purchase_order_no makes the mapping
            // throw.
            myPurchaseRequest.mIsReprinted = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("is_reprinted"));
            myPurchaseRequest.mProjectByName = myDataRecord.GetString(myDataRecord.GetOrdinal("project_by_name"));
            myPurchaseRequest.mDepartmentByName = myDataRecord.GetString(myDataRecord.GetOrdinal("department_by_name"));
            myPurchaseRequest.mSupplierId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("supplier_id"));
            myPurchaseRequest.mPaymentTerms = myDataRecord.GetString(myDataRecord.GetOrdinal("payment_terms"));
            myPurchaseRequest.mPurchaseOrderNo = myDataRecord.GetString(myDataRecord.GetOrdinal("purchase_order_no"));
            return myPurchaseRequest;
        }

        /// <summary>
        /// Uses a PurchaseRequest only to carry six integer counts read by column name. Every other
        /// field keeps whatever value a new PurchaseRequest starts with, so the result must not be
        /// saved or treated as a real request.
        /// </summary>
        private static PurchaseRequest FillDataRecordOfTransactionCount(IDataRecord myDataRecord)
        {
            PurchaseRequest myPurchaseRequest = new PurchaseRequest();
            myPurchaseRequest.mForChecking = myDataRecord.GetInt32(myDataRecord.GetOrdinal("ForChecking"));
            myPurchaseRequest.mForApproval = myDataRecord.GetInt32(myDataRecord.GetOrdinal("ForApproval"));
            myPurchaseRequest.mApproved = myDataRecord.GetInt32(myDataRecord.GetOrdinal("Approved"));
            myPurchaseRequest.mCancelled = myDataRecord.GetInt32(myDataRecord.GetOrdinal("Cancelled"));
            myPurchaseRequest.mOrdered = myDataRecord.GetInt32(myDataRecord.GetOrdinal("Ordered"));
            // Total is read from its own column rather than summed here, so it is not checked
            // against the five counts above.
            myPurchaseRequest.mTotal = myDataRecord.GetInt32(myDataRecord.GetOrdinal("Total"));
            return myPurchaseRequest;
        }
    }
}
