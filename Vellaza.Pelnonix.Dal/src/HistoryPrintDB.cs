/*
 * Moves print-history records between HistoryPrint entities and the database, each operation
 * running one stored procedure on a command from AppConfiguration.CreateCommand and opening and
 * closing its connection within that single call. Reads pass every reader row through
 * FillDataRecord, which maps columns by name onto a new entity. Save validates the entity, sends
 * its fields plus the values added by Helpers.SetSaveParameters, and copies the resulting
 * concurrency id back onto the entity, so the next Save should use that same instance or one
 * reloaded through GetItem. Save leaves off a filter date equal to DateTime.MinValue, and
 * FillDataRecord leaves that field unset when the column is null.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Validation;


namespace Vellaza.Pelnonix.Dal
{
    /// <summary>
    /// All members are static and keep no state between calls; each call builds and disposes its
    /// own command.
    /// </summary>
    public class HistoryPrintDB
    {
 

	    /// <summary>
	    /// Returns the entity for the row with this id, or null when the procedure returns no row;
	    /// if more than one row comes back, only the first is read.
	    /// </summary>
	    public static HistoryPrint GetItem(int historyprintId)
	    {
		    HistoryPrint _myHistoryPrint = null;
		    using (DbCommand _myCommand = AppConfiguration.CreateCommand())
		    {
			    _myCommand.CommandType = CommandType.StoredProcedure;
			    _myCommand.CommandText = "qtPr_spHistoryPrintSelectSingleItem";
                Helpers.CreateParameter(_myCommand, DbType.Int32, "@id", historyprintId);
                _myCommand.Connection.Open();
                using (DbDataReader _myDataReader = _myCommand.ExecuteReader())
			    {
				    if (_myDataReader.Read())
				    {
					    _myHistoryPrint = FillDataRecord(_myDataReader);
				    }
				    _myDataReader.Close();
			    }
                _myCommand.Connection.Close();
            }
		    return _myHistoryPrint;
	    }

	    /// <summary>
	    /// Builds one entity per returned row in reader order; when nothing comes back, the
	    /// collection created at the start is returned, so callers get an empty collection rather
	    /// than null.
	    /// </summary>
	    public static HistoryPrintCollection GetList(HistoryPrintCriteria historyprintCriteria)
	    {
		    HistoryPrintCollection _myHistoryPrintCollection = new HistoryPrintCollection();
		    using (DbCommand _myCommand = AppConfiguration.CreateCommand())
		    {
			    _myCommand.CommandType = CommandType.StoredProcedure;
			    _myCommand.CommandText = "qtPr_spHistoryPrintSearchList";
            	_myCommand.Connection.Open();
                using (DbDataReader _myDataReader = _myCommand.ExecuteReader())
			    {
				    if (_myDataReader.HasRows)
				    {
					    _myHistoryPrintCollection = new HistoryPrintCollection();
					    while (_myDataReader.Read())
					    {
						    _myHistoryPrintCollection.Add(FillDataRecord(_myDataReader));
					    }
					    _myDataReader.Close();
				    }
			    }
                _myCommand.Connection.Close();
            }

		    return _myHistoryPrintCollection;
	    }

	    public static Int32 SelectCountForGetList(HistoryPrintCriteria historyprintCriteria)
	    {
		    using (DbCommand _myCommand = AppConfiguration.CreateCommand())
		    {
			    _myCommand.CommandType = CommandType.StoredProcedure;
			    _myCommand.CommandText = "qtPr_spHistoryPrintSearchList";
                DbParameter _myParameter = _myCommand.CreateParameter();
                _myParameter.DbType = DbType.Int32;
                // InputOutput with a starting value of 0, so the value is sent to the procedure
                // and the updated one can be read back afterwards.
                _myParameter.Direction = ParameterDirection.InputOutput;
                _myParameter.ParameterName = "@record_count";
                _myParameter.Value = 0;
                _myCommand.Parameters.Add(_myParameter);
			    _myCommand.Connection.Open();
                _myCommand.ExecuteNonQuery();
                _myCommand.Connection.Close();
			    // The output value stays on the parameter object after the connection closes, so
			    // reading it after Close still works.
			    return (Int32) _myCommand.Parameters["@record_count"].Value;
		    }
	    }

	    /// <summary>
	    /// Inserts or updates the record and returns the id from Helpers.GetBusinessBaseId; throws
	    /// InvalidSaveOperationException before touching the database when Validate fails, and
	    /// DBConcurrencyException when no row is affected.
	    /// </summary>
	    public static Int32 Save(HistoryPrint myHistoryPrint)
	    {
            if (!myHistoryPrint.Validate())
		    {
                throw new InvalidSaveOperationException("Can't save a historyprint in an Invalid state. Make sure that IsValid() returns true before you call Save().");
		    }
		    Int32 _myReturnValue = 0;
		
		    using (DbCommand _myCommand = AppConfiguration.CreateCommand())
		    {
			    _myCommand.CommandType = CommandType.StoredProcedure;
			    _myCommand.CommandText = "qtPr_spHistoryPrintInsertUpdateSingleItem";
                Helpers.CreateParameter(_myCommand, DbType.Int32, "@table_id", myHistoryPrint.mTableId);
                Helpers.CreateParameter(_myCommand, DbType.Int32, "@row_id", myHistoryPrint.mRowId);
                Helpers.CreateParameter(_myCommand, DbType.DateTime, "@date_created", myHistoryPrint.mDateCreated);
                Helpers.CreateParameter(_myCommand, DbType.String, "@report_name", myHistoryPrint.mReportName);
                Helpers.CreateParameter(_myCommand, DbType.String, "@print_by", myHistoryPrint.mPrintBy);
                // A filter date still at DateTime.MinValue is left off the command instead of
                // being sent as a value, which matches FillDataRecord leaving the field unset for
                // a null column.
                if (myHistoryPrint.mFilterStartDate != DateTime.MinValue) Helpers.CreateParameter(_myCommand, DbType.DateTime, "@filter_start_date", myHistoryPrint.mFilterStartDate);
                if (myHistoryPrint.mFilterEndDate != DateTime.MinValue) Helpers.CreateParameter(_myCommand, DbType.DateTime, "@filter_end_date", myHistoryPrint.mFilterEndDate);
                Helpers.CreateParameter(_myCommand, DbType.String, "@remarks", myHistoryPrint.mRemarks);
                Helpers.CreateParameter(_myCommand, DbType.Binary, "@screen_capture", myHistoryPrint.mScreenCapture);
                Helpers.CreateParameter(_myCommand, DbType.Binary, "@pdf_file", myHistoryPrint.mPdfFile);
                // Must run before ExecuteNonQuery, because GetConcurrencyId and GetBusinessBaseId
                // below read their results back from this same command.
                Helpers.SetSaveParameters(_myCommand, myHistoryPrint);
                _myCommand.Connection.Open();
                // The finally block closes the connection whether execution succeeds, throws a
                // database error, or throws the concurrency exception below.
                try
                {

                int _myRowsReturned = _myCommand.ExecuteNonQuery();
			    // Zero affected rows is treated as the stored row having changed since this entity
			    // was loaded, so nothing is saved.
			    if (_myRowsReturned == 0)
			    {
				    // Concurrency Violation
				    throw new DBConcurrencyException("Can't update historyprint as it has been updated by someone else");
			    }
			    // Storing the new value on the entity keeps its next Save from sending a stale
			    // concurrency id.
			    myHistoryPrint.mConcurrencyId = Helpers.GetConcurrencyId(_myCommand);
			    _myReturnValue = Helpers.GetBusinessBaseId(_myCommand);
                }
                finally
                {
                    _myCommand.Connection.Close();
                }
            }

		    return _myReturnValue;
	    }

	    /// <summary>
	    /// True when the procedure reports at least one affected row, otherwise false.
	    /// </summary>
	    public static Boolean Delete(Int32 id)
	    {
		    Int32 _myRowsReturned = 0;
		    using (DbCommand _myCommand = AppConfiguration.CreateCommand())
		    {
			    _myCommand.CommandType = CommandType.StoredProcedure;
			    _myCommand.CommandText = "qtPr_spHistoryPrintDeleteSingleItem";
                Helpers.CreateParameter(_myCommand, DbType.Int32, "@id", id);
                _myCommand.Connection.Open();
                _myRowsReturned = _myCommand.ExecuteNonQuery();
                _myCommand.Connection.Close();
            }
		    return _myRowsReturned > 0;
	    }
	
	    /// <summary>
	    /// Columns are looked up by name, so their order in the result set does not matter;
	    /// GetString, GetInt32, GetDateTime and GetBoolean throw on a null value, so only the two
	    /// filter dates and the two binary columns may come back null.
	    /// </summary>
	    private static HistoryPrint FillDataRecord(IDataRecord myDataRecord)
	    {
            HistoryPrint _myHistoryPrint = new HistoryPrint();
		    _myHistoryPrint.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
		    _myHistoryPrint.mTableId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("table_id"));
		    _myHistoryPrint.mRowId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("row_id"));
		    _myHistoryPrint.mDateCreated = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date_created"));
		    _myHistoryPrint.mReportName = myDataRecord.GetString(myDataRecord.GetOrdinal("report_name"));
		    _myHistoryPrint.mPrintBy = myDataRecord.GetString(myDataRecord.GetOrdinal("print_by"));
		    if(myDataRecord["filter_start_date"] != System.DBNull.Value)
		        _myHistoryPrint.mFilterStartDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("filter_start_date"));
		    if(myDataRecord["filter_end_date"] != System.DBNull.Value)
		        _myHistoryPrint.mFilterEndDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("filter_end_date"));
		    _myHistoryPrint.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
		    _myHistoryPrint.mDisable= myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
		    _myHistoryPrint.mConcurrencyId = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("concurrency_id"));
            // A null binary column is set to null explicitly, so the entity never holds DBNull in
            // these fields.
            if (myDataRecord["screen_capture"] != System.DBNull.Value)
                _myHistoryPrint.mScreenCapture = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("screen_capture"));
            else
                _myHistoryPrint.mScreenCapture = null;
            if (myDataRecord["pdf_file"] != System.DBNull.Value)
                _myHistoryPrint.mPdfFile = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("pdf_file"));
            else
                _myHistoryPrint.mPdfFile = null;
		    return _myHistoryPrint;
	    }
    } // End of Class
} // End of NameSpace
