/*
 * Static data access for ATC codes, each with a name, remarks and a percentage. Each public method
 * gets its own command from AppConfiguration.CreateCommand, runs one stored procedure, and opens
 * and closes the connection itself, with rows turned into AtcCode objects by FillDataRecord. Save
 * validates the entity first, then writes it and copies the concurrency value and id back from the
 * command. Delete reports whether a row was removed, and nothing is shared between calls.
 */
namespace Vellaza.Pelnonix.Dal {
   using System;
   using System.Data;
   using System.Data.Common;
   using Vellaza.Pelnonix.BusinessEntities;
   using Vellaza.Pelnonix.Validation;
   

   public class AtcCodeDB {

      /// <summary>
      /// Returns the ATC code with the given id, or null if the procedure returns no row; only the
      /// first row is mapped.
      /// </summary>
      public static AtcCode GetItem(Int32 atccodeId)
      {
         AtcCode myAtcCode = null;

         using(DbCommand myDbCommand = AppConfiguration.CreateCommand()) {
         	myDbCommand.CommandType = CommandType.StoredProcedure;
         	myDbCommand.CommandText = "qaQt_spAtcCodeSelectSingleItem";

         	Helpers.CreateParameter(myDbCommand, DbType.Int32, "@id", atccodeId);

         	myDbCommand.Connection.Open();

         	using(DbDataReader myDataReader = myDbCommand.ExecuteReader()) {
         		if (myDataReader.Read()) {
         			myAtcCode = FillDataRecord(myDataReader);
               }

               myDataReader.Close();
            }

            myDbCommand.Connection.Close();
         }

         return myAtcCode;
      }

      /// <summary>
      /// Lists ATC codes from the search procedure in the order returned; with no rows, the
      /// collection made at the start is returned empty.
      /// </summary>
      public static AtcCodeCollection GetList(AtcCodeCriteria atccodeCriteria)
      {
         AtcCodeCollection myAtcCodeCollection = new AtcCodeCollection();

         using(DbCommand myDbCommand = AppConfiguration.CreateCommand()) {
         	myDbCommand.CommandType = CommandType.StoredProcedure;
         	myDbCommand.CommandText = "qaQt_spAtcCodeSearchList";

            myDbCommand.Connection.Open();

            using(DbDataReader myDataReader = myDbCommand.ExecuteReader()) {
               if(myDataReader.HasRows) {
                  myAtcCodeCollection = new AtcCodeCollection();

                  while(myDataReader.Read())
                  {
                     myAtcCodeCollection.Add(FillDataRecord(myDataReader));
                  }

                  myDataReader.Close();
               }
            }

            myDbCommand.Connection.Close();
         }

         return myAtcCodeCollection;
      }
      
      public static int SelectCountForGetList(AtcCodeCriteria atccodeCriteria)
      {
         using(DbCommand myDbCommand = AppConfiguration.CreateCommand()) {
            myDbCommand.CommandType = CommandType.StoredProcedure;
            myDbCommand.CommandText = "qaQt_spAtcCodeSearchList";

            DbParameter recordCountParameter = myDbCommand.CreateParameter();
            recordCountParameter.DbType = DbType.Int32;
            // InputOutput sends the starting value 0 and lets the procedure overwrite it; the
            // value is read after ExecuteNonQuery.
            recordCountParameter.Direction = ParameterDirection.InputOutput;
            recordCountParameter.ParameterName = "@record_count";
            recordCountParameter.Value = 0;

            myDbCommand.Parameters.Add(recordCountParameter);

            myDbCommand.Connection.Open();
            myDbCommand.ExecuteNonQuery();
            myDbCommand.Connection.Close();

            // The unboxing cast throws if the parameter comes back as DBNull.
            return ((Int32)myDbCommand.Parameters["@record_count"].Value);
         }
      }
      
      /// <summary>
      /// Writes the ATC code and returns the id Helpers reads back from the executed command.
      /// </summary>
      public static int Save(AtcCode myAtcCode)
      {
         // Validation runs first, so an invalid entity never opens a connection.
         if(!myAtcCode.Validate())
         {
            throw new InvalidSaveOperationException("Can't save a atccode in an Invalid state. Make sure that IsValid() returns true before you call Save().");
         }

         Int32 myId = 0;

    		using(DbCommand myDbCommand = AppConfiguration.CreateCommand()) {
    			myDbCommand.CommandType = CommandType.StoredProcedure;
    			myDbCommand.CommandText = "qaQt_spAtcCodeInsertUpdateSingleItem";

    			Helpers.CreateParameter(myDbCommand, DbType.String, "@name", myAtcCode.mName);
    			Helpers.CreateParameter(myDbCommand, DbType.String, "@remarks", myAtcCode.mRemarks);
    			// The percentage goes out as a Double and comes back through GetDouble, so the
    			// value keeps its floating-point form both ways.
    			Helpers.CreateParameter(myDbCommand, DbType.Double, "@percentage", myAtcCode.mPercentage);

    			// The shared save parameters are added after the field parameters, on the command
    			// that the concurrency and id reads use later.
    			Helpers.SetSaveParameters(myDbCommand, myAtcCode);

    			myDbCommand.Connection.Open();

    			Int32 nRowsAffected = myDbCommand.ExecuteNonQuery();

    			// No affected rows is reported as a concurrency conflict, before the entity is
    			// updated.
    			if (nRowsAffected == 0)
    			{
    				myDbCommand.Connection.Close();
    				throw new DBConcurrencyException("Can't update atccode as it has been updated by someone else");
    			}

    			// Refresh the values.
    			myAtcCode.mConcurrencyId = Helpers.GetConcurrencyId(myDbCommand);

    			myId = Helpers.GetBusinessBaseId(myDbCommand);

    			myDbCommand.Connection.Close();
         }

         return myId;
      }
      
      /// <summary>
      /// Deletes by id; the result is true only when at least one row was affected.
      /// </summary>
      public static bool Delete(int id)
      {
         Int32 affectedRows = 0;

         using(DbCommand myDbCommand = AppConfiguration.CreateCommand()) {
            myDbCommand.CommandType = CommandType.StoredProcedure;
            myDbCommand.CommandText = "qaQt_spAtcCodeDeleteSingleItem";

            Helpers.CreateParameter(myDbCommand, DbType.Int32, "@id", id);

            myDbCommand.Connection.Open();
            affectedRows = myDbCommand.ExecuteNonQuery();
            myDbCommand.Connection.Close();
         }

         return affectedRows > 0;
      }

      /// <summary>
      /// Maps the current row by column name; each typed getter throws if its column is NULL, and
      /// the concurrency value must come back as a byte array for the cast to succeed.
      /// </summary>
      private static AtcCode FillDataRecord(IDataRecord myDataRecord)
      {
         AtcCode myAtcCode = new AtcCode();

     		myAtcCode.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
    		myAtcCode.mName = myDataRecord.GetString(myDataRecord.GetOrdinal("name"));
    		myAtcCode.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
    		myAtcCode.mPercentage = myDataRecord.GetDouble(myDataRecord.GetOrdinal("percentage"));
    		myAtcCode.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
    		myAtcCode.mConcurrencyId = (byte[]) myDataRecord.GetValue(myDataRecord.GetOrdinal("concurrency_id"));

         return myAtcCode;
      }
   }
}
