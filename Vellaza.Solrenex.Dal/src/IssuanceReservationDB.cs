using System;
using System.Text;
using System.Data.Common;
using System.Data;

using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Validation;

namespace Vellaza.Solrenex.Dal
{
    /// <summary>
    /// Static data-access class for stock reservations against received lines for job orders. Each
    /// method opens and closes its own connection.
    /// </summary>
    public class IssuanceReservationDB
    {
        /// <summary>
        /// This method gets a record from the issuance reservation table, populates an
        /// IssuanceReservation object with data from the record and returns it.
        /// </summary>
        /// <param name="issuancereservationId">Specifies the issuancereservation</param>
        /// <returns>Returns a populated IssuanceReservation, or null if none was found.</returns>
        public static IssuanceReservation GetItem(int issuancereservationId)
        {
            IssuanceReservation issuancereservation = null;

            //Creates a command object, specifies the stored procedure
            //to be executed and adds parameters including
            //parameter direction and data type
            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spIssuanceReservationSelectSingleItem";

                Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", issuancereservationId);

                dbCommand.Connection.Open();
                using (DbDataReader reader = dbCommand.ExecuteReader())
                {
                    //Reads the record
                    if (reader.Read())
                    {
                        //Calls the FillDataRecord method to populate the
                        //IssuanceReservation object

                        issuancereservation = FillDataRecord(reader);
                    }
                    reader.Close();
                }

                dbCommand.Connection.Close();

            }
            return issuancereservation;
        }

        /// <summary>
        /// This method gets the records from the issuance reservation table that match
        /// the criteria, populates an IssuanceReservation Collection with them and returns it.
        /// </summary>
        /// <param name="issuancereservationCriteria">Specifies the search criteria.</param>
        /// <returns>Returns a populated collection of type
        /// IssuanceReservationCollection.</returns>
        public static IssuanceReservationCollection GetList(IssuanceReservationCriteria issuancereservationCriteria)
        {
            // Starts as an empty collection so an empty result is returned as an empty collection,
            // never null.
            IssuanceReservationCollection issuancereservations = new IssuanceReservationCollection();

            //Creates a command object, specifies the stored procedure
            //to be executed and adds parameters including
            //parameter direction and data type
            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spIssuanceReservationSearchList";

                // Unlike LandedCostDB, the dates are always sent, even when they are
                // DateTime.MinValue. A MinValue date passed to a SQL Server datetime parameter is
                // out of range and the call fails, so callers must set both dates.
                Helpers.CreateParameter(dbCommand, DbType.DateTime, "@start_date", issuancereservationCriteria.mStartDate);

                Helpers.CreateParameter(dbCommand, DbType.DateTime, "@end_date", issuancereservationCriteria.mEndDate);

                Helpers.CreateParameter(dbCommand, DbType.Boolean, "@is_reserved", issuancereservationCriteria.mIsReserved);

                // Maps the criteria field mIsAvailableToReserved to @is_available_to_reserve; the
                // two flags together select which reservations are listed.
                Helpers.CreateParameter(dbCommand, DbType.Boolean, "@is_available_to_reserve", issuancereservationCriteria.mIsAvailableToReserved);

                dbCommand.Connection.Open();
                using (DbDataReader reader = dbCommand.ExecuteReader())
                {
                    //Verify that data is retrieved
                    if (reader.HasRows)
                    {
                        issuancereservations = new IssuanceReservationCollection(); //Initializes an empty Collection

                        //Reads the retrieved records and adds them to the
                        //IssuanceReservationCollection
                        while (reader.Read())
                        {
                            //Calls the FillDataRecord method to populate the
                            //IssuanceReservation Collection
                            issuancereservations.Add(FillDataRecord(reader));
                        }
                        reader.Close();
                    }
                }
                dbCommand.Connection.Close();
            }

            return issuancereservations;
        }

        /// <summary>
        /// This method gets a reservation item record, populates an
        /// IssuanceReservation object with data from the record and returns it.
        /// </summary>
        /// <param name="issuancereservationId">Specifies the ID of the reservation item to
        /// retrieve.</param>
        /// <returns>Returns a populated IssuanceReservation, or null if none was found.</returns>
        public static IssuanceReservation GetItemDetail(int issuancereservationId)
        {
            IssuanceReservation issuancereservation = null;

            //Creates a command object, specifies the stored procedure
            //to be executed and adds parameters including
            //parameter direction and data type
            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spIssuanceReservationItemSelectSingleItem";

                Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", issuancereservationId);

                dbCommand.Connection.Open();
                using (DbDataReader reader = dbCommand.ExecuteReader())
                {
                    //Reads the record
                    if (reader.Read())
                    {
                        //Calls the FillDataRecord method to populate the
                        //IssuanceReservation object

                        issuancereservation = FillDataRecord(reader);
                    }
                    reader.Close();
                }

                dbCommand.Connection.Close();

            }
            return issuancereservation;
        }

        /// <summary>
        /// This method returns the number of records within
        /// IssuanceReservation Collection
        /// </summary>
        /// <param name="issuancereservationCriteria">Specifies the search criteria.</param>
        /// <returns>Returns the record count.</returns>
        public static int SelectCountForGetList(IssuanceReservationCriteria issuancereservationCriteria)
        {
            // Same procedure as GetList; the @record_count InputOutput parameter set to zero
            // requests a count. Keep the filter parameters identical to GetList so the count
            // matches.
            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spIssuanceReservationSearchList";

                DbParameter parameter = dbCommand.CreateParameter();
                parameter.DbType = DbType.Int32;
                parameter.Direction = ParameterDirection.InputOutput;
                parameter.ParameterName = "@record_count";
                parameter.Value = 0;
                dbCommand.Parameters.Add(parameter);

                Helpers.CreateParameter(dbCommand, DbType.DateTime, "@start_date", issuancereservationCriteria.mStartDate);
                Helpers.CreateParameter(dbCommand, DbType.DateTime, "@end_date", issuancereservationCriteria.mEndDate);
                Helpers.CreateParameter(dbCommand, DbType.Boolean, "@is_reserved", issuancereservationCriteria.mIsReserved);
                Helpers.CreateParameter(dbCommand, DbType.Boolean, "@is_available_to_reserve", issuancereservationCriteria.mIsAvailableToReserved);

                dbCommand.Connection.Open();
                dbCommand.ExecuteNonQuery();
                dbCommand.Connection.Close();

                // Throws InvalidCastException if the procedure leaves @record_count as DBNull.
                return (int)dbCommand.Parameters["@record_count"].Value;

            }
        }

        /// <summary>
        /// This method is used to save (insert or update) an IssuanceReservation.
        /// </summary>
        /// <param name="myIssuanceReservation">
        /// Reference to the IssuanceReservation object being saved.
        /// </param>
        /// <returns>
        /// Interger, This is needed so that we can update 
        /// newly created items in a collection with corresponding database
        /// information such as Id or TransactionDate.
        /// </returns>
        /// <exception cref="DBConcurrencyException">Thrown when
        /// the IssuanceReservation object is an old version.</exception>
        /// <exception cref="InvalidSaveOperationException">Thrown when
        /// the IssuanceReservation object fails validation.</exception>
        public static int Save(IssuanceReservation myIssuanceReservation)
        {
            //WARNING: Do not remove the following lines!
            if (!myIssuanceReservation.Validate())
            {
                throw new InvalidSaveOperationException("Can't save a issuancereservation in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }

            int issuancereservationId = 0;

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spIssuanceReservationInsertUpdateSingleItem";

                Helpers.CreateParameter(dbCommand, DbType.Int32, "@receiving_detail_id", myIssuanceReservation.mReceivingDetailId);
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@job_order_id", myIssuanceReservation.mJobOrderId);
                // Quantity is sent and read as Int32 here, so fractional reservation quantities
                // cannot be stored through this class.
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@quantity", myIssuanceReservation.mQuantity);
                // Unlike the fields below, a null remarks value is passed through without
                // substitution.
                Helpers.CreateParameter(dbCommand, DbType.String, "@remarks", myIssuanceReservation.mRemarks);
                // DBNull.Value.ToString() is an empty string, so a null value is saved as an empty
                // string and not as a database NULL.
                Helpers.CreateParameter(dbCommand, DbType.String, "@reserved_by", myIssuanceReservation.mReservedBy ?? DBNull.Value.ToString());
                // DateTime.MinValue marks an unset date; it is sent as NULL because that value is
                // outside the range of a SQL Server datetime column.
                if (myIssuanceReservation.mReservationDate != DateTime.MinValue)
                    Helpers.CreateParameter(dbCommand, DbType.DateTime, "@reservation_date", myIssuanceReservation.mReservationDate);
                else
                    Helpers.CreateParameter(dbCommand, DbType.DateTime, "@reservation_date", DBNull.Value);
                Helpers.CreateParameter(dbCommand, DbType.String, "@reservation_remarks", myIssuanceReservation.mReservationRemarks ?? DBNull.Value.ToString());

                Helpers.SetSaveParameters(dbCommand, myIssuanceReservation);

                dbCommand.Connection.Open();
                int rowaffected = dbCommand.ExecuteNonQuery();
                // Zero affected rows means the version check in SetSaveParameters failed, so the
                // save is reported as a concurrency conflict.
                if (rowaffected == 0)
                {
                    dbCommand.Connection.Close();
                    throw new DBConcurrencyException("Can't update issuancereservation as it has been updated by someone else");
                }
                // Output parameters are only available after ExecuteNonQuery has finished, so this
                // must follow the execute.
                issuancereservationId = Helpers.GetBusinessBaseId(dbCommand);

                dbCommand.Connection.Close();
            }
            return issuancereservationId;
        }//eof Save

        /// <summary>
        /// This method deletes a record from the issuance reservation table.
        /// </summary>
        /// <param name="id">Specifies the issuancereservation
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
                dbCommand.CommandText = "syBa_spIssuanceReservationDeleteSingleItem";

                Helpers.CreateParameter(dbCommand, System.Data.DbType.Int32, "@id", id);

                dbCommand.Connection.Open();
                // False when no row matched the id; no exception is raised for a missing record.
                iCount = dbCommand.ExecuteNonQuery(); //Provides the updated record count
                dbCommand.Connection.Close();
            }
            //Returns the boolean value of true if the record count is greater
            //than zero
            return (iCount > 0);
        }//eof Delete

        /// <summary>
        /// This method takes an IDataRecord and populates an IssuanceReservation object
        /// with data.
        /// </summary>
        /// <param name="myDataRecord">Contains a populated data record</param>
        /// <returns>Returns an IssuanceReservation object.</returns>
        private static IssuanceReservation FillDataRecord(IDataRecord myDataRecord)
        {
            IssuanceReservation issuancereservation = new IssuanceReservation();
            issuancereservation.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            issuancereservation.mReceivingDetailId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("receiving_detail_id"));
            issuancereservation.mJobOrderId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("job_order_id"));
            // Quantity is assigned again further down from the same column; the second assignment
            // wins, with the same value.
            issuancereservation.mQuantity = myDataRecord.GetInt32(myDataRecord.GetOrdinal("quantity"));
            issuancereservation.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));

            // These columns come from joined tables and are not written by Save. GetString throws
            // on NULL, so the procedures must return non-null values.
            issuancereservation.mRsmNumber = myDataRecord.GetString(myDataRecord.GetOrdinal("rsm_number"));
            issuancereservation.mRrNumber = myDataRecord.GetString(myDataRecord.GetOrdinal("rr_no"));
            issuancereservation.mSupplier = myDataRecord.GetString(myDataRecord.GetOrdinal("supplier"));

            issuancereservation.mCode = myDataRecord.GetString(myDataRecord.GetOrdinal("item_code"));
            issuancereservation.mName = myDataRecord.GetString(myDataRecord.GetOrdinal("item_name"));
            issuancereservation.mQuantity = myDataRecord.GetInt32(myDataRecord.GetOrdinal("quantity"));
            issuancereservation.mReservedQty = myDataRecord.GetInt32(myDataRecord.GetOrdinal("reserved_qty"));
            // Available quantity is computed by the procedure; it is read only and never saved.
            issuancereservation.mAvailableQtyReserve = myDataRecord.GetInt32(myDataRecord.GetOrdinal("available_reserved_qty"));
            issuancereservation.mUnit = myDataRecord.GetString(myDataRecord.GetOrdinal("unit_name"));            



            return issuancereservation;
        }
    }
}
