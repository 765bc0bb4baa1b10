/*
 * Moves service invoice records between the database and ServiceInvoice objects through ADO.NET
 * DbCommand objects, using stored procedures for single-row reads, searches, counts, saves and
 * deletes, and plain SQL text for table-valued functions and the reprint flag. Every public method
 * gets a command from AppConfiguration.CreateCommand, adds parameters through Helpers, opens the
 * command's connection, runs it and closes the connection again, so no connection stays open
 * between calls. Reader rows are turned into objects by one of two private mappers: FillDataRecord
 * for full invoice rows and FillDataRecordOfTransactionCount for per-status counters. Save and
 * FillDataRecord mirror each other on the cancelled fields, sending or reading NULL for them.
 */
using Vellaza.Solrenex.BusinessEntities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;

namespace Vellaza.Solrenex.Dal
{
    /// <summary>
    /// Stateless data-access class; all members are static and each call builds and disposes its
    /// own command.
    /// </summary>
    public class ServiceInvoiceDB
    {
        /// <summary>
        /// Returns the invoice with the given id, or null when the procedure returns no row.
        /// </summary>
        public static ServiceInvoice GetItem(int serviceinvoiceId)
        {
            ServiceInvoice serviceinvoiceItem = null;

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spServiceInvoiceSelectSingleItem";

                Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", serviceinvoiceId);

                dbCommand.Connection.Open();

                using (DbDataReader dataReader = dbCommand.ExecuteReader())
                {
                    // Only the first row is mapped; any further rows are ignored.
                    if (dataReader.Read())
                    {
                        serviceinvoiceItem = FillDataRecord(dataReader);
                    }

                    dataReader.Close();
                }

                dbCommand.Connection.Close();
            }

            return serviceinvoiceItem;
        }

        /// <summary>
        /// Runs the search procedure and maps each returned row, so the result is an empty
        /// collection, never null, when nothing matches.
        /// </summary>
        public static ServiceInvoiceCollection GetList(ServiceInvoiceCriteria serviceinvoiceCriteria)
        {
            ServiceInvoiceCollection serviceinvoiceCollection = new ServiceInvoiceCollection();

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spServiceInvoiceSearchList";
                // A date equal to DateTime.MinValue means "no bound": the parameter is left off
                // entirely rather than sent as NULL, so the procedure's own default for that
                // parameter applies.
                if (serviceinvoiceCriteria.mStartDate != DateTime.MinValue) Helpers.CreateParameter(dbCommand, DbType.DateTime, "@start_date", serviceinvoiceCriteria.mStartDate);
                if (serviceinvoiceCriteria.mEndDate != DateTime.MinValue) Helpers.CreateParameter(dbCommand, DbType.DateTime, "@end_date", serviceinvoiceCriteria.mEndDate);

                dbCommand.Connection.Open();

                using (DbDataReader dataReader = dbCommand.ExecuteReader())
                {
                    if (dataReader.HasRows)
                    {
                        // The collection made before the command is replaced here with another
                        // empty one, so rows are added to a fresh collection; with no rows the
                        // first one is returned.
                        serviceinvoiceCollection = new ServiceInvoiceCollection();

                        while (dataReader.Read())
                        {
                            serviceinvoiceCollection.Add(FillDataRecord(dataReader));
                        }

                        dataReader.Close();
                    }
                }

                dbCommand.Connection.Close();
            }

            return serviceinvoiceCollection;
        }
        public static int SelectCountForGetList(ServiceInvoice serviceinvoiceCriteria)
        {
            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spServiceInvoiceSearchList";


                DbParameter objparam = dbCommand.CreateParameter();
                objparam.DbType = DbType.Int32;
                // InputOutput lets the procedure both receive the starting 0 and hand a value back
                // through the same parameter.
                objparam.Direction = ParameterDirection.InputOutput;
                objparam.ParameterName = "@record_count";
                objparam.Value = 0; 
                dbCommand.Parameters.Add(objparam);

                // Same rule as GetList: a DateTime.MinValue date is omitted rather than sent, so a
                // count and a list built from the same dates see the same filters.
                if (serviceinvoiceCriteria.mStartDate != DateTime.MinValue) Helpers.CreateParameter(dbCommand, DbType.DateTime, "@start_date", serviceinvoiceCriteria.mStartDate);
                if (serviceinvoiceCriteria.mEndDate != DateTime.MinValue) Helpers.CreateParameter(dbCommand, DbType.DateTime, "@end_date", serviceinvoiceCriteria.mEndDate);

                dbCommand.Connection.Open();
                // ExecuteNonQuery is used because only the output parameter is wanted; its value
                // is filled in once execution has finished.
                dbCommand.ExecuteNonQuery();
                dbCommand.Connection.Close();

                // The output value is read after the connection is closed; it is held on the
                // parameter object, so closing does not clear it. The unboxing cast needs an int
                // there, and a NULL value would throw InvalidCastException.
                return (int)dbCommand.Parameters["@record_count"].Value;
            }
        }

        /// <summary>
        /// Returns one ServiceInvoice per row of the transaction-count function, each carrying only
        /// the status counters, for the optional date range in the criteria.
        /// </summary>
        public static ServiceInvoiceCollection GetTransactionCount(ServiceInvoiceCriteria serviceInvoiceCriteria)
        {
            ServiceInvoiceCollection serviceInvoiceCollection = new ServiceInvoiceCollection();

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.Text;
                // The function is called with positional arguments, so both parameters must always
                // be present, unlike the stored-procedure searches above.
                dbCommand.CommandText = "SELECT * FROM syBa_fnGetListServiceInvoiceTransactionCount(@start_date, @end_date)";

                // DateTime.MinValue is sent as DBNull.Value here rather than being omitted; the
                // object cast lets both branches of the conditional share one type.
                Helpers.CreateParameter(dbCommand, DbType.DateTime, "@start_date", serviceInvoiceCriteria.mStartDate != DateTime.MinValue ? serviceInvoiceCriteria.mStartDate : (object)DBNull.Value );
                Helpers.CreateParameter(dbCommand, DbType.DateTime, "@end_date", serviceInvoiceCriteria.mEndDate != DateTime.MinValue ? serviceInvoiceCriteria.mEndDate : (object)DBNull.Value);

                dbCommand.Connection.Open();

                using (DbDataReader dataReader = dbCommand.ExecuteReader())
                {
                    if (dataReader.HasRows)
                    {
                        serviceInvoiceCollection = new ServiceInvoiceCollection();

                        while (dataReader.Read())
                        {
                            serviceInvoiceCollection.Add(FillDataRecordOfTransactionCount(dataReader));
                        }

                        dataReader.Close();
                    }
                }

                dbCommand.Connection.Close();
            }

            return serviceInvoiceCollection;
        }

        /// <summary>
        /// Marks the invoice with this id as reprinted by setting is_reprinted to 1; returns false
        /// when no row has that id.
        /// </summary>
        public static bool PrintUpdate(int id)
        {

            int intRecordAffected = 0;

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.Text;
                // Only the flag is written; other columns are left as they are, and calling it
                // twice has the same effect as once.
                dbCommand.CommandText = "UPDATE syBa_ServiceInvoice SET is_reprinted = 1 WHERE id = @id";

                Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", id);

                dbCommand.Connection.Open();

                intRecordAffected = dbCommand.ExecuteNonQuery();

                dbCommand.Connection.Close();
            }

            return (intRecordAffected > 0);
        }

        /// <summary>
        /// Collects every processed_in_ar value returned by the table-valued function, in the order
        /// the reader yields them; duplicates are kept.
        /// </summary>
        public static List<int> GetProcessedInARIds()
        {
            List<int> processedIds = new List<int>();

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.Text;
                dbCommand.CommandText = "SELECT processed_in_ar FROM dbo.syBa_fnGetProcessedInARIds_ServiceInvoice()";

                dbCommand.Connection.Open();

                using (DbDataReader dataReader = dbCommand.ExecuteReader())
                {
                    while (dataReader.Read())
                    {
                        // The unboxing cast needs the column to come back as an int; a NULL value
                        // would throw InvalidCastException here.
                        int id = (int)dataReader["processed_in_ar"];

                        processedIds.Add(id);
                    }
                }

                dbCommand.Connection.Close();
            }

            return processedIds;
        }

        /// <summary>
        /// Inserts or updates an invoice through one procedure and returns the id that
        /// Helpers.GetBusinessBaseId reads from the command afterwards, not the number of rows
        /// affected.
        /// </summary>
        public static int Save(ServiceInvoice myServiceInvoice)
        {
            int intRecordAffected = 0;

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spServiceInvoiceInsertUpdateSingleItem";

                Helpers.CreateParameter(dbCommand, DbType.DateTime, "@date", myServiceInvoice.mDate);
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@customer_id", myServiceInvoice.mCustomerId);
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@company_id", myServiceInvoice.mCompanyId);
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@mode_of_payment_id", myServiceInvoice.mModeOfPaymentId);
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@prepared_by_id", myServiceInvoice.mPreparedById);
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@checked_by_id", myServiceInvoice.mCheckedById);
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@approved_by_id", myServiceInvoice.mApprovedById);
                // A null string is replaced by the string form of DBNull.Value, so the parameter
                // still carries a string, whereas @cancelled_date below is given DBNull.Value
                // itself.
                Helpers.CreateParameter(dbCommand, DbType.String, "@cancelled_by", myServiceInvoice.mCancelledBy != null ? myServiceInvoice.mCancelledBy : System.DBNull.Value.ToString());
                // DateTime.MinValue stands for "not cancelled" and goes to the database as NULL;
                // FillDataRecord leaves the field at its unset value when the column is NULL, so
                // an uncancelled invoice passes through a load and save with NULL kept.
                if (myServiceInvoice.mCancelledDate != DateTime.MinValue) Helpers.CreateParameter(dbCommand, DbType.DateTime, "@cancelled_date", myServiceInvoice.mCancelledDate); else Helpers.CreateParameter(dbCommand, DbType.DateTime, "@cancelled_date", System.DBNull.Value);
                Helpers.CreateParameter(dbCommand, DbType.String, "@cancelled_remarks", myServiceInvoice.mCancelledRemarks != null ? myServiceInvoice.mCancelledRemarks : System.DBNull.Value.ToString());
                Helpers.CreateParameter(dbCommand, DbType.String, "@remarks", myServiceInvoice.mRemarks);
                Helpers.CreateParameter(dbCommand, DbType.Boolean, "@post", myServiceInvoice.mPost);
                Helpers.CreateParameter(dbCommand, DbType.String, "@discount_type", myServiceInvoice.mDiscountType);
                Helpers.CreateParameter(dbCommand, DbType.Decimal, "@discount_value", myServiceInvoice.mDiscountValue);
                Helpers.CreateParameter(dbCommand, DbType.Boolean, "@is_vat_inclusive", myServiceInvoice.mIsVatInclusive);
                Helpers.CreateParameter(dbCommand, DbType.Boolean, "@is_vat", myServiceInvoice.mIsVat);
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@vat_value", myServiceInvoice.mVatValue);
                Helpers.CreateParameter(dbCommand, DbType.Boolean, "@is_exempt", myServiceInvoice.mIsExempt);
                Helpers.CreateParameter(dbCommand, DbType.Boolean, "@with_quote", myServiceInvoice.mWithQuote);
                Helpers.CreateParameter(dbCommand, DbType.String, "@subject_for_email", myServiceInvoice.mSubjectForEmail);
                Helpers.CreateParameter(dbCommand, DbType.String, "@notes", myServiceInvoice.mNotes);
                Helpers.CreateParameter(dbCommand, DbType.String, "@payment_terms", myServiceInvoice.mPaymentTerms);
                Helpers.CreateParameter(dbCommand, DbType.Boolean, "@is_browse_ap", myServiceInvoice.mIsBrowseAp);
                Helpers.CreateParameter(dbCommand, DbType.Boolean, "@is_reprinted", myServiceInvoice.mIsReprinted);

                // Called after the invoice-specific parameters and before the connection opens, so
                // whatever it adds to the command is present when the procedure runs.
                Helpers.SetSaveParameters(dbCommand, myServiceInvoice);

                dbCommand.Connection.Open();

                intRecordAffected = dbCommand.ExecuteNonQuery();

                // Zero affected rows is taken to mean the row changed since it was read; the
                // connection is closed by hand before throwing because the close at the end of the
                // block would be skipped.
                if (intRecordAffected == 0)
                {
                    dbCommand.Connection.Close();
                    throw new DBConcurrencyException("Can't update serviceinvoice as it has been updated by someone else");
                }

                // The variable is reused: from here it holds the id read back from the command,
                // which is the method's return value.
                intRecordAffected = Helpers.GetBusinessBaseId(dbCommand);

                dbCommand.Connection.Close();
            }
            return intRecordAffected;
        }

        /// <summary>
        /// Runs the delete procedure for this id and returns true when at least one row was
        /// affected, false when none was.
        /// </summary>
        public static bool Delete(int id)
        {
            int intRecordAffected = 0;

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spServiceInvoiceDeleteSingleItem";

                Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", id);

                dbCommand.Connection.Open();

                intRecordAffected = dbCommand.ExecuteNonQuery();

                dbCommand.Connection.Close();
            }

            return (intRecordAffected > 0);
        }

        /// <summary>
        /// Maps one full invoice row by column name, so column order in the result set does not
        /// matter but every named column must be present.
        /// </summary>
        private static ServiceInvoice FillDataRecord(IDataRecord myDataRecord)
        {
            ServiceInvoice myServiceInvoice = new ServiceInvoice();

            // Apart from the three cancelled columns, no column is checked for NULL; a NULL in any
            // of them makes the typed getter throw.
            myServiceInvoice.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            myServiceInvoice.mNumber = myDataRecord.GetString(myDataRecord.GetOrdinal("number"));
            myServiceInvoice.mDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date"));
            myServiceInvoice.mCustomerId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("customer_id"));
            myServiceInvoice.mCompanyId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("company_id"));
            myServiceInvoice.mModeOfPaymentId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("mode_of_payment_id"));
            myServiceInvoice.mPreparedById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("prepared_by_id"));
            myServiceInvoice.mCheckedById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("checked_by_id"));
            myServiceInvoice.mApprovedById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("approved_by_id"));
            // The indexer is compared with DBNull.Value before the typed getter is called; on NULL
            // the field keeps whatever value a new ServiceInvoice gives it.
            if (myDataRecord["cancelled_by"] != System.DBNull.Value) myServiceInvoice.mCancelledBy = myDataRecord.GetString(myDataRecord.GetOrdinal("cancelled_by"));
            if (myDataRecord["cancelled_date"] != System.DBNull.Value) myServiceInvoice.mCancelledDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("cancelled_date")); 
            if (myDataRecord["cancelled_remarks"] != System.DBNull.Value) myServiceInvoice.mCancelledRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("cancelled_remarks"));
            myServiceInvoice.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
            myServiceInvoice.mPost = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("post"));
            // disable is read here but Save sends no @disable parameter, so this value comes only
            // from the database side.
            myServiceInvoice.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            myServiceInvoice.mDiscountType = myDataRecord.GetString(myDataRecord.GetOrdinal("discount_type"));
            myServiceInvoice.mDiscountValue = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("discount_value"));
            myServiceInvoice.mIsVatInclusive = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("is_vat_inclusive"));
            myServiceInvoice.mIsVat = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("is_vat"));
            myServiceInvoice.mVatValue = myDataRecord.GetInt32(myDataRecord.GetOrdinal("vat_value"));
            myServiceInvoice.mIsExempt = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("is_exempt"));
            myServiceInvoice.mWithQuote = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("with_quote"));
            myServiceInvoice.mSubjectForEmail = myDataRecord.GetString(myDataRecord.GetOrdinal("subject_for_email"));
            myServiceInvoice.mNotes = myDataRecord.GetString(myDataRecord.GetOrdinal("notes"));
            // These columns end in _list and are stored in fields with different names, for
            // example wac_no_list into mWacNumber; none of them is sent by Save.
            myServiceInvoice.mWacNumber = myDataRecord.GetString(myDataRecord.GetOrdinal("wac_no_list"));
            myServiceInvoice.mProjectByName = myDataRecord.GetString(myDataRecord.GetOrdinal("project_list"));
            myServiceInvoice.mProjectTitle = myDataRecord.GetString(myDataRecord.GetOrdinal("project_title_list"));
            myServiceInvoice.mContractDuration = myDataRecord.GetString(myDataRecord.GetOrdinal("contract_duration_list"));
            myServiceInvoice.mPaymentTerms = myDataRecord.GetString(myDataRecord.GetOrdinal("payment_terms"));
            myServiceInvoice.mIsBrowseAp = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("is_browse_ap"));
            // Display names for the people and customer come with each row, so callers get them
            // without separate lookups by id.
            myServiceInvoice.mPreparedByName = myDataRecord.GetString(myDataRecord.GetOrdinal("prepared_by_name"));
            myServiceInvoice.mCheckedByName = myDataRecord.GetString(myDataRecord.GetOrdinal("checked_by_name"));
            myServiceInvoice.mApprovedByName = myDataRecord.GetString(myDataRecord.GetOrdinal("approved_by_name"));
            myServiceInvoice.mCustomerName = myDataRecord.GetString(myDataRecord.GetOrdinal("customer_name"));
            myServiceInvoice.mCustomerAddress  = myDataRecord.GetString(myDataRecord.GetOrdinal("customer_address"));
            myServiceInvoice.mCustomerTin = myDataRecord.GetString(myDataRecord.GetOrdinal("customer_tin_no"));
            myServiceInvoice.mCustomerTelNo = myDataRecord.GetString(myDataRecord.GetOrdinal("customer_tel_no"));
            myServiceInvoice.mIsReprinted = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("is_reprinted"));

            return myServiceInvoice;
        }

        /// <summary>
        /// Maps one row of the transaction-count function; only the six counters are set and every
        /// other field keeps its default.
        /// </summary>
        private static ServiceInvoice FillDataRecordOfTransactionCount(IDataRecord myDataRecord)
        {
            ServiceInvoice myServiceInvoice = new ServiceInvoice();
            myServiceInvoice.mForChecking = myDataRecord.GetInt32(myDataRecord.GetOrdinal("ForChecking"));
            myServiceInvoice.mForApproval = myDataRecord.GetInt32(myDataRecord.GetOrdinal("ForApproval"));
            myServiceInvoice.mApproved = myDataRecord.GetInt32(myDataRecord.GetOrdinal("Approved"));
            // The Journalized column is stored in mOrdered, so code reading the journalized count
            // must use that field.
            myServiceInvoice.mOrdered = myDataRecord.GetInt32(myDataRecord.GetOrdinal("Journalized"));
            myServiceInvoice.mCancelled = myDataRecord.GetInt32(myDataRecord.GetOrdinal("Cancelled"));
            // Total is taken from the row as it is and is not computed from the other five
            // counters.
            myServiceInvoice.mTotal = myDataRecord.GetInt32(myDataRecord.GetOrdinal("Total"));

            return myServiceInvoice;
        }

    }
}
