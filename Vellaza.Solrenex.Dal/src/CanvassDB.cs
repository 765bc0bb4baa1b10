/*
 * Reads and writes canvass records through a DbCommand from AppConfiguration, mostly by calling
 * stored procedures and in a few places by inline SQL or table-valued functions. Every public
 * method follows one pattern: build the command, add parameters with Helpers.CreateParameter, open
 * the connection, execute, close it, and let the using block dispose the command. GetList and
 * SelectCountForGetList call the same search procedure with the same filters; the count version
 * adds an @record_count parameter and reads it back instead of reading rows. Rows become Canvass
 * objects through FillDataRecord, while GetTransactionCount uses FillDataRecordOfTransactionCount,
 * which fills only per-status totals.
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
  /// Has only static methods and no fields, so nothing is shared between calls and each call opens
  /// and closes its own connection.
  /// </summary>
  public class CanvassDB
  {
    /// <summary>
    /// Maps only the first row returned by the single-item procedure for canvassId and returns null
    /// when no row comes back, so callers must check the result before use.
    /// </summary>
    public static Canvass GetItem(int canvassId)
    {
      Canvass lvCanvass = null;

      using (DbCommand lvCmd = AppConfiguration.CreateCommand())
      {
        lvCmd.CommandType = CommandType.StoredProcedure;
        lvCmd.CommandText = "syBa_spCanvassSelectSingleItem";

        Helpers.CreateParameter(lvCmd, DbType.Int32, "@id", canvassId);
        lvCmd.Connection.Open();

        using (DbDataReader lvRdr = lvCmd.ExecuteReader())
        {
          if (lvRdr.Read())
          {
            lvCanvass = FillDataRecord(lvRdr);
          }
          lvRdr.Close();
        }

        lvCmd.Connection.Close();
      }

      return lvCanvass;
    }

    /// <summary>
    /// Runs the search procedure with the criteria's date ranges, flags and user, and maps each row
    /// through FillDataRecord. The collection is created before the query, so a search with no rows
    /// returns an empty collection, not null.
    /// </summary>
    public static CanvassCollection GetList(CanvassCriteria canvassCriteria)
    {
      CanvassCollection lvCanvasss = new CanvassCollection();

      using (DbCommand lvCmd = AppConfiguration.CreateCommand())
      {
        lvCmd.CommandType = CommandType.StoredProcedure;
        lvCmd.CommandText = "syBa_spCanvassSearchList";

        // A null criteria date is sent as DBNull.Value, and the cast to Object lets the ??
        // operator combine a nullable DateTime with DBNull. For example, a null mStartDatePrepared
        // with a set mEndDatePrepared sends NULL for @start_date_prepared and the date for
        // @end_date_prepared.
        Helpers.CreateParameter(lvCmd, DbType.DateTime, "@start_date_prepared",
          canvassCriteria.mStartDatePrepared ?? (Object)DBNull.Value);

        Helpers.CreateParameter(lvCmd, DbType.DateTime, "@end_date_prepared",
           canvassCriteria.mEndDatePrepared ?? (Object)DBNull.Value);

        Helpers.CreateParameter(lvCmd, DbType.DateTime, "@start_date_needed",
          canvassCriteria.mStartDateNeeded ?? (Object)DBNull.Value);

        Helpers.CreateParameter(lvCmd, DbType.DateTime, "@end_date_needed",
           canvassCriteria.mEndDateNeeded ?? (Object)DBNull.Value);

        // The PR and PO flags and the current user are sent here and in SelectCountForGetList.
        Helpers.CreateParameter(lvCmd, DbType.Boolean, "@for_pr", canvassCriteria.mForPr);
        Helpers.CreateParameter(lvCmd, DbType.Boolean, "@for_po", canvassCriteria.mForPo);
        Helpers.CreateParameter(lvCmd, DbType.Int32, "@current_user", canvassCriteria.mUserId);
        lvCmd.Connection.Open();

        using (DbDataReader lvRdr = lvCmd.ExecuteReader())
        {
          if (lvRdr.HasRows)
          {
            lvCanvasss = new CanvassCollection();
            while (lvRdr.Read())
            {
              lvCanvasss.Add(FillDataRecord(lvRdr));
            }

            lvRdr.Close();
          }
        }

        lvCmd.Connection.Close();
      }
      return lvCanvasss;
    }

    public static int SelectCountForGetList(CanvassCriteria canvassCriteria)
    {
      using (DbCommand lvCmd = AppConfiguration.CreateCommand())
      {
        lvCmd.CommandType = CommandType.StoredProcedure;
        lvCmd.CommandText = "syBa_spCanvassSearchList";

        DbParameter lvCountParam = lvCmd.CreateParameter();
        lvCountParam.DbType = DbType.Int32;
        lvCountParam.Direction = ParameterDirection.InputOutput;
        lvCountParam.ParameterName = "@record_count";
        lvCountParam.Value = 0;
        lvCmd.Parameters.Add(lvCountParam);

        Helpers.CreateParameter(lvCmd, DbType.DateTime, "@start_date_prepared",
          canvassCriteria.mStartDatePrepared ?? (Object)DBNull.Value);

        Helpers.CreateParameter(lvCmd, DbType.DateTime, "@end_date_prepared",
           canvassCriteria.mEndDatePrepared ?? (Object)DBNull.Value);

        Helpers.CreateParameter(lvCmd, DbType.DateTime, "@start_date_needed",
          canvassCriteria.mStartDateNeeded ?? (Object)DBNull.Value);

        Helpers.CreateParameter(lvCmd, DbType.DateTime, "@end_date_needed",
           canvassCriteria.mEndDateNeeded ?? (Object)DBNull.Value);
        Helpers.CreateParameter(lvCmd, DbType.Boolean, "@for_pr", canvassCriteria.mForPr);
        Helpers.CreateParameter(lvCmd, DbType.Boolean, "@for_po", canvassCriteria.mForPo);
        Helpers.CreateParameter(lvCmd, DbType.Int32, "@current_user", canvassCriteria.mUserId);

        lvCmd.Connection.Open();
        lvCmd.ExecuteNonQuery();
        lvCmd.Connection.Close();
        // The output value stays on the parameter after the connection closes. The direct cast to
        // int throws if the value comes back as DBNull or as a type other than Int32.
        return (int)lvCmd.Parameters["@record_count"].Value;
      }
    }

    /// <summary>
    /// Marks one canvass as reprinted with inline SQL. Returns false when no row has that id, and
    /// true when any row was updated, including a row that was already marked.
    /// </summary>
    public static bool PrintUpdate(int id)
    {
      int affectedRecords = 0;

      using (DbCommand lvCmd = AppConfiguration.CreateCommand())
      {
        lvCmd.CommandType = CommandType.Text;
        lvCmd.CommandText = "UPDATE syBa_Canvass SET is_reprinted = 1 WHERE id = @id";

        Helpers.CreateParameter(lvCmd, DbType.Int32, "@id", id);
        lvCmd.Connection.Open();

        affectedRecords = lvCmd.ExecuteNonQuery();

        lvCmd.Connection.Close();
      }
      return affectedRecords > 0;
    }

    /// <summary>
    /// Validation runs before any command is built, so an invalid canvass throws before the
    /// database is touched. The single procedure both inserts and updates, using the fields below
    /// and whatever Helpers.SetSaveParameters adds.
    /// </summary>
    public static int Save(Canvass myCanvass)
    {
      if (!myCanvass.Validate())
      {
        throw new InvalidSaveOperationException(
          "Can't save a canvass in an Invalid state. Make sure that IsValid() " +
          "returns true before you call Save().");
      }

      int canvassId = 0;

      using (DbCommand lvCmd = AppConfiguration.CreateCommand())
      {
        lvCmd.CommandType = CommandType.StoredProcedure;
        lvCmd.CommandText = "syBa_spCanvassInsertUpdateSingleItem";
        Helpers.CreateParameter(lvCmd, DbType.String, "@rsm_ref_id", myCanvass.mCanvassFromRSMId);
        // A null RSM number is sent as a string rather than as a database null.
        Helpers.CreateParameter(lvCmd, DbType.String, "@rsm_number", myCanvass.mRSMNumber ?? "");
        Helpers.CreateParameter(lvCmd, DbType.DateTime, "@date_prepared", myCanvass.mDatePrepared);
        Helpers.CreateParameter(lvCmd, DbType.DateTime, "@date_needed", myCanvass.mDateNeeded);
        Helpers.CreateParameter(lvCmd, DbType.Int32, "@department_id", myCanvass.mDepartmentId);

        Helpers.CreateParameter(lvCmd, DbType.Int32, "@warehouse_by_id", myCanvass.mWarehouseId);
        Helpers.CreateParameter(lvCmd, DbType.Int32, "@requested_by_id", myCanvass.mRequestedById);
        Helpers.CreateParameter(lvCmd, DbType.Int32, "@prepared_by_id", myCanvass.mPreparedById);
        Helpers.CreateParameter(lvCmd, DbType.Int32, "@approved_by_id", myCanvass.mApprovedById);
        Helpers.CreateParameter(lvCmd, DbType.Int32, "@checked_by_id", myCanvass.mCheckedById);

        Helpers.CreateParameter(lvCmd, DbType.Boolean, "@post", myCanvass.mPost);

        // A null mCancelledBy is replaced by DBNull.Value.ToString(), so the parameter holds a
        // string rather than DBNull.Value. @cancelled_remarks below is handled the same way.
        Helpers.CreateParameter(lvCmd, DbType.String, "@cancelled_by",
          myCanvass.mCancelledBy ?? DBNull.Value.ToString());

        // DateTime.MinValue, the default for an unset DateTime, is treated as no cancellation date
        // and sent as DBNull.Value. Any other date is sent as it is.
        if (myCanvass.mCancelledDate != DateTime.MinValue)
          Helpers.CreateParameter(lvCmd, DbType.DateTime, "@cancelled_date", myCanvass.mCancelledDate);
        else
          Helpers.CreateParameter(lvCmd, DbType.DateTime, "@cancelled_date", DBNull.Value);

        Helpers.CreateParameter(lvCmd, DbType.String, "@cancelled_remarks",
          myCanvass.mCancelledRemarks ?? DBNull.Value.ToString());

        Helpers.CreateParameter(lvCmd, DbType.Int32, "@project_id", myCanvass.mProjectId);
        Helpers.CreateParameter(lvCmd, DbType.Int32, "@project_phase_id", myCanvass.mProjectPhaseId);
        Helpers.CreateParameter(lvCmd, DbType.Int32, "@project_description_id", myCanvass.mProjectDescriptionId);

        Helpers.CreateParameter(lvCmd, DbType.String, "@status", myCanvass.mStatus);
        Helpers.CreateParameter(lvCmd, DbType.String, "@payment_terms", myCanvass.mPaymentTerms);

        Helpers.CreateParameter(lvCmd, DbType.Int32, "@purchase_request_id", myCanvass.mPurchaseRequestId);

        // Adds further parameters taken from the entity itself. It runs after the fields above and
        // before the command executes.
        Helpers.SetSaveParameters(lvCmd, myCanvass);

        lvCmd.Connection.Open();
        int lvAffectedRecords = Convert.ToInt32(lvCmd.ExecuteNonQuery());

        // Zero affected rows is treated as a concurrent change and raised as
        // DBConcurrencyException. The connection is closed before the throw because the using
        // block disposes only the command.
        if (lvAffectedRecords == 0)
        {
          lvCmd.Connection.Close();
          throw new DBConcurrencyException("Can't update canvass as it has been updated by someone else");
        }

        // The saved id is obtained from the executed command, so this call must come after
        // ExecuteNonQuery.
        canvassId = Helpers.GetBusinessBaseId(lvCmd);

        lvCmd.Connection.Close();
      }

      return canvassId;
    }
    /// <summary>
    /// Reads per-status totals from a table-valued function, filtered by the prepared and needed
    /// date ranges. Each result row becomes a Canvass that carries only count fields. The PR, PO
    /// and user filters that GetList sends are not passed here.
    /// </summary>
    public static CanvassCollection GetTransactionCount(CanvassCriteria myCanvassCriteria)
    {
      CanvassCollection lvCanvasss = new CanvassCollection();

      using (DbCommand lvCmd = AppConfiguration.CreateCommand())
      {
        lvCmd.CommandType = CommandType.Text;
        lvCmd.CommandText = @"SELECT * FROM syBa_fnGetListCanvassTransactionCount(@start_date, @end_date, @start_date_needed, @end_date_needed)";

        // The criteria's prepared-date range goes to @start_date and @end_date. Null dates are
        // sent as DBNull.Value, as in GetList.
        Helpers.CreateParameter(lvCmd, DbType.DateTime, "@start_date",
          myCanvassCriteria.mStartDatePrepared ?? (Object)DBNull.Value);

        Helpers.CreateParameter(lvCmd, DbType.DateTime, "@end_date",
           myCanvassCriteria.mEndDatePrepared ?? (Object)DBNull.Value);

        Helpers.CreateParameter(lvCmd, DbType.DateTime, "@start_date_needed",
          myCanvassCriteria.mStartDateNeeded ?? (Object)DBNull.Value);

        Helpers.CreateParameter(lvCmd, DbType.DateTime, "@end_date_needed",
           myCanvassCriteria.mEndDateNeeded ?? (Object)DBNull.Value);

        lvCmd.Connection.Open();

        using (DbDataReader lvRdr = lvCmd.ExecuteReader())
        {
          if (lvRdr.HasRows)
          {
            lvCanvasss = new CanvassCollection();
            while (lvRdr.Read())
            {
              lvCanvasss.Add(FillDataRecordOfTransactionCount(lvRdr));
            }

            lvRdr.Close();
          }
        }

        lvCmd.Connection.Close();
      }
      return lvCanvasss;
    }

    /// <summary>
    /// Returns true when the delete procedure affected at least one row. An id that matches nothing
    /// returns false rather than throwing.
    /// </summary>
    public static bool Delete(int id)
    {
      int affectedRecords = 0;

      using (DbCommand lvCmd = AppConfiguration.CreateCommand())
      {
        lvCmd.CommandType = CommandType.StoredProcedure;
        lvCmd.CommandText = "syBa_spCanvassDeleteSingleItem";

        Helpers.CreateParameter(lvCmd, DbType.Int32, "@id", id);
        lvCmd.Connection.Open();

        affectedRecords = lvCmd.ExecuteNonQuery();

        lvCmd.Connection.Close();
      }

      return affectedRecords > 0;
    }

    /// <summary>
    /// Collects every processed_in_pr value in reader order, keeping duplicates. An empty result
    /// gives an empty list, and the int cast throws on a NULL value.
    /// </summary>
    public static List<int> GetProcessedInPRIds()
    {
      List<int> lvProcessedIds = new List<int>();

      using (DbCommand lvCmd = AppConfiguration.CreateCommand())
      {
        lvCmd.CommandType = CommandType.Text;
        lvCmd.CommandText = "SELECT processed_in_pr FROM dbo.syBa_fnGetProcessedInPRIds_Canvass()";
        lvCmd.Connection.Open();

        using (DbDataReader lvRdr = lvCmd.ExecuteReader())
        {
          while (lvRdr.Read())
          {
            int processedInPR = (int)(lvRdr["processed_in_pr"]);
            lvProcessedIds.Add(processedInPR);
          }
        }

        lvCmd.Connection.Close();
      }

      return lvProcessedIds;
    }

    /// <summary>
    /// Works like GetProcessedInPRIds, but reads the processed_in_po column from the PO function.
    /// </summary>
    public static List<int> GetProcessedInPOIds()
    {
      List<int> lvProcessedIds = new List<int>();

      using (DbCommand lvCmd = AppConfiguration.CreateCommand())
      {
        lvCmd.CommandType = CommandType.Text;
        lvCmd.CommandText = "SELECT processed_in_po FROM dbo.syBa_fnGetProcessedInPOIds_Canvass()";
        lvCmd.Connection.Open();

        using (DbDataReader lvRdr = lvCmd.ExecuteReader())
        {
          while (lvRdr.Read())
          {
            int processedInPR = (int)(lvRdr["processed_in_po"]);
            lvProcessedIds.Add(processedInPR);
          }
        }

        lvCmd.Connection.Close();
      }

      return lvProcessedIds;
    }

    /// <summary>
    /// Maps the current reader row to a new Canvass. Only date_prepared, date_needed, the three
    /// cancellation fields and the three signatures are checked for DBNull; when null they are not
    /// set. Every other column is read with a typed getter, which throws on NULL, and GetOrdinal
    /// throws if a named column is missing from the result.
    /// </summary>
    private static Canvass FillDataRecord(IDataRecord myDataRecord)
    {
      Canvass lvCanvass = new Canvass();

      lvCanvass.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
      // The null check uses the name indexer and the typed read uses GetOrdinal, and both look up
      // the same column.
      if (myDataRecord["date_prepared"] != DBNull.Value)
        lvCanvass.mDatePrepared = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date_prepared"));
      if (myDataRecord["date_needed"] != DBNull.Value)
        lvCanvass.mDateNeeded = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date_needed"));

      lvCanvass.mDepartmentName = myDataRecord.GetString(myDataRecord.GetOrdinal("department_name"));
      lvCanvass.mDepartmentId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("department_id"));
      lvCanvass.mWarehouseId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("warehouse_by_id"));
      lvCanvass.mRequestedByName = myDataRecord.GetString(myDataRecord.GetOrdinal("requested_by_name"));
      lvCanvass.mRequestedById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("requested_by_id"));
      lvCanvass.mPreparedByName = myDataRecord.GetString(myDataRecord.GetOrdinal("prepared_by_name"));
      lvCanvass.mPreparedById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("prepared_by_id"));
      lvCanvass.mApprovedByName = myDataRecord.GetString(myDataRecord.GetOrdinal("approved_by_name"));
      lvCanvass.mApprovedById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("approved_by_id"));
      lvCanvass.mCheckedByName = myDataRecord.GetString(myDataRecord.GetOrdinal("checked_by_name"));
      lvCanvass.mCheckedById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("checked_by_id"));
      lvCanvass.mPost = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("post"));
      lvCanvass.mCanvassFromRSMId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("rsm_ref_id"));
      lvCanvass.mRSMNumber = myDataRecord.GetString(myDataRecord.GetOrdinal("rsm_number"));

      lvCanvass.mNumber = myDataRecord.GetString(myDataRecord.GetOrdinal("number"));

      if (myDataRecord["cancelled_by"] != DBNull.Value)
        lvCanvass.mCancelledBy = myDataRecord.GetString(myDataRecord.GetOrdinal("cancelled_by"));

      if (myDataRecord["cancelled_date"] != DBNull.Value)
        lvCanvass.mCancelledDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("cancelled_date"));

      if (myDataRecord["cancelled_remarks"] != DBNull.Value)
        lvCanvass.mCancelledRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("cancelled_remarks"));

      lvCanvass.mIsReprinted = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("is_reprinted"));
      lvCanvass.mProjectId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("project_id"));
      lvCanvass.mProjectPhaseId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("project_phase_id"));
      lvCanvass.mProjectDescriptionId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("project_description_id"));

      lvCanvass.mStatus = myDataRecord.GetString(myDataRecord.GetOrdinal("status"));
      // Signature columns hold binary data, so GetValue's result is cast to a byte array.
      if (myDataRecord["prepared_by_signature"] != DBNull.Value)
        lvCanvass.mPreparedBySignature = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("prepared_by_signature"));
      if (myDataRecord["approved_by_signature"] != DBNull.Value)
        lvCanvass.mApprovedBySignature = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("approved_by_signature"));
      if (myDataRecord["checked_by_signature"] != DBNull.Value)
        lvCanvass.mCheckedBySignature = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("checked_by_signature"));

      lvCanvass.mProjectByName = myDataRecord.GetString(myDataRecord.GetOrdinal("project_by_name"));

      lvCanvass.mPaymentTerms = myDataRecord.GetString(myDataRecord.GetOrdinal("payment_terms"));

      lvCanvass.mPurchaseRequestId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("purchase_request_id"));
      lvCanvass.mPurchaseRequestNo = myDataRecord.GetString(myDataRecord.GetOrdinal("purchase_request_no"));

      return lvCanvass;
    }

    /// <summary>
    /// Copies the seven integer count columns of one function row into the count fields of a new
    /// Canvass. No other field is set.
    /// </summary>
    private static Canvass FillDataRecordOfTransactionCount(IDataRecord myDataRecord)
    {
      Canvass lvCanvass = new Canvass();

      lvCanvass.mForCanvassing = myDataRecord.GetInt32(myDataRecord.GetOrdinal("ForCanvassing"));
      lvCanvass.mForChecking = myDataRecord.GetInt32(myDataRecord.GetOrdinal("ForChecking"));
      lvCanvass.mForApproval = myDataRecord.GetInt32(myDataRecord.GetOrdinal("ForApproval"));
      lvCanvass.mApproved = myDataRecord.GetInt32(myDataRecord.GetOrdinal("Approved"));
      lvCanvass.mCancelled = myDataRecord.GetInt32(myDataRecord.GetOrdinal("Cancelled"));
      // The value of the Requested column is stored in mOrdered.
      lvCanvass.mOrdered = myDataRecord.GetInt32(myDataRecord.GetOrdinal("Requested"));
      lvCanvass.mTotal = myDataRecord.GetInt32(myDataRecord.GetOrdinal("Total"));
      return lvCanvass;
    }
  }
}
