/*
 * Moves sales billing statements between the database and SalesBillingStatement objects, mostly
 * through stored procedures and, in two places, table-valued functions called from text queries.
 * Every public method follows the same pattern: take a command from
 * AppConfiguration.CreateCommand, set its text and parameters through Helpers, open the command's
 * own connection, execute, then close it. Read paths turn each row into an entity through
 * FillDataRecord, or through FillDataRecordOfTransactionCount for the status-count query. Save and
 * Delete write single rows. Criteria dates equal to DateTime.MinValue count as "not set"
 * throughout.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Validation;

namespace Vellaza.Solrenex.Dal
{
    /// <summary>
    /// Holds no state; every member is static and builds, runs and disposes its own command, so
    /// calls are independent of each other and of order.
    /// </summary>
    public class SalesBillingStatementDB
    {
        /// <summary>
        /// Returns null when no row matches the id. When the procedure returns several rows, only
        /// the first is mapped.
        /// </summary>
        public static SalesBillingStatement GetItem(int salesbillingstatementId)
        {
            SalesBillingStatement mySalesBillingStatement = null;

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
               

                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spSalesBillingStatementSelectSingleItem";

                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", salesbillingstatementId);

                // The connection comes attached to the command from CreateCommand and must be
                // opened here before ExecuteReader; nothing else opens it.
                myCommand.Connection.Open();
                using (DbDataReader reader = myCommand.ExecuteReader())
                {
                    // A single Read is enough because only one record is expected for an id.
                    if (reader.Read())
                    {
                        mySalesBillingStatement = FillDataRecord(reader);
                    }
                    reader.Close();
                }
                myCommand.Connection.Close();
            }
            return mySalesBillingStatement;
        }


        /// <summary>
        /// Returns an empty collection rather than null when nothing matches, so callers can
        /// iterate the result without a null check.
        /// </summary>
        public static SalesBillingStatementCollection GetList(SalesBillingStatementCriteria salesbillingstatementCriteria)
        {
            SalesBillingStatementCollection mySalesBillingStatementCollection = new SalesBillingStatementCollection();
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spSalesBillingStatementSearchList";

                // The flag is always sent, while each date is only added when it has been set.
                Helpers.CreateParameter(myCommand, DbType.Boolean, "@for_si", salesbillingstatementCriteria.mForSi);
                // DateTime.MinValue marks an unset bound, and in that case the parameter is left
                // out of the call altogether rather than being sent as NULL. For example, a
                // criteria with only mEndDate set produces a call with @for_si and @end_date but
                // no @start_date.
                if (salesbillingstatementCriteria.mStartDate != DateTime.MinValue)
                    Helpers.CreateParameter(myCommand, System.Data.DbType.DateTime, "@start_date", salesbillingstatementCriteria.mStartDate);
                if (salesbillingstatementCriteria.mEndDate != DateTime.MinValue)
                    Helpers.CreateParameter(myCommand, System.Data.DbType.DateTime, "@end_date", salesbillingstatementCriteria.mEndDate);
                
                myCommand.Connection.Open();
                using (DbDataReader reader = myCommand.ExecuteReader())
                {
                    // When HasRows is false, the collection created at the top is returned
                    // unchanged, which is empty.
                    if (reader.HasRows)
                    {
                        mySalesBillingStatementCollection = new SalesBillingStatementCollection();
                        while (reader.Read())
                        {
                            // Each row is mapped independently, so the collection keeps the row
                            // order returned by the procedure.
                            mySalesBillingStatementCollection.Add(FillDataRecord(reader));
                        }
                        reader.Close();
                    }
                }
                myCommand.Connection.Close();
            }
            return mySalesBillingStatementCollection;
        }

        public static int SelectCountForGetList(SalesBillingStatementCriteria salesbillingstatementCriteria)
        {
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spSalesBillingStatementSearchList";

                DbParameter myRecordParameter = myCommand.CreateParameter();
                myRecordParameter.DbType = DbType.Int32;
                // InputOutput with a starting value of 0 means a value is always sent in, and the
                // procedure's updated value replaces it after execution.
                myRecordParameter.Direction = ParameterDirection.InputOutput;
                myRecordParameter.ParameterName = "@record_count";
                myRecordParameter.Value = 0;
                myCommand.Parameters.Add(myRecordParameter);

                // These filter parameters must stay in step with GetList so that the count matches
                // the list for the same criteria.
                Helpers.CreateParameter(myCommand, DbType.Boolean, "@for_si", salesbillingstatementCriteria.mForSi);
                if (salesbillingstatementCriteria.mStartDate != DateTime.MinValue)
                    Helpers.CreateParameter(myCommand, System.Data.DbType.DateTime, "@start_date", salesbillingstatementCriteria.mStartDate);
                if (salesbillingstatementCriteria.mEndDate != DateTime.MinValue)
                    Helpers.CreateParameter(myCommand, System.Data.DbType.DateTime, "@end_date", salesbillingstatementCriteria.mEndDate);
                
                myCommand.Connection.Open();
                // ExecuteNonQuery runs the procedure to completion, and output parameter values
                // only become readable after that.
                myCommand.ExecuteNonQuery();
                myCommand.Connection.Close();
                // The value is read after the connection is closed, because it lives on the
                // parameter object and not on the connection. The value must come back as an
                // integer for the cast to succeed.
                return (int)myCommand.Parameters["@record_count"].Value;
            }
            
            
        }

        /// <summary>
        /// Returns every processed_in_invoice value produced by the table-valued function, in the
        /// order read, with duplicates kept.
        /// </summary>
        public static List<int> GetProcessedInInvoiceIds()
        {
            var myList = new List<int>();

            using (var myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.Text;
                // A plain text query over a function, so no parameters are needed and the function
                // alone decides which ids come back.
                myCommand.CommandText = "SELECT processed_in_invoice FROM dbo.syBa_fnGetProcessedInInvoiceIds_SalesBillingStatement()";

                myCommand.Connection.Open();
                using (var reader = myCommand.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Each value must be a non-null int, since a DBNull value cannot be
                        // unboxed to int and the cast would throw.
                        int id = (int)reader["processed_in_invoice"];
                        myList.Add(id);
                    }
                }
                myCommand.Connection.Close();
            }
            return myList;
        }

        #region GetTransactionCount
        /// <summary>
        /// Returns one entity per row of status counts, not real statements, with only the count
        /// fields filled by FillDataRecordOfTransactionCount.
        /// </summary>
        public static SalesBillingStatementCollection GetTransactionCount(SalesBillingStatementCriteria salesbillingstatementCriteria)
        {
            SalesBillingStatementCollection mySalesBillingStatementCollection = new SalesBillingStatementCollection();
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.Text;
                // The function call names both parameters in its text, so both must always be
                // supplied, unlike the stored procedure search.
                myCommand.CommandText = "SELECT * FROM syBa_fnGetListSalesBillingStatementTransactionCount(@start_date, @end_date)";

                // An unset date (MinValue) is therefore sent as DBNull instead of being omitted.
                // The (object) cast lets both branches of the conditional share one type.
                Helpers.CreateParameter(myCommand, System.Data.DbType.DateTime, "@start_date", salesbillingstatementCriteria.mStartDate != DateTime.MinValue ? salesbillingstatementCriteria.mStartDate : (object)DBNull.Value);
                Helpers.CreateParameter(myCommand, System.Data.DbType.DateTime, "@end_date", salesbillingstatementCriteria.mEndDate != DateTime.MinValue ? salesbillingstatementCriteria.mEndDate : (object)DBNull.Value);

                myCommand.Connection.Open();
                using (DbDataReader reader = myCommand.ExecuteReader())
                {
                    if (reader.HasRows)
                    {
                        mySalesBillingStatementCollection = new SalesBillingStatementCollection();
                        while (reader.Read())
                        {
                            mySalesBillingStatementCollection.Add(FillDataRecordOfTransactionCount(reader));
                        }
                        reader.Close();
                    }
                }
                myCommand.Connection.Close();
            }
            return mySalesBillingStatementCollection;
        }
        #endregion

        /// <summary>
        /// Inserts or updates through one procedure and returns the identity that
        /// Helpers.GetBusinessBaseId reads back from the executed command. The entity must pass
        /// Validate first, otherwise nothing touches the database.
        /// </summary>
        public static int Save(SalesBillingStatement mySalesBillingStatement)
        {
            if (!mySalesBillingStatement.Validate())
            {
                throw new InvalidSaveOperationException("Can't save a salesbillingstatement in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }

            // Stays 0 only until the identity is read. Every failure path throws instead of
            // returning it.
            int Identity = 0;
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spSalesBillingStatementInsertUpdateSingleItem";

                Helpers.CreateParameter(myCommand, DbType.DateTime, "@date", mySalesBillingStatement.mDate);
                Helpers.CreateParameter(myCommand, DbType.String, "@payment_terms", mySalesBillingStatement.mPaymentTerms);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@delivery_receipts_id", mySalesBillingStatement.mDeliveryReceiptsId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@prepared_by_id", mySalesBillingStatement.mPreparedById);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@approved_by_id", mySalesBillingStatement.mApprovedById);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@checked_by_id", mySalesBillingStatement.mCheckedById);
                Helpers.CreateParameter(myCommand, DbType.String, "@remarks", mySalesBillingStatement.mRemarks);
                Helpers.CreateParameter(myCommand, DbType.Boolean, "@vat_inclusive", mySalesBillingStatement.mVatInclusive);
                Helpers.CreateParameter(myCommand, DbType.Boolean, "@is_cwt", mySalesBillingStatement.mIsCwt);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@cwt_value", mySalesBillingStatement.mCwtValue);
                Helpers.CreateParameter(myCommand, DbType.Boolean, "@is_vat", mySalesBillingStatement.mIsVat);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@vat_value", mySalesBillingStatement.mVatValue);
                Helpers.CreateParameter(myCommand, DbType.Boolean, "@is_exempt", mySalesBillingStatement.mIsExempt);
                Helpers.CreateParameter(myCommand, DbType.String, "@discount_type", mySalesBillingStatement.mDiscountType);
                Helpers.CreateParameter(myCommand, DbType.Decimal, "@discount_value", mySalesBillingStatement.mDiscountValue);
                Helpers.CreateParameter(myCommand, DbType.Boolean, "@post", mySalesBillingStatement.mPost);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@mode_of_payment_id", mySalesBillingStatement.mModeOfPaymentId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@shipping_method_id", mySalesBillingStatement.mShippingMethodId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@currency_id", mySalesBillingStatement.mCurrencyId);
                // A null cancelled_by is replaced by the string form of DBNull.Value, not DBNull
                // itself, so the parameter always carries a string value.
                Helpers.CreateParameter(myCommand, DbType.String, "@cancelled_by", mySalesBillingStatement.mCancelledBy??System.DBNull.Value.ToString());

                // Unlike the string fields, an unset cancelled date (MinValue) is sent as a real
                // DBNull, so the column can be stored as NULL and not as the minimum date.
                if (mySalesBillingStatement.mCancelledDate != DateTime.MinValue)
                    Helpers.CreateParameter(myCommand, System.Data.DbType.DateTime, "@cancelled_date", mySalesBillingStatement.mCancelledDate);
                else
                    Helpers.CreateParameter(myCommand, System.Data.DbType.DateTime, "@cancelled_date", System.DBNull.Value);

                // Same substitution as for cancelled_by: a null remark becomes the string form of
                // DBNull.Value.
                Helpers.CreateParameter(myCommand, DbType.String, "@cancelled_remarks", mySalesBillingStatement.mCancelledRemarks??System.DBNull.Value.ToString());
                
                // Adds the shared save parameters on top of the ones set above. It must come
                // before execution so the procedure receives them.
                Helpers.SetSaveParameters(myCommand, mySalesBillingStatement);

                myCommand.Connection.Open();
                // Zero affected rows is taken to mean that the row's state no longer matched what
                // this entity was loaded with, so the save is reported as a concurrency conflict.
                int RecordsAffected = myCommand.ExecuteNonQuery();
                if (RecordsAffected == 0)
                {
                    // The connection is closed explicitly before throwing, because the exception
                    // skips the close further down.
                    myCommand.Connection.Close();
                    throw new System.Data.DBConcurrencyException("Can't update salesbillingstatement as it has been updated by someone else");
                }
                // Must follow ExecuteNonQuery, since the identity is read from the command after
                // the procedure has run.
                Identity = Helpers.GetBusinessBaseId(myCommand);
                myCommand.Connection.Close();
            }
            return Identity;
        }

        /// <summary>
        /// Returns false rather than throwing when the id matches no row, and true when at least
        /// one row was affected.
        /// </summary>
        public static bool Delete(int id)
        {
            int rowsAffected = 0;

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spSalesBillingStatementDeleteSingleItem";

                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", id);

                myCommand.Connection.Open();
                rowsAffected = myCommand.ExecuteNonQuery();
                myCommand.Connection.Close();

            }

            return rowsAffected > 0;
        }

        /// <summary>
        /// Maps one row of the select or search procedures onto a new entity by column name, so the
        /// column order in the result does not matter but every named column must be present. The
        /// plain Get* calls require non-null values. Only the signer names, the signature and the
        /// cancellation fields are checked for DBNull.
        /// </summary>
        static SalesBillingStatement FillDataRecord(IDataRecord myDataRecord)
        {
            SalesBillingStatement mySalesBillingStatement = new SalesBillingStatement();

            mySalesBillingStatement.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            mySalesBillingStatement.mDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date"));
            mySalesBillingStatement.mNumber = myDataRecord.GetString(myDataRecord.GetOrdinal("number"));
            mySalesBillingStatement.mPaymentTerms = myDataRecord.GetString(myDataRecord.GetOrdinal("payment_terms"));
            mySalesBillingStatement.mDeliveryReceiptsId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("delivery_receipts_id"));
            mySalesBillingStatement.mDRNo = myDataRecord.GetString(myDataRecord.GetOrdinal("dr_no"));
            mySalesBillingStatement.mPreparedById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("prepared_by_id"));
            mySalesBillingStatement.mApprovedById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("approved_by_id"));
            mySalesBillingStatement.mCheckedById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("checked_by_id"));
            // The prepared, approved and checked names may be NULL in the result and become null
            // on the entity, while the matching ids are read as required integers.
            mySalesBillingStatement.mPreparedByName = myDataRecord.IsDBNull(myDataRecord.GetOrdinal("prepared_by_name")) ? null : myDataRecord.GetString(myDataRecord.GetOrdinal("prepared_by_name"));
            mySalesBillingStatement.mApprovedByName = myDataRecord.IsDBNull(myDataRecord.GetOrdinal("approved_by_name")) ? null : myDataRecord.GetString(myDataRecord.GetOrdinal("approved_by_name"));
            mySalesBillingStatement.mCheckedByName = myDataRecord.IsDBNull(myDataRecord.GetOrdinal("checked_by_name")) ? null : myDataRecord.GetString(myDataRecord.GetOrdinal("checked_by_name"));
            mySalesBillingStatement.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
            mySalesBillingStatement.mVatInclusive = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("vat_inclusive"));
            mySalesBillingStatement.mIsCwt = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("is_cwt"));
            mySalesBillingStatement.mCwtValue = myDataRecord.GetInt32(myDataRecord.GetOrdinal("cwt_value"));
            mySalesBillingStatement.mIsVat = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("is_vat"));
            mySalesBillingStatement.mVatValue = myDataRecord.GetInt32(myDataRecord.GetOrdinal("vat_value"));
            mySalesBillingStatement.mIsExempt = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("is_exempt"));
            mySalesBillingStatement.mDiscountType = myDataRecord.GetString(myDataRecord.GetOrdinal("discount_type"));
            mySalesBillingStatement.mDiscountValue = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("discount_value"));
            mySalesBillingStatement.mPost = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("post"));
            mySalesBillingStatement.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            mySalesBillingStatement.mModeOfPaymentId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("mode_of_payment_id"));
            mySalesBillingStatement.mShippingMethodId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("shipping_method_id"));
            mySalesBillingStatement.mCurrencyId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("currency_id"));
            mySalesBillingStatement.mCustomerName = myDataRecord.GetString(myDataRecord.GetOrdinal("customer_name"));
            mySalesBillingStatement.mCustomerAddress = myDataRecord.GetString(myDataRecord.GetOrdinal("customer_address"));
            mySalesBillingStatement.mCustomerTin = myDataRecord.GetString(myDataRecord.GetOrdinal("customer_tin_no"));
            mySalesBillingStatement.mCustomerTelNo = myDataRecord.GetString(myDataRecord.GetOrdinal("customer_tel_no"));
            mySalesBillingStatement.mShippingMethodName = myDataRecord.GetString(myDataRecord.GetOrdinal("shipping_method_name"));
            // The signature is binary data copied out as a byte array. It is set to null
            // explicitly when the column is NULL.
            if (!(myDataRecord["approved_signature"] == System.DBNull.Value))
                mySalesBillingStatement.mApprovedSignature = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("approved_signature"));
            else
                mySalesBillingStatement.mApprovedSignature = null;
            // When a cancellation column is NULL, its field is not assigned at all, so it keeps
            // whatever value the new entity started with. For example, a never-cancelled row
            // leaves mCancelledBy, mCancelledDate and mCancelledRemarks untouched.
            if (!(myDataRecord["cancelled_by"] == System.DBNull.Value))
                mySalesBillingStatement.mCancelledBy = myDataRecord.GetString(myDataRecord.GetOrdinal("cancelled_by"));
            if (!(myDataRecord["cancelled_date"] == System.DBNull.Value))
                mySalesBillingStatement.mCancelledDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("cancelled_date"));
            if (!(myDataRecord["cancelled_remarks"] == System.DBNull.Value))
                mySalesBillingStatement.mCancelledRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("cancelled_remarks"));
            
            return mySalesBillingStatement;
        }

        #region FillDataRecordOfTransactionCount
        /// <summary>
        /// Builds an entity that only carries the six per-status counts from the transaction-count
        /// function. Every other field keeps its constructor value, so these objects are not meant
        /// to be passed to Save. Each count column must be a non-null integer.
        /// </summary>
        static SalesBillingStatement FillDataRecordOfTransactionCount(IDataRecord myDataRecord)
        {
            SalesBillingStatement mySalesBillingStatement = new SalesBillingStatement();

            mySalesBillingStatement.mForChecking = myDataRecord.GetInt32(myDataRecord.GetOrdinal("ForChecking"));
            mySalesBillingStatement.mForApproval = myDataRecord.GetInt32(myDataRecord.GetOrdinal("ForApproval"));
            mySalesBillingStatement.mApproved = myDataRecord.GetInt32(myDataRecord.GetOrdinal("Approved"));
            mySalesBillingStatement.mCancelled = myDataRecord.GetInt32(myDataRecord.GetOrdinal("Cancelled"));
            mySalesBillingStatement.mInvoiced = myDataRecord.GetInt32(myDataRecord.GetOrdinal("Invoiced"));
            mySalesBillingStatement.mTotal = myDataRecord.GetInt32(myDataRecord.GetOrdinal("Total"));
         
            return mySalesBillingStatement;
        }
        #endregion
    }
}
