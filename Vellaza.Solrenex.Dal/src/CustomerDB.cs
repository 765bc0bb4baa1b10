/*
 * Moves Customer entities to and from a database through stored procedures. Each public method
 * follows the same pattern. It creates a command from AppConfiguration, marks it as a stored
 * procedure, adds parameters through Helpers, opens the command's connection, executes, and closes
 * the connection before returning. GetItem and GetList pass every result row to FillDataRecord,
 * which builds a Customer by looking up columns by name. GetList and SelectCountForGetList call
 * the same search procedure with the same filter rules, so the rows and the count match; the count
 * comes back through an output parameter. Save validates first and treats zero affected rows as a
 * concurrency conflict.
 */
using System;
using System.Data;
using System.Data.Common;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Validation;
using System.Text;

namespace Vellaza.Solrenex.Dal
{
    public class CustomerDB
    {
        /// <summary>
        /// Returns null when the procedure yields no row. Only the first row is turned into a
        /// Customer, even if the procedure returns more.
        /// </summary>
        public static Customer GetItem(int customerId)
        {
            Customer myCustomer = null;

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spCustomerSelectSingleItem";

                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", customerId);
                myCommand.Connection.Open();

                using (DbDataReader myDataReader = myCommand.ExecuteReader())
                {
                    if (myDataReader.Read())
                    {
                        myCustomer = FillDataRecord(myDataReader);
                    }

                    myDataReader.Close();
                }

                myCommand.Connection.Close();
            }

            return myCustomer;
        }

        /// <summary>
        /// Returns the empty collection created at the start when nothing matches, so callers get
        /// an empty collection rather than null.
        /// </summary>
        public static CustomerCollection GetList(CustomerCriteria customerCriteria)
        {
            CustomerCollection myCollection = new CustomerCollection();

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spCustomerSearchList";
                // load the parameters the user filled out
                if (!String.IsNullOrEmpty(customerCriteria.mCode)) Helpers.CreateParameter(myCommand, DbType.String, "@code", customerCriteria.mCode);
                // A null or empty code or TIN is left off the command entirely instead of being
                // sent as an empty string, so that filter is not passed to the procedure at all.
                if (!String.IsNullOrEmpty(customerCriteria.mTinNo)) Helpers.CreateParameter(myCommand, DbType.String, "@tin", customerCriteria.mTinNo);

                // Unlike the string filters, the id is always sent, including when it is 0.
                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", customerCriteria.mId);
                myCommand.Connection.Open();

                using (DbDataReader myReader = myCommand.ExecuteReader())
                {
                    if (myReader.HasRows)
                    {
                        myCollection = new CustomerCollection();

                        while (myReader.Read())
                        {
                            myCollection.Add(FillDataRecord(myReader));
                        }

                        myReader.Close();
                    }
                }

                myCommand.Connection.Close();
            }

            return myCollection;
        }

        public static int SelectCountForGetList(CustomerCriteria customerCriteria)
        {
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spCustomerSearchList";

                // create a new record_count parameter 
                DbParameter myParameter = myCommand.CreateParameter();
                myParameter.DbType = DbType.Int32;
                myParameter.Direction = ParameterDirection.InputOutput;
                myParameter.ParameterName = "@record_count";
                myParameter.Value = 0;
                myCommand.Parameters.Add(myParameter);

                // The filter rules must stay identical to GetList, or the count will not match the
                // rows GetList returns.
                if (!String.IsNullOrEmpty(customerCriteria.mCode)) Helpers.CreateParameter(myCommand, DbType.String, "@code", customerCriteria.mCode);
                if (!String.IsNullOrEmpty(customerCriteria.mTinNo)) Helpers.CreateParameter(myCommand, DbType.String, "@tin", customerCriteria.mTinNo);
                
                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", customerCriteria.mId);

                myCommand.Connection.Open();

                myCommand.ExecuteNonQuery();

                myCommand.Connection.Close();

                // Output values are only available after execution. If the procedure leaves the
                // parameter as DBNull, this unboxing cast throws InvalidCastException.
                return (int)myCommand.Parameters["@record_count"].Value;
            }
        }

        /// <summary>
        /// Inserts or updates a customer through one procedure and returns the id that
        /// Helpers.GetBusinessBaseId reads from the command afterwards. When Validate returns
        /// false, it throws InvalidSaveOperationException before any database work.
        /// </summary>
        public static int Save(Customer myCustomer)
        {
            if (myCustomer.Validate() == false)
            {
                throw new InvalidSaveOperationException("Can't save a customer in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }

            int newBusinessBaseId = 0;

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spCustomerInsertUpdateSingleItem";

                Helpers.CreateParameter(myCommand, DbType.String, "@name", myCustomer.mName);
                Helpers.CreateParameter(myCommand, DbType.String, "@address", myCustomer.mAddress);
                Helpers.CreateParameter(myCommand, DbType.String, "@contact_no", myCustomer.mContactNo);
                // An empty TIN is sent as the placeholder "000-000-000-000". FillDataRecord
                // applies the same substitution when reading, so an empty TIN looks the same
                // before and after a round trip. A null TIN does not equal "" and passes through
                // unchanged.
                Helpers.CreateParameter(myCommand, DbType.String, "@tin_no", myCustomer.mTinNo == "" ? "000-000-000-000" : myCustomer.mTinNo);
                Helpers.CreateParameter(myCommand, DbType.String, "@remarks", myCustomer.mRemarks);
                Helpers.CreateParameter(myCommand, DbType.String, "@code", myCustomer.mCode);
                Helpers.CreateParameter(myCommand, DbType.String, "@fax_no", myCustomer.mFaxNo);
                Helpers.CreateParameter(myCommand, DbType.String, "@business_style", myCustomer.mBusinessStyle);
                Helpers.CreateParameter(myCommand, DbType.String, "@email_address", myCustomer.mEmailAddress);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@type_of_industry_id", myCustomer.mTypeOfIndustryId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@vat_rate", myCustomer.mVatRate);
                Helpers.CreateParameter(myCommand, DbType.Boolean, "@is_vat_register", myCustomer.mIsVatRegister);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@atc_code_id", myCustomer.mAtcCodeId);
                Helpers.CreateParameter(myCommand, DbType.Boolean, "@post", myCustomer.mPost);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@bank_id", myCustomer.mBankId);
                Helpers.CreateParameter(myCommand, DbType.String, "@payable_to", myCustomer.mPayableTo);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@payment_type", myCustomer.mPaymentType);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@payment_terms", myCustomer.mPaymentTerms); 
                Helpers.CreateParameter(myCommand, DbType.Boolean, "@check_if_individual", myCustomer.mCheckIfIndividual);
                Helpers.CreateParameter(myCommand, DbType.String, "@lastname", myCustomer.mIndiLastname);
                Helpers.CreateParameter(myCommand, DbType.String, "@firstname", myCustomer.mIndiFirstname);
                Helpers.CreateParameter(myCommand, DbType.String, "@middlename", myCustomer.mIndiMiddlename);
              

                // Helpers.SetSaveParameters is given the command and the entity after the field
                // parameters are added and before the connection opens. GetBusinessBaseId later
                // reads its result from this same command.
                Helpers.SetSaveParameters(myCommand, myCustomer);
                myCommand.Connection.Open();

                int result = myCommand.ExecuteNonQuery();

                // if result == 0, then no rows are affected & the update failed due to concurrency reason
                if (result == 0)
                {
                    // The connection is closed here because the exception skips the close further
                    // down.
                    myCommand.Connection.Close();
                    throw new DBConcurrencyException("Can't update customer as it has been updated by someone else");
                }

                // The id is read only after at least one row was affected; a zero-row result has
                // already thrown.
                newBusinessBaseId = Helpers.GetBusinessBaseId(myCommand);
                myCommand.Connection.Close();
            }

            return newBusinessBaseId;
        }

        /// <summary>
        /// Returns true when the delete procedure reports at least one affected row, and false when
        /// it reports zero rows.
        /// </summary>
        public static bool Delete(int id)
        {
            int rowsReturned = 0;

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spCustomerDeleteSingleItem";

                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", id);
                myCommand.Connection.Open();

                rowsReturned = myCommand.ExecuteNonQuery();
                
                myCommand.Connection.Close();
            }

            return rowsReturned > 0;
        }

        /// <summary>
        /// Returns the integer in the first column of the first result row, or 0 when the procedure
        /// returns no rows. Any further rows and columns are ignored.
        /// </summary>
        public static int CountChecker(int id)
        {
            int rowsReturned = 0;

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "usp_GetCustomerCountChecker";

                Helpers.CreateParameter(myCommand, DbType.Int32, "@customer_id", id);
                myCommand.Connection.Open();

                using (DbDataReader dr = myCommand.ExecuteReader())
                {
                    if (dr.Read())
                    {
                        // GetInt32 expects the first column to hold an integer.
                        rowsReturned = dr.GetInt32(0);
                    }
                }

                myCommand.Connection.Close();
            }

            return rowsReturned;
        }

        /// <summary>
        /// Resolves each column by name through GetOrdinal, so the column order in the result set
        /// does not matter. Every listed column must be present, though, or GetOrdinal throws
        /// IndexOutOfRangeException. Both GetItem and GetList call this for each row, so a column
        /// rename in the procedures affects both.
        /// </summary>
        private static Customer FillDataRecord(IDataRecord myDataRecord)
        {
            Customer myCustomer = new Customer();
            myCustomer.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));

            myCustomer.mName = myDataRecord.GetString(myDataRecord.GetOrdinal("name"));
            myCustomer.mAddress = myDataRecord.GetString(myDataRecord.GetOrdinal("address"));
            myCustomer.mContactNo = myDataRecord.GetString(myDataRecord.GetOrdinal("contact_no"));
            // Mirrors Save: an empty tin_no comes back as the same placeholder string.
            myCustomer.mTinNo = myDataRecord.GetString(myDataRecord.GetOrdinal("tin_no")) == "" ? "000-000-000-000" : myDataRecord.GetString(myDataRecord.GetOrdinal("tin_no"));
            myCustomer.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
            myCustomer.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            myCustomer.mCode = myDataRecord.GetString(myDataRecord.GetOrdinal("code"));
            myCustomer.mFaxNo = myDataRecord.GetString(myDataRecord.GetOrdinal("fax_no"));
            // The same terms column also fills mPaymentTerms further down, which Save sends back
            // as @payment_terms.
            myCustomer.mTerms = myDataRecord.GetInt32(myDataRecord.GetOrdinal("terms"));
            myCustomer.mBusinessStyle = myDataRecord.GetString(myDataRecord.GetOrdinal("business_style"));
            myCustomer.mEmailAddress = myDataRecord.GetString(myDataRecord.GetOrdinal("email_address"));
            myCustomer.mTypeOfIndustryId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("type_of_industry_id"));
            myCustomer.mTypeOfIndustryName = myDataRecord.GetString(myDataRecord.GetOrdinal("type_of_industry_name"));
            myCustomer.mVatRate = myDataRecord.GetInt32(myDataRecord.GetOrdinal("vat_rate"));
            myCustomer.mIsVatRegister = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("is_vat_register"));
            myCustomer.mAtcCodeId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("atc_code_id"));
            myCustomer.mPost = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("post"));
            myCustomer.mAtcCodeByName = myDataRecord.GetString(myDataRecord.GetOrdinal("atc_code_by_name"));
            myCustomer.mBankId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("bank_id"));
            myCustomer.mPayableTo = myDataRecord.GetString(myDataRecord.GetOrdinal("payable_to"));
            myCustomer.mPaymentTerms = myDataRecord.GetInt32(myDataRecord.GetOrdinal("terms"));
            // The payment_type_id column is read into mPaymentType, which Save sends as
            // @payment_type.
            myCustomer.mPaymentType = myDataRecord.GetInt32(myDataRecord.GetOrdinal("payment_type_id"));
            myCustomer.mCheckIfIndividual = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("is_individual"));
            myCustomer.mIndiFirstname = myDataRecord.GetString(myDataRecord.GetOrdinal("firstname"));
            myCustomer.mIndiLastname = myDataRecord.GetString(myDataRecord.GetOrdinal("lastname"));
            myCustomer.mIndiMiddlename = myDataRecord.GetString(myDataRecord.GetOrdinal("middlename"));

            return myCustomer;
        }
    }
}
