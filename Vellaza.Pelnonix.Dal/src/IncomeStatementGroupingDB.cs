/*
 * Moves income-statement grouping records between IncomeStatementGrouping entities and the
 * database, each operation running one stored procedure and opening and closing its own
 * connection. Reads pass each reader row through FillDataRecord, which maps columns by name onto a
 * new entity. Save validates first, sends the four editable fields plus the values from
 * Helpers.SetSaveParameters, and copies the resulting concurrency id back onto the entity.
 * SelectCountForGetList calls the same search procedure as GetList but reads back only a row
 * count.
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
    public class IncomeStatementGroupingDB
    {
 

	    /// <summary>
	    /// Returns the grouping with this id, or null when the procedure returns no row; only the
	    /// first row is read.
	    /// </summary>
	    public static IncomeStatementGrouping GetItem(int incomestatementgroupingId)
	    {
		    IncomeStatementGrouping _myIncomeStatementGrouping = null;
		    using (DbCommand _myCommand = AppConfiguration.CreateCommand())
		    {
			    _myCommand.CommandType = CommandType.StoredProcedure;
			    _myCommand.CommandText = "qaQt_spIncomeStatementGroupingSelectSingleItem";
                Helpers.CreateParameter(_myCommand, DbType.Int32, "@id", incomestatementgroupingId);
                _myCommand.Connection.Open();
                using (DbDataReader _myDataReader = _myCommand.ExecuteReader())
			    {
				    if (_myDataReader.Read())
				    {
					    _myIncomeStatementGrouping = FillDataRecord(_myDataReader);
				    }
				    _myDataReader.Close();
			    }
                _myCommand.Connection.Close();
            }
		    return _myIncomeStatementGrouping;
	    }

	    /// <summary>
	    /// Fills the collection in reader order and returns it empty, never null, when the
	    /// procedure returns no rows.
	    /// </summary>
	    public static IncomeStatementGroupingCollection GetList(IncomeStatementGroupingCriteria incomestatementgroupingCriteria)
	    {
		    IncomeStatementGroupingCollection _myIncomeStatementGroupingCollection = new IncomeStatementGroupingCollection();
		    using (DbCommand _myCommand = AppConfiguration.CreateCommand())
		    {
			    _myCommand.CommandType = CommandType.StoredProcedure;
			    _myCommand.CommandText = "qaQt_spIncomeStatementGroupingSearchList";
            	_myCommand.Connection.Open();
                using (DbDataReader _myDataReader = _myCommand.ExecuteReader())
			    {
				    if (_myDataReader.HasRows)
				    {
					    _myIncomeStatementGroupingCollection = new IncomeStatementGroupingCollection();
					    while (_myDataReader.Read())
					    {
						    _myIncomeStatementGroupingCollection.Add(FillDataRecord(_myDataReader));
					    }
					    _myDataReader.Close();
				    }
			    }
                _myCommand.Connection.Close();
            }

		    return _myIncomeStatementGroupingCollection;
	    }

	    public static Int32 SelectCountForGetList(IncomeStatementGroupingCriteria incomestatementgroupingCriteria)
	    {
		    using (DbCommand _myCommand = AppConfiguration.CreateCommand())
		    {
			    _myCommand.CommandType = CommandType.StoredProcedure;
			    _myCommand.CommandText = "qaQt_spIncomeStatementGroupingSearchList";
                DbParameter _myParameter = _myCommand.CreateParameter();
                _myParameter.DbType = DbType.Int32;
                _myParameter.Direction = ParameterDirection.InputOutput;
                _myParameter.ParameterName = "@record_count";
                _myParameter.Value = 0;
                _myCommand.Parameters.Add(_myParameter);
			    _myCommand.Connection.Open();
                _myCommand.ExecuteNonQuery();
                _myCommand.Connection.Close();
			    return (Int32) _myCommand.Parameters["@record_count"].Value;
		    }
	    }

	    /// <summary>
	    /// Returns the id from Helpers.GetBusinessBaseId after an insert or update; throws
	    /// InvalidSaveOperationException when Validate fails and DBConcurrencyException when no row
	    /// is affected.
	    /// </summary>
	    public static Int32 Save(IncomeStatementGrouping myIncomeStatementGrouping)
	    {
            if (!myIncomeStatementGrouping.Validate())
		    {
                throw new InvalidSaveOperationException("Can't save a incomestatementgrouping in an Invalid state. Make sure that IsValid() returns true before you call Save().");
		    }
		    Int32 _myReturnValue = 0;
		
		    using (DbCommand _myCommand = AppConfiguration.CreateCommand())
		    {
			    _myCommand.CommandType = CommandType.StoredProcedure;
			    _myCommand.CommandText = "qaQt_spIncomeStatementGroupingInsertUpdateSingleItem";
                // Only these four fields are sent; the chart-of-account name that FillDataRecord
                // fills has no parameter here and is never written.
                Helpers.CreateParameter(_myCommand, DbType.String, "@classification_name", myIncomeStatementGrouping.mClassificationName);
                Helpers.CreateParameter(_myCommand, DbType.String, "@group_name", myIncomeStatementGrouping.mGroupName);
                Helpers.CreateParameter(_myCommand, DbType.Int32, "@chart_of_account_id", myIncomeStatementGrouping.mChartOfAccountId);
                Helpers.CreateParameter(_myCommand, DbType.Int32, "@group_no", myIncomeStatementGrouping.mGroupNo);
                // Must run before ExecuteNonQuery, because GetConcurrencyId and GetBusinessBaseId
                // below read their results back from this same command.
                Helpers.SetSaveParameters(_myCommand, myIncomeStatementGrouping);
                _myCommand.Connection.Open();

                int _myRowsReturned = _myCommand.ExecuteNonQuery();
			    // With no finally block in this method, the connection is closed by hand before
			    // the exception is thrown on this path.
			    if (_myRowsReturned == 0)
			    {
				    // Concurrency Violation
				    _myCommand.Connection.Close();
				    throw new DBConcurrencyException("Can't update incomestatementgrouping as it has been updated by someone else");
			    }
			    // The entity keeps the new concurrency id so its next Save sends the current value
			    // rather than a stale one.
			    myIncomeStatementGrouping.mConcurrencyId = Helpers.GetConcurrencyId(_myCommand);
			    _myReturnValue = Helpers.GetBusinessBaseId(_myCommand);
                _myCommand.Connection.Close();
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
			    _myCommand.CommandText = "qaQt_spIncomeStatementGroupingDeleteSingleItem";
                Helpers.CreateParameter(_myCommand, DbType.Int32, "@id", id);
                _myCommand.Connection.Open();
                _myRowsReturned = _myCommand.ExecuteNonQuery();
                _myCommand.Connection.Close();
            }
		    return _myRowsReturned > 0;
	    }
	
	    /// <summary>
	    /// GetString, GetInt32 and GetBoolean throw on null, so every column read here, including
	    /// chart_of_account_id_name, must come back non-null from both procedures that feed this
	    /// method.
	    /// </summary>
	    private static IncomeStatementGrouping FillDataRecord(IDataRecord myDataRecord)
	    {
            IncomeStatementGrouping _myIncomeStatementGrouping = new IncomeStatementGrouping();
		    _myIncomeStatementGrouping.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
		    _myIncomeStatementGrouping.mClassificationName = myDataRecord.GetString(myDataRecord.GetOrdinal("classification_name"));
		    _myIncomeStatementGrouping.mGroupName = myDataRecord.GetString(myDataRecord.GetOrdinal("group_name"));
		    _myIncomeStatementGrouping.mChartOfAccountId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("chart_of_account_id"));
		    _myIncomeStatementGrouping.mGroupNo = myDataRecord.GetInt32(myDataRecord.GetOrdinal("group_no"));
		    _myIncomeStatementGrouping.mDisable= myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
		    _myIncomeStatementGrouping.mConcurrencyId = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("concurrency_id"));
            // This name is filled only on reads; Save has no parameter for it, so changing it on
            // the entity does not change the database.
            _myIncomeStatementGrouping.mChartOfAccountIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("chart_of_account_id_name"));
		    return _myIncomeStatementGrouping;
	    }
    } // End of Class
} // End of NameSpace
