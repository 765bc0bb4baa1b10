/*
 * Static data access for approval code requests. Each public method creates its own command from
 * AppConfiguration.CreateCommand, calls one stored procedure, and manages its own connection, with
 * rows turned into ApprovalCodeRequest objects by FillDataRecord. A request ties an approval code
 * id to a user name, creation date, code, confirming code and remarks. Save writes these fields
 * and copies the concurrency value and id back from the command, Delete removes by id, and no
 * state is kept between calls.
 */
namespace Vellaza.Pelnonix.Dal {
   using System;
   using System.Data;
   using System.Data.Common;
   using Vellaza.Pelnonix.BusinessEntities;
   using Vellaza.Pelnonix.Validation;
   

   public class ApprovalCodeRequestDB {

      /// <summary>
      /// Fetches one request by id and returns null when no row comes back; only the first row is
      /// mapped.
      /// </summary>
      public static ApprovalCodeRequest GetItem(Int32 approvalcoderequestId)
      {
         ApprovalCodeRequest myApprovalCodeRequest = null;

         using(DbCommand myDbCommand = AppConfiguration.CreateCommand()) {
         	myDbCommand.CommandType = CommandType.StoredProcedure;
         	myDbCommand.CommandText = "qaQt_spApprovalCodeRequestSelectSingleItem";

         	Helpers.CreateParameter(myDbCommand, DbType.Int32, "@id", approvalcoderequestId);

         	myDbCommand.Connection.Open();

         	using(DbDataReader myDataReader = myDbCommand.ExecuteReader()) {
         		if (myDataReader.Read()) {
         			myApprovalCodeRequest = FillDataRecord(myDataReader);
               }

               myDataReader.Close();
            }

            myDbCommand.Connection.Close();
         }

         return myApprovalCodeRequest;
      }

      /// <summary>
      /// Lists requests through the search procedure, one object per row in the order returned; an
      /// empty result gives an empty collection rather than null.
      /// </summary>
      public static ApprovalCodeRequestCollection GetList(ApprovalCodeRequestCriteria approvalcoderequestCriteria)
      {
         ApprovalCodeRequestCollection myApprovalCodeRequestCollection = new ApprovalCodeRequestCollection();

         using(DbCommand myDbCommand = AppConfiguration.CreateCommand()) {
         	myDbCommand.CommandType = CommandType.StoredProcedure;
         	myDbCommand.CommandText = "qaQt_spApprovalCodeRequestSearchList";

            myDbCommand.Connection.Open();

            using(DbDataReader myDataReader = myDbCommand.ExecuteReader()) {
               if(myDataReader.HasRows) {
                  myApprovalCodeRequestCollection = new ApprovalCodeRequestCollection();

                  while(myDataReader.Read())
                  {
                     myApprovalCodeRequestCollection.Add(FillDataRecord(myDataReader));
                  }

                  myDataReader.Close();
               }
            }

            myDbCommand.Connection.Close();
         }

         return myApprovalCodeRequestCollection;
      }
      
      public static int SelectCountForGetList(ApprovalCodeRequestCriteria approvalcoderequestCriteria)
      {
         using(DbCommand myDbCommand = AppConfiguration.CreateCommand()) {
            myDbCommand.CommandType = CommandType.StoredProcedure;
            myDbCommand.CommandText = "qaQt_spApprovalCodeRequestSearchList";

            DbParameter recordCountParameter = myDbCommand.CreateParameter();
            recordCountParameter.DbType = DbType.Int32;
            // InputOutput sends 0 in and lets the procedure replace it; Parameters holds the new
            // value once ExecuteNonQuery returns.
            recordCountParameter.Direction = ParameterDirection.InputOutput;
            recordCountParameter.ParameterName = "@record_count";
            recordCountParameter.Value = 0;

            myDbCommand.Parameters.Add(recordCountParameter);

            myDbCommand.Connection.Open();
            myDbCommand.ExecuteNonQuery();
            myDbCommand.Connection.Close();

            // The unboxing cast requires an integer; DBNull left by the procedure would make it
            // throw.
            return ((Int32)myDbCommand.Parameters["@record_count"].Value);
         }
      }
      
      /// <summary>
      /// Writes the request and returns the id Helpers reads back from the command after execution.
      /// </summary>
      public static int Save(ApprovalCodeRequest myApprovalCodeRequest)
      {
         // An entity that fails Validate is rejected before any database work starts.
         if(!myApprovalCodeRequest.Validate())
         {
            throw new InvalidSaveOperationException("Can't save a approvalcoderequest in an Invalid state. Make sure that IsValid() returns true before you call Save().");
         }

         Int32 myId = 0;

    		using(DbCommand myDbCommand = AppConfiguration.CreateCommand()) {
    			myDbCommand.CommandType = CommandType.StoredProcedure;
    			myDbCommand.CommandText = "qaQt_spApprovalCodeRequestInsertUpdateSingleItem";

    			Helpers.CreateParameter(myDbCommand, DbType.Int32, "@approval_code_id", myApprovalCodeRequest.mApprovalCodeId);
    			Helpers.CreateParameter(myDbCommand, DbType.String, "@user_full_name", myApprovalCodeRequest.mUserFullName);
    			// date_created is sent from the entity as a DateTime; this method does not set it.
    			Helpers.CreateParameter(myDbCommand, DbType.DateTime, "@date_created", myApprovalCodeRequest.mDateCreated);
    			Helpers.CreateParameter(myDbCommand, DbType.String, "@code", myApprovalCodeRequest.mCode);
    			// code and code_confirm are sent as two separate values.
    			Helpers.CreateParameter(myDbCommand, DbType.String, "@code_confirm", myApprovalCodeRequest.mCodeConfirm);
    			Helpers.CreateParameter(myDbCommand, DbType.String, "@remarks", myApprovalCodeRequest.mRemarks);

    			// The shared save parameters are added after the field parameters on the same
    			// command, which the reads of the concurrency value and id use later.
    			Helpers.SetSaveParameters(myDbCommand, myApprovalCodeRequest);

    			myDbCommand.Connection.Open();

    			Int32 nRowsAffected = myDbCommand.ExecuteNonQuery();

    			// No affected rows means the stored concurrency value did not match, so a
    			// DBConcurrencyException is thrown and nothing is read back.
    			if (nRowsAffected == 0)
    			{
    				myDbCommand.Connection.Close();
    				throw new DBConcurrencyException("Can't update approvalcoderequest as it has been updated by someone else");
    			}

    			// Refresh the values.
    			myApprovalCodeRequest.mConcurrencyId = Helpers.GetConcurrencyId(myDbCommand);

    			myId = Helpers.GetBusinessBaseId(myDbCommand);

    			myDbCommand.Connection.Close();
         }

         return myId;
      }
      
      /// <summary>
      /// Deletes one request by id and returns true when at least one row was affected.
      /// </summary>
      public static bool Delete(int id)
      {
         Int32 affectedRows = 0;

         using(DbCommand myDbCommand = AppConfiguration.CreateCommand()) {
            myDbCommand.CommandType = CommandType.StoredProcedure;
            myDbCommand.CommandText = "qaQt_spApprovalCodeRequestDeleteSingleItem";

            Helpers.CreateParameter(myDbCommand, DbType.Int32, "@id", id);

            myDbCommand.Connection.Open();
            affectedRows = myDbCommand.ExecuteNonQuery();
            myDbCommand.Connection.Close();
         }

         return affectedRows > 0;
      }

      /// <summary>
      /// Maps the current row by column name; a NULL in any mapped column makes the typed getter
      /// throw.
      /// </summary>
      private static ApprovalCodeRequest FillDataRecord(IDataRecord myDataRecord)
      {
         ApprovalCodeRequest myApprovalCodeRequest = new ApprovalCodeRequest();

     		myApprovalCodeRequest.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
    		// approval_code_id is the column that GetListAvailable in ApprovalCodeDB checks,
    		// together with disable, to decide whether a code is taken.
    		myApprovalCodeRequest.mApprovalCodeId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("approval_code_id"));
    		myApprovalCodeRequest.mUserFullName = myDataRecord.GetString(myDataRecord.GetOrdinal("user_full_name"));
    		myApprovalCodeRequest.mDateCreated = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date_created"));
    		myApprovalCodeRequest.mCode = myDataRecord.GetString(myDataRecord.GetOrdinal("code"));
    		myApprovalCodeRequest.mCodeConfirm = myDataRecord.GetString(myDataRecord.GetOrdinal("code_confirm"));
    		myApprovalCodeRequest.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
    		myApprovalCodeRequest.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
    		// The concurrency bytes are kept so that a later Save can detect a change made since
    		// this read.
    		myApprovalCodeRequest.mConcurrencyId = (byte[]) myDataRecord.GetValue(myDataRecord.GetOrdinal("concurrency_id"));

         return myApprovalCodeRequest;
      }
   }
}
