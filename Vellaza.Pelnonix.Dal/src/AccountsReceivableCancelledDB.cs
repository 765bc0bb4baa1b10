/*
 * Stores and loads cancelled accounts-receivable records through stored procedures, mapping rows
 * to AccountsReceivableCancelled objects. Each method builds a command with
 * AppConfiguration.CreateCommand, adds parameters through Helpers, opens the command's connection,
 * executes, and closes it. SaveByIdEncodedBy is a lighter write that sends only an id and an
 * encoder name. Save sends the full validated entity and checks for a concurrency conflict.
 * GetItem and GetList both map rows with FillDataRecord, and SelectCountForGetList runs GetList's
 * procedure to get a count.
 */
#region lib

using System;
using System.Data;
using System.Data.Common;

using Vellaza.Pelnonix.Validation;
using Vellaza.Pelnonix.BusinessEntities;

#endregion lib

namespace Vellaza.Pelnonix.Dal
{
  ///<summary>
  /// This class is used to save/edit/read accountsreceivablecancelled objects to the database.
  /// e.g. to perform SELECT, INSERT, UPDATE and DELETE methods.
  /// </summary>
  public class AccountsReceivableCancelledDB
  {

        ///<summary>
        /// This save a single AccountsReceivableCancelled object.
        ///</summary>
        public static bool SaveByIdEncodedBy(int id, string encoded_by)
        {

            // Holds the affected-row count; the method returns true only when it is above zero, so
            // a -1 from a procedure that suppresses counts reads as false.
            int result = 0;

            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "qaQt_spAccountsReceivableCancelledInsertUpdateByIdEncodedBy";

                // Unlike Save, there is no entity validation and no concurrency check; only the id
                // and encoder name are sent.
                Helpers.CreateParameter(cmd, DbType.Int32, "@id", id);
                Helpers.CreateParameter(cmd, DbType.String, "@encoded_by", encoded_by);

                cmd.Connection.Open();
                result = cmd.ExecuteNonQuery();               
                cmd.Connection.Close();
            }
            return result > 0;
        }

        ///<summary>
        ///This overloaded method takes the ID of the accountsreceivablecancelled and returns the related AccountsReceivableCancelled object.
        ///</summary>
      ///<param name="accountsreceivablecancelledId">The id of the accountsreceivablecancelled</param>
      public static AccountsReceivableCancelled GetItem(int accountsreceivablecancelledId)
      {
        // Stays null when no row matches, so callers must check for null.
        AccountsReceivableCancelled accountsreceivablecancelled = null;

        using (DbCommand cmd = AppConfiguration.CreateCommand())
        {
          cmd.CommandType = CommandType.StoredProcedure;
          cmd.CommandText = "qaQt_spAccountsReceivableCancelledSelectSingleItem";

          Helpers.CreateParameter(cmd, DbType.Int32, "@id", accountsreceivablecancelledId);

          cmd.Connection.Open();
          using (DbDataReader myReader = cmd.ExecuteReader())
          {
            // Only the first row is mapped; any extra rows are ignored.
            if (myReader.Read())
            {
              accountsreceivablecancelled = FillDataRecord(myReader);
            }
            myReader.Close();
          }
          cmd.Connection.Close();
        }
        return accountsreceivablecancelled;
      }

      ///<summary>
      ///Returns a AccountsReceivableCancelledCollection object with all accountsreceivablecancelleds.
      ///</summary>
      public static AccountsReceivableCancelledCollection GetList(AccountsReceivableCancelledCriteria accountsreceivablecancelledCriteria)
      {
        // Starts empty, so a search with no rows returns an empty collection rather than null.
        AccountsReceivableCancelledCollection collection = new AccountsReceivableCancelledCollection();

        using (DbCommand cmd = AppConfiguration.CreateCommand())
        {
          cmd.CommandType = CommandType.StoredProcedure;
          // The procedure runs without any parameters from this method.
          cmd.CommandText = "qaQt_spAccountsReceivableCancelledSearchList";

          cmd.Connection.Open();
          {
            using (DbDataReader myReader = cmd.ExecuteReader())
            {
              // With no rows the loop is skipped and the empty collection from the start is
              // returned.
              if (myReader.HasRows)
              {
                collection = new AccountsReceivableCancelledCollection();
                while (myReader.Read())
                {
                  collection.Add(FillDataRecord(myReader));
                }
                myReader.Close();
              }
            }
            cmd.Connection.Close();
          }
        }
        return collection;
      }

      ///<summary>
      ///Returns an int with total count of accountsreceivablecancelled.
      ///</summary>
      public static int SelectCountForGetList(AccountsReceivableCancelledCriteria accountsreceivablecancelledCriteria)
      {
        using (DbCommand cmd = AppConfiguration.CreateCommand())
        {
          cmd.CommandType = CommandType.StoredProcedure;
          // This is the same procedure GetList uses; here no rows are read and the count comes
          // back through @record_count.
          cmd.CommandText = "qaQt_spAccountsReceivableCancelledSearchList";

          DbParameter outputCountingParameter = cmd.CreateParameter();
          outputCountingParameter.DbType = DbType.Int32;
          // InputOutput with a starting value of 0 lets the procedure overwrite the value that
          // carries the count.
          outputCountingParameter.Direction = ParameterDirection.InputOutput;
          outputCountingParameter.ParameterName = "@record_count";
          outputCountingParameter.Value = 0;
          cmd.Parameters.Add(outputCountingParameter);

          cmd.Connection.Open();
          cmd.ExecuteNonQuery();
          cmd.Connection.Close();

          // Output values are filled once ExecuteNonQuery returns; the (int) cast throws if the
          // procedure leaves the parameter NULL.
          return (int)cmd.Parameters["@record_count"].Value;
        }
      }

      ///<summary>
      /// Saves a single AccountsReceivableCancelled object.
      ///</summary>
      public static int Save(AccountsReceivableCancelled myAccountsReceivableCancelled)
      {
        // Validation runs before any command is built, so an invalid entity never reaches the
        // database.
        if (!myAccountsReceivableCancelled.Validate())
          throw new InvalidSaveOperationException("Can't save a accountsreceivablecancelled in an Invalid state. Make sure that IsValid() returns true before you call Save().");

        int result = 0;

        using (DbCommand cmd = AppConfiguration.CreateCommand())
        {
          cmd.CommandType = CommandType.StoredProcedure;
          cmd.CommandText = "qaQt_spAccountsReceivableCancelledInsertUpdateSingleItem";

          // These four fields are the values specific to a cancellation, each sent with an
          // explicit DbType.
          Helpers.CreateParameter(cmd, DbType.DateTime, "@date_created", myAccountsReceivableCancelled.mDateCreated);
          Helpers.CreateParameter(cmd, DbType.String, "@encoded_by", myAccountsReceivableCancelled.mEncodedBy);
          Helpers.CreateParameter(cmd, DbType.Int32, "@reference_id", myAccountsReceivableCancelled.mReferenceId);
          Helpers.CreateParameter(cmd, DbType.Int32, "@reverse_id", myAccountsReceivableCancelled.mReverseId);

          // Add the rest of the parameters.
          Helpers.SetSaveParameters(cmd, myAccountsReceivableCancelled);

          cmd.Connection.Open();

          // The affected-row count is the only success signal the save checks.
          int rowAffected = cmd.ExecuteNonQuery();

          // An exact 0 is read as a concurrency conflict and raised as DBConcurrencyException, for
          // inserts and updates alike; -1 does not trigger it.
          if (rowAffected == 0)
          {
            cmd.Connection.Close();
            throw new DBConcurrencyException("Can't update accountsreceivablecancelled as it has been updated by someone else");
          }

          // Get the latest id (in case of an insert) and the concurrency id.
          myAccountsReceivableCancelled.mConcurrencyId = Helpers.GetConcurrencyId(cmd);
          // The id read back is returned; the entity's mId field is not changed here.
          result = Helpers.GetBusinessBaseId(cmd);

          cmd.Connection.Close();
        }
        return result;
      }

      ///<summary>
      ///Deletes a single AccountsReceivableCancelled object.
      ///</summary>
      public static bool Delete(int id)
      {
        int result = 0;

        using (DbCommand cmd = AppConfiguration.CreateCommand())
        {
          cmd.CommandType = CommandType.StoredProcedure;
          cmd.CommandText = "qaQt_spAccountsReceivableCancelledDeleteSingleItem";

          Helpers.CreateParameter(cmd, DbType.Int32, "@id", id);

          cmd.Connection.Open();
          result = cmd.ExecuteNonQuery();
          cmd.Connection.Close();
        }

        // True only when the procedure reports at least one affected row; an unknown id gives
        // false rather than throwing.
        return result > 0;
      }


      ///<summary>
      ///A private method that loads a single AccountsReceivableCancelled object.
      ///</summary>
      private static AccountsReceivableCancelled FillDataRecord(IDataRecord myDataRecord)
      {
        AccountsReceivableCancelled myAccountsReceivableCancelled = new AccountsReceivableCancelled();

        // Each column is found by name, and the typed getters throw on NULL, so all these columns
        // must be present and non-null.
        myAccountsReceivableCancelled.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
        myAccountsReceivableCancelled.mDateCreated = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date_created"));
        myAccountsReceivableCancelled.mEncodedBy = myDataRecord.GetString(myDataRecord.GetOrdinal("encoded_by"));
        myAccountsReceivableCancelled.mReferenceId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("reference_id"));
        myAccountsReceivableCancelled.mReverseId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("reverse_id"));
        myAccountsReceivableCancelled.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
        // The raw value is cast to byte[]; a NULL concurrency_id fails the cast.
        myAccountsReceivableCancelled.mConcurrencyId = (byte[])(myDataRecord.GetValue(myDataRecord.GetOrdinal("concurrency_id")));

        return myAccountsReceivableCancelled;
      }
  }
}
