/*
 * Reads purchasing report rows from SQL table-valued functions and turns each row into a
 * PurchasingReports object inside a PurchasingReportsCollection. Each report method builds a text
 * command that selects from one function, binds criteria fields as typed named parameters, opens
 * the command's connection, streams the reader through a private FillData mapper, and closes the
 * connection. Each mapper fills only the fields its report needs, so which fields of a returned
 * object hold data depends on the method that produced it. The control-number lookups differ: they
 * check a table name and format it into the SQL text rather than calling a function. All members
 * are static and share no fields.
 */
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.BusinessEntities.Collection;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;

namespace Vellaza.Solrenex.Dal
{
    /// <summary>
    /// Has no instance members or fields, so callers use the static GetList methods directly and
    /// calls keep no state between them.
    /// </summary>
    public class PurchasingReportsDB
    {
        #region Business Functions

        #region Purchasing

        /// <summary>
        /// Maps one register row. A column name missing from the result makes GetOrdinal throw, and
        /// the typed getters throw on a NULL value, so the function must return every column listed
        /// here as non-NULL with a matching type (dates for order_date and good_thru_date, a
        /// decimal for amount).
        /// </summary>
        private static PurchasingReports FillDataPurchaseOrderRegister(IDataRecord myDataRecord)
        {
            PurchasingReports oPurchasingReports = new PurchasingReports();
            // mInvoiceNo is filled from customer_invoice_no here, while FillDataReceivingList
            // fills the same field from invoice_no.
            oPurchasingReports.mInvoiceNo = myDataRecord.GetString(myDataRecord.GetOrdinal("customer_invoice_no"));
            oPurchasingReports.mNumber = myDataRecord.GetString(myDataRecord.GetOrdinal("number"));
            oPurchasingReports.mDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("order_date"));
            oPurchasingReports.mGoodThruDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("good_thru_date"));
            oPurchasingReports.mSupplierCode = myDataRecord.GetString(myDataRecord.GetOrdinal("supplier_code"));
            oPurchasingReports.mSupplier = myDataRecord.GetString(myDataRecord.GetOrdinal("supplier_name"));
            oPurchasingReports.mAmount = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("amount"));
            return oPurchasingReports;
        }

        /// <summary>
        /// Maps line-level columns (item_description, quantity, unit_price, currency) into the same
        /// object as the header number, date and payment terms, so each object carries both levels
        /// at once.
        /// </summary>
        private static PurchasingReports FillDataSupplierTransactionHistory(IDataRecord myDataRecord)
        {
            PurchasingReports oPurchasingReports = new PurchasingReports();
            oPurchasingReports.mNumber = myDataRecord.GetString(myDataRecord.GetOrdinal("number"));
            oPurchasingReports.mDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("order_date"));
            oPurchasingReports.mPaymentTerms = myDataRecord.GetString(myDataRecord.GetOrdinal("payment_terms"));
            oPurchasingReports.mDescription = myDataRecord.GetString(myDataRecord.GetOrdinal("item_description"));
            oPurchasingReports.mQty = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("quantity"));
            oPurchasingReports.mPrice = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("unit_price"));
            oPurchasingReports.mCurrency = myDataRecord.GetString(myDataRecord.GetOrdinal("currency"));
            oPurchasingReports.mAmount = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("amount"));
            oPurchasingReports.mProjectByName = myDataRecord.GetString(myDataRecord.GetOrdinal("project_by_name"));
            // mSupplier is read from supplier_by_name here, not from supplier_name as in the
            // register mapper.
            oPurchasingReports.mSupplier = myDataRecord.GetString(myDataRecord.GetOrdinal("supplier_by_name"));
            return oPurchasingReports;
        }

        /// <summary>
        /// Combines columns from three documents in one row, prefixed pr_, po_ and rr_, and keeps
        /// each quantity in its own field (mQty, mPOQty, mRRQty) so the three can be compared side
        /// by side on one object.
        /// </summary>
        private static PurchasingReports FillDataPRtoRRHistory(IDataRecord myDataRecord)
        {
            PurchasingReports oPurchasingReports = new PurchasingReports();
            oPurchasingReports.mPRNumber = myDataRecord.GetString(myDataRecord.GetOrdinal("pr_no"));
            // The item's code column, not a description, is what lands in mDescription for this
            // report.
            oPurchasingReports.mDescription = myDataRecord.GetString(myDataRecord.GetOrdinal("code"));
            oPurchasingReports.mQty = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("pr_qty"));
            oPurchasingReports.mUnit = myDataRecord.GetString(myDataRecord.GetOrdinal("pr_unit"));
            oPurchasingReports.mPONumber = myDataRecord.GetString(myDataRecord.GetOrdinal("po_no"));
            oPurchasingReports.mSupplier = myDataRecord.GetString(myDataRecord.GetOrdinal("po_supplier_name"));
            oPurchasingReports.mPOQty = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("po_qty"));
            oPurchasingReports.mRRNumber = myDataRecord.GetString(myDataRecord.GetOrdinal("rr_no"));
            // rr_date is read with GetString and stored as text, unlike the DateTime dates in the
            // other mappers, so the function must return it as a character column or GetString
            // throws.
            oPurchasingReports.mRRDate = myDataRecord.GetString(myDataRecord.GetOrdinal("rr_date"));
            oPurchasingReports.mRRQty = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("rr_qty"));
            oPurchasingReports.mProjectByName = myDataRecord.GetString(myDataRecord.GetOrdinal("project_by_name"));
            return oPurchasingReports;
        }

        /// <summary>
        /// Returns purchase orders between criteria.mStartDate and criteria.mEndDate; how the
        /// bounds are applied is decided inside the SQL function.
        /// </summary>
        public static PurchasingReportsCollection GetListPurchaseOrderRegister(PurchasingReportsCriteria criteria)
        {
            // Starts as an empty collection, so a query that returns no rows yields an empty
            // collection rather than null.
            PurchasingReportsCollection oPurchasingReportsCollection = new PurchasingReportsCollection();
            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.Text;
                // The placeholders in this text are bound by name below, so each name given to
                // CreateParameter must match one here exactly.
                dbCommand.CommandText = "SELECT * FROM syBa_fnGetListPurchaseOrderRegister(@start_date, @end_date)";
                Helpers.CreateParameter(dbCommand, DbType.DateTime, "@start_date", criteria.mStartDate);
                Helpers.CreateParameter(dbCommand, DbType.DateTime, "@end_date", criteria.mEndDate);
                // Opened only after every parameter is bound; ExecuteReader needs an open
                // connection.
                dbCommand.Connection.Open();
                using (var dr = dbCommand.ExecuteReader())
                {
                    // With no rows the loop is skipped and the empty collection created at the
                    // start is returned.
                    if (dr.HasRows)
                    {
                        oPurchasingReportsCollection = new PurchasingReportsCollection();
                        while (dr.Read())
                        {
                            // The reader is passed as an IDataRecord; each Read moves it to the
                            // next row, so the mapper sees only the current row and objects are
                            // added in the order the function returns them.
                            oPurchasingReportsCollection.Add(FillDataPurchaseOrderRegister(dr));
                        }
                        dr.Close();
                    }
                }
                // Closed after the reader's using block has ended, so the reader is disposed
                // before its connection.
                dbCommand.Connection.Close();
            }
            return oPurchasingReportsCollection;
        }

        /// <summary>
        /// Same flow as the register, with a supplier name added as a third function argument.
        /// </summary>
        public static PurchasingReportsCollection GetListSupplierTransactionHistory(PurchasingReportsCriteria criteria)
        {
            PurchasingReportsCollection oPurchasingReportsCollection = new PurchasingReportsCollection();
            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.Text;
                dbCommand.CommandText = "SELECT * FROM syBa_fnGetListSupplierTransactionHistory(@start_date, @end_date, @supplier_name)";
                Helpers.CreateParameter(dbCommand, DbType.DateTime, "@start_date", criteria.mStartDate);
                Helpers.CreateParameter(dbCommand, DbType.DateTime, "@end_date", criteria.mEndDate);
                // criteria.mName is sent as a String parameter; whether it is matched exactly or
                // partly is left to the function.
                Helpers.CreateParameter(dbCommand, DbType.String, "@supplier_name", criteria.mName);
                dbCommand.Connection.Open();
                using (var dr = dbCommand.ExecuteReader())
                {
                    if (dr.HasRows)
                    {
                        oPurchasingReportsCollection = new PurchasingReportsCollection();
                        while (dr.Read())
                        {
                            oPurchasingReportsCollection.Add(FillDataSupplierTransactionHistory(dr));
                        }
                        dr.Close();
                    }
                }
                dbCommand.Connection.Close();
            }
            return oPurchasingReportsCollection;
        }


        /// <summary>
        /// Traces purchase requests through to receiving reports for a date range, a transaction
        /// filter, a from/to number range and a project name, all passed as function arguments.
        /// </summary>
        public static PurchasingReportsCollection GetListPRtoRRHistory(PurchasingReportsCriteria criteria)
        {
            PurchasingReportsCollection oPurchasingReportsCollection = new PurchasingReportsCollection();
            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.Text;
                dbCommand.CommandText = "SELECT * FROM syBa_fnGetListPRtoRRHistory(@start_date, @end_date, @filter_trx, @trx_no_from, @trx_no_to, @project_by_name)";
                Helpers.CreateParameter(dbCommand, DbType.DateTime, "@start_date", criteria.mStartDate);
                Helpers.CreateParameter(dbCommand, DbType.DateTime, "@end_date", criteria.mEndDate);
                // criteria.module_type, the same field that picks the query in
                // GetListPurchaseOrderList, is passed here unchanged as the @filter_trx text.
                Helpers.CreateParameter(dbCommand, DbType.String, "@filter_trx", criteria.module_type);
                // trx_no_from and trx_no_to are bound as String parameters, so number-like values
                // travel to the function as text.
                Helpers.CreateParameter(dbCommand, DbType.String, "@trx_no_from", criteria.trx_no_from);
                Helpers.CreateParameter(dbCommand, DbType.String, "@trx_no_to", criteria.trx_no_to);
                Helpers.CreateParameter(dbCommand, DbType.String, "@project_by_name", criteria.mProjectByName);
                dbCommand.Connection.Open();
                using (var dr = dbCommand.ExecuteReader())
                {
                    if (dr.HasRows)
                    {
                        oPurchasingReportsCollection = new PurchasingReportsCollection();
                        while (dr.Read())
                        {
                            oPurchasingReportsCollection.Add(FillDataPRtoRRHistory(dr));
                        }
                        dr.Close();
                    }
                }
                dbCommand.Connection.Close();
            }
            return oPurchasingReportsCollection;
        }
        #endregion

        #region Suppliers

        /// <summary>
        /// vat_registered is read with GetBoolean, so it must come back as a bit or boolean column;
        /// every text column here, including tin, contact_no and email_address, must be non-NULL
        /// for GetString to succeed.
        /// </summary>
        private static PurchasingReports FillDataSupplierMasterList(IDataRecord myDataRecord)
        {
            PurchasingReports oPurchasingReports = new PurchasingReports();
            oPurchasingReports.mCode = myDataRecord.GetString(myDataRecord.GetOrdinal("code"));
            oPurchasingReports.mSupplier = myDataRecord.GetString(myDataRecord.GetOrdinal("name"));
            oPurchasingReports.mTin = myDataRecord.GetString(myDataRecord.GetOrdinal("tin"));
            oPurchasingReports.mAddress = myDataRecord.GetString(myDataRecord.GetOrdinal("address"));
            oPurchasingReports.mContactNo = myDataRecord.GetString(myDataRecord.GetOrdinal("contact_no"));
            oPurchasingReports.mEmailAddress = myDataRecord.GetString(myDataRecord.GetOrdinal("email_address"));
            oPurchasingReports.mIsVatRegister = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("vat_registered"));
            oPurchasingReports.mAtcCode = myDataRecord.GetString(myDataRecord.GetOrdinal("atc_code"));
            return oPurchasingReports;
        }

        /// <summary>
        /// total_amount is a total computed by the function; this mapper only copies it, and the
        /// list keeps whatever order the function returns.
        /// </summary>
        private static PurchasingReports FillDataTopSupplierList(IDataRecord myDataRecord)
        {
            PurchasingReports oPurchasingReports = new PurchasingReports();
            oPurchasingReports.mCode = myDataRecord.GetString(myDataRecord.GetOrdinal("code"));
            oPurchasingReports.mSupplier = myDataRecord.GetString(myDataRecord.GetOrdinal("name"));
            oPurchasingReports.mAmount = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("total_amount"));
            return oPurchasingReports;
        }

        #endregion

        #region Items

        /// <summary>
        /// The item name goes into mDescription, and both totals are read as decimals, so the
        /// function must return total_quantity and total_amount as numeric columns.
        /// </summary>
        private static PurchasingReports FillDataTopItemList(IDataRecord myDataRecord)
        {
            PurchasingReports oPurchasingReports = new PurchasingReports();
            oPurchasingReports.mCode = myDataRecord.GetString(myDataRecord.GetOrdinal("code"));
            oPurchasingReports.mDescription = myDataRecord.GetString(myDataRecord.GetOrdinal("name"));
            oPurchasingReports.mQty = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("total_quantity"));
            oPurchasingReports.mAmount = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("total_amount"));
            return oPurchasingReports;
        }

        #endregion

        /// <summary>
        /// Takes no date range; only criteria.supplier_master_list_filter is sent, as a String.
        /// </summary>
        public static PurchasingReportsCollection GetListSupplierMasterList(PurchasingReportsCriteria criteria)
        {
            PurchasingReportsCollection oPurchasingReportsCollection = new PurchasingReportsCollection();
            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.Text;
                dbCommand.CommandText = "SELECT * FROM syBa_fnGetListSupplierMasterList(@filter)";
                Helpers.CreateParameter(dbCommand, DbType.String, "@filter", criteria.supplier_master_list_filter);
                dbCommand.Connection.Open();
                using (var dr = dbCommand.ExecuteReader())
                {
                    if (dr.HasRows)
                    {
                        oPurchasingReportsCollection = new PurchasingReportsCollection();
                        while (dr.Read())
                        {
                            oPurchasingReportsCollection.Add(FillDataSupplierMasterList(dr));
                        }
                        dr.Close();
                    }
                }
                dbCommand.Connection.Close();
            }
            return oPurchasingReportsCollection;
        }

        public static PurchasingReportsCollection GetListTopSupplierList(PurchasingReportsCriteria criteria)
        {
            PurchasingReportsCollection oPurchasingReportsCollection = new PurchasingReportsCollection();
            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.Text;
                dbCommand.CommandText = "SELECT * FROM syBa_fnGetListTopSupplierList(@start_date, @end_date, @top_filter)";
                Helpers.CreateParameter(dbCommand, DbType.DateTime, "@start_date", criteria.mStartDate);
                Helpers.CreateParameter(dbCommand, DbType.DateTime, "@end_date", criteria.mEndDate);
                // The same two dates and this count are bound in the same order in
                // GetListTopItemList, which differs only in the function it calls and the mapper
                // it uses.
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@top_filter", criteria.top_filter);
                dbCommand.Connection.Open();
                using (var dr = dbCommand.ExecuteReader())
                {
                    if (dr.HasRows)
                    {
                        oPurchasingReportsCollection = new PurchasingReportsCollection();
                        while (dr.Read())
                        {
                            oPurchasingReportsCollection.Add(FillDataTopSupplierList(dr));
                        }
                        dr.Close();
                    }
                }
                dbCommand.Connection.Close();
            }
            return oPurchasingReportsCollection;
        }

        /// <summary>
        /// Uses the same three parameters as GetListTopSupplierList but reads rows through
        /// FillDataTopItemList, which also fills mQty.
        /// </summary>
        public static PurchasingReportsCollection GetListTopItemList(PurchasingReportsCriteria criteria)
        {
            PurchasingReportsCollection oPurchasingReportsCollection = new PurchasingReportsCollection();
            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.Text;
                dbCommand.CommandText = "SELECT * FROM syBa_fnGetListTopItemList(@start_date, @end_date, @top_filter)";
                Helpers.CreateParameter(dbCommand, DbType.DateTime, "@start_date", criteria.mStartDate);
                Helpers.CreateParameter(dbCommand, DbType.DateTime, "@end_date", criteria.mEndDate);
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@top_filter", criteria.top_filter);
                dbCommand.Connection.Open();
                using (var dr = dbCommand.ExecuteReader())
                {
                    if (dr.HasRows)
                    {
                        oPurchasingReportsCollection = new PurchasingReportsCollection();
                        while (dr.Read())
                        {
                            oPurchasingReportsCollection.Add(FillDataTopItemList(dr));
                        }
                        dr.Close();
                    }
                }
                dbCommand.Connection.Close();
            }
            return oPurchasingReportsCollection;
        }

        #region Purchase Order

        /// <summary>
        /// Shared by both module types in GetListPurchaseOrderList, so the budget request function
        /// must return the same column names (number, date, supplier_by_name, payment_terms,
        /// total_amount, trx_status, project_by_name).
        /// </summary>
        private static PurchasingReports FillDataPurchaseOrderList(IDataRecord myDataRecord)
        {
            PurchasingReports oPurchasingReports = new PurchasingReports();
            oPurchasingReports.mNumber = myDataRecord.GetString(myDataRecord.GetOrdinal("number"));
            oPurchasingReports.mDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date"));
            oPurchasingReports.mSupplier = myDataRecord.GetString(myDataRecord.GetOrdinal("supplier_by_name"));
            oPurchasingReports.mPaymentTerms = myDataRecord.GetString(myDataRecord.GetOrdinal("payment_terms"));
            oPurchasingReports.mAmount = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("total_amount"));
            oPurchasingReports.mStatus = myDataRecord.GetString(myDataRecord.GetOrdinal("trx_status"));
            oPurchasingReports.mProjectByName = myDataRecord.GetString(myDataRecord.GetOrdinal("project_by_name"));
            return oPurchasingReports;
        }

        /// <summary>
        /// Lists purchase orders or budget requests for a date range and project name, depending on
        /// criteria.module_type.
        /// </summary>
        public static PurchasingReportsCollection GetListPurchaseOrderList(PurchasingReportsCriteria criteria)
        {
            PurchasingReportsCollection oPurchasingReportsCollection = new PurchasingReportsCollection();
            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.Text;
                // Only the exact, case-sensitive strings "Purchase Order" and "Budget Request"
                // choose a function; any other module_type assigns no CommandText here.
                if (criteria.module_type == "Purchase Order")
                    dbCommand.CommandText = "SELECT * FROM syBa_fnGetListPurchaseOrderListing(@start_date, @end_date, @project_by_name)";
                else if (criteria.module_type == "Budget Request")
                    dbCommand.CommandText = "SELECT * FROM syBa_fnGetListBudgetRequestListing(@start_date, @end_date, @project_by_name)";
                // Both functions take the same three parameters, so binding happens once after the
                // choice instead of inside each branch.
                Helpers.CreateParameter(dbCommand, DbType.DateTime, "@start_date", criteria.mStartDate);
                Helpers.CreateParameter(dbCommand, DbType.DateTime, "@end_date", criteria.mEndDate);
                Helpers.CreateParameter(dbCommand, DbType.String, "@project_by_name", criteria.mProjectByName);
                dbCommand.Connection.Open();
                using (var dr = dbCommand.ExecuteReader())
                {
                    if (dr.HasRows)
                    {
                        oPurchasingReportsCollection = new PurchasingReportsCollection();
                        while (dr.Read())
                        {
                            oPurchasingReportsCollection.Add(FillDataPurchaseOrderList(dr));
                        }
                        dr.Close();
                    }
                }
                dbCommand.Connection.Close();
            }
            return oPurchasingReportsCollection;
        }
        #endregion

        #region Receiving

        /// <summary>
        /// mReceivedByName is filled from posted_by_name, and mInvoiceNo from invoice_no, unlike
        /// the register mapper's customer_invoice_no.
        /// </summary>
        private static PurchasingReports FillDataReceivingList(IDataRecord myDataRecord)
        {
            PurchasingReports oPurchasingReports = new PurchasingReports();
            oPurchasingReports.mNumber = myDataRecord.GetString(myDataRecord.GetOrdinal("number"));
            oPurchasingReports.mDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date"));
            oPurchasingReports.mSupplier = myDataRecord.GetString(myDataRecord.GetOrdinal("supplier_by_name"));
            oPurchasingReports.mInvoiceNo = myDataRecord.GetString(myDataRecord.GetOrdinal("invoice_no"));
            oPurchasingReports.mReceivedByName = myDataRecord.GetString(myDataRecord.GetOrdinal("posted_by_name"));
            oPurchasingReports.mStatus = myDataRecord.GetString(myDataRecord.GetOrdinal("trx_status"));
            oPurchasingReports.mProjectByName = myDataRecord.GetString(myDataRecord.GetOrdinal("project_by_name"));
            return oPurchasingReports;
        }

        /// <summary>
        /// Lists receiving records for a date range and project name, one object per row from the
        /// receiving listing function.
        /// </summary>
        public static PurchasingReportsCollection GetListReceivingList(PurchasingReportsCriteria criteria)
        {
            PurchasingReportsCollection oPurchasingReportsCollection = new PurchasingReportsCollection();
            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.Text;
                dbCommand.CommandText = "SELECT * FROM syBa_fnGetListReceivingListing(@start_date, @end_date, @project_by_name)";
                Helpers.CreateParameter(dbCommand, DbType.DateTime, "@start_date", criteria.mStartDate);
                Helpers.CreateParameter(dbCommand, DbType.DateTime, "@end_date", criteria.mEndDate);
                Helpers.CreateParameter(dbCommand, DbType.String, "@project_by_name", criteria.mProjectByName);
                dbCommand.Connection.Open();
                using (var dr = dbCommand.ExecuteReader())
                {
                    if (dr.HasRows)
                    {
                        oPurchasingReportsCollection = new PurchasingReportsCollection();
                        while (dr.Read())
                        {
                            oPurchasingReportsCollection.Add(FillDataReceivingList(dr));
                        }
                        dr.Close();
                    }
                }
                dbCommand.Connection.Close();
            }
            return oPurchasingReportsCollection;
        }
        #endregion

        #endregion

        #region Common Functions

        #region Control No.

        /// <summary>
        /// Accepts a name only if it is non-empty and made solely of ASCII letters, digits,
        /// underscores, dots and square brackets; for example "dbo.[po_header]" passes, while "po
        /// header" or "po;x" fail on the space or the semicolon. The check is needed because the
        /// name is formatted into SQL text, where identifiers cannot be bound as parameters.
        /// </summary>
        private static bool IsSafeTableName(string tableName)
        {
            return !string.IsNullOrEmpty(tableName) && Regex.IsMatch(tableName, @"^[A-Za-z0-9_\.\[\]]+$");
        }

        /// <summary>
        /// id is read with GetInt32, so the table's id column must be a 32-bit integer, and number
        /// must be a non-NULL text column.
        /// </summary>
        private static PurchasingReports FillDataControlNo(IDataRecord myDataRecord)
        {
            PurchasingReports oPurchasingReports = new PurchasingReports();
            oPurchasingReports.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            oPurchasingReports.mNumber = myDataRecord.GetString(myDataRecord.GetOrdinal("number"));
            return oPurchasingReports;
        }

        /// <summary>
        /// Lists every id and number from the table named in criteria.control_no_from_table. A name
        /// that fails IsSafeTableName returns an empty collection without opening a connection.
        /// </summary>
        public static PurchasingReportsCollection GetListControlNoFrom(PurchasingReportsCriteria criteria)
        {
            PurchasingReportsCollection oPurchasingReportsCollection = new PurchasingReportsCollection();
            if (!IsSafeTableName(criteria.control_no_from_table))
                return oPurchasingReportsCollection;
            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.Text;
                // The table name is placed into the text by string.Format, so the character check
                // above is the only limit on what reaches the SQL here; no parameters are bound.
                dbCommand.CommandText = string.Format("SELECT id, number FROM {0} ORDER BY id ASC", criteria.control_no_from_table);
                dbCommand.Connection.Open();
                using (var dr = dbCommand.ExecuteReader())
                {
                    if (dr.HasRows)
                    {
                        oPurchasingReportsCollection = new PurchasingReportsCollection();
                        while (dr.Read())
                        {
                            oPurchasingReportsCollection.Add(FillDataControlNo(dr));
                        }
                        dr.Close();
                    }
                }
                dbCommand.Connection.Close();
            }
            return oPurchasingReportsCollection;
        }

        /// <summary>
        /// Returns an empty collection without a query when the table name check fails; otherwise
        /// reads the id and number pairs through FillDataControlNo.
        /// </summary>
        public static PurchasingReportsCollection GetListControlNoTo(PurchasingReportsCriteria criteria)
        {
            PurchasingReportsCollection oPurchasingReportsCollection = new PurchasingReportsCollection();
            if (!IsSafeTableName(criteria.control_no_from_table))
                return oPurchasingReportsCollection;
            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.Text;
                // ORDER BY id ASC puts rows in ascending id order, so the first object in the
                // collection has the lowest id and the last the highest.
                dbCommand.CommandText = string.Format("SELECT id, number FROM {0} ORDER BY id ASC", criteria.control_no_from_table);
                dbCommand.Connection.Open();
                using (var dr = dbCommand.ExecuteReader())
                {
                    if (dr.HasRows)
                    {
                        oPurchasingReportsCollection = new PurchasingReportsCollection();
                        while (dr.Read())
                        {
                            oPurchasingReportsCollection.Add(FillDataControlNo(dr));
                        }
                        dr.Close();
                    }
                }
                dbCommand.Connection.Close();
            }
            return oPurchasingReportsCollection;
        }
        #endregion

        #endregion
    }
}
