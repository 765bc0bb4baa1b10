/*
 * Reads and writes module records through stored procedures, mapping result rows to Module
 * entities and entity fields to procedure parameters. Each public method builds its own command
 * from AppConfiguration.CreateCommand, opens that command's connection, runs one procedure and
 * closes it, so calls share no connection or state. Rows from GetItem and GetList both go through
 * FillDataRecord. Save and Delete judge their outcome by the affected-row count.
 */
using System;
using System.Data;
using System.Data.Common;
using Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Solrenex.Dal
{
	public class ModuleDB
    	{
		/// <summary>
		/// Returns null when the procedure yields no row; if it yields several, only the first is
		/// mapped.
		/// </summary>
		public static Module GetItem(int moduleId)
		{
			Module module = null;
            		using (DbCommand dbCommand = AppConfiguration.CreateCommand())
			{
				dbCommand.CommandType = CommandType.StoredProcedure;
				dbCommand.CommandText = "syBa_spModuleSelectSingleItem";
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", moduleId);

				dbCommand.Connection.Open();
				using (DbDataReader dataDataReader = dbCommand.ExecuteReader())
				{
					if (dataDataReader.Read()) module = FillDataRecord(dataDataReader);
					dataDataReader.Close();
				}
				dbCommand.Connection.Close();
			}
			return module;
		}
		
		public static ModuleCollection GetList(ModuleCriteria moduleCriteria)
		{
			// The collection starts empty and is replaced only when rows exist, so callers always
			// get a non-null collection, empty when nothing matched.
			ModuleCollection modules = new ModuleCollection();
            		using (DbCommand dbCommand = AppConfiguration.CreateCommand())
			{
				dbCommand.CommandType = CommandType.StoredProcedure;
				dbCommand.CommandText = "syBa_spModuleSearchList";
				dbCommand.Connection.Open();
				using (DbDataReader dataDataReader = dbCommand.ExecuteReader())
				{
					if (dataDataReader.HasRows)
					{
						modules = new ModuleCollection();
						while (dataDataReader.Read()) modules.Add(FillDataRecord(dataDataReader));
						dataDataReader.Close();
					}
				}
				dbCommand.Connection.Close();
			}
			return modules;
		}
		
		public static int SelectCountForGetList(Module moduleCriteria)
		{
			using (DbCommand dbCommand = AppConfiguration.CreateCommand())
			{
				dbCommand.CommandType = CommandType.StoredProcedure;
				dbCommand.CommandText = "syBa_spModuleSearchList";
				DbParameter countParameter = dbCommand.CreateParameter();
				countParameter.DbType = DbType.Int32;
				countParameter.Direction = ParameterDirection.InputOutput;
				countParameter.ParameterName = "@record_count";
				countParameter.Value = 0;
				dbCommand.Parameters.Add(countParameter);
				
				dbCommand.Connection.Open();
				dbCommand.ExecuteNonQuery();
				dbCommand.Connection.Close();
				return (int) dbCommand.Parameters["@record_count"].Value;
			}
		}
		
		/// <summary>
		/// Returns the id that Helpers.GetBusinessBaseId reads from the command after the procedure
		/// has run.
		/// </summary>
		public static int Save(Module myModule)
		{
			int rv = 0;
			using (DbCommand dbCommand = AppConfiguration.CreateCommand())
			{
				dbCommand.CommandType = CommandType.StoredProcedure;
				dbCommand.CommandText = "syBa_spModuleInsertUpdateSingleItem";
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@module_id", myModule.mModuleId);
				Helpers.CreateParameter(dbCommand, DbType.String, "@title", myModule.mTitle);
                Helpers.CreateParameter(dbCommand, DbType.String, "@item_key", myModule.mItemKey);
                Helpers.CreateParameter(dbCommand, DbType.String, "@group_key", myModule.mGroupKey);
                Helpers.CreateParameter(dbCommand, DbType.String, "@sub_group", myModule.mSubGroup);
				Helpers.SetSaveParameters(dbCommand, myModule);
				dbCommand.Connection.Open();
				// The finally block closes the connection whether the procedure fails or the
				// concurrency check throws.
				try
				{
				int rowsAffected = dbCommand.ExecuteNonQuery();
				// Zero affected rows is treated as a lost concurrent update, so the caller gets
				// DBConcurrencyException instead of an id.
				if (rowsAffected == 0) throw new DBConcurrencyException("Can't update module as it has been updated by someone else");
				rv = Helpers.GetBusinessBaseId(dbCommand);
				}
				finally
				{
				dbCommand.Connection.Close();
				}
			}
			return rv;
		}				
		
		public static Boolean Delete(int id)
		{
			int returnValue = 0;			
			using (DbCommand dbCommand = AppConfiguration.CreateCommand())
			{
				dbCommand.CommandType = CommandType.StoredProcedure;
				dbCommand.CommandText = "syBa_spModuleDeleteSingleItem";
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", id);
				dbCommand.Connection.Open();
				returnValue = dbCommand.ExecuteNonQuery();
				dbCommand.Connection.Close();
			}
			// A missing id gives false, not an exception.
			return (returnValue > 0);
		}
		
		/// <summary>
		/// Columns are found by name, so their order in the result does not matter, but each must
		/// exist and, for these typed getters, hold no database null.
		/// </summary>
		private static Module FillDataRecord(IDataRecord myDataRecord)
		{
			Module module = new Module();
			module.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
			module.mModuleId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("module_id"));
			module.mTitle = myDataRecord.GetString(myDataRecord.GetOrdinal("title"));
			module.mItemKey = myDataRecord.GetString(myDataRecord.GetOrdinal("item_key"));
			module.mGroupKey = myDataRecord.GetString(myDataRecord.GetOrdinal("group_key"));
			module.mSubGroup = myDataRecord.GetString(myDataRecord.GetOrdinal("sub_group"));
			module.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
			return module;
		}
		
    	}
}
