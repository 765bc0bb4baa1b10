/*
 * Maps department rows between the database and Department objects through stored procedures,
 * building one command per call from AppConfiguration.CreateCommand and opening and closing its
 * connection around a single execution. GetItem and GetList convert rows with FillDataRecord, and
 * SelectCountForGetList runs the same search procedure as GetList, with the same filters, to get
 * only a total. Save validates first, sends code, name and post, and treats zero affected rows as
 * a concurrency conflict. Delete returns whether any row was removed.
 */
using System;
using System.Data;
using System.Data.Common;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Validation;


namespace Vellaza.Solrenex.Dal
{
	/// <summary>
	/// Department data access.
	/// </summary>
	public class DepartmentDB
	{
      	/// <summary>
		/// Retrieves a department for a specific department id.
		/// </summary>
		/// <param name="departmentId">The department id.</param>
		public static Department GetItem(int departmentId)
		{      
			// Stays null when no row comes back, so callers must check for null on an unknown id.
			Department departmentItem = null;

			using(DbCommand dbCommand = AppConfiguration.CreateCommand())
			{
				dbCommand.CommandType = CommandType.StoredProcedure;

				dbCommand.CommandText = "syBa_spDepartmentSelectSingleItem";

				Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", departmentId);

				dbCommand.Connection.Open();
				using(DbDataReader dataReader = dbCommand.ExecuteReader())
				{
					if (dataReader.Read())
					{
                        departmentItem = FillDataRecord(dataReader);
					}
					dataReader.Close();
				}
				dbCommand.Connection.Close();
			}

			return departmentItem;
		}

		/// <summary>
		/// Retrieves a collection of departments for a specific criteria.
		/// </summary>
		/// <param name="departmentCriteria">The department criteria.</param>
		public static DepartmentCollection GetList(DepartmentCriteria departmentCriteria)
        {
            // A search with no matches returns this empty collection rather than null.
            DepartmentCollection departmentCollection = new DepartmentCollection();

			using(DbCommand dbCommand = AppConfiguration.CreateCommand())
			{
				dbCommand.CommandType = CommandType.StoredProcedure;
				dbCommand.CommandText = "syBa_spDepartmentSearchList";
                // Code and name filters are added only when non-empty, so null and an empty string
                // both leave the parameter off the call; the id filter is sent on every call.
                if (!string.IsNullOrEmpty(departmentCriteria.mCode))
                    Helpers.CreateParameter(dbCommand, DbType.String, "@code", departmentCriteria.mCode);
                if (!string.IsNullOrEmpty(departmentCriteria.mName))
                    Helpers.CreateParameter(dbCommand, DbType.String, "@name", departmentCriteria.mName);
			    Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", departmentCriteria.mId);
				dbCommand.Connection.Open();
				using(DbDataReader dataReader = dbCommand.ExecuteReader())
				{
					if (dataReader.HasRows)
					{
                        departmentCollection = new DepartmentCollection();

						// Rows are mapped one by one in the order the procedure returns them.
						while (dataReader.Read())
						{
							departmentCollection.Add(FillDataRecord(dataReader));
						}

						dataReader.Close();
					}
				}
				dbCommand.Connection.Close();
			}

            return departmentCollection;
		}

		/// <summary>
		/// Gets the number of records for a specific criteria.
		/// </summary>
		/// <param name="departmentCriteria">The department critiera.</param>
		public static int SelectCountForGetList(DepartmentCriteria departmentCriteria)
		{
			using(DbCommand dbCommand = AppConfiguration.CreateCommand())
			{
				dbCommand.CommandType = CommandType.StoredProcedure;
				dbCommand.CommandText = "syBa_spDepartmentSearchList";

				// The count comes back through this InputOutput parameter, which starts at 0 and
				// is read after execution.
				DbParameter dbParameter = dbCommand.CreateParameter();
				dbParameter.DbType = DbType.Int32;
				dbParameter.Direction = ParameterDirection.InputOutput;
				dbParameter.ParameterName = "@record_count";
				dbParameter.Value = 0;

				dbCommand.Parameters.Add(dbParameter);

                // Filters are built exactly as in GetList, so the count is taken over the same
                // filter values that GetList sends.
                if (!string.IsNullOrEmpty(departmentCriteria.mCode))
                    Helpers.CreateParameter(dbCommand, DbType.String, "@code", departmentCriteria.mCode);
                if (!string.IsNullOrEmpty(departmentCriteria.mName))
                    Helpers.CreateParameter(dbCommand, DbType.String, "@name", departmentCriteria.mName);
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", departmentCriteria.mId);
				dbCommand.Connection.Open();
				dbCommand.ExecuteNonQuery();
				dbCommand.Connection.Close();

				// The cast needs the procedure to leave an integer in @record_count; the value
				// stays readable after the connection closes.
				return (int)dbCommand.Parameters["@record_count"].Value;
			}
		}

        /// <summary>
        /// Inserts or updates a department and returns the id read back by
        /// Helpers.GetBusinessBaseId. An entity that fails Validate() is rejected with
        /// InvalidSaveOperationException before any database work.
        /// </summary>
        public static int Save(Department myDepartment)
		{
            if (!myDepartment.Validate())
            {
				throw new InvalidSaveOperationException("Can't save a department in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }

			int id = 0;

			using(DbCommand dbCommand = AppConfiguration.CreateCommand())
			{
				dbCommand.CommandType = CommandType.StoredProcedure;
				dbCommand.CommandText = "syBa_spDepartmentInsertUpdateSingleItem";
                
				Helpers.CreateParameter(dbCommand, DbType.String, "@code", myDepartment.mCode);
                Helpers.CreateParameter(dbCommand, DbType.String, "@name", myDepartment.mName);
                Helpers.CreateParameter(dbCommand, DbType.Boolean, "@post", myDepartment.mPost);
                

                // Helpers.SetSaveParameters receives the command and entity after the field
                // parameters and before execution.
                Helpers.SetSaveParameters(dbCommand, myDepartment);
				dbCommand.Connection.Open();
				int noOfRowAffected = dbCommand.ExecuteNonQuery();
				// No affected row means the save did not take effect, and this is reported as
				// DBConcurrencyException after closing the connection, since disposing the command
				// leaves it open.
				if (noOfRowAffected == 0)
				{
					dbCommand.Connection.Close();
					throw new DBConcurrencyException("Can't update department as it has been updated by someone else");
				}
				id = Helpers.GetBusinessBaseId(dbCommand);
				dbCommand.Connection.Close();
			}

			return id;
		}

		/// <summary>
		/// Deletes a department for a specific id.
		/// </summary>
		/// <param name="id">The department id.</param>
		public static bool Delete(int id)
		{
			int noOfRowAffected = 0;

			using(DbCommand dbCommand = AppConfiguration.CreateCommand())
			{
				dbCommand.CommandType = CommandType.StoredProcedure;
				dbCommand.CommandText = "syBa_spDepartmentDeleteSingleItem";
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", id);

				dbCommand.Connection.Open();
				noOfRowAffected = dbCommand.ExecuteNonQuery();
				dbCommand.Connection.Close();
			}

			// True only when something was removed: 1 affected row gives true, and a missing id
			// gives 0 and false.
			return noOfRowAffected > 0;
		}


		/// <summary>
		/// Fills the departments data to a data record.
		/// </summary>
		/// <param name="myDataRecord">My data record.</param>
		private static Department FillDataRecord(IDataRecord myDataRecord)
		{
            // Every column is read by name without a DBNull check, so id, code, name, post and
            // disable must all be non-NULL in both the single-item and search results.
            Department departmentItem = new Department();
            
			
			departmentItem.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
			departmentItem.mCode = myDataRecord.GetString(myDataRecord.GetOrdinal("code"));
            departmentItem.mName = myDataRecord.GetString(myDataRecord.GetOrdinal("name"));
            departmentItem.mPost = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("post"));
            departmentItem.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            
			return departmentItem;
		}
	}
}
