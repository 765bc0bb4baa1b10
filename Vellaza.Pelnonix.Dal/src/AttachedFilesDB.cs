using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using Vellaza.Pelnonix.BusinessEntities;

namespace Vellaza.Pelnonix.Dal
{
	///<summary>
	///This class is used to perform database operations for the AttachedFiles Object
	///</summary>
	public class AttachedFilesDB
	{
		/// <summary>
		/// Returns an instance of AttachedFiles. Returns null if not found
		/// </summary>
		///<param name = "attachedfilesId">The id of the attachedfiles.</param>
		///<returns>An instance of attachedfiles</returns>
		public static AttachedFiles GetItem(int attachedfilesId)
		{
			// Stays null when the procedure returns no row. If it returns several rows, only the
			// first is read.
			AttachedFiles attachedfiles = null;
			using(DbCommand dbCommand = AppConfiguration.CreateCommand())
      {
        dbCommand.CommandType = CommandType.StoredProcedure;
        dbCommand.CommandText = "qtPr_spAttachedFilesSelectSingleItem";
				
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", attachedfilesId); 

        // The command comes with its connection unopened, and the connection must be open before
        // ExecuteReader.
        dbCommand.Connection.Open();
        using (DbDataReader dataReader = dbCommand.ExecuteReader())
        {
          if (dataReader.Read())
          {
            attachedfiles = FillDataRecord(dataReader);
          }
          dataReader.Close();
        }
        dbCommand.Connection.Close();
      }
			
			return attachedfiles;
		}
		
		/// <summary>
		/// Gets a collection of AttachedFilesCollection
		/// </summary>
		///<param name="attachedfilesCriteria">attachedfiles Criteria </param>
		///<returns>A Collection of AttachedFiles objects</returns>
		/// <remarks>
		/// If no attachedfiles exist in the database, returns an empty AttachedFilesCollection.
		/// </remarks>
		public static AttachedFilesCollection GetList(AttachedFilesCriteria attachedfilesCriteria)
		{
			AttachedFilesCollection myAttachedFilesCollection;
      // Created before the query so that a result with no rows gives an empty collection, never
      // null.
      myAttachedFilesCollection = new AttachedFilesCollection();
            
      using(DbCommand dbCommand = AppConfiguration.CreateCommand())
      {		
        dbCommand.CommandType = CommandType.StoredProcedure;
        dbCommand.CommandText = "qtPr_spAttachedFilesSearchList";
       				
        dbCommand.Connection.Open();
        using (DbDataReader dataReader = dbCommand.ExecuteReader())
        {
          if (dataReader.HasRows)
          {
						myAttachedFilesCollection = new AttachedFilesCollection();
            while (dataReader.Read())
            {
              myAttachedFilesCollection.Add(FillDataRecord(dataReader));
            }
            dataReader.Close();
          }
        }
        dbCommand.Connection.Close();
			}		
      return myAttachedFilesCollection;
		}
		
		/// <summary>
		/// Gets a collection of AttachedFilesCollection
		/// </summary>
		///<param name="attachedfilesCriteria">attachedfiles Criteria </param>
		///<returns>A Collection of AttachedFiles objects</returns>
		/// <remarks>
		/// If no attachedfiles exist in the database, returns an empty AttachedFilesCollection.
		/// </remarks>
		public static AttachedFilesCollection GetListDetail(AttachedFilesCriteria attachedfilesCriteria)
		{
			AttachedFilesCollection myAttachedFilesCollection;
      myAttachedFilesCollection = new AttachedFilesCollection();
            
      using(DbCommand dbCommand = AppConfiguration.CreateCommand())
      {		
        dbCommand.CommandType = CommandType.StoredProcedure;
        // The three-part name fixes the database and schema. This procedure runs in solrenexVellaza_db
        // whatever the connection's default database is.
        dbCommand.CommandText = "solrenexVellaza_db.dbo.syBa_spAttachedFilesSearchList";
				
				// Parameter names must match the procedure's declarations. The criteria's mTableId
				// is sent as @module_id here, while Save sends the same field as @table_id.
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@module_id", attachedfilesCriteria.mTableId);
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@row_id", attachedfilesCriteria.mRowId);
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", attachedfilesCriteria.mId);
       				
        dbCommand.Connection.Open();
        using (DbDataReader dataReader = dbCommand.ExecuteReader())
        {
          if (dataReader.HasRows)
          {
						myAttachedFilesCollection = new AttachedFilesCollection();
            while (dataReader.Read())
            {
              myAttachedFilesCollection.Add(FillDataRecord(dataReader));
            }
            dataReader.Close();
          }
        }
        dbCommand.Connection.Close();
			}		
      return myAttachedFilesCollection;
		}
		
		/// <summary>
		/// Selects the total number of records matching the search criteria
		/// </summary>
		///<returns>Number of records in the Database</returns>
		/// <param name="attachedfilesCriteria">attachedfiles Criteria </param>
		public static int SelectCountForGetList(AttachedFilesCriteria attachedfilesCriteria)
		{
			using(DbCommand dbCommand = AppConfiguration.CreateCommand())
			{
				dbCommand.CommandType = CommandType.StoredProcedure;
				dbCommand.CommandText = "qtPr_spAttachedFilesSearchList";

				DbParameter recordCount = dbCommand.CreateParameter();
				recordCount.DbType = DbType.Int32;
				
				// InputOutput with a starting value of 0 so the parameter goes to the procedure,
				// which writes the total into it.
				recordCount.Direction = ParameterDirection.InputOutput;
				
				recordCount.ParameterName = "@record_count";
				recordCount.Value = 0;
				dbCommand.Parameters.Add(recordCount);
				
				dbCommand.Connection.Open();
				// Output parameters are filled only when execution completes, so the total is read
				// after this call. Any rows the procedure returns are discarded.
				dbCommand.ExecuteNonQuery();
				dbCommand.Connection.Close();
				
				// If the procedure leaves the parameter NULL, this cast throws
				// InvalidCastException.
				return (int)dbCommand.Parameters["@record_count"].Value;
			}
		}
		
		/// <summary>
		/// Saves an instance of the AttachedFiles Class
		/// </summary>
		/// <param name = "myAttachedFiles">atype: AttachedFiles. The instance to be saved</param>
		/// <returns>The id of the saved record</returns>
		public static int Save(AttachedFiles myAttachedFiles)
		{
			// Validation runs before any connection is opened, so an invalid object never reaches
			// the database.
			if (!myAttachedFiles.Validate())
			{
				throw new Vellaza.Pelnonix.Validation.InvalidSaveOperationException("Can't save a attachedfiles in an Invalid state. Make sure that IsValid() returns true before you call Save().");
			}
			int returnValue = 0;
			using(DbCommand dbCommand = AppConfiguration.CreateCommand())
			{
				dbCommand.CommandType = CommandType.StoredProcedure;
				dbCommand.CommandText = "qtPr_spAttachedFilesInsertUpdateSingleItem";

			    Helpers.CreateParameter(dbCommand, DbType.Int32, "@table_id", myAttachedFiles.mTableId);
			    Helpers.CreateParameter(dbCommand, DbType.Int32, "@row_id", myAttachedFiles.mRowId);
			    Helpers.CreateParameter(dbCommand, DbType.String, "@file_name", myAttachedFiles.mFileName);
			    Helpers.CreateParameter(dbCommand, DbType.Binary, "@file_attached", myAttachedFiles.mFileAttached);
			    Helpers.CreateParameter(dbCommand, DbType.String, "@file_type", myAttachedFiles.mFileType);
			
			// Must run before ExecuteNonQuery, because Helpers.GetConcurrencyId and
			// Helpers.GetBusinessBaseId below read their values back from this same command.
			Helpers.SetSaveParameters(dbCommand, myAttachedFiles);
			
			dbCommand.Connection.Open();
			int recordsAffected = dbCommand.ExecuteNonQuery();
			
			// Zero rows affected is taken as a conflict with another user's change. If the
			// procedure sets NOCOUNT ON, the count is -1 and passes this check.
			if (recordsAffected == 0)
			{
				dbCommand.Connection.Close();
				throw new System.Data.DBConcurrencyException("Can't update attachedfiles as it has been updated by someone else");
			}
			
			// The new concurrency id is stored on the object so that its next Save carries the
			// current version. Without it, that save would be reported as a conflict.
			myAttachedFiles.mConcurrencyId = Helpers.GetConcurrencyId(dbCommand);
			// Id of the inserted or updated record, returned to the caller.
			returnValue = Helpers.GetBusinessBaseId(dbCommand);
			
				dbCommand.Connection.Close();
			}
			return returnValue;
		}
		
		/// <summary>
		/// Deletes an instance of the AttachedFiles Class
		/// </summary>
		/// <param name="id">The id of the attachedfiles.</param>
		/// <returns>bool indicating the success or failure of the delete operation</returns>
		public static bool Delete(int id)
		{
			int returnValue = 0;
			
			using(DbCommand dbCommand = AppConfiguration.CreateCommand())
			{
				dbCommand.CommandType = CommandType.StoredProcedure;
				dbCommand.CommandText = "qtPr_spAttachedFilesDeleteSingleItem";
				
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", id);

				dbCommand.Connection.Open();
        returnValue = dbCommand.ExecuteNonQuery();
				dbCommand.Connection.Close();
			}
			// Zero rows affected, as when no record has this id, returns false. So does -1 from a
			// procedure with NOCOUNT ON.
			return returnValue > 0;			
		}
		
		///<summary>
		///  ORM Helper that creates and fills an instance of AttachedFiles
		/// </summary>
		/// <param name = "myDataRecord">An instance of IDataRecord</param>
		/// <returns>A fully populated instance of AttachedFiles</returns>
		private static AttachedFiles FillDataRecord(IDataRecord myDataRecord)
		{
			// Every named column must be in the result set, or GetOrdinal throws
			// IndexOutOfRangeException. The typed getters throw on NULL, so only file_attached may
			// be NULL.
			AttachedFiles attachedfiles = new AttachedFiles();
			attachedfiles.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
			attachedfiles.mTableId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("table_id"));
			attachedfiles.mRowId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("row_id"));
			attachedfiles.mDateCreated = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date_created"));
			attachedfiles.mFileName = myDataRecord.GetString(myDataRecord.GetOrdinal("file_name"));
			    if(!(myDataRecord["file_attached"] == DBNull.Value)) attachedfiles.mFileAttached = (Byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("file_attached")); else attachedfiles.mFileAttached = null;
			attachedfiles.mFileType = myDataRecord.GetString(myDataRecord.GetOrdinal("file_type"));
			attachedfiles.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
			// Kept as raw bytes for the concurrency check on the next Save.
			attachedfiles.mConcurrencyId = (byte[])(myDataRecord.GetValue(myDataRecord.GetOrdinal("concurrency_id")));			
			return attachedfiles;
		}		
	}
}
