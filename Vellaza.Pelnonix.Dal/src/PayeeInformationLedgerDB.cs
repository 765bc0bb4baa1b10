/*
 * Reads, counts, saves and deletes payee ledger entries through stored procedures, mapping rows
 * into PayeeInformationLedger objects with FillDataRecord. Every public method opens its command's
 * connection, executes once and closes it before returning. Each entry refers to a payee through
 * its payee information id, and the mapper also reads the payee's name and type name from the row.
 * The concurrency value is read with each row and replaced on the entity after a successful Save.
 */
using System;
using System.Text;
using System.Data;
using System.Data.Common;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.Dal
{
   /// <summary>
   /// Holds only static methods and no fields, so calls share no state beyond the database.
   /// </summary>
   public class PayeeInformationLedgerDB
   {
     /// <summary>
     /// Loads one ledger entry by id and returns null when the procedure yields no row; only the
     /// first row is used.
     /// </summary>
     public static PayeeInformationLedger GetItem(int payeeinformationledgerId)
      {
         PayeeInformationLedger myPayeeInformationLedger = null;

         using (DbCommand myCommand = AppConfiguration.CreateCommand())
         {
			 	
            myCommand.CommandType = CommandType.StoredProcedure;
            myCommand.CommandText = "qaQt_spPayeeInformationLedgerSelectSingleItem";
			 			 Helpers.CreateParameter(myCommand, DbType.Int32, "@id", payeeinformationledgerId);

            myCommand.Connection.Open();

            using (DbDataReader dataReader = myCommand.ExecuteReader())
            {
               if (dataReader.Read())
               {
                  myPayeeInformationLedger = FillDataRecord(dataReader);
               }

               dataReader.Close();
            }

            myCommand.Connection.Close();
         }

         return myPayeeInformationLedger;
      }

      /// <summary>
      /// Returns every row the search procedure yields as ledger entries, in arrival order. With no
      /// rows, the empty collection created first is returned, never null.
      /// </summary>
      public static PayeeInformationLedgerCollection GetList(PayeeInformationLedgerCriteria payeeinformationledgerCriteria)
      {
         PayeeInformationLedgerCollection myPayeeInformationLedgerCollection = new PayeeInformationLedgerCollection();

         using (DbCommand myCommand = AppConfiguration.CreateCommand())
         {
            myCommand.CommandType = CommandType.StoredProcedure;
            myCommand.CommandText = "qaQt_spPayeeInformationLedgerSearchList";

            myCommand.Connection.Open();

            using (DbDataReader dataReader = myCommand.ExecuteReader())
            {
               if (dataReader.HasRows)
               {
                  myPayeeInformationLedgerCollection = new PayeeInformationLedgerCollection();

                  while (dataReader.Read())
                  {
                     myPayeeInformationLedgerCollection.Add(FillDataRecord(dataReader));
                  }
                  dataReader.Close();
               }
            }
            myCommand.Connection.Close();
         }

         return myPayeeInformationLedgerCollection;
      }
      public static int SelectCountForGetList(PayeeInformationLedgerCriteria payeeinformationledgerCriteria)
      {
         using (DbCommand myCommand = AppConfiguration.CreateCommand())
         {
            myCommand.CommandType = CommandType.StoredProcedure;
            myCommand.CommandText = "qaQt_spPayeeInformationLedgerSearchList";

             DbParameter myParameter = myCommand.CreateParameter();
             myParameter.DbType = System.Data.DbType.Int32;
             myParameter.Direction = System.Data.ParameterDirection.InputOutput;
             myParameter.ParameterName = "@record_count";
             myParameter.Value = 0;
             myCommand.Parameters.Add(myParameter);

            myCommand.Connection.Open();
            myCommand.ExecuteNonQuery();
            myCommand.Connection.Close();
            return (int)myCommand.Parameters["@record_count"].Value;
         }
      }
      /// <summary>
      /// Validates first and throws InvalidSaveOperationException, without touching the database,
      /// when the entry is invalid. The field parameters set here are only the payee id, both dates
      /// and the amount; the names read by FillDataRecord are not sent.
      /// </summary>
      public static  int Save(PayeeInformationLedger myPayeeInformationLedger)
      {
         if (!myPayeeInformationLedger.Validate( ))
         {
            throw new InvalidSaveOperationException("Can't save a payeeinformationledger in an Invalid state. Make sure that IsValid() returns true before you call Save().");
         }

         int id = 0;
         using (DbCommand myCommand = AppConfiguration.CreateCommand())
         {
            myCommand.CommandType = CommandType.StoredProcedure;
            myCommand.CommandText = "qaQt_spPayeeInformationLedgerInsertUpdateSingleItem";

			Helpers.CreateParameter(myCommand, DbType.Int32, "@payee_information_id", myPayeeInformationLedger.mPayeeInformationId);
			Helpers.CreateParameter(myCommand, DbType.DateTime, "@date_created", myPayeeInformationLedger.mDateCreated);
			Helpers.CreateParameter(myCommand, DbType.DateTime, "@transaction_date", myPayeeInformationLedger.mTransactionDate);
			Helpers.CreateParameter(myCommand, DbType.Double, "@amount", myPayeeInformationLedger.mAmount);
			Helpers.SetSaveParameters(myCommand, myPayeeInformationLedger);

            myCommand.Connection.Open();
            int rowAffected = myCommand.ExecuteNonQuery();

            // No affected rows counts as a concurrency conflict and raises DBConcurrencyException
            // before the entity's concurrency value is replaced or an id is read.
            if (rowAffected == 0)
            {
               myCommand.Connection.Close();
               throw new DBConcurrencyException("Can't update payeeinformationledger as it has been updated by someone else");
            }

            // The entity takes the concurrency value the command returns, and the id given to the
            // caller is read from the same command.
            myPayeeInformationLedger.mConcurrencyId = Helpers.GetConcurrencyId(myCommand);
            id = Helpers.GetBusinessBaseId(myCommand);

            myCommand.Connection.Close();
         }
         return id;
      }
      /// <summary>
      /// Returns true when at least one row was deleted and false when none matched the id, without
      /// throwing in either case.
      /// </summary>
      public static bool Delete(int id)
      {
         int rowAffected = 0;

         using (DbCommand myCommand = AppConfiguration.CreateCommand())
         {
            myCommand.CommandType = CommandType.StoredProcedure;
            myCommand.CommandText = "qaQt_spPayeeInformationLedgerDeleteSingleItem";
            Helpers.CreateParameter(myCommand, DbType.Int32, "@id", id);

            myCommand.Connection.Open();

            rowAffected = myCommand.ExecuteNonQuery();

            myCommand.Connection.Close();
         }

         return rowAffected > 0;
      }

      /// <summary>
      /// Fills a new entry by column name. Every column read here must exist and be non-null,
      /// because the typed getters are called without a DBNull check. The two name columns are
      /// display values supplied alongside the entry, and Save does not send them back.
      /// </summary>
      private static PayeeInformationLedger FillDataRecord(IDataRecord myDataRecord)
      {
         PayeeInformationLedger mPayeeInformationLedger = new PayeeInformationLedger();
		mPayeeInformationLedger.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
		mPayeeInformationLedger.mPayeeInformationId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("payee_information_id"));
		mPayeeInformationLedger.mDateCreated = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date_created"));
		mPayeeInformationLedger.mTransactionDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("transaction_date"));
		mPayeeInformationLedger.mAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("amount"));
		mPayeeInformationLedger.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
		// The cast requires the concurrency column to come back as a byte array.
		mPayeeInformationLedger.mConcurrencyId = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("concurrency_id"));
		mPayeeInformationLedger.mPayeeInformationName = myDataRecord.GetString(myDataRecord.GetOrdinal("payee_information_id_name"));
        mPayeeInformationLedger.mPayeeTypeName = myDataRecord.GetString(myDataRecord.GetOrdinal("payee_type_name"));

         return mPayeeInformationLedger;
      }

      
   }
}
