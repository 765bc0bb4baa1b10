/*
 * Maps inventory rows to Inventory entities through stored procedures, with one static method each
 * to fetch one, list all, count, save and delete. Each method gets a command from
 * AppConfiguration.CreateCommand, sets the procedure name and parameters, opens the command's own
 * connection, runs it and closes it again. Reader-based methods pass each row to FillDataRecord.
 * Save sends the entity's fields, then reads the new concurrency value and id back from the same
 * command after it has run.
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
    /// Data access for inventories, following the same stored procedure pattern.
    /// </summary>
    public class InventoryDB
    {
 

	    /// <summary>
	    /// Returns null when no inventory has this id.
	    /// </summary>
	    public static Inventory GetItem(int inventoryId)
	    {
		    Inventory _myInventory = null;
		    using (DbCommand _myCommand = AppConfiguration.CreateCommand())
		    {
			    _myCommand.CommandType = CommandType.StoredProcedure;
			    _myCommand.CommandText = "qaBi_spInventorySelectSingleItem";
                Helpers.CreateParameter(_myCommand, DbType.Int32, "@id", inventoryId);
                _myCommand.Connection.Open();
                using (DbDataReader _myDataReader = _myCommand.ExecuteReader())
			    {
				    // Only the first row is mapped; any further rows the procedure returns are
				    // ignored.
				    if (_myDataReader.Read())
				    {
					    _myInventory = FillDataRecord(_myDataReader);
				    }
				    _myDataReader.Close();
			    }
                _myCommand.Connection.Close();
            }
		    return _myInventory;
	    }

	    /// <summary>
	    /// The criteria argument is ignored and the list is never null.
	    /// </summary>
	    public static InventoryCollection GetList(InventoryCriteria inventoryCriteria)
	    {
		    InventoryCollection _myInventoryCollection = new InventoryCollection();
		    using (DbCommand _myCommand = AppConfiguration.CreateCommand())
		    {
			    _myCommand.CommandType = CommandType.StoredProcedure;
			    // No parameters are sent, so every row the procedure returns becomes an entity.
			    _myCommand.CommandText = "qaBi_spInventorySearchList";
            	_myCommand.Connection.Open();
                using (DbDataReader _myDataReader = _myCommand.ExecuteReader())
			    {
				    if (_myDataReader.HasRows)
				    {
					    _myInventoryCollection = new InventoryCollection();
					    while (_myDataReader.Read())
					    {
						    _myInventoryCollection.Add(FillDataRecord(_myDataReader));
					    }
					    _myDataReader.Close();
				    }
			    }
                _myCommand.Connection.Close();
            }

		    return _myInventoryCollection;
	    }

	    public static Int32 SelectCountForGetList(InventoryCriteria inventoryCriteria)
	    {
		    using (DbCommand _myCommand = AppConfiguration.CreateCommand())
		    {
			    _myCommand.CommandType = CommandType.StoredProcedure;
			    _myCommand.CommandText = "qaBi_spInventorySearchList";
                DbParameter _myParameter = _myCommand.CreateParameter();
                _myParameter.DbType = DbType.Int32;
                // InputOutput with a starting value of 0 sends a value in, and the procedure's
                // value replaces it once the call completes.
                _myParameter.Direction = ParameterDirection.InputOutput;
                _myParameter.ParameterName = "@record_count";
                _myParameter.Value = 0;
                _myCommand.Parameters.Add(_myParameter);
			    _myCommand.Connection.Open();
                _myCommand.ExecuteNonQuery();
                _myCommand.Connection.Close();
			    // The output value stays readable on the parameter after the connection closes.
			    // The cast needs an Int32; a DBNull coming back would throw InvalidCastException.
			    return (Int32) _myCommand.Parameters["@record_count"].Value;
		    }
	    }

	    /// <summary>
	    /// Validates before any database work, then returns the saved id.
	    /// </summary>
	    public static Int32 Save(Inventory myInventory)
	    {
            if (!myInventory.Validate())
		    {
                throw new InvalidSaveOperationException("Can't save a inventory in an Invalid state. Make sure that IsValid() returns true before you call Save().");
		    }
		    Int32 _myReturnValue = 0;
		
		    using (DbCommand _myCommand = AppConfiguration.CreateCommand())
		    {
			    _myCommand.CommandType = CommandType.StoredProcedure;
			    _myCommand.CommandText = "qaBi_spInventoryInsertUpdateSingleItem";
                Helpers.CreateParameter(_myCommand, DbType.String, "@name", myInventory.mName);
                Helpers.CreateParameter(_myCommand, DbType.String, "@remarks", myInventory.mRemarks);
                // Only name and remarks are added directly. Any further save parameters come from
                // Helpers.SetSaveParameters, and the Helpers reads after execution take their
                // results from this same command.
                Helpers.SetSaveParameters(_myCommand, myInventory);
                _myCommand.Connection.Open();

                // ExecuteNonQuery returns the number of affected rows, and the concurrency check
                // below relies on that count.
                int _myRowsReturned = _myCommand.ExecuteNonQuery();
			    // Zero affected rows is treated as a concurrent edit, and the exception leaves the
			    // entity unchanged.
			    if (_myRowsReturned == 0)
			    {
				    // Concurrency Violation
				    _myCommand.Connection.Close();
				    throw new DBConcurrencyException("Can't update inventory as it has been updated by someone else");
			    }
			    // The new concurrency value must be stored here, or the next save of this object
			    // fails.
			    myInventory.mConcurrencyId = Helpers.GetConcurrencyId(_myCommand);
			    // The id is read from the command rather than from the entity, so a new row's id
			    // comes from the procedure. The entity's mId is not updated here.
			    _myReturnValue = Helpers.GetBusinessBaseId(_myCommand);
                _myCommand.Connection.Close();
            }

		    return _myReturnValue;
	    }

	    /// <summary>
	    /// A missing id returns false.
	    /// </summary>
	    public static Boolean Delete(Int32 id)
	    {
		    Int32 _myRowsReturned = 0;
		    using (DbCommand _myCommand = AppConfiguration.CreateCommand())
		    {
			    _myCommand.CommandType = CommandType.StoredProcedure;
			    _myCommand.CommandText = "qaBi_spInventoryDeleteSingleItem";
                Helpers.CreateParameter(_myCommand, DbType.Int32, "@id", id);
                _myCommand.Connection.Open();
                // The affected-row count decides the result: 1 gives true and 0 gives false.
                _myRowsReturned = _myCommand.ExecuteNonQuery();
                _myCommand.Connection.Close();
            }
		    return _myRowsReturned > 0;
	    }
	
	    /// <summary>
	    /// Columns are found by name through GetOrdinal, so their order does not matter, but a
	    /// missing column name throws.
	    /// </summary>
	    private static Inventory FillDataRecord(IDataRecord myDataRecord)
	    {
            Inventory _myInventory = new Inventory();
		    _myInventory.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
		    _myInventory.mName = myDataRecord.GetString(myDataRecord.GetOrdinal("name"));
		    // Remarks must come back non-null from the procedure, or GetString throws.
		    _myInventory.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
		    // GetBoolean also needs a non-null disable column.
		    _myInventory.mDisable= myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
		    // The concurrency value is kept as raw bytes. A NULL column yields DBNull, which this
		    // cast rejects with InvalidCastException.
		    _myInventory.mConcurrencyId = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("concurrency_id"));
		    return _myInventory;
	    }
    } // End of Class
} // End of NameSpace
