/*
 * Moves division records between the database and Division objects by calling stored procedures,
 * with one command and one connection open and close per method call. Rows from the single-item
 * and search procedures both pass through FillDataRecord, and the count method reuses the search
 * procedure with the same filters plus an InputOutput @record_count parameter. Save checks
 * Validate() before touching the database and raises DBConcurrencyException when nothing was
 * affected. Delete turns the affected-row count into a bool.
 */
using System;
using System.Data;
using System.Data.Common;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Validation;
using Vellaza.Solrenex.BusinessEntities.SearchCriteria;

namespace Vellaza.Solrenex.Dal
{
	/// <summary>
	/// Division data access.
	/// </summary>
	public class DivisionDB
	{
      	/// <summary>
		/// Retrieves a division for a specific division id.
		/// </summary>
		/// <param name="divisionId">The division id.</param>
		public static Division GetItem(int divisionId)
		{      
			// Null is returned when the procedure yields no row for this id.
			Division divisionItem = null;

			using(DbCommand dbCommand = AppConfiguration.CreateCommand())
			{
				dbCommand.CommandType = CommandType.StoredProcedure;

				dbCommand.CommandText = "syBa_spDivisionSelectSingleItem";

				Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", divisionId);

				dbCommand.Connection.Open();
				using(DbDataReader dataReader = dbCommand.ExecuteReader())
				{
					// Only the first row is used; any further rows are ignored.
					if (dataReader.Read())
					{
                        divisionItem = FillDataRecord(dataReader);
					}
					dataReader.Close();
				}
				dbCommand.Connection.Close();
			}

			return divisionItem;
		}

		/// <summary>
		/// Retrieves a collection of divisions for a specific criteria.
		/// </summary>
		/// <param name="divisionCriteria">The division criteria.</param>
		public static DivisionCollection GetList(DivisionCriteria divisionCriteria)
        {
            // Pre-created so that an empty search result still gives a usable, empty collection.
            DivisionCollection divisionCollection = new DivisionCollection();

			using(DbCommand dbCommand = AppConfiguration.CreateCommand())
			{
				dbCommand.CommandType = CommandType.StoredProcedure;
				dbCommand.CommandText = "syBa_spDivisionSearchList";
                // Blank code or name filters are omitted from the call entirely, while the id
                // filter is always passed.
                if (!string.IsNullOrEmpty(divisionCriteria.mCode))
                    Helpers.CreateParameter(dbCommand, DbType.String, "@code", divisionCriteria.mCode);
                if (!string.IsNullOrEmpty(divisionCriteria.mName))
                    Helpers.CreateParameter(dbCommand, DbType.String, "@name", divisionCriteria.mName);
			    Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", divisionCriteria.mId);
				dbCommand.Connection.Open();
				using(DbDataReader dataReader = dbCommand.ExecuteReader())
				{
					if (dataReader.HasRows)
					{
                        divisionCollection = new DivisionCollection();

						// Each row read becomes one Division, appended in result order.
						while (dataReader.Read())
						{
							divisionCollection.Add(FillDataRecord(dataReader));
						}

						dataReader.Close();
					}
				}
				dbCommand.Connection.Close();
			}

            return divisionCollection;
		}

		/// <summary>
		/// Gets the number of records for a specific criteria.
		/// </summary>
		/// <param name="divisionCriteria">The division critiera.</param>
		public static int SelectCountForGetList(DivisionCriteria divisionCriteria)
		{
			using(DbCommand dbCommand = AppConfiguration.CreateCommand())
			{
				dbCommand.CommandType = CommandType.StoredProcedure;
				dbCommand.CommandText = "syBa_spDivisionSearchList";

				DbParameter dbParameter = dbCommand.CreateParameter();
				dbParameter.DbType = DbType.Int32;
				// InputOutput with an initial 0 lets the procedure hand the total back on this
				// same parameter.
				dbParameter.Direction = ParameterDirection.InputOutput;
				dbParameter.ParameterName = "@record_count";
				dbParameter.Value = 0;

				dbCommand.Parameters.Add(dbParameter);

                // Same optional code and name filters as GetList, so the count is taken over the
                // same criteria values.
                if (!string.IsNullOrEmpty(divisionCriteria.mCode))
                    Helpers.CreateParameter(dbCommand, DbType.String, "@code", divisionCriteria.mCode);
                if (!string.IsNullOrEmpty(divisionCriteria.mName))
                    Helpers.CreateParameter(dbCommand, DbType.String, "@name", divisionCriteria.mName);
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", divisionCriteria.mId);
				dbCommand.Connection.Open();
				// Run as a non-query since only @record_count is needed; the value is read after
				// the connection is closed.
				dbCommand.ExecuteNonQuery();
				dbCommand.Connection.Close();

				return (int)dbCommand.Parameters["@record_count"].Value;
			}
		}

        /// <summary>
        /// Inserts or updates a division and returns its id from Helpers.GetBusinessBaseId. A
        /// division that fails Validate() raises InvalidSaveOperationException and nothing is sent
        /// to the database.
        /// </summary>
        public static int Save(Division myDivision)
		{
            if (!myDivision.Validate())
            {
				throw new InvalidSaveOperationException("Can't save a division in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }

			int id = 0;

			using(DbCommand dbCommand = AppConfiguration.CreateCommand())
			{
				dbCommand.CommandType = CommandType.StoredProcedure;
				dbCommand.CommandText = "syBa_spDivisionInsertUpdateSingleItem";
                
				Helpers.CreateParameter(dbCommand, DbType.String, "@code", myDivision.mCode);
                Helpers.CreateParameter(dbCommand, DbType.String, "@name", myDivision.mName);
                Helpers.CreateParameter(dbCommand, DbType.Boolean, "@post", myDivision.mPost);
                

                // Helpers.SetSaveParameters is applied after code, name and post are set and
                // before the connection is opened.
                Helpers.SetSaveParameters(dbCommand, myDivision);
				dbCommand.Connection.Open();
				int noOfRowAffected = dbCommand.ExecuteNonQuery();
				// A zero row count is treated as a concurrent change: the connection is closed
				// explicitly, because disposing the command does not close it, and
				// DBConcurrencyException is thrown.
				if (noOfRowAffected == 0)
				{
					dbCommand.Connection.Close();
					throw new DBConcurrencyException("Can't update division as it has been updated by someone else");
				}
				// The id is read from the executed command before the using block disposes it.
				id = Helpers.GetBusinessBaseId(dbCommand);
				dbCommand.Connection.Close();
			}

			return id;
		}

		/// <summary>
		/// Deletes a division for a specific id.
		/// </summary>
		/// <param name="id">The division id.</param>
		public static bool Delete(int id)
		{
			int noOfRowAffected = 0;

			using(DbCommand dbCommand = AppConfiguration.CreateCommand())
			{
				dbCommand.CommandType = CommandType.StoredProcedure;
				dbCommand.CommandText = "syBa_spDivisionDeleteSingleItem";
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", id);

				dbCommand.Connection.Open();
				noOfRowAffected = dbCommand.ExecuteNonQuery();
				dbCommand.Connection.Close();
			}

			// Deleting an existing id affects 1 row and gives true; an id with no row gives 0 and
			// false.
			return noOfRowAffected > 0;
		}


		/// <summary>
		/// Fills the divisions data to a data record.
		/// </summary>
		/// <param name="myDataRecord">My data record.</param>
		private static Division FillDataRecord(IDataRecord myDataRecord)
		{
            // Columns are read by name with no DBNull checks, so a NULL in id, code, name, post or
            // disable makes the typed getter throw.
            Division divisionItem = new Division();
            
			
			divisionItem.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
			divisionItem.mCode = myDataRecord.GetString(myDataRecord.GetOrdinal("code"));
            divisionItem.mName = myDataRecord.GetString(myDataRecord.GetOrdinal("name"));
            divisionItem.mPost = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("post"));
            divisionItem.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            
			return divisionItem;
		}
	}
}
