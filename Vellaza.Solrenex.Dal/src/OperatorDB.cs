/*
 * Loads, searches, counts, saves and deletes operator records through stored procedures, mapping
 * rows to Operator entities in FillDataRecord. GetList and SelectCountForGetList call the same
 * search procedure with the same optional filters, one returning rows and the other only an output
 * count. Save validates the entity first and treats zero affected rows as a concurrency conflict.
 * Each call uses its own command and connection.
 */
using System;
using System.Data;
using System.Data.Common;
using Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Solrenex.Dal
{
	public class OperatorDB
    	{
		public static Operator GetItem(int operatorId)
		{
			// Stays null when no operator has the id.
			Operator _operator = null;
            		using (DbCommand dbCommand = AppConfiguration.CreateCommand())
			{
				dbCommand.CommandType = CommandType.StoredProcedure;
				dbCommand.CommandText = "syBa_spOperatorSelectSingleItem";
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", operatorId);

				dbCommand.Connection.Open();
				using (DbDataReader dataDataReader = dbCommand.ExecuteReader())
				{
					if (dataDataReader.Read()) _operator = FillDataRecord(dataDataReader);
					dataDataReader.Close();
				}
				dbCommand.Connection.Close();
			}
			return _operator;
		}
		
		public static OperatorCollection GetList(OperatorCriteria operatorCriteria)
		{
			OperatorCollection operators = new OperatorCollection();
            		using (DbCommand dbCommand = AppConfiguration.CreateCommand())
			{
				dbCommand.CommandType = CommandType.StoredProcedure;
				dbCommand.CommandText = "syBa_spOperatorSearchList";
				// With null criteria no filter parameters are added, so the procedure runs with
				// whatever defaults it declares.
				if (operatorCriteria != null)
				{
					// Code and name are sent only when non-empty, while @id is always sent, even
					// when it holds its default value.
					if (!String.IsNullOrEmpty(operatorCriteria.mCode)) Helpers.CreateParameter(dbCommand, DbType.String, "@code", operatorCriteria.mCode);
					if (!String.IsNullOrEmpty(operatorCriteria.mName)) Helpers.CreateParameter(dbCommand, DbType.String, "@name", operatorCriteria.mName);
					Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", operatorCriteria.mId);
				}
				dbCommand.Connection.Open();
				using (DbDataReader dataDataReader = dbCommand.ExecuteReader())
				{
					if (dataDataReader.HasRows)
					{
						operators = new OperatorCollection();
						while (dataDataReader.Read()) operators.Add(FillDataRecord(dataDataReader));
						dataDataReader.Close();
					}
				}
				dbCommand.Connection.Close();
			}
			return operators;
		}
		
		public static int SelectCountForGetList(OperatorCriteria operatorCriteria)
		{
			using (DbCommand dbCommand = AppConfiguration.CreateCommand())
			{
				dbCommand.CommandType = CommandType.StoredProcedure;
				dbCommand.CommandText = "syBa_spOperatorSearchList";
				DbParameter countParameter = dbCommand.CreateParameter();
				countParameter.DbType = DbType.Int32;
				countParameter.Direction = ParameterDirection.InputOutput;
				countParameter.ParameterName = "@record_count";
				countParameter.Value = 0;
				dbCommand.Parameters.Add(countParameter);
				if (!String.IsNullOrEmpty(operatorCriteria.mCode)) Helpers.CreateParameter(dbCommand, DbType.String, "@code", operatorCriteria.mCode);
				if (!String.IsNullOrEmpty(operatorCriteria.mName)) Helpers.CreateParameter(dbCommand, DbType.String, "@name", operatorCriteria.mName);
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", operatorCriteria.mId);
				
				dbCommand.Connection.Open();
				dbCommand.ExecuteNonQuery();
				dbCommand.Connection.Close();
				return (int) dbCommand.Parameters["@record_count"].Value;
			}
		}
		
		public static int Save(Operator myOperator)
		{
			// Validation runs before any command is built, so an invalid entity never reaches the
			// database.
			if (!myOperator.Validate()) 
			{
				throw new Validation.InvalidSaveOperationException(
					"Can't save a producttracking in an Invalid state. Make sure that IsValid() returns true before you call Save().");
			}
			int rv = 0;
			using (DbCommand dbCommand = AppConfiguration.CreateCommand())
			{
				dbCommand.CommandType = CommandType.StoredProcedure;
				dbCommand.CommandText = "syBa_spOperatorInsertUpdateSingleItem";
				Helpers.CreateParameter(dbCommand, DbType.String, "@code", myOperator.mCode);
				Helpers.CreateParameter(dbCommand, DbType.String, "@name", myOperator.mName);
				Helpers.CreateParameter(dbCommand, DbType.Boolean, "@post", myOperator.mPost);
				Helpers.SetSaveParameters(dbCommand, myOperator);
				dbCommand.Connection.Open();
				int rowsAffected = dbCommand.ExecuteNonQuery();
				// The connection is closed by hand before the throw, since there is no finally
				// block.
				if (rowsAffected == 0)
				{
					dbCommand.Connection.Close();
					throw new DBConcurrencyException("Can't update producttracking as it has been updated by someone else");
				}
				// The saved record's id is taken from the command by Helpers.GetBusinessBaseId.
				rv = Helpers.GetBusinessBaseId(dbCommand);
				dbCommand.Connection.Close();
			}
			return rv;
		}				
		
		public static Boolean Delete(int id)
		{
			int returnValue = 0;			
			using (DbCommand dbCommand = AppConfiguration.CreateCommand())
			{
				dbCommand.CommandType = CommandType.StoredProcedure;
				dbCommand.CommandText = "syBa_spOperatorDeleteSingleItem";
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", id);
				dbCommand.Connection.Open();
				returnValue = dbCommand.ExecuteNonQuery();
				dbCommand.Connection.Close();
			}
			// False when no row matched the id.
			return (returnValue > 0);
		}
		
		/// <summary>
		/// Reads each column by name with a typed getter, so every column listed must be present
		/// and non-null.
		/// </summary>
		private static Operator FillDataRecord(IDataRecord myDataRecord)
		{
			Operator myOperator = new Operator();
			myOperator.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
			myOperator.mCode = myDataRecord.GetString(myDataRecord.GetOrdinal("code"));
			myOperator.mName = myDataRecord.GetString(myDataRecord.GetOrdinal("name"));
			myOperator.mPost = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("post"));
			myOperator.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
			return myOperator;
		}		
		
    	}
}
