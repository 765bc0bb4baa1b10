/*
 * Reads, counts, saves and deletes payee records through stored procedures, mapping result rows
 * into PayeeInformation objects. Each public method builds a command from
 * AppConfiguration.CreateCommand, adds parameters through Helpers, opens the command's connection,
 * executes once, and closes it before returning. GetItem and GetList pass each row to
 * FillDataRecord, which fills every field including display names and a ledger amount.
 * GetItemVerify uses FillDataRecordVerify, which sets only the id. The concurrency value is read
 * with each row and, after a successful Save, replaced on the entity with what
 * Helpers.GetConcurrencyId returns from the command.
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
   /// Holds only static methods and no fields, so each call is independent and works on its own
   /// command and connection.
   /// </summary>
   public class PayeeInformationDB
   {
     /// <summary>
     /// Looks up a payee through the verify search procedure and returns null when it yields no
     /// row. A non-null result carries only mId, with every other field left as a new
     /// PayeeInformation has it, so it confirms that the id is found rather than loading the payee.
     /// </summary>
     public static PayeeInformation GetItemVerify(int payeeinformationId)
      {
         PayeeInformation myPayeeInformation = null;

         using (DbCommand myCommand = AppConfiguration.CreateCommand())
         {
			 	
            myCommand.CommandType = CommandType.StoredProcedure;
            myCommand.CommandText = "qaQt_spPayeeInformationSearchListVerify";
			 			 // Unlike GetItem, the id is passed under the parameter name
			 			 // @payee_information, the name this procedure is called with.
			 			 Helpers.CreateParameter(myCommand, DbType.Int32, "@payee_information", payeeinformationId);

            myCommand.Connection.Open();

            using (DbDataReader dataReader = myCommand.ExecuteReader())
            {
               // Only the first row is read; any further rows the procedure returns are ignored.
               if (dataReader.Read())
               {
                  myPayeeInformation = FillDataRecordVerify(dataReader);
               }

               dataReader.Close();
            }

            myCommand.Connection.Close();
         }

         return myPayeeInformation;
      }
     /// <summary>
     /// Loads one complete payee by id and returns null when the procedure returns no row. A row
     /// that is returned must supply every column FillDataRecord reads.
     /// </summary>
     public static PayeeInformation GetItem(int payeeinformationId)
      {
         PayeeInformation myPayeeInformation = null;

         using (DbCommand myCommand = AppConfiguration.CreateCommand())
         {
			 	
            myCommand.CommandType = CommandType.StoredProcedure;
            myCommand.CommandText = "qaQt_spPayeeInformationSelectSingleItem";
			 			 Helpers.CreateParameter(myCommand, DbType.Int32, "@id", payeeinformationId);

            myCommand.Connection.Open();

            // CommandBehavior.CloseConnection ties the connection to the reader, so closing the
            // reader below already closes the connection.
            using (DbDataReader dataReader = myCommand.ExecuteReader(CommandBehavior.CloseConnection))
            {
               if (dataReader.Read())
               {
                  myPayeeInformation = FillDataRecord(dataReader);
               }

               dataReader.Close();
            }

            myCommand.Connection.Close();
         }

         return myPayeeInformation;
      }

      /// <summary>
      /// Returns every payee the search procedure yields for the criteria, in the order the rows
      /// arrive. The collection is created before the query runs, so an empty result gives an empty
      /// collection and never null.
      /// </summary>
      public static PayeeInformationCollection GetList(PayeeInformationCriteria payeeinformationCriteria)
      {
         PayeeInformationCollection myPayeeInformationCollection = new PayeeInformationCollection();

         using (DbCommand myCommand = AppConfiguration.CreateCommand())
         {
            myCommand.CommandType = CommandType.StoredProcedure;
            // The search keeps to the name and payee type of the criteria; left unset, they filter
            // nothing.
            myCommand.CommandText = "qaQt_spPayeeInformationSearchList";
            Helpers.CreateParameter(myCommand, DbType.String, "@name", payeeinformationCriteria.mName);
            Helpers.CreateParameter(myCommand, DbType.String, "@payee_type", payeeinformationCriteria.mPayeeType);

            myCommand.Connection.Open();

            using (DbDataReader dataReader = myCommand.ExecuteReader())
            {
               // With no rows the loop is skipped, and the empty collection created above is
               // returned as it is.
               if (dataReader.HasRows)
               {
                  myPayeeInformationCollection = new PayeeInformationCollection();

                  while (dataReader.Read())
                  {
                     myPayeeInformationCollection.Add(FillDataRecord(dataReader));
                  }
                  dataReader.Close();
               }
            }
            myCommand.Connection.Close();
         }

         return myPayeeInformationCollection;
      }
      public static int SelectCountForGetList(PayeeInformationCriteria payeeinformationCriteria)
      {
         using (DbCommand myCommand = AppConfiguration.CreateCommand())
         {
            myCommand.CommandType = CommandType.StoredProcedure;
            myCommand.CommandText = "qaQt_spPayeeInformationSearchList";

             DbParameter myParameter = myCommand.CreateParameter();
             myParameter.DbType = System.Data.DbType.Int32;
             // InputOutput with a starting value of 0 sends 0 in and lets the procedure overwrite
             // it; if the procedure sets it to 17, the method returns 17.
             myParameter.Direction = System.Data.ParameterDirection.InputOutput;
             myParameter.ParameterName = "@record_count";
             myParameter.Value = 0;
             myCommand.Parameters.Add(myParameter);
            Helpers.CreateParameter(myCommand, DbType.String, "@name", payeeinformationCriteria.mName);
            Helpers.CreateParameter(myCommand, DbType.String, "@payee_type", payeeinformationCriteria.mPayeeType);

            myCommand.Connection.Open();
            myCommand.ExecuteNonQuery();
            myCommand.Connection.Close();
            // The value is read after the connection is closed, which works because output
            // parameters are filled once ExecuteNonQuery has completed. The unboxing cast requires
            // a boxed Int32, so a DBNull value here throws InvalidCastException.
            return (int)myCommand.Parameters["@record_count"].Value;
         }
      }
      /// <summary>
      /// Writes one payee through a single procedure call and returns the id that Helpers reads
      /// back from the command. None of the parameters set here carry the code, ref_id, ref_table,
      /// name columns or ledger amount that FillDataRecord reads.
      /// </summary>
      public static int Save(PayeeInformation myPayeeInformation)
      {
         // Validation runs before any command is built, so an invalid payee never reaches the
         // database and raises InvalidSaveOperationException instead.
         if (!myPayeeInformation.Validate( ))
         {
            throw new InvalidSaveOperationException("Can't save a payeeinformation in an Invalid state. Make sure that IsValid() returns true before you call Save().");
         }

         int id = 0;
         using (DbCommand myCommand = AppConfiguration.CreateCommand())
         {
            myCommand.CommandType = CommandType.StoredProcedure;
            myCommand.CommandText = "qaQt_spPayeeInformationInsertUpdateSingleItem";

			Helpers.CreateParameter(myCommand, DbType.String, "@name", myPayeeInformation.mName);
			Helpers.CreateParameter(myCommand, DbType.String, "@payable_to", myPayeeInformation.mPayableTo);
			Helpers.CreateParameter(myCommand, DbType.String, "@address_1", myPayeeInformation.mAddress1);
			Helpers.CreateParameter(myCommand, DbType.String, "@address_2", myPayeeInformation.mAddress2);
			Helpers.CreateParameter(myCommand, DbType.String, "@contact_no", myPayeeInformation.mContactNo);
			Helpers.CreateParameter(myCommand, DbType.String, "@fax_no", myPayeeInformation.mFaxNo);
			Helpers.CreateParameter(myCommand, DbType.String, "@tin_no", myPayeeInformation.mTinNo);
			Helpers.CreateParameter(myCommand, DbType.String, "@payee_type", myPayeeInformation.mPayeeType);
			Helpers.CreateParameter(myCommand, DbType.Boolean, "@active", myPayeeInformation.mActive);
			Helpers.CreateParameter(myCommand, DbType.Boolean, "@vatable", myPayeeInformation.mVatable);
			Helpers.CreateParameter(myCommand, DbType.Int32, "@vatable_coa_id", myPayeeInformation.mVatableCoaId);
			Helpers.CreateParameter(myCommand, DbType.Int32, "@terms", myPayeeInformation.mTerms);
			Helpers.CreateParameter(myCommand, DbType.Double, "@tax_rate", myPayeeInformation.mTaxRate);
			Helpers.CreateParameter(myCommand, DbType.Int32, "@tax_coa_id", myPayeeInformation.mTaxCoaId);
			Helpers.CreateParameter(myCommand, DbType.Int32, "@coa_id", myPayeeInformation.mCoaId);
			Helpers.CreateParameter(myCommand, DbType.Boolean, "@post", myPayeeInformation.mPost);
			Helpers.CreateParameter(myCommand, DbType.Boolean, "@is_individual", myPayeeInformation.mIsIndividual);
			Helpers.CreateParameter(myCommand, DbType.String, "@lastname", myPayeeInformation.mLastname);
			Helpers.CreateParameter(myCommand, DbType.String, "@firstname", myPayeeInformation.mFirstname);
			Helpers.CreateParameter(myCommand, DbType.String, "@middlename", myPayeeInformation.mMiddlename);
			Helpers.CreateParameter(myCommand, DbType.Int32, "@atc_code_id", myPayeeInformation.mAtcCodeId);
			Helpers.CreateParameter(myCommand, DbType.Int32, "@payment_type_id", myPayeeInformation.mPaymentTypeId);
			Helpers.CreateParameter(myCommand, DbType.Int32, "@bank_branch_id", myPayeeInformation.mBankBranchId);
			// This helper is called after the field parameters and receives the whole entity. The
			// id and concurrency values are later read back from this same command.
			Helpers.SetSaveParameters(myCommand, myPayeeInformation);

            myCommand.Connection.Open();
            int rowAffected = myCommand.ExecuteNonQuery();

            // Zero affected rows is treated as a concurrency conflict. The connection is closed
            // and DBConcurrencyException is thrown, so the entity's concurrency value is left as
            // it was and no id is returned.
            if (rowAffected == 0)
            {
               myCommand.Connection.Close();
               throw new DBConcurrencyException("Can't update payeeinformation as it has been updated by someone else");
            }

            // Storing the returned concurrency value on the entity means later use of this object
            // sees the value from this write rather than the one it was loaded with.
            myPayeeInformation.mConcurrencyId = Helpers.GetConcurrencyId(myCommand);
            id = Helpers.GetBusinessBaseId(myCommand);

            myCommand.Connection.Close();
         }
         return id;
      }
      /// <summary>
      /// Deletes by id and reports whether any row was affected: 1 row gives true and 0 gives
      /// false. Unlike Save, no exception is raised when nothing matches.
      /// </summary>
      public static bool Delete(int id)
      {
         int rowAffected = 0;

         using (DbCommand myCommand = AppConfiguration.CreateCommand())
         {
            myCommand.CommandType = CommandType.StoredProcedure;
            myCommand.CommandText = "qaQt_spPayeeInformationDeleteSingleItem";
            Helpers.CreateParameter(myCommand, DbType.Int32, "@id", id);

            myCommand.Connection.Open();

            rowAffected = myCommand.ExecuteNonQuery();

            myCommand.Connection.Close();
         }

         return rowAffected > 0;
      }

      /// <summary>
      /// Maps the current row into a new PayeeInformation by column name, so column order does not
      /// matter but every named column must be present. The typed getters are called without a
      /// DBNull check, so each of these columns must hold a value in every row.
      /// </summary>
      private static PayeeInformation FillDataRecord(IDataRecord myDataRecord)
      {
         PayeeInformation mPayeeInformation = new PayeeInformation();
		mPayeeInformation.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
		mPayeeInformation.mCode = myDataRecord.GetString(myDataRecord.GetOrdinal("code"));
		mPayeeInformation.mName = myDataRecord.GetString(myDataRecord.GetOrdinal("name"));
		mPayeeInformation.mPayableTo = myDataRecord.GetString(myDataRecord.GetOrdinal("payable_to"));
		mPayeeInformation.mAddress1 = myDataRecord.GetString(myDataRecord.GetOrdinal("address_1"));
		mPayeeInformation.mAddress2 = myDataRecord.GetString(myDataRecord.GetOrdinal("address_2"));
		mPayeeInformation.mContactNo = myDataRecord.GetString(myDataRecord.GetOrdinal("contact_no"));
		mPayeeInformation.mFaxNo = myDataRecord.GetString(myDataRecord.GetOrdinal("fax_no"));
		mPayeeInformation.mTinNo = myDataRecord.GetString(myDataRecord.GetOrdinal("tin_no"));
		mPayeeInformation.mPayeeType = myDataRecord.GetString(myDataRecord.GetOrdinal("payee_type"));
		mPayeeInformation.mActive = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("active"));
		mPayeeInformation.mVatable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("vatable"));
		mPayeeInformation.mVatableCoaId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("vatable_coa_id"));
		mPayeeInformation.mTerms = myDataRecord.GetInt32(myDataRecord.GetOrdinal("terms"));
		mPayeeInformation.mTaxRate = myDataRecord.GetDouble(myDataRecord.GetOrdinal("tax_rate"));
		mPayeeInformation.mTaxCoaId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("tax_coa_id"));
		mPayeeInformation.mCoaId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("coa_id"));
		mPayeeInformation.mRefId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("ref_id"));
		mPayeeInformation.mRefTable = myDataRecord.GetString(myDataRecord.GetOrdinal("ref_table"));
		mPayeeInformation.mPost = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("post"));
		mPayeeInformation.mIsIndividual = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("is_individual"));
		mPayeeInformation.mLastname = myDataRecord.GetString(myDataRecord.GetOrdinal("lastname"));
		mPayeeInformation.mFirstname = myDataRecord.GetString(myDataRecord.GetOrdinal("firstname"));
		mPayeeInformation.mMiddlename = myDataRecord.GetString(myDataRecord.GetOrdinal("middlename"));
		mPayeeInformation.mAtcCodeId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("atc_code_id"));
		mPayeeInformation.mPaymentTypeId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("payment_type_id"));
		mPayeeInformation.mBankBranchId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("bank_branch_id"));
		mPayeeInformation.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
		// The cast requires concurrency_id to come back as a raw byte array.
		mPayeeInformation.mConcurrencyId = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("concurrency_id"));
		// These name columns and ledger_amount are read here but are not among the parameters Save
		// sets.
		mPayeeInformation.mPayeeTypeName = myDataRecord.GetString(myDataRecord.GetOrdinal("payee_type_name"));
		mPayeeInformation.mTaxCoaIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("tax_coa_id_name"));
		mPayeeInformation.mCoaIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("coa_id_name"));
		mPayeeInformation.mVatableCoaIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("vatable_coa_id_name"));
		mPayeeInformation.mAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("ledger_amount"));

         return mPayeeInformation;
      }
     /// <summary>
     /// Reads only the id column, so the verify procedure's result needs no other column.
     /// </summary>
     private static PayeeInformation FillDataRecordVerify(IDataRecord myDataRecord)
      {
         PayeeInformation mPayeeInformation = new PayeeInformation();
		mPayeeInformation.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));

         return mPayeeInformation;
      }

      
   }
}
