/*
 * Reads, counts, saves and deletes customer address rows through stored procedures, turning each
 * result row into a CustomerAddressesDetail. Every public method gets a fresh command from
 * AppConfiguration.CreateCommand and adds its parameters through Helpers. It then opens the
 * command's own connection, runs the command and closes the connection itself. GetItem and GetList
 * share FillDataRecord, so a column change in either procedure's result set is handled in one
 * place. SelectCountForGetList calls the same search procedure as GetList but takes the row count
 * from an input-output parameter instead of reading rows.
 */
using System;
using System.Data;
using System.Data.Common;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Validation;
using System.Security;

namespace Vellaza.Solrenex.Dal
{
    //CustomerAddressesDetailDB class is intented to carry out database functionality for 
    //CustomerAddressesDetail objects.
    public class CustomerAddressesDetailDB
    {
        #region "CustomerAddressesDetail Database Methods"

        //This method finds and retrieves a single CustomerAddressesDetail from the database.
        public static CustomerAddressesDetail GetItem(int customeraddressesdetailId)
        {
            // Stays null when the procedure returns no row, so callers must check for null rather
            // than expect an exception. Only the first row is read, even if more come back.
            CustomerAddressesDetail customeraddressesdetail = null;
            using (DbCommand cmdGetCustomerAddressesDetail = AppConfiguration.CreateCommand())
            {
                //Specify the name of the stored procedure to be used
                cmdGetCustomerAddressesDetail.CommandType = CommandType.StoredProcedure;
                cmdGetCustomerAddressesDetail.CommandText = "syBa_spCustomerAddressesDetailSelectSingleItem";
                //Create the @id parameter and set it's value.
                Helpers.CreateParameter(cmdGetCustomerAddressesDetail, DbType.Int32, "@id", customeraddressesdetailId);
                // The connection comes already attached to the command and is opened by hand here,
                // because ExecuteReader needs an open connection.
                cmdGetCustomerAddressesDetail.Connection.Open();

                using (DbDataReader rdrCustomerAddressesDetail = cmdGetCustomerAddressesDetail.ExecuteReader())
                {
                    if (rdrCustomerAddressesDetail.Read())
                    {
                        customeraddressesdetail = FillDataRecord(rdrCustomerAddressesDetail);
                    }
                    rdrCustomerAddressesDetail.Close();
                }
                // Closed only after the reader's using block has disposed it, since an open reader
                // keeps the connection busy.
                cmdGetCustomerAddressesDetail.Connection.Close();
            }
            return customeraddressesdetail;
        }

        //This method finds and retrieves all CustomerAddressesDetail(s)
        public static CustomerAddressesDetailCollection GetList(CustomerAddressesDetailCriteria customeraddressesdetailCriteria)
        {
            // Starting with an empty collection means a search with no matches returns an empty
            // collection, never null. The HasRows branch swaps in another empty collection before
            // filling it.
            CustomerAddressesDetailCollection customeraddressesdetails = new CustomerAddressesDetailCollection();

            using (DbCommand cmdGetCustomerAddressesDetail = AppConfiguration.CreateCommand())
            {
                //Specify the name of the stored procedure to be used
                cmdGetCustomerAddressesDetail.CommandType = CommandType.StoredProcedure;
                cmdGetCustomerAddressesDetail.CommandText = "syBa_spCustomerAddressesDetailSearchList";
                //Create the parameters
                Helpers.CreateParameter(cmdGetCustomerAddressesDetail, DbType.Int32, "@customer_id", customeraddressesdetailCriteria.mCustomerId);
                cmdGetCustomerAddressesDetail.Connection.Open();

                using (DbDataReader DataReaderCustomerAddressesDetail = cmdGetCustomerAddressesDetail.ExecuteReader())
                {
                    if (DataReaderCustomerAddressesDetail.HasRows)
                    {
                        customeraddressesdetails = new CustomerAddressesDetailCollection();

                        // Each Read moves to the next row, and FillDataRecord copies that row into
                        // a new object. Three matching rows give a collection of three items, in
                        // the order the procedure returned them.
                        while (DataReaderCustomerAddressesDetail.Read())
                        {
                            customeraddressesdetails.Add(FillDataRecord(DataReaderCustomerAddressesDetail));
                        }
                        DataReaderCustomerAddressesDetail.Close();
                    }
                }
                cmdGetCustomerAddressesDetail.Connection.Close();

            }
            return customeraddressesdetails;
        }
        public static int SelectCountForGetList(CustomerAddressesDetailCriteria customeraddressesdetailCriteria)
        {
            using (DbCommand cmdGet = AppConfiguration.CreateCommand())
            {
                cmdGet.CommandType = CommandType.StoredProcedure;
                cmdGet.CommandText = "syBa_spCustomerAddressesDetailSearchList";
                //Create an output parameter to return the correct amount of rows.
                DbParameter cmdParam;
                cmdParam = cmdGet.CreateParameter();
                cmdParam.DbType = DbType.Int32;
                cmdParam.Direction = ParameterDirection.InputOutput;
                cmdParam.ParameterName = "@record_count";
                cmdParam.Value = 0;
                cmdGet.Parameters.Add(cmdParam);
                Helpers.CreateParameter(cmdGet, DbType.Int32, "@customer_id", customeraddressesdetailCriteria.mCustomerId);

                cmdGet.Connection.Open();
                cmdGet.ExecuteNonQuery();
                cmdGet.Connection.Close();

                // Output values can only be read after execution. The value comes back boxed, so
                // the cast needs an Int32 inside it; a procedure that sets 12 makes this return
                // 12.
                return (int)cmdGet.Parameters["@record_count"].Value;
            }
        }

        //This method is for Create and Update CustomerAddressesDetail.
        public static int Save(CustomerAddressesDetail myCustomerAddressesDetail)
        {
            // Validation runs before any database work, so an invalid object never opens a
            // connection.
            if (!myCustomerAddressesDetail.Validate())
            {
                //It means that this object is in an invalid state, don't continue with this operation.
                throw new InvalidSaveOperationException("Can't save a customeraddressesdetail in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }
            int customeraddressesdetailId = 0;
           
            using (DbCommand cmdSave = AppConfiguration.CreateCommand())
            {
                cmdSave.CommandType = CommandType.StoredProcedure;
                cmdSave.CommandText = "syBa_spCustomerAddressesDetailInsertUpdateSingleItem";
                Helpers.CreateParameter(cmdSave, DbType.Int32, "@customer_id", myCustomerAddressesDetail.mCustomerId);
                // Each text field is sent as an empty string when it is null. For example, an
                // address with no subdivision saves '' in @subdivision. @customer_id and
                // @is_default are value types and go through unchanged.
                Helpers.CreateParameter(cmdSave, DbType.String, "@name", myCustomerAddressesDetail.mName != null? myCustomerAddressesDetail.mName : String.Empty);
                Helpers.CreateParameter(cmdSave, DbType.String, "@contact_address", myCustomerAddressesDetail.mContactAddress != null? myCustomerAddressesDetail.mContactAddress : String.Empty);                
                Helpers.CreateParameter(cmdSave, DbType.String, "@email_address", myCustomerAddressesDetail.mEmailAddress != null? myCustomerAddressesDetail.mEmailAddress : String.Empty);                
                Helpers.CreateParameter(cmdSave, DbType.String, "@lot_no", myCustomerAddressesDetail.mLotNo != null? myCustomerAddressesDetail.mLotNo : String.Empty);                
                Helpers.CreateParameter(cmdSave, DbType.String, "@street", myCustomerAddressesDetail.mStreet != null? myCustomerAddressesDetail.mStreet : String.Empty);                
                Helpers.CreateParameter(cmdSave, DbType.String, "@subdivision", myCustomerAddressesDetail.mSubdivision != null? myCustomerAddressesDetail.mSubdivision : String.Empty);                
                Helpers.CreateParameter(cmdSave, DbType.String, "@barangay", myCustomerAddressesDetail.mBarangay != null? myCustomerAddressesDetail.mBarangay : String.Empty);                
                Helpers.CreateParameter(cmdSave, DbType.String, "@city", myCustomerAddressesDetail.mCity != null? myCustomerAddressesDetail.mCity : String.Empty);                
                Helpers.CreateParameter(cmdSave, DbType.String, "@province", myCustomerAddressesDetail.mProvince != null? myCustomerAddressesDetail.mProvince : String.Empty);                
                Helpers.CreateParameter(cmdSave, DbType.String, "@zip_code", myCustomerAddressesDetail.mZipCode != null? myCustomerAddressesDetail.mZipCode : String.Empty);                
                Helpers.CreateParameter(cmdSave, DbType.String, "@country", myCustomerAddressesDetail.mCountry != null? myCustomerAddressesDetail.mCountry : String.Empty);                
                Helpers.CreateParameter(cmdSave, DbType.Boolean, "@is_default", myCustomerAddressesDetail.mIsDefault);
                //Create all the other parameters
                Helpers.SetSaveParameters(cmdSave, myCustomerAddressesDetail);
                cmdSave.Connection.Open();
                int result = cmdSave.ExecuteNonQuery();
                // Zero affected rows is reported as a concurrency conflict. The connection is
                // closed first because the throw skips the Close further down.
                if (result == 0)
                {
                    cmdSave.Connection.Close();
                    throw new DBConcurrencyException("Can't update customeraddressesdetail as it has been updated by someone else");
                }
                //Get the CustomerAddressesDetail_Id if the Save operation was a Create operation.
                customeraddressesdetailId = Helpers.GetBusinessBaseId(cmdSave);
                cmdSave.Connection.Close();
            }
            return customeraddressesdetailId;

        }
        

        /// <summary>
        /// Returns true when the procedure reports at least one affected row. One deleted row gives
        /// true, while a count of 0 or a negative count gives false.
        /// </summary>
        public static bool Delete(int id)
        {
            int result = 0;
            using (DbCommand cmdDelete = AppConfiguration.CreateCommand())
            {
                cmdDelete.CommandType = CommandType.StoredProcedure;
                cmdDelete.CommandText = "syBa_spCustomerAddressesDetailDeleteSingleItem";
                Helpers.CreateParameter(cmdDelete, DbType.Int32, "@id", id);
                cmdDelete.Connection.Open();
                result = cmdDelete.ExecuteNonQuery();
                cmdDelete.Connection.Close();
            }
            return (result > 0);
        }

        //This is a private utility method used by the GetItem and GetList methods.
        private static CustomerAddressesDetail FillDataRecord(IDataRecord myDataRecord)
        {
            // Reads each column by name through GetOrdinal, so the order of columns in the result
            // set doesn't matter. Every column is read with a typed getter and no DBNull check, so
            // each must hold a value in every row returned by both the single-item and the search
            // procedures.
            CustomerAddressesDetail customeraddressesdetail = new CustomerAddressesDetail();
            customeraddressesdetail.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            customeraddressesdetail.mCustomerId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("customer_id"));
            customeraddressesdetail.mName = myDataRecord.GetString(myDataRecord.GetOrdinal("name"));
            customeraddressesdetail.mContactAddress = myDataRecord.GetString(myDataRecord.GetOrdinal("contact_address"));
            customeraddressesdetail.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            customeraddressesdetail.mEmailAddress = myDataRecord.GetString(myDataRecord.GetOrdinal("email_address"));
            customeraddressesdetail.mLotNo = myDataRecord.GetString(myDataRecord.GetOrdinal("lot_no"));
            customeraddressesdetail.mStreet = myDataRecord.GetString(myDataRecord.GetOrdinal("street"));
            customeraddressesdetail.mSubdivision = myDataRecord.GetString(myDataRecord.GetOrdinal("subdivision"));
            customeraddressesdetail.mBarangay = myDataRecord.GetString(myDataRecord.GetOrdinal("barangay"));
            customeraddressesdetail.mCity = myDataRecord.GetString(myDataRecord.GetOrdinal("city"));
            customeraddressesdetail.mProvince = myDataRecord.GetString(myDataRecord.GetOrdinal("province"));
            customeraddressesdetail.mZipCode = myDataRecord.GetString(myDataRecord.GetOrdinal("zip_code"));
            customeraddressesdetail.mCountry = myDataRecord.GetString(myDataRecord.GetOrdinal("country"));
            customeraddressesdetail.mIsDefault = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("is_default"));
            return customeraddressesdetail;
        }


        #endregion
    }
}
