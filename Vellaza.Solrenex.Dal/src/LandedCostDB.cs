using System;
using System.Text;
using System.Data.Common;
using System.Data;

using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Validation;

namespace Vellaza.Solrenex.Dal
{
    /// <summary>
    /// Static data-access class for landed costs, the freight, insurance and brokerage added to
    /// received goods. Each method opens and closes its own connection.
    /// </summary>
    public class LandedCostDB
    {
        /// <summary>
        /// This method gets a record from the landed cost table, populates a
        /// LandedCost object with data from the record and returns it.
        /// </summary>
        /// <param name="landedcostId">Specifies the landedcost</param>
        /// <returns>Returns a populated LandedCost, or null if none was found.</returns>
        public static LandedCost GetItem(int landedcostId)
        {
            LandedCost landedcost = null;

            //Creates a command object, specifies the stored procedure
            //to be executed and adds parameters including
            //parameter direction and data type
            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spLandedCostSelectSingleItem";

                Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", landedcostId);

                dbCommand.Connection.Open();
                using (DbDataReader reader = dbCommand.ExecuteReader())
                {
                    //Reads the record
                    if (reader.Read())
                    {
                        //Calls the FillDataRecord method to populate the
                        //LandedCost object

                        landedcost = FillDataRecord(reader);
                    }
                    reader.Close();
                }

                dbCommand.Connection.Close();

            }
            return landedcost;
        }

        /// <summary>
        /// This method gets the records from the landed cost table that match
        /// the criteria, populates a LandedCost Collection with them and returns it.
        /// </summary>
        /// <param name="landedcostCriteria">Specifies the search criteria.</param>
        /// <returns>Returns a populated collection of type
        /// LandedCostCollection.</returns>
        public static LandedCostCollection GetList(LandedCostCriteria landedcostCriteria)
        {
            // Starts as an empty collection so an empty result returns an empty collection, never
            // null.
            LandedCostCollection landedcosts = new LandedCostCollection();

            //Creates a command object, specifies the stored procedure
            //to be executed and adds parameters including
            //parameter direction and data type
            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spLandedCostSearchList";

                // An unset date (DateTime.MinValue) is left out entirely, so the procedure must
                // give @start_date a default value. This also keeps MinValue, which is out of
                // range for SQL Server datetime, from being sent.
                if (landedcostCriteria.mStartDate != DateTime.MinValue)
                    Helpers.CreateParameter(dbCommand, DbType.DateTime, "@start_date", landedcostCriteria.mStartDate);

                if (landedcostCriteria.mEndDate != DateTime.MinValue)
                    Helpers.CreateParameter(dbCommand, DbType.DateTime, "@end_date", landedcostCriteria.mEndDate);

                dbCommand.Connection.Open();
                using (DbDataReader reader = dbCommand.ExecuteReader())
                {
                    //Verify that data is retrieved
                    if (reader.HasRows)
                    {
                        landedcosts = new LandedCostCollection(); //Initializes an empty Collection

                        //Reads the retrieved records and adds them to the
                        //LandedCostCollection
                        while (reader.Read())
                        {
                            //Calls the FillDataRecord method to populate the
                            //LandedCost Collection
                            landedcosts.Add(FillDataRecord(reader));
                        }
                        reader.Close();
                    }
                }
                dbCommand.Connection.Close();
            }

            return landedcosts;
        }

        /// <summary>
        /// This method returns the number of records within
        /// LandedCost Collection
        /// </summary>
        /// <param name="landedcostCriteria">Specifies the search criteria.</param>
        /// <returns>Returns the record count.</returns>
        public static int SelectCountForGetList(LandedCostCriteria landedcostCriteria)
        {
            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spLandedCostSearchList";

                // Shares the search procedure; @record_count as InputOutput set to zero requests a
                // count.
                DbParameter parameter = dbCommand.CreateParameter();
                parameter.DbType = DbType.Int32;
                parameter.Direction = ParameterDirection.InputOutput;
                parameter.ParameterName = "@record_count";
                parameter.Value = 0;
                dbCommand.Parameters.Add(parameter);

                // The filters must match GetList so the count agrees with the list.
                if (landedcostCriteria.mStartDate != DateTime.MinValue)
                    Helpers.CreateParameter(dbCommand, DbType.DateTime, "@start_date", landedcostCriteria.mStartDate);

                if (landedcostCriteria.mEndDate != DateTime.MinValue)
                    Helpers.CreateParameter(dbCommand, DbType.DateTime, "@end_date", landedcostCriteria.mEndDate);

                dbCommand.Connection.Open();
                dbCommand.ExecuteNonQuery();
                dbCommand.Connection.Close();

                // Throws if the procedure leaves @record_count as DBNull.
                return (int)dbCommand.Parameters["@record_count"].Value;

            }
        }

        /// <summary>
        /// This method is used to save (insert or update) a LandedCost.
        /// </summary>
        /// <param name="myLandedCost">
        /// Reference to the LandedCost object being saved.
        /// </param>
        /// <returns>
        /// Interger, This is needed so that we can update 
        /// newly created items in a collection with corresponding database
        /// information such as Id or TransactionDate.
        /// </returns>
        /// <exception cref="DBConcurrencyException">Thrown when
        /// the LandedCost object is an old version.</exception>
        /// <exception cref="InvalidSaveOperationException">Thrown when
        /// the LandedCost object fails validation.</exception>
        public static int Save(LandedCost myLandedCost)
        {
            //WARNING: Do not remove the following lines!
            if (!myLandedCost.Validate())
            {
                throw new InvalidSaveOperationException("Can't save a landedcost in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }

            int landedcostId = 0;

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spLandedCostInsertUpdateSingleItem";

                Helpers.CreateParameter(dbCommand, DbType.String, "@number", myLandedCost.mNumber);
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@receiving_id", myLandedCost.mReceivingId);
                Helpers.CreateParameter(dbCommand, DbType.Decimal, "@freight", myLandedCost.mFreight);
                Helpers.CreateParameter(dbCommand, DbType.Decimal, "@insurance", myLandedCost.mInsurance);
                Helpers.CreateParameter(dbCommand, DbType.Decimal, "@brokerage", myLandedCost.mBrokerage);
                // The landed cost total is sent as held on the object; this method does not
                // compute it from freight, insurance and brokerage, so the caller must keep it
                // consistent.
                Helpers.CreateParameter(dbCommand, DbType.Decimal, "@landed_cost", myLandedCost.mLandedCost);
                Helpers.CreateParameter(dbCommand, DbType.Decimal, "@foreign_cost", myLandedCost.mForeignCost);
                Helpers.CreateParameter(dbCommand, DbType.String, "@remarks", myLandedCost.mRemarks);
                // The post flag is sent, but no posted date is sent; the date_posted value read
                // back comes from the procedure.
                Helpers.CreateParameter(dbCommand, DbType.Boolean, "@post", myLandedCost.mPost);

                Helpers.SetSaveParameters(dbCommand, myLandedCost);

                dbCommand.Connection.Open();
                // Zero affected rows is taken as a version mismatch from SetSaveParameters, and is
                // reported as a concurrency conflict.
                int rowaffected = dbCommand.ExecuteNonQuery();
                if (rowaffected == 0)
                {
                    dbCommand.Connection.Close();
                    throw new DBConcurrencyException("Can't update landedcost as it has been updated by someone else");
                }
                // Read after the execute, when output parameters have been filled.
                landedcostId = Helpers.GetBusinessBaseId(dbCommand);

                dbCommand.Connection.Close();
            }
            return landedcostId;
        }//eof Save

        /// <summary>
        /// This method deletes a record from the landed cost table.
        /// </summary>
        /// <param name="id">Specifies the landedcost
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
                dbCommand.CommandText = "syBa_spLandedCostDeleteSingleItem";

                Helpers.CreateParameter(dbCommand, System.Data.DbType.Int32, "@id", id);

                dbCommand.Connection.Open();
                // False when no row matched the id; a missing record is not an error.
                iCount = dbCommand.ExecuteNonQuery(); //Provides the updated record count
                dbCommand.Connection.Close();
            }
            //Returns the boolean value of true if the record count is greater
            //than zero
            return (iCount > 0);
        }//eof Delete

        /// <summary>
        /// This method takes an IDataRecord and populates a LandedCost object
        /// with data.
        /// </summary>
        /// <param name="myDataRecord">Contains a populated data record</param>
        /// <returns>Returns a LandedCost object.</returns>
        private static LandedCost FillDataRecord(IDataRecord myDataRecord)
        {
            LandedCost landedcost = new LandedCost();
            landedcost.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            // GetDateTime throws on NULL, so the procedure must return a value for date and
            // date_posted even on unposted records.
            landedcost.mDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date"));
            landedcost.mNumber = myDataRecord.GetString(myDataRecord.GetOrdinal("number"));
            landedcost.mReceivingId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("receiving_id"));
            landedcost.mFreight = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("freight"));
            landedcost.mInsurance = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("insurance"));
            landedcost.mBrokerage = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("brokerage"));
            landedcost.mLandedCost = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("landed_cost"));
            landedcost.mForeignCost = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("foreign_cost"));
            landedcost.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
            landedcost.mPost = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("post"));
            landedcost.mDatePosted = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date_posted"));

            // Both fields are read from the same receiving_no column, so they always hold the same
            // value here.
            landedcost.mPurchaseOrderNo = myDataRecord.GetString(myDataRecord.GetOrdinal("receiving_no"));
            landedcost.mReceivingNumber = myDataRecord.GetString(myDataRecord.GetOrdinal("receiving_no"));
            landedcost.mSupplierName = myDataRecord.GetString(myDataRecord.GetOrdinal("supplier_name"));
            landedcost.mTinNo = myDataRecord.GetString(myDataRecord.GetOrdinal("tin_number"));
            landedcost.mInvoiceNo = myDataRecord.GetString(myDataRecord.GetOrdinal("invoice_no"));
            landedcost.mItemCode = myDataRecord.GetString(myDataRecord.GetOrdinal("item_code"));
            landedcost.mQuantity = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("quantity"));


            // Unit is the only column checked for DBNull; when it is NULL, mUnitName keeps its
            // default from the constructor.
            if(myDataRecord["unit"] != DBNull.Value)
                landedcost.mUnitName = myDataRecord.GetString(myDataRecord.GetOrdinal("unit"));
            return landedcost;
        }

    }
}
