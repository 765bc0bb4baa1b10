/*
 * Reads and writes accounts-payable reversing entry records through stored procedures, turning
 * result rows into AccountsPayableReversingEntries objects. Every method follows the same
 * sequence: it gets a command from AppConfiguration.CreateCommand, sets the procedure name and
 * adds parameters through Helpers, opens the command's connection, executes, and closes it. There
 * are two row mappers. FillDataRecord reads the table's own columns, including the concurrency
 * value. FillDataRecordReversingEntries reads a wider per-supplier listing with product, document
 * and supplier columns. Save stores the concurrency value it reads back on the entity and returns
 * the id it reads back.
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
  /// This class is used to save/edit/read accountspayablereversingentries objects to the database.
  /// e.g. to perform SELECT, INSERT, UPDATE and DELETE methods.
  /// </summary>
  public class AccountsPayableReversingEntriesDB
  {
            ///<summary>
        ///Returns a AccountsPayableReversingEntriesCollection object with the reversing entries of a supplier.
        ///</summary>
                public static AccountsPayableReversingEntriesCollection GetListReversingEntries(int supplier_id)
                {
                // Starts as an empty collection, so a supplier with no matching rows gives an
                // empty result rather than null.
                AccountsPayableReversingEntriesCollection collection = new AccountsPayableReversingEntriesCollection();

                                using (DbCommand cmd = AppConfiguration.CreateCommand())
                {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                // This procedure returns the wide listing shape, so its rows are mapped with
                // FillDataRecordReversingEntries instead of FillDataRecord.
                cmd.CommandText = "qaQt_spAccountsPayableReversingEntriesSearchListBySupplier";
                                Helpers.CreateParameter(cmd, DbType.Int32, "@supplier_id", supplier_id);

                    // ExecuteReader needs an open connection, so the connection attached to the
                    // command is opened first.
                    cmd.Connection.Open();
                        using (DbDataReader myReader = cmd.ExecuteReader())
                        {
                            // With no rows the loop is skipped and the empty collection created at
                            // the start is returned.
                            if (myReader.HasRows)
                            {
                                collection = new AccountsPayableReversingEntriesCollection();
                                while (myReader.Read())
                                {
                                    // Each row becomes a new entity, added in the order the
                                    // procedure returns the rows.
                                    collection.Add(FillDataRecordReversingEntries(myReader));
                                }
                                myReader.Close();
                            }
                        }
                        cmd.Connection.Close();
                    }
                return collection;
                }
      ///<summary>
      ///This overloaded method takes the ID of the accountspayablereversingentries and returns the related AccountsPayableReversingEntries object.
      ///</summary>
      ///<param name="accountspayablereversingentriesId">The id of the accountspayablereversingentries</param>
      public static AccountsPayableReversingEntries GetItem(int accountspayablereversingentriesId)
      {
        // Stays null when the procedure returns no row, so callers must check for null.
        AccountsPayableReversingEntries accountspayablereversingentries = null;

        using (DbCommand cmd = AppConfiguration.CreateCommand())
        {
          cmd.CommandType = CommandType.StoredProcedure;
          cmd.CommandText = "qaQt_spAccountsPayableReversingEntriesSelectSingleItem";

          Helpers.CreateParameter(cmd, DbType.Int32, "@id", accountspayablereversingentriesId);

          cmd.Connection.Open();
          using (DbDataReader myReader = cmd.ExecuteReader())
          {
            // Only the first row is read; any further rows are ignored.
            if (myReader.Read())
            {
              accountspayablereversingentries = FillDataRecord(myReader);
            }
            myReader.Close();
          }
          cmd.Connection.Close();
        }
        return accountspayablereversingentries;
      }

      ///<summary>
      ///Returns a AccountsPayableReversingEntriesCollection object with all accountspayablereversingentriess.
      ///</summary>
      public static AccountsPayableReversingEntriesCollection GetList(AccountsPayableReversingEntriesCriteria accountspayablereversingentriesCriteria)
      {
        // Starts empty, so a search with no rows returns an empty collection, not null.
        AccountsPayableReversingEntriesCollection collection = new AccountsPayableReversingEntriesCollection();

        using (DbCommand cmd = AppConfiguration.CreateCommand())
        {
          cmd.CommandType = CommandType.StoredProcedure;
          // No parameters are added here, so the procedure runs without any filter values from
          // this method.
          cmd.CommandText = "qaQt_spAccountsPayableReversingEntriesSearchList";

          cmd.Connection.Open();
          {
            using (DbDataReader myReader = cmd.ExecuteReader())
            {
              if (myReader.HasRows)
              {
                collection = new AccountsPayableReversingEntriesCollection();
                while (myReader.Read())
                {
                  // FillDataRecord needs the id, disable and concurrency_id columns in every row,
                  // so this procedure must return the table's own column set.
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
      ///Returns an int with total count of accountspayablereversingentries.
      ///</summary>
      public static int SelectCountForGetList(AccountsPayableReversingEntriesCriteria accountspayablereversingentriesCriteria)
      {
        using (DbCommand cmd = AppConfiguration.CreateCommand())
        {
          cmd.CommandType = CommandType.StoredProcedure;
          // Runs the same search procedure as GetList but reads no rows; only the count comes
          // back, through @record_count.
          cmd.CommandText = "qaQt_spAccountsPayableReversingEntriesSearchList";

          DbParameter outputCountingParameter = cmd.CreateParameter();
          outputCountingParameter.DbType = DbType.Int32;
          // InputOutput with a starting value of 0 lets the procedure overwrite the parameter,
          // which is how the count is returned instead of in a result set.
          outputCountingParameter.Direction = ParameterDirection.InputOutput;
          outputCountingParameter.ParameterName = "@record_count";
          outputCountingParameter.Value = 0;
          cmd.Parameters.Add(outputCountingParameter);

          cmd.Connection.Open();
          // ExecuteNonQuery runs the procedure to completion and discards any result set, so the
          // output parameter is filled when it returns.
          cmd.ExecuteNonQuery();
          cmd.Connection.Close();

          // The output value stays readable after the connection closes; the (int) cast throws if
          // the procedure leaves it NULL.
          return (int)cmd.Parameters["@record_count"].Value;
        }
      }

      ///<summary>
      /// Saves a single AccountsPayableReversingEntries object.
      ///</summary>
      public static int Save(AccountsPayableReversingEntries myAccountsPayableReversingEntries)
      {
        // Validation runs before any database work, so an invalid entity never opens a connection
        // or sends parameters.
        if (!myAccountsPayableReversingEntries.Validate())
          throw new InvalidSaveOperationException("Can't save a accountspayablereversingentries in an Invalid state. Make sure that IsValid() returns true before you call Save().");

        int result = 0;

        using (DbCommand cmd = AppConfiguration.CreateCommand())
        {
          cmd.CommandType = CommandType.StoredProcedure;
          cmd.CommandText = "qaQt_spAccountsPayableReversingEntriesInsertUpdateSingleItem";

          // These four ids are the fields specific to a reversing entry, each sent as Int32.
          Helpers.CreateParameter(cmd, DbType.Int32, "@accounts_payable_id", myAccountsPayableReversingEntries.mAccountsPayableId);
          Helpers.CreateParameter(cmd, DbType.Int32, "@accounts_payable_source_id", myAccountsPayableReversingEntries.mAccountsPayableSourceId);
          Helpers.CreateParameter(cmd, DbType.Int32, "@receiving_id", myAccountsPayableReversingEntries.mReceivingId);
          Helpers.CreateParameter(cmd, DbType.Int32, "@receiving_detail_id", myAccountsPayableReversingEntries.mReceivingDetailId);

          // Add the rest of the parameters.
          Helpers.SetSaveParameters(cmd, myAccountsPayableReversingEntries);

          cmd.Connection.Open();

          // The affected-row count decides whether the write counts as successful.
          int rowAffected = cmd.ExecuteNonQuery();

          // Only an exact 0 is treated as a lost concurrency race; a -1 from a procedure that
          // suppresses row counts passes this check.
          if (rowAffected == 0)
          {
            cmd.Connection.Close();
            throw new DBConcurrencyException("Can't update accountspayablereversingentries as it has been updated by someone else");
          }

          // Get the latest id (in case of an insert) and the concurrency id.
          myAccountsPayableReversingEntries.mConcurrencyId = Helpers.GetConcurrencyId(cmd);
          // The id is returned to the caller; the entity's own mId field is not set here.
          result = Helpers.GetBusinessBaseId(cmd);

          cmd.Connection.Close();
        }
        return result;
      }

      ///<summary>
      ///Deletes a single AccountsPayableReversingEntries object.
      ///</summary>
      public static bool Delete(int id)
      {
        // Stays 0 unless the procedure reports affected rows.
        int result = 0;

        using (DbCommand cmd = AppConfiguration.CreateCommand())
        {
          cmd.CommandType = CommandType.StoredProcedure;
          cmd.CommandText = "qaQt_spAccountsPayableReversingEntriesDeleteSingleItem";

          Helpers.CreateParameter(cmd, DbType.Int32, "@id", id);

          cmd.Connection.Open();
          result = cmd.ExecuteNonQuery();
          cmd.Connection.Close();
        }

        // True only when at least one row is reported as affected; an id that matches nothing
        // gives false, not an exception.
        return result > 0;
      }


      ///<summary>
      ///A private method that loads a single AccountsPayableReversingEntries object.
      ///</summary>
      private static AccountsPayableReversingEntries FillDataRecord(IDataRecord myDataRecord)
      {
        AccountsPayableReversingEntries myAccountsPayableReversingEntries = new AccountsPayableReversingEntries();

        // GetOrdinal throws if a named column is missing from the result set, and the typed
        // getters throw on NULL, so every column read here must be present and non-null.
        myAccountsPayableReversingEntries.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
        myAccountsPayableReversingEntries.mAccountsPayableId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("accounts_payable_id"));
        myAccountsPayableReversingEntries.mAccountsPayableSourceId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("accounts_payable_source_id"));
        myAccountsPayableReversingEntries.mReceivingId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("receiving_id"));
        myAccountsPayableReversingEntries.mReceivingDetailId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("receiving_detail_id"));
        myAccountsPayableReversingEntries.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
        // GetValue returns an object that is cast to byte[]; a NULL concurrency_id fails this
        // cast.
        myAccountsPayableReversingEntries.mConcurrencyId = (byte[])(myDataRecord.GetValue(myDataRecord.GetOrdinal("concurrency_id")));

        return myAccountsPayableReversingEntries;
      }


            ///<summary>
      ///A private method that loads a single AccountsPayableReversingEntries object.
      ///</summary>
      private static AccountsPayableReversingEntries FillDataRecordReversingEntries(IDataRecord myDataRecord)
      {
        AccountsPayableReversingEntries myAccountsPayableReversingEntries = new AccountsPayableReversingEntries();

      
                // Only listing fields are filled; id, disable and the concurrency value are not
                // set here, so these objects do not carry a concurrency value for Save.
                myAccountsPayableReversingEntries.mChartOfAccountId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("coa_id"));
                // Quantity, price and amount are read as double, and each must be non-null.
                myAccountsPayableReversingEntries.mQuantity = myDataRecord.GetDouble(myDataRecord.GetOrdinal("quantity"));
                myAccountsPayableReversingEntries.mUnitName = myDataRecord.GetString(myDataRecord.GetOrdinal("unit_name"));
                myAccountsPayableReversingEntries.mProductName = myDataRecord.GetString(myDataRecord.GetOrdinal("product_name"));
                myAccountsPayableReversingEntries.mPrice = myDataRecord.GetDouble(myDataRecord.GetOrdinal("price"));
                myAccountsPayableReversingEntries.mNormalBalance = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("normal_balance"));
                myAccountsPayableReversingEntries.mAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("amount"));
                // The document numbers are read with GetString, which throws on NULL, so the
                // procedure must supply a value for each one.
                myAccountsPayableReversingEntries.mSiNo = myDataRecord.GetString(myDataRecord.GetOrdinal("si_no"));
                myAccountsPayableReversingEntries.mDrNo = myDataRecord.GetString(myDataRecord.GetOrdinal("dr_no"));
                // dr_date must be a non-null date/time column for GetDateTime to succeed.
                myAccountsPayableReversingEntries.mDrDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("dr_date"));
                myAccountsPayableReversingEntries.mPoNo = myDataRecord.GetString(myDataRecord.GetOrdinal("po_no"));
                myAccountsPayableReversingEntries.mRrNo = myDataRecord.GetString(myDataRecord.GetOrdinal("rr_no"));
                myAccountsPayableReversingEntries.mPrNo = myDataRecord.GetString(myDataRecord.GetOrdinal("pr_no"));
                myAccountsPayableReversingEntries.mDeliveryId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("delivery_id"));
                myAccountsPayableReversingEntries.mProductId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("product_id"));
                myAccountsPayableReversingEntries.mSupplierId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("supplier_id"));
                myAccountsPayableReversingEntries.mSupplierIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("supplier_id_name"));
                // The receiving and source ids are filled here as well, so these rows keep their
                // links to the receiving record and the payable source.
                myAccountsPayableReversingEntries.mReceivingId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("receiving_id"));
                myAccountsPayableReversingEntries.mReceivingDetailId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("receiving_detail_id"));
                myAccountsPayableReversingEntries.mAccountsPayableSourceId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("accounts_payable_source_id"));
               
                
        return myAccountsPayableReversingEntries;
      }
  }
}
