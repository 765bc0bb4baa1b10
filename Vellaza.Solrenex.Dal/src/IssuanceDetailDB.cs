using System;
using System.Text;
using System.Data.Common;
using System.Data;

using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Validation;

namespace Vellaza.Solrenex.Dal
{
    /// <summary>
    /// Static data-access class for issuance detail lines. Every method opens its own connection
    /// from AppConfiguration.CreateCommand and closes it before returning, so callers never hold a
    /// connection between calls.
    /// </summary>
    public class IssuanceDetailDB
    {
        /// <summary>
        /// This method gets a record from the issuance detail table, populates an
        /// IssuanceDetail object with data from the record and returns it.
        /// </summary>
        /// <param name="issuancedetailId">Specifies the issuancedetail</param>
        /// <returns>Returns a populated IssuanceDetail, or null if none was found.</returns>
        public static IssuanceDetail GetItem(int issuancedetailId)
        {
            IssuanceDetail issuancedetail = null;

            //Creates a command object, specifies the stored procedure
            //to be executed and adds parameters including
            //parameter direction and data type
            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spIssuanceDetailSelectSingleItem";

                Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", issuancedetailId);

                dbCommand.Connection.Open();
                using (DbDataReader reader = dbCommand.ExecuteReader())
                {
                    //Reads the record
                    if (reader.Read())
                    {
                        //Calls the FillDataRecord method to populate the
                        //IssuanceDetail object

                        issuancedetail = FillDataRecord(reader);
                    }
                    reader.Close();
                }

                dbCommand.Connection.Close();

            }
            return issuancedetail;
        }

        /// <summary>
        /// This method gets the records from the issuance detail table that match
        /// the criteria, populates an IssuanceDetail Collection with them and returns it.
        /// </summary>
        /// <param name="issuancedetailCriteria">Specifies the search criteria.</param>
        /// <returns>Returns a populated collection of type
        /// IssuanceDetailCollection.</returns>
        public static IssuanceDetailCollection GetList(IssuanceDetailCriteria issuancedetailCriteria)
        {
            // Starts with an empty collection so an empty result returns an empty collection,
            // never null.
            IssuanceDetailCollection issuancedetails = new IssuanceDetailCollection();

            //Creates a command object, specifies the stored procedure
            //to be executed and adds parameters including
            //parameter direction and data type
            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spIssuanceDetailSearchList";

                Helpers.CreateParameter(dbCommand, DbType.Int32, "@issuance_id", issuancedetailCriteria.mIssuanceId);
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@product_id", issuancedetailCriteria.mProductId);
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", issuancedetailCriteria.mId);

                dbCommand.Connection.Open();
                using (DbDataReader reader = dbCommand.ExecuteReader())
                {
                    //Verify that data is retrieved
                    if (reader.HasRows)
                    {
                        // Replaces the collection created above with another empty one; the result
                        // is the same either way.
                        issuancedetails = new IssuanceDetailCollection(); //Initializes an empty Collection

                        //Reads the retrieved records and adds them to the
                        //IssuanceDetailCollection
                        while (reader.Read())
                        {
                            //Calls the FillDataRecord method to populate the
                            //IssuanceDetail Collection
                            issuancedetails.Add(FillDataRecord(reader));
                        }
                        // Only closed here when rows were found; otherwise the using block closes
                        // the reader.
                        reader.Close();
                    }
                }
                dbCommand.Connection.Close();
            }

            return issuancedetails;
        }

        /// <summary>
        /// This method returns the number of records within
        /// IssuanceDetail Collection
        /// </summary>
        /// <param name="issuancedetailCriteria">Specifies the search criteria.</param>
        /// <returns>Returns the record count.</returns>
        public static int SelectCountForGetList(IssuanceDetailCriteria issuancedetailCriteria)
        {
            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spIssuanceDetailSearchList";

                // Shares the search procedure with GetList; adding @record_count as InputOutput
                // with a starting value of zero asks the procedure for a count only. GetList and
                // this method must pass the same filter parameters so the count matches the list.
                DbParameter parameter = dbCommand.CreateParameter();
                parameter.DbType = DbType.Int32;
                parameter.Direction = ParameterDirection.InputOutput;
                parameter.ParameterName = "@record_count";
                parameter.Value = 0;
                dbCommand.Parameters.Add(parameter);

                Helpers.CreateParameter(dbCommand, DbType.Int32, "@issuance_id", issuancedetailCriteria.mIssuanceId);
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@product_id", issuancedetailCriteria.mProductId);
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", issuancedetailCriteria.mId);

                dbCommand.Connection.Open();
                dbCommand.ExecuteNonQuery();
                dbCommand.Connection.Close();

                // The unboxing cast throws if the procedure leaves the value as DBNull or returns
                // a type other than Int32.
                return (int)dbCommand.Parameters["@record_count"].Value;

            }
        }

        /// <summary>
        /// This method is used to save (insert or update) an IssuanceDetail.
        /// </summary>
        /// <param name="myIssuanceDetail">
        /// Reference to the IssuanceDetail object being saved.
        /// </param>
        /// <returns>
        /// Integer, this is needed so that we can update 
        /// newly created items in a collection with corresponding database
        /// information such as Id or TransactionDate.
        /// </returns>
        /// <exception cref="DBConcurrencyException">Thrown when
        /// the IssuanceDetail object is an old version.</exception>
        /// <exception cref="InvalidSaveOperationException">Thrown when
        /// the IssuanceDetail object fails validation.</exception>
        public static int Save(IssuanceDetail myIssuanceDetail)
        {
            //WARNING: Do not remove the following lines!
            if (!myIssuanceDetail.Validate())
            {
                throw new InvalidSaveOperationException("Can't save a issuancedetail in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }

            int issuancedetailId = 0;

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spIssuanceDetailInsertUpdateSingleItem";                
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@issuance_id", myIssuanceDetail.mIssuanceId);
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@search_barcode_id", myIssuanceDetail.mSearchBarcodeId);
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@product_id", myIssuanceDetail.mProductId);
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@receiving_detail_id", myIssuanceDetail.mReceivingDetailId);
                // A null string is sent as an empty string so that FillDataRecord can later read
                // the column back with GetString without hitting DBNull.
                Helpers.CreateParameter(dbCommand, DbType.String, "@receiving_number", myIssuanceDetail.mRrNumber == null ? "" : myIssuanceDetail.mRrNumber);
                Helpers.CreateParameter(dbCommand, DbType.String, "@jo_machine", myIssuanceDetail.mJoMachine == null ? "" : myIssuanceDetail.mJoMachine);
                Helpers.CreateParameter(dbCommand, DbType.Decimal, "@quantity", myIssuanceDetail.mQuantity);
                Helpers.CreateParameter(dbCommand, DbType.String, "@remarks", myIssuanceDetail.mRemarks == null ? "" : myIssuanceDetail.mRemarks);

                Helpers.SetSaveParameters(dbCommand, myIssuanceDetail);

                dbCommand.Connection.Open();
                // The procedure reports zero affected rows when the version check in
                // SetSaveParameters does not match, so zero is treated as a concurrency conflict
                // rather than a missing row.
                int rowaffected = dbCommand.ExecuteNonQuery();
                if (rowaffected == 0)
                {
                    // The connection is closed first, since disposing the command does not close
                    // it.
                    dbCommand.Connection.Close();
                    throw new DBConcurrencyException("Can't update issuancedetail as it has been updated by someone else");
                }
                // Read after ExecuteNonQuery because output parameters are only filled once the
                // procedure has finished.
                issuancedetailId = Helpers.GetBusinessBaseId(dbCommand);

                dbCommand.Connection.Close();
            }
            return issuancedetailId;
        }//eof Save

        /// <summary>
        /// This method deletes a record from the issuance detail table.
        /// </summary>
        /// <param name="id">Specifies the issuancedetail
        /// to be deleted.</param>
        /// <returns>Boolean value. True if the delete operation was
        /// successful.</returns>
        public static bool Delete(int id)
        {
            //Initialized the record counter to zero
            int iCount = 0;

            //Creates a command object, specifies the stored procedure
            //to be executed and adds parameters including
            //parameter direction and data type.
            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {

                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spIssuanceDetailDeleteSingleItem";

                Helpers.CreateParameter(dbCommand, System.Data.DbType.Int32, "@id", id);

                dbCommand.Connection.Open();
                // Returns false when no row matched the id, for example when it was already
                // deleted; it does not throw.
                iCount = dbCommand.ExecuteNonQuery(); //Provides the updated record count
                dbCommand.Connection.Close();
            }
            //Returns the boolean value of true if the record count is greater
            //than zero
            return (iCount > 0);
        }//eof Delete

        /// <summary>
        /// This method takes an IDataRecord and populates an IssuanceDetail object
        /// with data.
        /// </summary>
        /// <param name="myDataRecord">Contains a populated data record</param>
        /// <returns>Returns an IssuanceDetail object.</returns>
        private static IssuanceDetail FillDataRecord(IDataRecord myDataRecord)
        {
            IssuanceDetail issuancedetail = new IssuanceDetail();
            // Columns are read by name, so the stored procedure may change column order, but
            // renaming or dropping any of these columns makes GetOrdinal throw
            // IndexOutOfRangeException.
            issuancedetail.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            issuancedetail.mIssuanceId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("issuance_id"));
            issuancedetail.mProductId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("product_id"));
            issuancedetail.mSearchBarcodeId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("search_barcode_id"));
            issuancedetail.mReceivingDetailId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("receiving_detail_id"));
            // GetString throws on a DBNull value, so the procedure must return an empty string
            // rather than NULL here. Save writes an empty string for a null value, which keeps a
            // saved row readable.
            issuancedetail.mRrNumber = myDataRecord.GetString(myDataRecord.GetOrdinal("receiving_number"));
            issuancedetail.mJoMachine = myDataRecord.GetString(myDataRecord.GetOrdinal("jo_machine"));
            issuancedetail.mQuantity = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("quantity"));
            // Read with GetInt32 even though quantity is read as decimal; the column must come
            // back as an int or GetInt32 throws InvalidCastException.
            issuancedetail.mReservedQty = myDataRecord.GetInt32(myDataRecord.GetOrdinal("reserved_qty"));
            issuancedetail.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
            issuancedetail.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));

            //View Property
            issuancedetail.mProductCode = myDataRecord.GetString(myDataRecord.GetOrdinal("product_code"));
            issuancedetail.mProductName = myDataRecord.GetString(myDataRecord.GetOrdinal("product_name"));
            issuancedetail.mUnitName = myDataRecord.GetString(myDataRecord.GetOrdinal("unit_name"));

            return issuancedetail;
        }

    }
}
