/*
 * Moves budget requests between the database and BudgetRequest objects through static methods,
 * each of which builds one command from AppConfiguration.CreateCommand, opens its connection,
 * executes once and closes it again. Reads go through stored procedures or inline SQL.
 * FillDataRecord turns each row into an entity, and FillDataRecordOfTransactionCount does the same
 * for the status counters. GetList and SelectCountForGetList call the same search procedure with
 * the same optional date filters: one gets rows, the other gets the @record_count output. Save
 * inserts or updates a whole request and returns its id, while Delete and PrintUpdate report
 * whether any row was touched.
 */
using System;
using System.Data;
using System.Data.Common;
using Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Solrenex.Dal
{
    /// <summary>
    /// Holds no state: every member is static, and they share only the Helpers parameter routines
    /// and the two row-mapping methods, so calls may come in any order.
    /// </summary>
    public class BudgetRequestDB
    {
        #region Load methods
        /// <summary>
        /// Fetches one request by id through the single-item procedure. Returns null when no row
        /// comes back, and maps only the first row if the procedure returns several.
        /// </summary>
        public static BudgetRequest GetItem(int budgetrequestId)
        {
            BudgetRequest myBudgetRequest = null;

            // The command comes with its connection, which is opened just before execution and
            // closed afterwards. The using block disposes the command even if execution throws.
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spBudgetRequestSelectSingleItem";

                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", budgetrequestId);

                myCommand.Connection.Open();
                using (DbDataReader myReader = myCommand.ExecuteReader())
                {
                    if (myReader.Read())
                    {
                        myBudgetRequest = FillDataRecord(myReader);
                    }
                    myReader.Close();
                }
                myCommand.Connection.Close();
            }

            return myBudgetRequest;
        }

        /// <summary>
        /// Runs the search procedure and maps every row with FillDataRecord. The result is never
        /// null: with no matching rows, the collection created at the top is returned empty.
        /// </summary>
        public static BudgetRequestCollection GetList(BudgetRequestCriteria budgetrequestCriteria)
        {
            BudgetRequestCollection myBudgetRequestCollection = new BudgetRequestCollection();

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spBudgetRequestSearchList";


                // A date bound equal to DateTime.MinValue counts as not set, and its parameter is
                // left off the command rather than sent as null. For example, a criteria with only
                // mEndDate and the user set sends just @end_date and @current_user.
                if (budgetrequestCriteria.mStartDate != DateTime.MinValue) 
                    Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_date", budgetrequestCriteria.mStartDate);

                if (budgetrequestCriteria.mEndDate != DateTime.MinValue) 
                    Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_date", budgetrequestCriteria.mEndDate);

                if (budgetrequestCriteria.mStartRequiredDate != DateTime.MinValue)
                    Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_required_date", budgetrequestCriteria.mStartRequiredDate);

                if (budgetrequestCriteria.mEndRequiredDate != DateTime.MinValue)
                    Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_required_date", budgetrequestCriteria.mEndRequiredDate);


                // The user id is sent on every call, whether or not any date bound is set.
                Helpers.CreateParameter(myCommand, DbType.Int32, "@current_user", budgetrequestCriteria.mUserId);

                myCommand.Connection.Open();
                using (DbDataReader myReader = myCommand.ExecuteReader())
                {
                    // HasRows is checked before reading; when it is false, nothing is read and the
                    // empty collection from the start is returned.
                    if (myReader.HasRows)
                    {
                        myBudgetRequestCollection = new BudgetRequestCollection();
                        while (myReader.Read())
                        {
                            myBudgetRequestCollection.Add(FillDataRecord(myReader));
                        }
                        myReader.Close();
                    }
                }
                myCommand.Connection.Close();
            }
            return myBudgetRequestCollection;
        }

        //no pagin
        public static int SelectCountForGetList(BudgetRequestCriteria budgetrequestCriteria)
        {
            // Counts the matches of the same search procedure that GetList uses, taking the total
            // from the @record_count parameter instead of from rows. The date filters here must
            // stay identical to those in GetList, or the count will not match the list it
            // describes.
            int budgetrequestCount;

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spBudgetRequestSearchList";

                // @record_count is InputOutput and seeded with 0, so the procedure receives a
                // value on input and can write the total back on completion.
                DbParameter outputParameter = myCommand.CreateParameter();
                outputParameter.DbType = DbType.Int32;
                outputParameter.Direction = ParameterDirection.InputOutput;
                outputParameter.ParameterName = "@record_count";
                outputParameter.Value = 0;
                myCommand.Parameters.Add(outputParameter);
                if (budgetrequestCriteria.mStartDate != DateTime.MinValue)
                    Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_date", budgetrequestCriteria.mStartDate);
                if (budgetrequestCriteria.mEndDate != DateTime.MinValue)
                    Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_date", budgetrequestCriteria.mEndDate);
                if (budgetrequestCriteria.mStartRequiredDate != DateTime.MinValue)
                    Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_required_date", budgetrequestCriteria.mStartRequiredDate);
                if (budgetrequestCriteria.mEndRequiredDate != DateTime.MinValue)
                    Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_required_date", budgetrequestCriteria.mEndRequiredDate);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@current_user", budgetrequestCriteria.mUserId);

                myCommand.Connection.Open();
                // ExecuteNonQuery is used because only the parameter matters; any rows the
                // procedure selects are discarded.
                myCommand.ExecuteNonQuery();
                myCommand.Connection.Close();

                // Output parameter values are filled in once execution completes, so the value can
                // still be read after Close. The cast to int throws if the parameter comes back as
                // DBNull.
                budgetrequestCount = (int)myCommand.Parameters["@record_count"].Value;
            }

            return budgetrequestCount;
        }

        /// <summary>
        /// Returns status counters rather than requests. Each row of the table-valued function
        /// becomes a BudgetRequest whose only filled fields are the six totals set by
        /// FillDataRecordOfTransactionCount. With no rows, the collection is empty.
        /// </summary>
        public static BudgetRequestCollection GetTransactionCount(BudgetRequestCriteria budgetRequestCriteria)
        {
            BudgetRequestCollection myBudgetRequestCollection = new BudgetRequestCollection();
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.Text;
                // Text SQL over a table-valued function, so parameters bind by the @ names in the
                // query. The required-date names here are @start_date_required and
                // @end_date_required, not the @start_required_date spelling the search procedure
                // takes.
                myCommand.CommandText = "SELECT * FROM syBa_fnGetListBudgetRequestTransactionCount(@start_date, @end_date, @start_date_required, @end_date_required)";

                Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_date", (object)budgetRequestCriteria.mStartDate ?? DBNull.Value);
                Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_date", (object)budgetRequestCriteria.mEndDate ?? DBNull.Value);
                // The required-date bounds are nullable here: a null bound is sent as DBNull, so
                // the function receives a database null, whereas DateTime.MinValue would be passed
                // through as an ordinary date.
                Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_date_required", budgetRequestCriteria.mStartRequiredDate ?? (object)DBNull.Value);
                Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_date_required", budgetRequestCriteria.mEndRequiredDate ?? (object)DBNull.Value);

                myCommand.Connection.Open();
                using (DbDataReader myReader = myCommand.ExecuteReader())
                {
                    if (myReader.HasRows)
                    {
                        myBudgetRequestCollection = new BudgetRequestCollection();
                        while (myReader.Read())
                        {
                            myBudgetRequestCollection.Add(FillDataRecordOfTransactionCount(myReader));
                        }
                        myReader.Close();
                    }
                }
                myCommand.Connection.Close();
            }
            return myBudgetRequestCollection;
        }
        #endregion Load methods

        #region Save params
        /// <summary>
        /// Sends every field of the request to the insert-or-update procedure and returns the id
        /// that Helpers.GetBusinessBaseId reads back from the executed command. If zero rows are
        /// affected, it raises DBConcurrencyException instead of returning.
        /// </summary>
        public static int Save(BudgetRequest myBudgetRequest)
        {
            int id = 0;

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spBudgetRequestInsertUpdateSingleItem";

                Helpers.CreateParameter(myCommand, DbType.DateTime, "@date", myBudgetRequest.mDate);
                Helpers.CreateParameter(myCommand, DbType.DateTime, "@date_required", myBudgetRequest.mDateRequired);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@prepared_by_id", myBudgetRequest.mPreparedById);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@checked_by_id", myBudgetRequest.mCheckedById);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@noted_by_id", myBudgetRequest.mNotedById);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@approved_by_id", myBudgetRequest.mApprovedById);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@budget_approved_by_id", myBudgetRequest.mBudgetApprovedById);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@supplier_personnel_id", myBudgetRequest.mSupplierPersonnelId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@mode_of_payment_by_id", myBudgetRequest.mModeOfPaymentById);
                Helpers.CreateParameter(myCommand, DbType.String, "@payment_terms", myBudgetRequest.mPaymentTerms);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@currency_by_id", myBudgetRequest.mCurrencyById);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@department_id", myBudgetRequest.mDepartmentId);
                Helpers.CreateParameter(myCommand, DbType.String, "@remarks", myBudgetRequest.mRemarks);
                // @post is always sent as true, whatever mPost holds on the entity.
                Helpers.CreateParameter(myCommand, DbType.Boolean, "@post", true);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@project_id", myBudgetRequest.mProjectId);

                // A null cancelled-by or cancelled-remarks is replaced by the string form of
                // DBNull.Value. By contrast, an unset cancelled date, marked by DateTime.MinValue,
                // goes out as DBNull itself.
                Helpers.CreateParameter(myCommand, DbType.String, "@cancelled_by", myBudgetRequest.mCancelledBy ?? DBNull.Value.ToString());
                if (myBudgetRequest.mCancelledDate != DateTime.MinValue) Helpers.CreateParameter(myCommand, DbType.DateTime, "@cancelled_date", myBudgetRequest.mCancelledDate);
                else Helpers.CreateParameter(myCommand, DbType.DateTime, "@cancelled_date", DBNull.Value);
                Helpers.CreateParameter(myCommand, DbType.String, "@cancelled_remarks", myBudgetRequest.mCancelledRemarks ?? DBNull.Value.ToString());
                Helpers.CreateParameter(myCommand, DbType.Boolean, "@is_reprinted", myBudgetRequest.mIsReprinted);
                Helpers.CreateParameter(myCommand, DbType.Boolean, "@with_quote", myBudgetRequest.mWithQuote);
                Helpers.CreateParameter(myCommand, DbType.String, "@subject_for_email", myBudgetRequest.mSubjectForEmail);
                Helpers.CreateParameter(myCommand, DbType.String, "@notes", myBudgetRequest.mNotes);
                Helpers.CreateParameter(myCommand, DbType.String, "@payment_status", myBudgetRequest.mPaymentStatus);
                Helpers.CreateParameter(myCommand, DbType.String, "@budget_for", myBudgetRequest.mBudgetFor);
                Helpers.CreateParameter(myCommand, DbType.String, "@type_of_supplier_col", myBudgetRequest.mTypeOfSupplierCol);
                // Helpers.SetSaveParameters adds its parameters last, after all request fields and
                // before the connection opens; every parameter must be on the command before
                // ExecuteNonQuery runs.
                Helpers.SetSaveParameters(myCommand, myBudgetRequest);

                myCommand.Connection.Open();
                int rowAffected = myCommand.ExecuteNonQuery();


                // The stored procedure reports zero rows affected when nothing was written, so
                // zero is treated as a concurrency conflict on the assumption that someone else
                // changed or removed the row first. The connection is closed before the exception
                // leaves the using block.
                if (rowAffected == 0)
                {
                    myCommand.Connection.Close();
                    throw new DBConcurrencyException("Can't update budgetrequest as it has been updated by someone else");
                }

                // The id is read only after a non-zero row count, from the command that has just
                // run, while its connection is still open.
                id = Helpers.GetBusinessBaseId(myCommand);

                myCommand.Connection.Close();
            }
            return id;
        }
        #endregion Save params

        #region Delete methods
        /// <summary>
        /// Deletes through the delete procedure. Returns true when it reports at least one affected
        /// row, and false rather than an exception when the count is zero, unlike Save, which
        /// throws on zero rows.
        /// </summary>
        public static bool Delete(int id)
        {
            int result = 0;

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spBudgetRequestDeleteSingleItem";

                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", id);

                myCommand.Connection.Open();
                result = myCommand.ExecuteNonQuery();
                myCommand.Connection.Close();
            }

            return result > 0;
        }
        #endregion Delete methods

        /// <summary>
        /// Marks one request as reprinted with inline SQL that goes around Save, so no other column
        /// changes and no concurrency check is made. FillDataRecord later reads the flag back into
        /// mIsReprinted.
        /// </summary>
        public static bool PrintUpdate(int id)
        {
            int result = 0;

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.Text;
                // Setting is_reprinted to 1 on a row that already has it still counts as an
                // affected row in SQL Server, so true means the id exists, not that the flag
                // changed.
                myCommand.CommandText = "UPDATE syBa_BudgetRequest SET is_reprinted = 1 WHERE id = @id";

                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", id);

                myCommand.Connection.Open();
                result = myCommand.ExecuteNonQuery();
                myCommand.Connection.Close();
            }

            return result > 0;
        }

        #region Fill Methods
        /// <summary>
        /// The next transaction number for the user, module and project; "" when the procedure
        /// gives none.
        /// </summary>
        public static string NewTransactionNo(int user_id, int module_id, int project_id)
        {
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spBudgetRequestNewTransactionNo";
                Helpers.CreateParameter(myCommand, DbType.Int32, "@user_id", user_id);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@module_id", module_id);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@project_id", project_id);

                myCommand.Connection.Open();
                // ExecuteScalar returns the first column of the first row, and Convert.ToString
                // turns whatever type the procedure returns into text.
                string transactionNo = Convert.ToString(myCommand.ExecuteScalar());
                myCommand.Connection.Close();

                return transactionNo;
            }
        }

        /// <summary>
        /// Budget requests that wait for a signatory, from the procedure named after this method.
        /// </summary>
        public static BudgetRequestCollection GetListBudgetRequestSignatories()
        {
            BudgetRequestCollection myBudgetRequestCollection = new BudgetRequestCollection();

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_GetListBudgetRequestSignatories";

                myCommand.Connection.Open();
                using (DbDataReader myReader = myCommand.ExecuteReader())
                {
                    // No HasRows check is needed, because the loop simply runs zero times on an
                    // empty result. The procedure must return every column that FillDataRecord
                    // reads by name, including the signature and name columns, or the mapping
                    // throws.
                    while (myReader.Read())
                    {
                        myBudgetRequestCollection.Add(FillDataRecord(myReader));
                    }
                    myReader.Close();
                }
                myCommand.Connection.Close();
            }
            return myBudgetRequestCollection;
        }

        /// <summary>
        /// Maps one row onto a new BudgetRequest by column name, so column order does not matter,
        /// but every named column must be present; GetOrdinal throws IndexOutOfRangeException for a
        /// missing one. GetItem, GetList and GetListBudgetRequestSignatories all share this
        /// mapping, so their procedures must return the same set of columns.
        /// </summary>
        private static BudgetRequest FillDataRecord(IDataRecord myDataRecord)
        {
            BudgetRequest myBudgetRequest = new BudgetRequest();

            // Fields read with typed getters and no null check need non-null columns. A database
            // null in any of them makes the getter throw and aborts the whole read.
            myBudgetRequest.mId= myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            myBudgetRequest.mNumber = myDataRecord.GetString(myDataRecord.GetOrdinal("number"));
            myBudgetRequest.mDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date"));
            myBudgetRequest.mDateRequired = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date_required"));
            myBudgetRequest.mPreparedById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("prepared_by_id"));
            myBudgetRequest.mCheckedById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("checked_by_id"));
            myBudgetRequest.mNotedById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("noted_by_id"));
            myBudgetRequest.mApprovedById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("approved_by_id"));
            myBudgetRequest.mBudgetApprovedById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("budget_approved_by_id"));
            myBudgetRequest.mSupplierPersonnelId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("supplier_personnel_id"));
            myBudgetRequest.mModeOfPaymentById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("mode_of_payment_by_id"));
            myBudgetRequest.mPaymentTerms = myDataRecord.GetString(myDataRecord.GetOrdinal("payment_terms"));
            myBudgetRequest.mCurrencyById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("currency_by_id"));
            myBudgetRequest.mDepartmentId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("department_id"));
            myBudgetRequest.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
            myBudgetRequest.mPost = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("post"));
            myBudgetRequest.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            myBudgetRequest.mProjectId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("project_id"));

            // The cancellation columns are checked for DBNull first; a null leaves the entity's
            // field at its default.
            if (myDataRecord["cancelled_by"] != DBNull.Value) myBudgetRequest.mCancelledBy = myDataRecord.GetString(myDataRecord.GetOrdinal("cancelled_by"));
            if (myDataRecord["cancelled_date"] != DBNull.Value) myBudgetRequest.mCancelledDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("cancelled_date"));
            if (myDataRecord["cancelled_remarks"] != DBNull.Value) myBudgetRequest.mCancelledRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("cancelled_remarks"));
            myBudgetRequest.mIsReprinted = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("is_reprinted"));

            myBudgetRequest.mWithQuote = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("with_quote"));
            myBudgetRequest.mSubjectForEmail = myDataRecord.GetString(myDataRecord.GetOrdinal("subject_for_email"));
            myBudgetRequest.mNotes = myDataRecord.GetString(myDataRecord.GetOrdinal("notes"));
            myBudgetRequest.mPaymentStatus = myDataRecord.GetString(myDataRecord.GetOrdinal("payment_status"));
            myBudgetRequest.mBudgetFor = myDataRecord.GetString(myDataRecord.GetOrdinal("budget_for"));
            myBudgetRequest.mTypeOfSupplierCol = myDataRecord.GetString(myDataRecord.GetOrdinal("type_of_supplier_col"));

            // Signature columns are optional binary values, fetched with GetValue and cast to
            // byte[]; a null signature leaves the field unset. budget_approved_by_signature is
            // stored in mBudgetBySignature.
            if (myDataRecord["prepared_by_signature"] != DBNull.Value) myBudgetRequest.mPreparedBySignature = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("prepared_by_signature"));
            if (myDataRecord["approved_by_signature"] != DBNull.Value) myBudgetRequest.mApprovedBySignature = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("approved_by_signature"));
            if (myDataRecord["checked_by_signature"] != DBNull.Value) myBudgetRequest.mCheckedBySignature = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("checked_by_signature"));
            if (myDataRecord["noted_by_signature"] != DBNull.Value) myBudgetRequest.mNotedBySignature = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("noted_by_signature"));
            if (myDataRecord["budget_approved_by_signature"] != DBNull.Value) myBudgetRequest.mBudgetBySignature = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("budget_approved_by_signature"));

            // The display names are read without null checks, so each procedure must return a
            // non-null value for every one of them.
            myBudgetRequest.mPreparedByName = myDataRecord.GetString(myDataRecord.GetOrdinal("prepared_by_name"));
            myBudgetRequest.mSupplierPersonnelName = myDataRecord.GetString(myDataRecord.GetOrdinal("supplier_personnel_name"));
            myBudgetRequest.mCheckedByName = myDataRecord.GetString(myDataRecord.GetOrdinal("checked_by_name"));
            myBudgetRequest.mApprovedByName = myDataRecord.GetString(myDataRecord.GetOrdinal("approved_by_name"));
            myBudgetRequest.mNotedByName = myDataRecord.GetString(myDataRecord.GetOrdinal("noted_by_name"));
            myBudgetRequest.mProjectByName = myDataRecord.GetString(myDataRecord.GetOrdinal("project_by_name"));
            myBudgetRequest.mBudgetApprovedByName = myDataRecord.GetString(myDataRecord.GetOrdinal("budget_approved_by_name"));

            return myBudgetRequest;
        }

        /// <summary>
        /// Maps one row of the transaction-count function. Only the six counters are set, and every
        /// other field of the entity keeps its default. Each counter is read with GetInt32, so the
        /// columns must be non-null integers with exactly these names.
        /// </summary>
        private static BudgetRequest FillDataRecordOfTransactionCount(IDataRecord myDataRecord)
        {
            BudgetRequest myBudgetRequest = new BudgetRequest();

            myBudgetRequest.mForChecking = myDataRecord.GetInt32(myDataRecord.GetOrdinal("ForChecking"));
            myBudgetRequest.mForNotation = myDataRecord.GetInt32(myDataRecord.GetOrdinal("ForNotation"));
            myBudgetRequest.mForApproval = myDataRecord.GetInt32(myDataRecord.GetOrdinal("ForApproval"));
            myBudgetRequest.mApproved = myDataRecord.GetInt32(myDataRecord.GetOrdinal("Approved"));
            myBudgetRequest.mCancelled = myDataRecord.GetInt32(myDataRecord.GetOrdinal("Cancelled"));
            myBudgetRequest.mTotal = myDataRecord.GetInt32(myDataRecord.GetOrdinal("Total"));

            return myBudgetRequest;
        }
        #endregion Fill Methods
    }
}
