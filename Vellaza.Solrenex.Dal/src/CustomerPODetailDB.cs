/*
 * Reads, counts, saves and deletes purchase order line items through stored procedures, turning
 * each result row into a CustomerPODetail. Each method gets its own command from
 * AppConfiguration.CreateCommand, adds parameters through Helpers, and opens and closes the
 * command's connection itself. GetItem and GetList share FillDataRecord. GetList and
 * SelectCountForGetList call the same search procedure with the same three filters, but the count
 * method reads an InputOutput value instead of rows. Save validates the object first and reports
 * zero affected rows as a concurrency conflict.
 */
using System;
using System.Data;
using System.Data.Common;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Validation;
using System.Security;

namespace Vellaza.Solrenex.Dal
{
    //CustomerPODetailDB class is intented to carry out database functionality for CustomerPODetail objects.
    public class CustomerPODetailDB
    {
        #region "CustomerPODetail Database Methods"

        //This method finds and retrieves a single CustomerPODetail from the database.
        public static CustomerPODetail GetItem(int customerpodetailId)
        {
            // Stays null when no row matches. Only the first row is mapped.
            CustomerPODetail customerpodetail = null;
            using (DbCommand cmdGetCustomerPODetail = AppConfiguration.CreateCommand())
            {
                //Specify the name of the stored procedure to be used
                cmdGetCustomerPODetail.CommandType = CommandType.StoredProcedure;
                cmdGetCustomerPODetail.CommandText = "syBa_spCustomerPODetailSelectSingleItem";
                //Create the @id parameter and set it's value.
                Helpers.CreateParameter(cmdGetCustomerPODetail, DbType.Int32, "@id", customerpodetailId);
                cmdGetCustomerPODetail.Connection.Open();

                using (DbDataReader rdrCustomerPODetail = cmdGetCustomerPODetail.ExecuteReader())
                {
                    if (rdrCustomerPODetail.Read())
                    {
                        customerpodetail = FillDataRecord(rdrCustomerPODetail);
                    }
                    rdrCustomerPODetail.Close();
                }
                cmdGetCustomerPODetail.Connection.Close();
            }
            return customerpodetail;
        }

        //This method finds and retrieves all CustomerPODetail(s)
        public static CustomerPODetailCollection GetList(CustomerPODetailCriteria customerpodetailCriteria)
        {
            // An empty search result returns this empty collection, never null.
            CustomerPODetailCollection customerpodetails = new CustomerPODetailCollection();

            using (DbCommand cmdGetCustomerPODetail = AppConfiguration.CreateCommand())
            {
                //Specify the name of the stored procedure to be used
                cmdGetCustomerPODetail.CommandType = CommandType.StoredProcedure;
                cmdGetCustomerPODetail.CommandText = "syBa_spCustomerPODetailSearchList";
                //Create the parameters
                Helpers.CreateParameter(cmdGetCustomerPODetail, DbType.Int32, "@customer_po_id", customerpodetailCriteria.mCustomerPOId);
                // All three filters are always sent, even when a criteria value is 0. How 0 is
                // treated is decided by the procedure, not here.
                Helpers.CreateParameter(cmdGetCustomerPODetail, DbType.Int32, "@product_id", customerpodetailCriteria.mProductId);
                Helpers.CreateParameter(cmdGetCustomerPODetail, DbType.Int32, "@id", customerpodetailCriteria.mId);
                cmdGetCustomerPODetail.Connection.Open();

                using (DbDataReader DataReaderCustomerPODetail = cmdGetCustomerPODetail.ExecuteReader())
                {
                    if (DataReaderCustomerPODetail.HasRows)
                    {
                        customerpodetails = new CustomerPODetailCollection();

                        // Each row read is mapped by FillDataRecord and appended in reader order.
                        while (DataReaderCustomerPODetail.Read())
                        {
                            customerpodetails.Add(FillDataRecord(DataReaderCustomerPODetail));
                        }
                        DataReaderCustomerPODetail.Close();
                    }
                }
                cmdGetCustomerPODetail.Connection.Close();

            }
            return customerpodetails;
        }
        public static int SelectCountForGetList(CustomerPODetailCriteria customerpodetailCriteria)
        {
            using (DbCommand cmdGet = AppConfiguration.CreateCommand())
            {
                cmdGet.CommandType = CommandType.StoredProcedure;
                cmdGet.CommandText = "syBa_spCustomerPODetailSearchList";
                //Create an output parameter to return the correct amount of rows.
                DbParameter cmdParam;
                cmdParam = cmdGet.CreateParameter();
                cmdParam.DbType = DbType.Int32;
                cmdParam.Direction = ParameterDirection.InputOutput;
                cmdParam.ParameterName = "@record_count";
                cmdParam.Value = 0;
                cmdGet.Parameters.Add(cmdParam);

              Helpers.CreateParameter(cmdGet, DbType.Int32, "@customer_po_id", customerpodetailCriteria.mCustomerPOId);
              Helpers.CreateParameter(cmdGet, DbType.Int32, "@product_id", customerpodetailCriteria.mProductId);
              Helpers.CreateParameter(cmdGet, DbType.Int32, "@id", customerpodetailCriteria.mId);
                cmdGet.Connection.Open();
                cmdGet.ExecuteNonQuery();
                cmdGet.Connection.Close();

                // Read after ExecuteNonQuery. The cast needs a boxed Int32 in the parameter value.
                return (int)cmdGet.Parameters["@record_count"].Value;
            }
        }

        //This method is for Create and Update CustomerPODetail.
        public static int Save(CustomerPODetail myCustomerPODetail)
        {
            // Validation runs before any database work, so an invalid line item never opens a
            // connection.
            if (!myCustomerPODetail.Validate())
            {
                //It means that this object is in an invalid state, don't continue with this operation.
                throw new InvalidSaveOperationException("Can't save a customerpodetail in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }
            int customerpodetailId = 0;
            
            using (DbCommand cmdSave = AppConfiguration.CreateCommand())
            {
                //Specify the name of the stored procedure to be used
                cmdSave.CommandType = CommandType.StoredProcedure;
                cmdSave.CommandText = "syBa_spCustomerPODetailInsertUpdateSingleItem"; 
                // Quantity is sent as Int32, and price and VAT as Decimal. These types match how
                // FillDataRecord reads quantity, price and vat_on_prices back from the row.
                Helpers.CreateParameter(cmdSave, DbType.Int32, "@customer_po_id", myCustomerPODetail.mCustomerPOId);
                Helpers.CreateParameter(cmdSave, DbType.Int32, "@product_id", myCustomerPODetail.mProductId);
                Helpers.CreateParameter(cmdSave, DbType.Int32, "@quantity", myCustomerPODetail.mQuantity);
                Helpers.CreateParameter(cmdSave, DbType.Decimal, "@price", myCustomerPODetail.mUnitPrice);
                Helpers.CreateParameter(cmdSave, DbType.Decimal, "@vat_on_prices", myCustomerPODetail.mVatOnPrices);
                //Create all the other parameters
                Helpers.SetSaveParameters(cmdSave, myCustomerPODetail);
                cmdSave.Connection.Open();
                int result = cmdSave.ExecuteNonQuery();
                // Zero affected rows is reported as a concurrency conflict. The connection is
                // closed first because the throw skips the later Close.
                if (result == 0)
                {
                    cmdSave.Connection.Close();
                    throw new DBConcurrencyException("Can't update customerpodetail as it has been updated by someone else");
                }
                //Get the CustomerPODetail_Id if the Save operation was a Create operation.
                customerpodetailId = Helpers.GetBusinessBaseId(cmdSave);
                cmdSave.Connection.Close();
            }
            return customerpodetailId;

        }
        

        /// <summary>
        /// Returns true when at least one row was affected; a count of 0 or a negative count gives
        /// false.
        /// </summary>
        public static bool Delete(int id)
        {
            int result = 0;
            using (DbCommand cmdDelete = AppConfiguration.CreateCommand())
            {
                cmdDelete.CommandType = CommandType.StoredProcedure;
                cmdDelete.CommandText = "syBa_spCustomerPODetailDeleteSingleItem";
                Helpers.CreateParameter(cmdDelete, DbType.Int32, "@id", id);
                cmdDelete.Connection.Open();
                result = cmdDelete.ExecuteNonQuery();
                cmdDelete.Connection.Close();
            }
            return (result > 0);
        }

        //This is a private utility method used by the GetItem and GetList methods.
        private static CustomerPODetail FillDataRecord(IDataRecord myDataRecord)
        {
            // Product code, unit name, price, VAT and currency may be null and then keep their
            // default values; for example, a row with a null price leaves mUnitPrice at 0. Amount,
            // net amount and the other unchecked columns are read with typed getters and must hold
            // values. Amount and net amount are filled only from the row, since Save does not pass
            // them among its explicit parameters.
            CustomerPODetail customerpodetail = new CustomerPODetail();
            customerpodetail.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            customerpodetail.mCustomerPOId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("customer_po_id"));
            if (myDataRecord["product_code"] != DBNull.Value)
                customerpodetail.mCode = myDataRecord.GetString(myDataRecord.GetOrdinal("product_code"));
            customerpodetail.mProductId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("product_id"));
            if (myDataRecord["unit_name"] != DBNull.Value)
                customerpodetail.mUnitName = myDataRecord.GetString(myDataRecord.GetOrdinal("unit_name"));
            customerpodetail.mProductName = myDataRecord.GetString(myDataRecord.GetOrdinal("product_name"));
            if (myDataRecord["price"] != DBNull.Value)
                customerpodetail.mUnitPrice = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("price"));
            if (myDataRecord["vat_on_prices"] != DBNull.Value)
                customerpodetail.mVatOnPrices = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("vat_on_prices"));
            customerpodetail.mQuantity = myDataRecord.GetInt32(myDataRecord.GetOrdinal("quantity"));
            if (myDataRecord["currency_name"] != DBNull.Value)
                customerpodetail.mCurrency = myDataRecord.GetString(myDataRecord.GetOrdinal("currency_name"));
            customerpodetail.mAmount = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("amount"));
            customerpodetail.mNetAmount = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("net_amount"));
            customerpodetail.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            return customerpodetail;
        }


        #endregion
    }
}
