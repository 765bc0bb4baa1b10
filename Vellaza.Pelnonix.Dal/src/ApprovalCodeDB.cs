/*
 * Static data access for approval codes. Each public method creates its own command from
 * AppConfiguration.CreateCommand, opens and closes its connection, and maps rows to ApprovalCode
 * objects with FillDataRecord. GetListAvailable uses inline SQL to list codes that are free to
 * use; the other reads, the count, Save and Delete call stored procedures. Save copies the
 * concurrency value and id from the command back into the entity after a successful write, and
 * nothing is shared between calls.
 */
namespace Vellaza.Pelnonix.Dal {
   using System;
   using System.Data;
   using System.Data.Common;
   using Vellaza.Pelnonix.BusinessEntities;
   using Vellaza.Pelnonix.Validation;
   

   public class ApprovalCodeDB {
    
      /// <summary>
      /// Returns approval codes that no active request references. A code counts as taken when some
      /// request row has approval_code_id equal to its id and disable = 0. For example, code 5 with
      /// one request whose disable is 0 is left out, while code 6 whose only requests have disable
      /// = 1 is returned.
      /// </summary>
      public static ApprovalCodeCollection GetListAvailable(ApprovalCodeCriteria approvalcodeCriteria)
      {
         ApprovalCodeCollection myApprovalCodeCollection = new ApprovalCodeCollection();

         using(DbCommand myDbCommand = AppConfiguration.CreateCommand()) {
         	myDbCommand.CommandType = CommandType.Text;
         	// SELECT * feeds FillDataRecord, so the table must keep the id, name, remarks, disable
         	// and concurrency_id columns. The query has no parameters, and ORDER BY id gives
         	// ascending id order.
         	myDbCommand.CommandText = @"SELECT * 
                                        FROM qaQt_ApprovalCode as a
                                        WHERE not exists(select aa.id from qaQt_ApprovalCodeRequest as aa where aa.approval_code_id = a.id and aa.disable = 0)
                                        ORDER BY id ASC";

            myDbCommand.Connection.Open();

            using(DbDataReader myDataReader = myDbCommand.ExecuteReader()) {
               if(myDataReader.HasRows) {
                  // The collection created at the start already covers the no-row case, so an
                  // empty result returns an empty collection, not null.
                  myApprovalCodeCollection = new ApprovalCodeCollection();

                  while(myDataReader.Read())
                  {
                     myApprovalCodeCollection.Add(FillDataRecord(myDataReader));
                  }

                  myDataReader.Close();
               }
            }

            myDbCommand.Connection.Close();
         }

         return myApprovalCodeCollection;
      }

      /// <summary>
      /// Reads one approval code by id and returns null when the procedure yields no row; only the
      /// first row is mapped.
      /// </summary>
      public static ApprovalCode GetItem(Int32 approvalcodeId)
      {
         ApprovalCode myApprovalCode = null;

         using(DbCommand myDbCommand = AppConfiguration.CreateCommand()) {
         	myDbCommand.CommandType = CommandType.StoredProcedure;
         	myDbCommand.CommandText = "qaQt_spApprovalCodeSelectSingleItem";

         	Helpers.CreateParameter(myDbCommand, DbType.Int32, "@id", approvalcodeId);

         	myDbCommand.Connection.Open();

         	using(DbDataReader myDataReader = myDbCommand.ExecuteReader()) {
         		if (myDataReader.Read()) {
         			myApprovalCode = FillDataRecord(myDataReader);
               }

               myDataReader.Close();
            }

            myDbCommand.Connection.Close();
         }

         return myApprovalCode;
      }

      /// <summary>
      /// Lists approval codes through the search procedure, mapping each row in the order returned,
      /// and returns an empty collection when there are no rows.
      /// </summary>
      public static ApprovalCodeCollection GetList(ApprovalCodeCriteria approvalcodeCriteria)
      {
         ApprovalCodeCollection myApprovalCodeCollection = new ApprovalCodeCollection();

         using(DbCommand myDbCommand = AppConfiguration.CreateCommand()) {
         	myDbCommand.CommandType = CommandType.StoredProcedure;
         	myDbCommand.CommandText = "qaQt_spApprovalCodeSearchList";

            myDbCommand.Connection.Open();

            using(DbDataReader myDataReader = myDbCommand.ExecuteReader()) {
               if(myDataReader.HasRows) {
                  myApprovalCodeCollection = new ApprovalCodeCollection();

                  while(myDataReader.Read())
                  {
                     myApprovalCodeCollection.Add(FillDataRecord(myDataReader));
                  }

                  myDataReader.Close();
               }
            }

            myDbCommand.Connection.Close();
         }

         return myApprovalCodeCollection;
      }
      
      public static int SelectCountForGetList(ApprovalCodeCriteria approvalcodeCriteria)
      {
         using(DbCommand myDbCommand = AppConfiguration.CreateCommand()) {
            myDbCommand.CommandType = CommandType.StoredProcedure;
            myDbCommand.CommandText = "qaQt_spApprovalCodeSearchList";

            DbParameter recordCountParameter = myDbCommand.CreateParameter();
            recordCountParameter.DbType = DbType.Int32;
            // InputOutput sends the starting value 0 and lets the procedure replace it with the
            // count.
            recordCountParameter.Direction = ParameterDirection.InputOutput;
            recordCountParameter.ParameterName = "@record_count";
            recordCountParameter.Value = 0;

            myDbCommand.Parameters.Add(recordCountParameter);

            myDbCommand.Connection.Open();
            myDbCommand.ExecuteNonQuery();
            myDbCommand.Connection.Close();

            // The unboxing cast fails if the procedure leaves DBNull in the parameter.
            return ((Int32)myDbCommand.Parameters["@record_count"].Value);
         }
      }
      
      /// <summary>
      /// Saves name and remarks plus the shared save parameters, and returns the id Helpers reads
      /// back from the command once it has run.
      /// </summary>
      public static int Save(ApprovalCode myApprovalCode)
      {
         // Validation happens before a connection is opened, so an invalid entity never reaches
         // the database.
         if(!myApprovalCode.Validate())
         {
            throw new InvalidSaveOperationException("Can't save a approvalcode in an Invalid state. Make sure that IsValid() returns true before you call Save().");
         }

         Int32 myId = 0;

    		using(DbCommand myDbCommand = AppConfiguration.CreateCommand()) {
    			myDbCommand.CommandType = CommandType.StoredProcedure;
    			myDbCommand.CommandText = "qaQt_spApprovalCodeInsertUpdateSingleItem";

    			Helpers.CreateParameter(myDbCommand, DbType.String, "@name", myApprovalCode.mName);
    			Helpers.CreateParameter(myDbCommand, DbType.String, "@remarks", myApprovalCode.mRemarks);

    			// The shared save parameters are added after the type-specific ones on the same
    			// command, which the later concurrency and id reads use.
    			Helpers.SetSaveParameters(myDbCommand, myApprovalCode);

    			myDbCommand.Connection.Open();

    			Int32 nRowsAffected = myDbCommand.ExecuteNonQuery();

    			// No affected rows means the stored concurrency value did not match, so the save
    			// is reported as a conflict with DBConcurrencyException.
    			if (nRowsAffected == 0)
    			{
    				myDbCommand.Connection.Close();
    				throw new DBConcurrencyException("Can't update approvalcode as it has been updated by someone else");
    			}

    			// Refresh the values.
    			myApprovalCode.mConcurrencyId = Helpers.GetConcurrencyId(myDbCommand);

    			// Read after execution, when the command holds the values returned by the
    			// procedure.
    			myId = Helpers.GetBusinessBaseId(myDbCommand);

    			myDbCommand.Connection.Close();
         }

         return myId;
      }
      
      /// <summary>
      /// Removes one approval code by id; returns true if at least one row was affected and false
      /// if the id matched nothing.
      /// </summary>
      public static bool Delete(int id)
      {
         Int32 affectedRows = 0;

         using(DbCommand myDbCommand = AppConfiguration.CreateCommand()) {
            myDbCommand.CommandType = CommandType.StoredProcedure;
            myDbCommand.CommandText = "qaQt_spApprovalCodeDeleteSingleItem";

            Helpers.CreateParameter(myDbCommand, DbType.Int32, "@id", id);

            myDbCommand.Connection.Open();
            affectedRows = myDbCommand.ExecuteNonQuery();
            myDbCommand.Connection.Close();
         }

         return affectedRows > 0;
      }

      /// <summary>
      /// Maps the current row by column name; the GetInt32, GetString and GetBoolean calls throw if
      /// a mapped column is NULL.
      /// </summary>
      private static ApprovalCode FillDataRecord(IDataRecord myDataRecord)
      {
         ApprovalCode myApprovalCode = new ApprovalCode();

     		myApprovalCode.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
    		myApprovalCode.mName = myDataRecord.GetString(myDataRecord.GetOrdinal("name"));
    		myApprovalCode.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
    		myApprovalCode.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
    		// The concurrency value is kept as bytes and sent back on Save so the write procedure
    		// can detect a change made since this read.
    		myApprovalCode.mConcurrencyId = (byte[]) myDataRecord.GetValue(myDataRecord.GetOrdinal("concurrency_id"));

         return myApprovalCode;
      }

      /// <summary>
      /// Maps the same columns in the same way as FillDataRecord.
      /// </summary>
      private static ApprovalCode FillDataRecordAvailable(IDataRecord myDataRecord)
      {
         ApprovalCode myApprovalCode = new ApprovalCode();

    		myApprovalCode.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
    		myApprovalCode.mName = myDataRecord.GetString(myDataRecord.GetOrdinal("name"));
    		myApprovalCode.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
    		myApprovalCode.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
    		myApprovalCode.mConcurrencyId = (byte[]) myDataRecord.GetValue(myDataRecord.GetOrdinal("concurrency_id"));

         return myApprovalCode;
      }
   }
}
