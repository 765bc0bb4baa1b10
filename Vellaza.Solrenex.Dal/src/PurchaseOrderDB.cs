/*
 * Reads and writes purchase order records, mapping result rows to PurchaseOrder objects. Each
 * method builds its own command from AppConfiguration.CreateCommand and adds parameters through
 * Helpers.CreateParameter. It then opens the command's connection, runs one stored procedure or
 * SQL text, and closes the connection before returning, so no state is shared between calls.
 * Methods that return PurchaseOrder objects build them in FillDataRecord, except the status
 * summary, which uses FillDataRecordOfTransactionCount. GetList and SelectCountForGetList send the
 * same filters to the same search procedure, so the rows and their total come from one criteria
 * object.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Validation;
using System.Data.Common;

namespace Vellaza.Solrenex.Dal
{
    /// <summary>
    /// Has only static methods and holds no fields, so calls do not depend on each other or on the
    /// order they are made in.
    /// </summary>
    public class PurchaseOrderDB
    {
        /// <summary>
        /// Loads one purchase order by id and returns null when the procedure yields no row. Only
        /// the first row is mapped if more than one comes back.
        /// </summary>
        public static PurchaseOrder GetItem(int purchaseOrderId)
        {
            PurchaseOrder myPurchaseOrder = null;
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spPurchaseOrderSelectSingleItem";

                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", purchaseOrderId);

                myCommand.Connection.Open();
                using (DbDataReader myReader = myCommand.ExecuteReader())
                {
                    if (myReader.Read())
                    {
                        myPurchaseOrder = FillDataRecord(myReader);
                    }
                    myReader.Close();
                }
                myCommand.Connection.Close();
            }
            return myPurchaseOrder;
        }

        /// <summary>
        /// Searches purchase orders with the criteria's filters and maps every returned row. An
        /// empty result gives an empty collection, never null. A null criteria object throws at the
        /// first field access, before the connection is opened.
        /// </summary>
        public static PurchaseOrderCollection GetList(PurchaseOrderCriteria purchaseOrderCriteria)
        {
            PurchaseOrderCollection myPurchaseOrderCollection = new PurchaseOrderCollection();

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spPurchaseOrderSearchList";

                // DateTime.MinValue marks an unset date, so that filter parameter is left off the
                // command entirely rather than sent. For example, criteria with only mStartDate
                // set send @start_date plus the three parameters below, four in all.
                if (purchaseOrderCriteria.mStartDate != DateTime.MinValue)
                    Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_date", purchaseOrderCriteria.mStartDate);

                if (purchaseOrderCriteria.mEndDate != DateTime.MinValue)
                    Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_date", purchaseOrderCriteria.mEndDate);

                if (purchaseOrderCriteria.mStartDeliveyDate != DateTime.MinValue)
                    Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_delivery_date", purchaseOrderCriteria.mStartDeliveyDate);

                if (purchaseOrderCriteria.mEndDeliveryDate != DateTime.MinValue)
                    Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_delivery_date", purchaseOrderCriteria.mEndDeliveryDate);

                // These three are sent on every call whatever their values, so false and 0 reach
                // the procedure as real filter values.
                Helpers.CreateParameter(myCommand, DbType.Boolean, "@for_rr", purchaseOrderCriteria.mForRr);
                Helpers.CreateParameter(myCommand, DbType.Boolean, "@for_cm", purchaseOrderCriteria.mForCm);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@current_user", purchaseOrderCriteria.mUserId);

                myCommand.Connection.Open();
                using (DbDataReader myReader = myCommand.ExecuteReader())
                {
                    // When HasRows is false, the collection created at the start of the method is
                    // returned unchanged, so callers still get an empty collection.
                    if (myReader.HasRows)
                    {
                        myPurchaseOrderCollection = new PurchaseOrderCollection();
                        while (myReader.Read())
                        {
                            // Each row goes through FillDataRecord, so the search procedure must
                            // return every column that method reads.
                            myPurchaseOrderCollection.Add(FillDataRecord(myReader));
                        }

                        myReader.Close();
                    }
                }

                myCommand.Connection.Close();
            }

            return myPurchaseOrderCollection;
        }

        /// <summary>
        /// Counts the purchase orders that match the filters GetList uses, reading the total from
        /// an output parameter rather than from rows.
        /// </summary>
        public static int SelectCountForGetList(PurchaseOrderCriteria purchaseOrderCriteria)
        {
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spPurchaseOrderSearchList";

                // @record_count is sent as InputOutput with a starting value of 0, and the same
                // search procedure as GetList is called, so its presence is what asks for a count
                // instead of rows. The filters are sent as in GetList.
                DbParameter myParameter = myCommand.CreateParameter();
                myParameter.DbType = DbType.Int32;
                myParameter.Direction = ParameterDirection.InputOutput;
                myParameter.ParameterName = "@record_count";
                myParameter.Value = 0;
                myCommand.Parameters.Add(myParameter);

                // Same MinValue rule as in GetList. Keeping these checks identical keeps the count
                // in step with the rows GetList returns for the same criteria.
                if (purchaseOrderCriteria.mStartDate != DateTime.MinValue)
                    Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_date", purchaseOrderCriteria.mStartDate);

                if (purchaseOrderCriteria.mEndDate != DateTime.MinValue)
                    Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_date", purchaseOrderCriteria.mEndDate);

                if (purchaseOrderCriteria.mStartDeliveyDate != DateTime.MinValue)
                    Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_delivery_date", purchaseOrderCriteria.mStartDeliveyDate);

                if (purchaseOrderCriteria.mEndDeliveryDate != DateTime.MinValue)
                    Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_delivery_date", purchaseOrderCriteria.mEndDeliveryDate);

                Helpers.CreateParameter(myCommand, DbType.Boolean, "@for_rr", purchaseOrderCriteria.mForRr);
                Helpers.CreateParameter(myCommand, DbType.Boolean, "@for_cm", purchaseOrderCriteria.mForCm);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@current_user", purchaseOrderCriteria.mUserId);

                myCommand.Connection.Open();
                // ExecuteNonQuery discards any result set. Only the output parameter matters here,
                // and it can be read once the call has returned.
                myCommand.ExecuteNonQuery();
                myCommand.Connection.Close();

                // The value is unboxed straight to int, so the procedure must set @record_count to
                // an integer. A DBNull there would make the cast throw InvalidCastException.
                return (int)myCommand.Parameters["@record_count"].Value;
            }
        }

        /// <summary>
        /// Inserts or updates a purchase order through a single procedure and returns the id read
        /// from the command after execution. Validation runs first, so an invalid object throws
        /// InvalidSaveOperationException before any command is created.
        /// </summary>
        public static int Save(PurchaseOrder myPurchaseOrder)
        {
            if (!myPurchaseOrder.Validate())
            {
                throw new InvalidSaveOperationException("Can't save a purchaseOrder in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }
            int newlyInsertedRecordId = 0;
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spPurchaseOrderInsertUpdateSingleItem";

                // Dates and ids are sent as the object holds them, with no MinValue check, unlike
                // the cancelled date further down.
                Helpers.CreateParameter(myCommand, DbType.DateTime, "@date", myPurchaseOrder.mDate);
                Helpers.CreateParameter(myCommand, DbType.DateTime, "@delivery_date", myPurchaseOrder.mDeliveryDate);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@purchase_request_id", myPurchaseOrder.mPurchaseRequestId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@supplier_id", myPurchaseOrder.mSupplierId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@prepared_by_id", myPurchaseOrder.mPreparedById);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@checked_by_id", myPurchaseOrder.mCheckedById);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@approved_by_id", myPurchaseOrder.mApprovedById);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@currency_by_id", myPurchaseOrder.mCurrencyId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@incoterms_by_id", myPurchaseOrder.mIncotermsId);
                Helpers.CreateParameter(myCommand, DbType.DateTime, "@shipment_date", myPurchaseOrder.mShipmentDate);
                Helpers.CreateParameter(myCommand, DbType.String, "@transaction_type", myPurchaseOrder.mTransactionType);
                Helpers.CreateParameter(myCommand, DbType.String, "@category_type", myPurchaseOrder.mCategoryType);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@mode_of_payment_by_id", myPurchaseOrder.mModeOfPaymentById);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@transaction_book_by_id", myPurchaseOrder.mTransactionBookById);
                Helpers.CreateParameter(myCommand, DbType.String, "@purpose", myPurchaseOrder.mPurpose);
                Helpers.CreateParameter(myCommand, DbType.String, "@payment_terms", myPurchaseOrder.mPaymentTerms);
                Helpers.CreateParameter(myCommand, DbType.Boolean, "@post", myPurchaseOrder.mPost);
                // @isBrowseAP is sent as true on every save; no field of the object controls it.
                Helpers.CreateParameter(myCommand, DbType.Boolean, "@isBrowseAP", true);

                // DBNull.Value.ToString() yields an empty string, so a null cancelled-by or
                // cancelled-remarks goes out as an empty string, not a database null. The
                // cancelled date on the next line instead sends DBNull when it equals
                // DateTime.MinValue.
                Helpers.CreateParameter(myCommand, DbType.String, "@cancelled_by", myPurchaseOrder.mCancelledBy ?? DBNull.Value.ToString());
                if (myPurchaseOrder.mCancelledDate != DateTime.MinValue) Helpers.CreateParameter(myCommand, DbType.DateTime, "@cancelled_date", myPurchaseOrder.mCancelledDate); else Helpers.CreateParameter(myCommand, DbType.DateTime, "@cancelled_date", DBNull.Value);
                Helpers.CreateParameter(myCommand, DbType.String, "@cancelled_remarks", myPurchaseOrder.mCancelledRemarks ?? DBNull.Value.ToString());

                Helpers.CreateParameter(myCommand, DbType.Boolean, "@is_vat_inclusive", myPurchaseOrder.mIsVatInclusive);
                Helpers.CreateParameter(myCommand, DbType.Boolean, "@is_add_vat", myPurchaseOrder.mIsAddVat);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@add_vat_value", myPurchaseOrder.mAddVatValue);
                Helpers.CreateParameter(myCommand, DbType.Boolean, "@is_exempt", myPurchaseOrder.mIsExempt);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@project_id", myPurchaseOrder.mProjectId);

                Helpers.CreateParameter(myCommand, DbType.Int32, "@department_id", myPurchaseOrder.mDepartmentId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@noted_by_id", myPurchaseOrder.mNotedById);
                Helpers.CreateParameter(myCommand, DbType.Boolean, "@with_quote", myPurchaseOrder.mWithQuote);
                Helpers.CreateParameter(myCommand, DbType.String, "@subject_for_email", myPurchaseOrder.mSubjectForEmail);
                Helpers.CreateParameter(myCommand, DbType.String, "@notes", myPurchaseOrder.mNotes);
                Helpers.CreateParameter(myCommand, DbType.DateTime, "@good_thru_date", myPurchaseOrder.mGoodThruDate);

                Helpers.CreateParameter(myCommand, DbType.String, "@pr_number", myPurchaseOrder.mPrNumber);
                Helpers.CreateParameter(myCommand, DbType.String, "@canvass_no", myPurchaseOrder.mCanvassNo);

                Helpers.CreateParameter(myCommand, DbType.Int32, "@disapproved_by_id", myPurchaseOrder.mDisapprovedById);
                Helpers.CreateParameter(myCommand, DbType.String, "@disapproved_remarks", myPurchaseOrder.mDisapprovedRemarks);

                // Helpers.SetSaveParameters gets the same command and object once every field
                // parameter above is in place.
                Helpers.SetSaveParameters(myCommand, myPurchaseOrder);

                myCommand.Connection.Open();

                int impactedRecordCount = myCommand.ExecuteNonQuery();
                // Zero affected rows means the procedure changed nothing, so the save throws
                // DBConcurrencyException instead of returning an id. The connection is closed
                // before the throw.
                if (impactedRecordCount == 0)
                {
                    myCommand.Connection.Close();
                    throw new DBConcurrencyException("Can't update purchaseOrder as it has been updated by someone else");
                }
                else
                {
                    // Helpers.GetBusinessBaseId reads the resulting id from the command that has
                    // just run, and this value is what Save returns.
                    newlyInsertedRecordId = Helpers.GetBusinessBaseId(myCommand);
                }

                myCommand.Connection.Close();
            }
            return newlyInsertedRecordId;
        }

        /// <summary>
        /// Returns every processed_in_rr value from the table-valued function, in the order the
        /// rows arrive and with duplicates kept. An empty result gives an empty list.
        /// </summary>
        public static List<int> GetProcessedInRRIds()
        {
            var rrIds = new List<int>();

            using (var myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.Text;
                // Plain SQL text is used because a table-valued function is queried with SELECT
                // rather than run as a stored procedure.
                myCommand.CommandText = "SELECT processed_in_rr FROM dbo.syBa_fnGetProcessedInRRIds_PurchaseOrder()";

                myCommand.Connection.Open();
                using (var myReader = myCommand.ExecuteReader())
                {
                    while (myReader.Read())
                    {
                        // The column is cast straight to int, so a NULL processed_in_rr in any row
                        // throws InvalidCastException and no list is returned.
                        var rrId = (int) myReader["processed_in_rr"];
                        rrIds.Add(rrId);
                    }
                }
                myCommand.Connection.Close();
            }

            return rrIds;
        }

        /// <summary>
        /// Same shape as GetProcessedInRRIds but reads the partially received function. The same
        /// rule holds: every processed_in_rr value must be a non-null integer.
        /// </summary>
        public static List<int> GetPartialReceivedProcessedInRRIds()
        {
            var rrIds = new List<int>();

            using (var myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.Text;
                myCommand.CommandText = "SELECT processed_in_rr FROM dbo.syBa_fnGetPartialReceivedProcessedInRRIds_PurchaseOrder()";

                myCommand.Connection.Open();
                using (var myReader = myCommand.ExecuteReader())
                {
                    while (myReader.Read())
                    {
                        var rrId = (int) myReader["processed_in_rr"];
                        rrIds.Add(rrId);
                    }
                }
                myCommand.Connection.Close();
            }

            return rrIds;
        }

        /// <summary>
        /// Returns per-status totals rather than orders. Each row from the function becomes a
        /// PurchaseOrder whose count fields are filled by FillDataRecordOfTransactionCount.
        /// </summary>
        public static PurchaseOrderCollection GetTransactionCount(PurchaseOrderCriteria purchaseOrderCriteria)
        {
            var myPurchaseOrderCollection = new PurchaseOrderCollection();

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.Text;
                // All four date parameters appear in the function call, so each must be added to
                // the command. Unlike GetList, none is left off when unset.
                myCommand.CommandText = "SELECT * FROM syBa_fnGetListPurchaseOrderTransactionCount(@start_date, @end_date, @start_delivery_date, @end_delivery_date)";

                // The boxed DateTime is never null, so each date goes to the function as the
                // criteria hold it, including DateTime.MinValue for an unset date.
                Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_date", (object)purchaseOrderCriteria.mStartDate ?? DBNull.Value);
                Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_date", (object)purchaseOrderCriteria.mEndDate ?? DBNull.Value);
                Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_delivery_date", (object)purchaseOrderCriteria.mStartDeliveyDate ?? DBNull.Value);
                Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_delivery_date", (object)purchaseOrderCriteria.mEndDeliveryDate ?? DBNull.Value);

                myCommand.Connection.Open();
                using (var myReader = myCommand.ExecuteReader())
                {
                    if (myReader.HasRows)
                    {
                        myPurchaseOrderCollection = new PurchaseOrderCollection();
                        while (myReader.Read())
                        {
                            myPurchaseOrderCollection.Add(FillDataRecordOfTransactionCount(myReader));
                        }

                        myReader.Close();
                    }
                }

                myCommand.Connection.Close();
            }

            return myPurchaseOrderCollection;
        }

        /// <summary>
        /// Deletes by id and returns true when the procedure reports at least one affected row. An
        /// id with no matching row gives false rather than an exception.
        /// </summary>
        public static bool Delete(int id)
        {
            var affectedRecords = 0;

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spPurchaseOrderDeleteSingleItem";

                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", id);
                myCommand.Connection.Open();
                affectedRecords = myCommand.ExecuteNonQuery();

                myCommand.Connection.Close();
            }

            return affectedRecords > 0;
        }

        /// <summary>
        /// Marks one order as reprinted with a direct UPDATE and returns true when a row with that
        /// id was affected.
        /// </summary>
        public static bool PrintUpdate(int id)
        {
            var affectedRecords = 0;

            //Use of StoredProcedure result to None Transaction Error
            //***from http://forums.asp.net/p/1568189/3446157.aspx
            //Make sure that the stored procedure is not using any logic that can manipulate the transaction count. For example, the following constructs can affect the transaction count:
            //BEGIN…END
            //BEGIN, COMMIT, or ROLLBACK WORK
            //SAVE WORK
            //System transactions such as BACKUP…BACKUP LOG
            //ALTER DATABASE
            //DDL operations such as CREATE, ALTER, or DROP
            //When a transaction count mismatch occurs, the SQL Server Database Engine raises error 266. The error specifies the expected count and the current count.

            using (var myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.Text;
                // The flag is only ever set here, never cleared. Running this twice leaves
                // is_reprinted at 1, and both calls return true because the row still matches.
                myCommand.CommandText = "UPDATE syBa_PurchaseOrder SET is_reprinted = 1 WHERE id = @id";

                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", id);
                myCommand.Connection.Open();
                affectedRecords = myCommand.ExecuteNonQuery();

                myCommand.Connection.Close();
            }

            return affectedRecords > 0;
        }

        /// <summary>
        /// The next transaction number for the user, module and project; "" when the procedure
        /// gives none.
        /// </summary>
        public static string NewTransactionNo(int user_id, int module_id, int project_id)
        {
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spPurchaseOrderNewTransactionNo";
                Helpers.CreateParameter(myCommand, DbType.Int32, "@user_id", user_id);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@module_id", module_id);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@project_id", project_id);

                myCommand.Connection.Open();
                // ExecuteScalar reads only the first column of the first row. Convert.ToString
                // turns a null scalar into the empty string.
                string transactionNo = Convert.ToString(myCommand.ExecuteScalar());
                myCommand.Connection.Close();

                return transactionNo;
            }
        }

        /// <summary>
        /// Purchase orders that wait for a signatory, from the procedure named after this method.
        /// </summary>
        public static PurchaseOrderCollection GetListPurchaseOrderSignatories()
        {
            PurchaseOrderCollection myPurchaseOrderCollection = new PurchaseOrderCollection();

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_GetListPurchaseOrderSignatories";

                myCommand.Connection.Open();
                using (DbDataReader myReader = myCommand.ExecuteReader())
                {
                    // The loop simply does not run on an empty result, so the collection created
                    // above is returned empty without a HasRows check.
                    while (myReader.Read())
                    {
                        myPurchaseOrderCollection.Add(FillDataRecord(myReader));
                    }
                    myReader.Close();
                }
                myCommand.Connection.Close();
            }
            return myPurchaseOrderCollection;
        }

        /// <summary>
        /// Builds a PurchaseOrder from the current row by column name, so column order does not
        /// matter, but every named column must exist or GetOrdinal throws. Columns read without a
        /// DBNull check must be non-null in each row, because GetString, GetInt32, GetDateTime and
        /// GetBoolean throw on NULL. GetItem, GetList and GetListPurchaseOrderSignatories all rely
        /// on this method, so their procedures must return the same columns.
        /// </summary>
        private static PurchaseOrder FillDataRecord(IDataRecord myDataRecord)
        {
            PurchaseOrder myPurchaseOrder = new PurchaseOrder();
            myPurchaseOrder.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            myPurchaseOrder.mDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date"));
            myPurchaseOrder.mDeliveryDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("delivery_date"));
            myPurchaseOrder.mPurchaseRequestId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("purchase_request_id"));
            myPurchaseOrder.mNumber = myDataRecord.GetString(myDataRecord.GetOrdinal("number"));
            myPurchaseOrder.mSupplierName = myDataRecord.GetString(myDataRecord.GetOrdinal("supplier_name"));
            myPurchaseOrder.mSupplierId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("supplier_id"));
            myPurchaseOrder.mPreparedByName = myDataRecord.GetString(myDataRecord.GetOrdinal("prepared_by_name"));
            myPurchaseOrder.mPreparedById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("prepared_by_id"));
            myPurchaseOrder.mCheckedByName = myDataRecord.GetString(myDataRecord.GetOrdinal("checked_by_name"));
            myPurchaseOrder.mCheckedById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("checked_by_id"));
            myPurchaseOrder.mApprovedByName = myDataRecord.GetString(myDataRecord.GetOrdinal("approved_by_name"));
            myPurchaseOrder.mApprovedById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("approved_by_id"));
            myPurchaseOrder.mCurrencyId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("currency_by_id"));
            myPurchaseOrder.mIncotermsId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("incoterms_by_id"));
            myPurchaseOrder.mShipmentDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("shipment_date"));
            myPurchaseOrder.mTransactionType = myDataRecord.GetString(myDataRecord.GetOrdinal("transaction_type"));
            myPurchaseOrder.mCategoryType = myDataRecord.GetString(myDataRecord.GetOrdinal("category_type"));
            myPurchaseOrder.mModeOfPaymentByName = myDataRecord.GetString(myDataRecord.GetOrdinal("mode_of_payment_by_name"));
            myPurchaseOrder.mModeOfPaymentById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("mode_of_payment_by_id"));
            myPurchaseOrder.mTransactionBookByName = myDataRecord.GetString(myDataRecord.GetOrdinal("transaction_book_by_name"));
            myPurchaseOrder.mTransactionBookById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("transaction_book_by_id"));
            // mPurpose is filled from concat_remarks, not from a purpose column, so the value Save
            // writes as @purpose and the value read back here can differ.
            myPurchaseOrder.mPurpose = myDataRecord.GetString(myDataRecord.GetOrdinal("concat_remarks"));
            myPurchaseOrder.mPaymentTerms = myDataRecord.GetString(myDataRecord.GetOrdinal("payment_terms"));
            myPurchaseOrder.mPost = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("post"));

            // The cancellation fields and the four signatures may be NULL. When they are, the
            // field keeps whatever value the new PurchaseOrder already had.
            if (myDataRecord["cancelled_by"] != DBNull.Value)
                myPurchaseOrder.mCancelledBy = myDataRecord.GetString(myDataRecord.GetOrdinal("cancelled_by"));

            if (myDataRecord["cancelled_date"] != DBNull.Value)
                myPurchaseOrder.mCancelledDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("cancelled_date"));

            if (myDataRecord["cancelled_remarks"] != DBNull.Value)
                myPurchaseOrder.mCancelledRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("cancelled_remarks"));

            // Signature columns come back as raw bytes. GetValue with a byte[] cast keeps the
            // whole value in one array.
            if (myDataRecord["prepared_by_signature"] != DBNull.Value)
                myPurchaseOrder.mPreparedBySignature = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("prepared_by_signature"));

            if (myDataRecord["approved_by_signature"] != DBNull.Value)
                myPurchaseOrder.mApprovedBySignature = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("approved_by_signature"));

            if (myDataRecord["checked_by_signature"] != DBNull.Value)
                myPurchaseOrder.mCheckedBySignature = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("checked_by_signature"));

            if (myDataRecord["noted_by_signature"] != DBNull.Value)
                myPurchaseOrder.mNotedBySignature = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("noted_by_signature"));
            
            myPurchaseOrder.mIsReprinted = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("is_reprinted"));

            myPurchaseOrder.mIsVatInclusive = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("is_vat_inclusive"));
            myPurchaseOrder.mIsAddVat = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("is_add_vat"));
            // add_vat_value is read as Int32, matching the Int32 parameter Save sends for
            // @add_vat_value.
            myPurchaseOrder.mAddVatValue = myDataRecord.GetInt32(myDataRecord.GetOrdinal("add_vat_value"));
            myPurchaseOrder.mIsExempt = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("is_exempt"));
            myPurchaseOrder.mProjectId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("project_id"));

            myPurchaseOrder.mDepartmentId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("department_id"));
            myPurchaseOrder.mNotedById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("noted_by_id"));
            myPurchaseOrder.mNotedByName = myDataRecord.GetString(myDataRecord.GetOrdinal("noted_by_name"));
            // The pr_no column pairs with the @pr_number parameter in Save; the column and
            // parameter names differ.
            myPurchaseOrder.mPrNumber = myDataRecord.GetString(myDataRecord.GetOrdinal("pr_no"));
            myPurchaseOrder.mProjectByName = myDataRecord.GetString(myDataRecord.GetOrdinal("project_by_name"));
            myPurchaseOrder.mWithQuote = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("with_quote"));
            myPurchaseOrder.mSubjectForEmail = myDataRecord.GetString(myDataRecord.GetOrdinal("subject_for_email"));
            myPurchaseOrder.mNotes = myDataRecord.GetString(myDataRecord.GetOrdinal("notes"));
            myPurchaseOrder.mGoodThruDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("good_thru_date"));

            myPurchaseOrder.mCanvassNo = myDataRecord.GetString(myDataRecord.GetOrdinal("canvass_no"));

            myPurchaseOrder.mDisapprovedById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("disapproved_by_id"));
            myPurchaseOrder.mDisapprovedByName = myDataRecord.GetString(myDataRecord.GetOrdinal("disapproved_by_name"));
            myPurchaseOrder.mDisapprovedRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("disapproved_remarks"));

            return myPurchaseOrder;
        }

        /// <summary>
        /// Maps one summary row of status counts. Only the nine count fields are set and every
        /// other field keeps the new object's defaults, so these objects hold totals, not real
        /// orders. Each count column must be a non-null integer, since GetInt32 throws on NULL.
        /// </summary>
        private static PurchaseOrder FillDataRecordOfTransactionCount(IDataRecord myDataRecord)
        {
            var myPurchaseOrder = new PurchaseOrder();

            myPurchaseOrder.mForChecking = myDataRecord.GetInt32(myDataRecord.GetOrdinal("ForChecking"));
            myPurchaseOrder.mForNotation = myDataRecord.GetInt32(myDataRecord.GetOrdinal("ForNotation"));
            myPurchaseOrder.mForApproval = myDataRecord.GetInt32(myDataRecord.GetOrdinal("ForApproval"));
            myPurchaseOrder.mApproved = myDataRecord.GetInt32(myDataRecord.GetOrdinal("Approved"));
            myPurchaseOrder.mDisapproved = myDataRecord.GetInt32(myDataRecord.GetOrdinal("Disapproved"));
            myPurchaseOrder.mCancelled = myDataRecord.GetInt32(myDataRecord.GetOrdinal("Cancelled"));
            myPurchaseOrder.mPartiallyReceived = myDataRecord.GetInt32(myDataRecord.GetOrdinal("PartiallyReceived"));
            myPurchaseOrder.mReceived = myDataRecord.GetInt32(myDataRecord.GetOrdinal("Received"));
            myPurchaseOrder.mTotal = myDataRecord.GetInt32(myDataRecord.GetOrdinal("Total"));

            return myPurchaseOrder;
        }
    }
}
