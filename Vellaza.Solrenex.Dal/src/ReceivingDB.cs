/*
 * Reads and writes receiving records, which it maps to Receiving objects and ReceivingCollection
 * lists, through stored procedures, one table-valued function and two plain UPDATE statements.
 * Each public method follows the same static pattern: get a command from AppConfiguration, bind
 * parameters through Helpers, open the command's connection, execute, and close it again, so no
 * connection or other state is kept between calls. Reader-based methods pass each row to one of
 * the private Fill methods, and each of those expects a different column set. GetList and
 * SelectCountForGetList call the same search procedure with the same filters, so a page of rows
 * and its total count stay consistent. Save checks business rules before it touches the database
 * and returns the id through Helpers.GetBusinessBaseId.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Common;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Validation;

namespace Vellaza.Solrenex.Dal
{
  /// <summary>
  /// RULES:
  /// * All data access is to happen here and here only. 
  /// Other classes(such as Biz, Validators, User Controls, Pages, etc) must not have any SQL!!!
  /// * All methods must be static
  /// </summary>
  public class ReceivingDB
  {
    /// <summary>
    /// Selects a single Receiving from the database.
    /// </summary>
    public static Receiving GetItem(int receivingId)
    {
      // Stays null when the procedure returns no row for the id, so callers must be ready for a
      // null result rather than an exception.
      Receiving item = null;
      using (DbCommand dbCommand = AppConfiguration.CreateCommand())
      {
        dbCommand.CommandType = CommandType.StoredProcedure;
        dbCommand.CommandText = "syBa_spReceivingSelectSingleItem";
        Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", receivingId);
        // The command arrives with its connection already attached; it must be opened here before
        // ExecuteReader, and every method in this class opens and closes it around one execution.
        dbCommand.Connection.Open();
        using (DbDataReader dataReader = dbCommand.ExecuteReader())
        {
          // Only the first row is mapped; any further rows the procedure returns are ignored.
          if (dataReader.Read())
          {
            item = FillDataRecord(dataReader);
          }
          dataReader.Close();
        }
        dbCommand.Connection.Close();
      }
      return item;
    }

    /// <summary>
    /// Returns an empty collection, never null, when nothing matches, because the collection is
    /// created before the query runs and only replaced when rows exist.
    /// </summary>
    public static ReceivingCollection GetList(ReceivingCriteria receivingCriteria)
    {
      ReceivingCollection returnCollection = new ReceivingCollection();
      using (DbCommand dbCommand = AppConfiguration.CreateCommand())
      {
        dbCommand.CommandType = CommandType.StoredProcedure;
        // Dates equal to DateTime.MinValue mean the filter is not set, so that parameter is not
        // added at all. For example, a criteria with only mEndDate set sends @end_date, @for_dm
        // and @current_user, but no @start_date.
        dbCommand.CommandText = "syBa_spReceivingSearchList";

        //Filter
        if (receivingCriteria.mStartDate != DateTime.MinValue)
          Helpers.CreateParameter(dbCommand, DbType.DateTime, "@start_date", receivingCriteria.mStartDate);

        if (receivingCriteria.mEndDate != DateTime.MinValue)
          Helpers.CreateParameter(dbCommand, DbType.DateTime, "@end_date", receivingCriteria.mEndDate);

        // Unlike the dates, these two parameters are always sent, even when the criteria fields
        // still hold their default values of false and 0.
        Helpers.CreateParameter(dbCommand, DbType.Boolean, "@for_dm", receivingCriteria.mForDm);
        Helpers.CreateParameter(dbCommand, DbType.Int32, "@current_user", receivingCriteria.mUserId);

        dbCommand.Connection.Open();
        using (DbDataReader dataReader = dbCommand.ExecuteReader())
        {
          // The replacement collection is also empty, so the result with rows is just the filled
          // list. Each row must carry every column FillDataRecord reads.
          if (dataReader.HasRows)
          {
            returnCollection = new ReceivingCollection();
            while (dataReader.Read())
            {
              returnCollection.Add(FillDataRecord(dataReader));
            }
            dataReader.Close();
          }
        }
        dbCommand.Connection.Close();
      }
      return returnCollection;
    }

    /// <summary>
    /// Both dates are sent as they are, even when they are DateTime.MinValue, so callers should set
    /// a real range. Rows are mapped with the narrower FillInspectionTimeLimitDataRecord.
    /// </summary>
    public static ReceivingCollection GetInspectionTimeLimitData(ReceivingCriteria criteria)
    {
      ReceivingCollection returnCollection = new ReceivingCollection();
      using (DbCommand dbCommand = AppConfiguration.CreateCommand())
      {
        dbCommand.CommandType = CommandType.StoredProcedure;
        dbCommand.CommandText = "syBa_GetInspectionTimeLimitData";
        Helpers.CreateParameter(dbCommand, DbType.DateTime, "@start_date", criteria.mStartDate);
        Helpers.CreateParameter(dbCommand, DbType.DateTime, "@end_date", criteria.mEndDate);

        dbCommand.Connection.Open();
        using (DbDataReader dataReader = dbCommand.ExecuteReader())
        {
          if (dataReader.HasRows)
          {
            returnCollection = new ReceivingCollection();
            while (dataReader.Read())
            {
              returnCollection.Add(FillInspectionTimeLimitDataRecord(dataReader));
            }
            dataReader.Close();
          }
        }
        dbCommand.Connection.Close();
      }
      return returnCollection;
    }

    /// <summary>
    /// Uses the same date handling as GetInspectionTimeLimitData and adds a transaction type
    /// filter. Rows are mapped with FillTransactionViewerDataRecord, which reads only the viewer
    /// columns.
    /// </summary>
    public static ReceivingCollection GetTransactionViewerData(ReceivingCriteria criteria)
    {
      ReceivingCollection returnCollection = new ReceivingCollection();
      using (DbCommand dbCommand = AppConfiguration.CreateCommand())
      {
        dbCommand.CommandType = CommandType.StoredProcedure;
        dbCommand.CommandText = "syBa_GetTransactionViewerData";
        Helpers.CreateParameter(dbCommand, DbType.DateTime, "@start_date", criteria.mStartDate);
        Helpers.CreateParameter(dbCommand, DbType.DateTime, "@end_date", criteria.mEndDate);
        // A null transaction type is sent as an empty string rather than a database null.
        Helpers.CreateParameter(dbCommand, DbType.String, "@transaction_type", criteria.mTransactionType != null ? criteria.mTransactionType : "");

        dbCommand.Connection.Open();
        using (DbDataReader dataReader = dbCommand.ExecuteReader())
        {
          if (dataReader.HasRows)
          {
            returnCollection = new ReceivingCollection();
            while (dataReader.Read())
            {
              returnCollection.Add(FillTransactionViewerDataRecord(dataReader));
            }
            dataReader.Close();
          }
        }
        dbCommand.Connection.Close();
      }
      return returnCollection;
    }

    /// <summary>
    /// Executes the stored procedure and returns the SQL maintained record count
    /// </summary>
    /// <returns>TotalRecordCount of the selected criteria in the stored procedure</returns>
    public static int SelectCountForGetList(ReceivingCriteria receivingCriteria)
    {
      // The filter parameters must match GetList exactly, or the count will not match the listed
      // rows. If you add a filter in one method, add it to both.
      using (DbCommand dbCommand = AppConfiguration.CreateCommand())
      {
        dbCommand.CommandType = CommandType.StoredProcedure;
        // Same procedure and filters as GetList, but only the count is wanted here.
        dbCommand.CommandText = "syBa_spReceivingSearchList";

        //Parameter for the output record count
        DbParameter dbParameter = dbCommand.CreateParameter();
        dbParameter.DbType = DbType.Int32;
        // InputOutput with a starting value of 0 lets the procedure both receive and overwrite the
        // count. The result is read from this same parameter after execution.
        dbParameter.Direction = ParameterDirection.InputOutput;
        dbParameter.ParameterName = "@record_count";
        dbParameter.Value = 0;
        dbCommand.Parameters.Add(dbParameter);

        //Filter
        if (receivingCriteria.mStartDate != DateTime.MinValue)
          Helpers.CreateParameter(dbCommand, DbType.DateTime, "@start_date", receivingCriteria.mStartDate);

        if (receivingCriteria.mEndDate != DateTime.MinValue)
          Helpers.CreateParameter(dbCommand, DbType.DateTime, "@end_date", receivingCriteria.mEndDate);

        Helpers.CreateParameter(dbCommand, DbType.Boolean, "@for_dm", receivingCriteria.mForDm);
        Helpers.CreateParameter(dbCommand, DbType.Int32, "@current_user", receivingCriteria.mUserId);

        dbCommand.Connection.Open();
        // ExecuteNonQuery is enough here: any result rows the procedure returns are discarded, and
        // only the output parameter is used.
        dbCommand.ExecuteNonQuery();
        dbCommand.Connection.Close();
        // The cast needs the procedure to assign an integer; a DBNull left in the parameter would
        // make this cast throw InvalidCastException.
        return (int)dbCommand.Parameters["@record_count"].Value;
      }
    }

    /// <summary>
    /// Returns the rows of summary counts from the function. Each Receiving in the result carries
    /// only the five count fields filled by FillDataRecordOfTransactionCount, not a real receiving.
    /// </summary>
    public static ReceivingCollection GetTransactionCount(ReceivingCriteria receivingCriteria)
    {
      ReceivingCollection returnCollection = new ReceivingCollection();
      using (DbCommand dbCommand = AppConfiguration.CreateCommand())
      {
        dbCommand.CommandType = CommandType.Text;
        // Plain SQL text calls the function positionally, so both parameters must always exist.
        // That is why, unlike GetList, a missing date is sent as DBNull.Value instead of leaving
        // the parameter out.
        dbCommand.CommandText = "SELECT * FROM syBa_fnGetListReceivingTransactionCount(@start_date, @end_date)";

        //Filter
        Helpers.CreateParameter(dbCommand, DbType.DateTime, "@start_date", receivingCriteria.mStartDate != DateTime.MinValue ? receivingCriteria.mStartDate : (object)DBNull.Value);
        // DateTime.MinValue counts as no date, so for example an empty criteria sends a database
        // null for both bounds.
        Helpers.CreateParameter(dbCommand, DbType.DateTime, "@end_date", receivingCriteria.mEndDate != DateTime.MinValue ? receivingCriteria.mEndDate : (object)DBNull.Value);

        dbCommand.Connection.Open();
        using (DbDataReader dataReader = dbCommand.ExecuteReader())
        {
          if (dataReader.HasRows)
          {
            returnCollection = new ReceivingCollection();
            while (dataReader.Read())
            {
              returnCollection.Add(FillDataRecordOfTransactionCount(dataReader));
            }
            dataReader.Close();
          }
        }
        dbCommand.Connection.Close();
      }
      return returnCollection;
    }

    /// <summary>
    /// Saves a Receiving to the database and returns its id
    /// </summary>
    public static int Save(Receiving myReceiving)
    {
      //Check for business rule violations
      if (!myReceiving.Validate())
      {
        // Thrown before any command is created, so an invalid receiving never reaches the
        // database.
        throw new InvalidSaveOperationException(
            "Can't save a receiving in an Invalid state. Make sure that IsValid() returns true before you call Save().");
      }

      // Stays 0 only if an exception is thrown; on a normal return it holds the id read back after
      // execution.
      int returnId = 0;

      //Save to database
      using (DbCommand dbCommand = AppConfiguration.CreateCommand())
      {
        dbCommand.CommandType = CommandType.StoredProcedure;
        dbCommand.CommandText = "syBa_spReceivingInsertUpdateSingleItem";

        //Parameters that are common to both the UPDATE and INSERT scenarios

        //Main        
        Helpers.CreateParameter(dbCommand, DbType.Int32, "@purchase_order_id", myReceiving.mPurchaseOrderId);
        // These string fields are sent as they are; only the status and cancellation strings below
        // get a null fallback.
        Helpers.CreateParameter(dbCommand, DbType.String, "@invoice_no", myReceiving.mInvoiceNo);
        Helpers.CreateParameter(dbCommand, DbType.String, "@dr_no", myReceiving.mDrNo);
        Helpers.CreateParameter(dbCommand, DbType.String, "@ied_no", myReceiving.mIedNo);
        Helpers.CreateParameter(dbCommand, DbType.Int32, "@prepared_by_id", myReceiving.mPreparedById);
        Helpers.CreateParameter(dbCommand, DbType.Int32, "@checked_by_id", myReceiving.mCheckedById);
        Helpers.CreateParameter(dbCommand, DbType.Int32, "@approved_by_id", myReceiving.mApprovedById);
        Helpers.CreateParameter(dbCommand, DbType.Int32, "@posted_by_id", myReceiving.mPostedById);
        Helpers.CreateParameter(dbCommand, DbType.Int32, "@supplier_id", myReceiving.mSupplierId);
        Helpers.CreateParameter(dbCommand, DbType.Boolean, "@post", myReceiving.mPost);
        Helpers.CreateParameter(dbCommand, DbType.String, "@remarks", myReceiving.mRemarks);
        // A null status falls back to DBNull.Value.ToString(). That is a string, so this parameter
        // never carries a database null.
        Helpers.CreateParameter(dbCommand, DbType.String, "@others_status", myReceiving.mOtherStatus != null ? myReceiving.mOtherStatus : DBNull.Value.ToString());

        //Cancellation status
        Helpers.CreateParameter(dbCommand, DbType.String, "@cancelled_by", myReceiving.mCancelledBy != null ? myReceiving.mCancelledBy : DBNull.Value.ToString());
        // The same MinValue rule as the search filters applies here: an unset cancellation date is
        // stored as a database null, not as the minimum date.
        if (myReceiving.mCancelledDate != DateTime.MinValue)
          Helpers.CreateParameter(dbCommand, DbType.DateTime, "@cancelled_date", myReceiving.mCancelledDate);
        else
          Helpers.CreateParameter(dbCommand, DbType.DateTime, "@cancelled_date", DBNull.Value);

        Helpers.CreateParameter(dbCommand, DbType.String, "@cancelled_remarks", myReceiving.mCancelledRemarks != null ? myReceiving.mCancelledRemarks : DBNull.Value.ToString());
        Helpers.CreateParameter(dbCommand, DbType.Int32, "@company_names_id", myReceiving.mCompanyNamesId);

        // Must run after the field parameters and before execution, because the insert-or-update
        // procedure needs whatever save parameters Helpers adds for the receiving.
        Helpers.SetSaveParameters(dbCommand, myReceiving);

        dbCommand.Connection.Open();

        // The affected-row count decides success, so the procedure must report rows for both
        // insert and update.
        int rowsAffected = dbCommand.ExecuteNonQuery();

        // No affected rows is treated as a concurrent change. The connection is closed first so
        // that the exception does not leave it open.
        if (rowsAffected == 0)
        {
          dbCommand.Connection.Close();
          throw new DBConcurrencyException("Can't update receiving as it has been updated by someone else");
        }

        //Get the returnId from the primary key set inside the stored procedure
        returnId = Helpers.GetBusinessBaseId(dbCommand);

        dbCommand.Connection.Close();
      }

      return returnId;
    }

    /// <summary>
    /// Marks the receiving as reprinted. Returns true when at least one row with that id was
    /// updated, and false when the id does not exist.
    /// </summary>
    public static bool PrintUpdate(int id)
    {
      int noOfRowsUpdated = 0;
      using (DbCommand dbCommand = AppConfiguration.CreateCommand())
      {
        dbCommand.CommandType = CommandType.Text;
        // Only sets the flag to 1; nothing in this class sets it back to 0.
        dbCommand.CommandText = "UPDATE syBa_Receiving SET is_reprinted = 1 WHERE id = @id";
        Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", id);

        dbCommand.Connection.Open();
        noOfRowsUpdated = dbCommand.ExecuteNonQuery();
        dbCommand.Connection.Close();
      }
      return noOfRowsUpdated > 0;
    }

    /// <summary>
    /// Deletes a receiving from the database.
    /// </summary>
    public static bool Delete(int id)
    {
      // The count comes from the delete procedure's ExecuteNonQuery, so the true/false result
      // depends on the row counts the procedure reports.
      int noOfRowsDeleted = 0;
      using (DbCommand dbCommand = AppConfiguration.CreateCommand())
      {
        dbCommand.CommandType = CommandType.StoredProcedure;
        dbCommand.CommandText = "syBa_spReceivingDeleteSingleItem";

        Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", id);
        dbCommand.Connection.Open();
        noOfRowsDeleted = dbCommand.ExecuteNonQuery();
        dbCommand.Connection.Close();
      }
      // False means no rows were reported as affected, for example when the id did not exist.
      return noOfRowsDeleted > 0;
    }

    /// <summary>
    /// Sets the inspection time limit on a receiving detail row, not a receiving header, and
    /// returns the raw affected-row count, which is 0 when the id is unknown.
    /// </summary>
    public static int Update(int id, string inspectionTimeLimit)
    {
      int result = 0;
      using (DbCommand dbCommand = AppConfiguration.CreateCommand())
      {
        dbCommand.CommandType = CommandType.Text;
        // The limit is stored as text, matching how FillInspectionTimeLimitDataRecord reads it
        // back with GetString.
        dbCommand.CommandText = "UPDATE syBa_ReceivingDetail SET inspection_time_limit = @inspectionTimeLimit WHERE id = @id";

        Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", id);
        Helpers.CreateParameter(dbCommand, DbType.String, "@inspectionTimeLimit", inspectionTimeLimit);

        dbCommand.Connection.Open();
        result = dbCommand.ExecuteNonQuery();
        dbCommand.Connection.Close();
      }
      // Returns the raw count, unlike PrintUpdate and Delete, which turn theirs into a bool.
      return result;
    }

    /// <summary>
    /// Fills the Receiving object with values from the data record
    /// </summary>
    private static Receiving FillDataRecord(IDataRecord myDataRecord)
    {
      // Columns read without a DBNull check must be non-null in every row, because GetString,
      // GetInt32, GetDateTime and GetBoolean throw on a database null. Columns wrapped in a check
      // keep the Receiving default when null.
      Receiving myReceiving = new Receiving();

      myReceiving.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
      myReceiving.mDateFiled = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date_filed"));
      // The indexer reads the column by name, and the check uses it before the typed getter. A
      // null date leaves mDate at its default.
      if (!(myDataRecord["date"] == DBNull.Value))
        myReceiving.mDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date"));
      myReceiving.mNumber = myDataRecord.GetString(myDataRecord.GetOrdinal("number"));
      myReceiving.mPurchaseOrderNo = myDataRecord.GetString(myDataRecord.GetOrdinal("purchase_order_no"));
      myReceiving.mPurchaseOrderId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("purchase_order_id"));
      myReceiving.mSupplierId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("supplier_id"));
      if (!(myDataRecord["supplier_name"] == DBNull.Value))
        myReceiving.mSupplierName = myDataRecord.GetString(myDataRecord.GetOrdinal("supplier_name"));

      myReceiving.mInvoiceNo = myDataRecord.GetString(myDataRecord.GetOrdinal("invoice_no"));
      myReceiving.mDrNo = myDataRecord.GetString(myDataRecord.GetOrdinal("dr_no"));
      myReceiving.mIedNo = myDataRecord.GetString(myDataRecord.GetOrdinal("ied_no"));
      myReceiving.mPreparedByName = myDataRecord.GetString(myDataRecord.GetOrdinal("prepared_by_name"));
      if (!(myDataRecord["prepared_by_id"] == DBNull.Value))
        myReceiving.mPreparedById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("prepared_by_id"));
      myReceiving.mCheckedByName = myDataRecord.GetString(myDataRecord.GetOrdinal("checked_by_name"));

      // Unlike prepared_by_id, this id and the approved and posted ids below have no null check,
      // so the procedures must return a value for them.
      myReceiving.mCheckedById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("checked_by_id"));
      myReceiving.mApprovedByName = myDataRecord.GetString(myDataRecord.GetOrdinal("approved_by_name"));

      myReceiving.mApprovedById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("approved_by_id"));
      myReceiving.mPostedByName = myDataRecord.GetString(myDataRecord.GetOrdinal("posted_by_name"));

      myReceiving.mPostedById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("posted_by_id"));
      myReceiving.mPost = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("post"));
      myReceiving.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
      myReceiving.mOtherStatus = myDataRecord.GetString(myDataRecord.GetOrdinal("others_status"));

      if (!(myDataRecord["cancelled_by"] == DBNull.Value))
        myReceiving.mCancelledBy = myDataRecord.GetString(myDataRecord.GetOrdinal("cancelled_by"));
      if (!(myDataRecord["cancelled_date"] == DBNull.Value))
        myReceiving.mCancelledDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("cancelled_date"));
      if (!(myDataRecord["cancelled_remarks"] == DBNull.Value))
        myReceiving.mCancelledRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("cancelled_remarks"));
           
      // Signatures are raw binary column values cast to byte arrays. Each stays unset when its
      // column is null.
      if (!(myDataRecord["prepared_by_signature"] == DBNull.Value))
        myReceiving.mPreparedBySignature = (Byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("prepared_by_signature"));
      if (!(myDataRecord["approved_by_signature"] == DBNull.Value))
        myReceiving.mApprovedBySignature = (Byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("approved_by_signature"));
      if (!(myDataRecord["checked_by_signature"] == DBNull.Value))
        myReceiving.mCheckedBySignature = (Byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("checked_by_signature"));

      // Every column read from here on is required: the reprint flag, the company id and the
      // project fields must exist and be non-null in all three result sets that use this mapper.
      myReceiving.mIsReprinted = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("is_reprinted"));
      myReceiving.mCompanyNamesId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("company_names_id"));

      myReceiving.mProjectById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("project_by_id"));
      myReceiving.mProjectByName = myDataRecord.GetString(myDataRecord.GetOrdinal("project_by_name"));

      return myReceiving;
    }

    /// <summary>
    /// Maps one row of the inspection time limit data. Only the id, dates, names, item and quantity
    /// fields are set; the rest keep the defaults of a new Receiving.
    /// </summary>
    private static Receiving FillInspectionTimeLimitDataRecord(IDataRecord myDataRecord)
    {
      Receiving myReceiving = new Receiving();

      myReceiving.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
      myReceiving.mInspectionTimeLimit = myDataRecord.GetString(myDataRecord.GetOrdinal("inspection_time_limit"));
      myReceiving.mDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date"));
      myReceiving.mNumber = myDataRecord.GetString(myDataRecord.GetOrdinal("number"));
      myReceiving.mSupplierName = myDataRecord.GetString(myDataRecord.GetOrdinal("supplier_name"));
      myReceiving.mProductCode = myDataRecord.GetString(myDataRecord.GetOrdinal("item_code"));
      myReceiving.mProductName = myDataRecord.GetString(myDataRecord.GetOrdinal("item_name"));
      myReceiving.mUnit = myDataRecord.GetString(myDataRecord.GetOrdinal("unit_name"));
      myReceiving.mQty = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("quantity"));
      
      return myReceiving;
    }

    /// <summary>
    /// Maps one row of the transaction viewer data. All seven columns are read without null checks,
    /// so none of them may be null, including date_required and payments.
    /// </summary>
    private static Receiving FillTransactionViewerDataRecord(IDataRecord myDataRecord)
    {
      Receiving myReceiving = new Receiving();

      myReceiving.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
      myReceiving.mSupplierName = myDataRecord.GetString(myDataRecord.GetOrdinal("supplier_name"));
      myReceiving.mNumber = myDataRecord.GetString(myDataRecord.GetOrdinal("number"));
      myReceiving.mDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date"));
      myReceiving.mDateRequired = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date_required"));
      myReceiving.mPayments = myDataRecord.GetString(myDataRecord.GetOrdinal("payments"));
      myReceiving.mTransactionType = myDataRecord.GetString(myDataRecord.GetOrdinal("transaction_type"));

      return myReceiving;
    }

    /// <summary>
    /// Maps one row of the count function. Each column holds a whole-number count read with
    /// GetInt32, and the remaining Receiving fields stay at their defaults.
    /// </summary>
    private static Receiving FillDataRecordOfTransactionCount(IDataRecord myDataRecord)
    {
      Receiving myReceiving = new Receiving();

      myReceiving.mForChecking= myDataRecord.GetInt32(myDataRecord.GetOrdinal("ForChecking"));
      myReceiving.mForApproval = myDataRecord.GetInt32(myDataRecord.GetOrdinal("ForApproval"));
      myReceiving.mApproved = myDataRecord.GetInt32(myDataRecord.GetOrdinal("Approved"));
      myReceiving.mCancelled = myDataRecord.GetInt32(myDataRecord.GetOrdinal("Cancelled"));
      myReceiving.mTotal = myDataRecord.GetInt32(myDataRecord.GetOrdinal("Total"));

      return myReceiving;
    }
  }
}
