/*
 * Moves supplier records between stored procedures and Supplier objects through static methods
 * that share no state between calls. Each method builds its own command from
 * AppConfiguration.CreateCommand, names a stored procedure, adds parameters through Helpers, then
 * opens, executes and closes the command's connection. GetItem and GetList turn each returned row
 * into a Supplier through FillDataRecord. SelectCountForGetList calls the same search procedure as
 * GetList and reads the total back from an output parameter instead of reading rows. Save
 * validates the entity before touching the database, and an empty TIN is replaced by a fixed
 * placeholder both when saving and when reading.
 */
#region Using Directives
using System;
using System.Data.Common;
using System.Data;

using Vellaza.Solrenex.Validation;
using Vellaza.Solrenex.BusinessEntities;
#endregion

namespace Vellaza.Solrenex.Dal
{
    ///<summary>
    /// Data Access Layer of 'Supplier'
    ///</summary>
    public class SupplierDB
    {
        ///<summary>
        /// Returns a Supplier object filled with the data taken from the DB based on the PK
        ///</summary>
        ///<param name="supplierId"></param>
        ///<returns>
        ///A Supplier object fille with data.!--
        /// If no PK was found, the return value is null.
        ///--!>
        ///</returns>
        public static Supplier GetItem(Int32 supplierId)
        {
            // Stays null when the procedure returns no row, so callers must check for null before
            // using the result.
            Supplier mySupplier = null;

            // The command comes back with its Connection already set, because the code below opens
            // that connection without ever assigning one.
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spSupplierSelectSingleItem";

				Helpers.CreateParameter(myCommand, DbType.Int32, "@id",			supplierId);

                myCommand.Connection.Open();

                using (DbDataReader myReader = myCommand.ExecuteReader())
                {
                    // Only the first row is mapped; any further rows the procedure returns are
                    // ignored.
                    if (myReader.Read())
                    {
                        mySupplier = FillDataRecord(myReader);
                    }

                    myReader.Close();
                }

                myCommand.Connection.Close();
            }

            return mySupplier;
        }

        ///<summary>
        /// Gets a filtered list of all Supplier.
        ///</summary>
        ///<param name="supplierCriteria">A SupplierCriteria object contains the criteria for the search operation. If a search criteria is null, then the search operation will include all records.</param>
        ///<returns>
        /// A collection of Supplier.
        ///</returns>
        public static SupplierCollection GetList(SupplierCriteria supplierCriteria)
        {
            // Starting with an empty collection means a search with no matches returns an empty
            // collection, not null.
            SupplierCollection mySupplierCollection = new SupplierCollection();

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spSupplierSearchList";
                //setup parameters

                if (!string.IsNullOrEmpty(supplierCriteria.mTin)) Helpers.CreateParameter(myCommand, DbType.String, "@tin", supplierCriteria.mTin);
                // supplierCriteria must not be null, because its fields are read directly here and
                // on the line above. @tin is only added when the TIN is non-empty, but @id is
                // always sent with whatever value the criteria holds.
                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", supplierCriteria.mId);
                myCommand.Connection.Open();

                using (DbDataReader myReader = myCommand.ExecuteReader())
                {
                    // When there are no rows the fresh collection is skipped, and the empty one
                    // created at the top is returned.
                    if (myReader.HasRows)
                    {
                        mySupplierCollection = new SupplierCollection();

                        // Rows are added in the order the procedure returns them, each mapped by
                        // FillDataRecord.
                        while (myReader.Read())
                        {
                            mySupplierCollection.Add(FillDataRecord(myReader));
                        }

                        myReader.Close();
                    }
                }

                myCommand.Connection.Close();
            }

            return mySupplierCollection;
        }

        ///<summary>
        /// Returns the number of records for the filtered list of all Supplier.
        ///</summary>
        ///<param name="supplierCriteria">A SupplierCriteria object contains the criteria for the search operation. If a search criteria is null, then the search operation will include all records.</param>
        ///<returns>        
        /// Returns an Int32 which specifies the total records of the search criteria. 
        ///</returns>
        public static Int32 SelectCountForGetList(SupplierCriteria supplierCriteria)
        {
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                // The search procedure is the same one GetList uses; only the extra @record_count
                // parameter sets this call apart.
                myCommand.CommandText = "syBa_spSupplierSearchList";

                //setup RecordCount parameter
                DbParameter RecordCount = myCommand.CreateParameter();
                RecordCount.DbType = DbType.Int32;
                // InputOutput with a starting value of 0 sends the parameter in as well as
                // receiving the count the procedure writes back.
                RecordCount.Direction = ParameterDirection.InputOutput;
                RecordCount.ParameterName = "@record_count";
                RecordCount.Value = 0;
                myCommand.Parameters.Add(RecordCount);
            
            
            //get criteria
            
                if (!string.IsNullOrEmpty(supplierCriteria.mTin)) Helpers.CreateParameter(myCommand, DbType.String, "@tin", supplierCriteria.mTin);
                // These criteria parameters mirror GetList exactly, so the count describes the
                // same filtered set; a filter added to one method must be added to the other.
                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", supplierCriteria.mId);
            
                myCommand.Connection.Open();
            
                // Any rows the procedure returns are discarded; only the output parameter matters
                // here.
                myCommand.ExecuteNonQuery();

                myCommand.Connection.Close();
                
                // The value is read after the connection closes. The unboxing cast needs the
                // procedure to have set an Int32, and a DBNull value would throw
                // InvalidCastException.
                return (Int32)myCommand.Parameters["@record_count"].Value;
            }
        }

        ///<Summary>
        ///Saves a Supplier into the data store.
        ///</Summary>
        ///<param name="mySupplier">The Supplier</param>
        ///<returns>A unique id</returns>
        ///<exception cref="InvalidSaveOperationException">No operation was performed in the data store since the Valid property is false.</exception>
        ///<exception cref="DBConcurrencyException">The record was modified by another user.</exception>
        public static Int32 Save(Supplier mySupplier)
        {
            // Validation runs before any command is built, so an invalid supplier throws without
            // opening a connection.
            if(!mySupplier.Validate())
            {
                throw new InvalidSaveOperationException("Can't save a supplier in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }            

            Int32 id = 0;

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spSupplierInsertUpdateSingleItem";
    			Helpers.CreateParameter(myCommand, DbType.String, "@name", mySupplier.mName);
                Helpers.CreateParameter(myCommand, DbType.String, "@address", mySupplier.mAddress);
                // An empty TIN is sent as the placeholder: "" becomes "000-000-000-000", while
                // "123-456-789-000" is passed unchanged. Only the empty string is compared, so a
                // null TIN is passed as it is.
                Helpers.CreateParameter(myCommand, DbType.String, "@tin", mySupplier.mTin == "" ? "000-000-000-000" : mySupplier.mTin);
                Helpers.CreateParameter(myCommand, DbType.String, "@contact_no", mySupplier.mContactNo);
                Helpers.CreateParameter(myCommand, DbType.String, "@sales_person", mySupplier.mSalesPerson);
                Helpers.CreateParameter(myCommand, DbType.Boolean, "@vat_registered", mySupplier.mVatRegistered);
                Helpers.CreateParameter(myCommand, DbType.Decimal, "@vat_rate", mySupplier.mVatRate);
                Helpers.CreateParameter(myCommand, DbType.Decimal, "@withholding_tax", mySupplier.mWithholdingTax);
                Helpers.CreateParameter(myCommand, DbType.String, "@business_style", mySupplier.mBusinessStyle);                
                Helpers.CreateParameter(myCommand, DbType.Boolean, "@post", mySupplier.mPost);
                Helpers.CreateParameter(myCommand, DbType.String, "@email_address", mySupplier.mEmail);
                Helpers.CreateParameter(myCommand, DbType.String, "@terms_and_conditions", mySupplier.mTermsAndConditions);
                Helpers.CreateParameter(myCommand, DbType.String, "@code", mySupplier.mCode);
                Helpers.CreateParameter(myCommand, DbType.String, "@fax_no", mySupplier.mFaxNo);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@atc_code_id", mySupplier.mAtcCodeId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@type_of_industry_id", mySupplier.mTypeOfIndustryId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@bank_id", mySupplier.mBankId);
                Helpers.CreateParameter(myCommand, DbType.String, "@account_no", mySupplier.mAccountNo);
                Helpers.CreateParameter(myCommand, DbType.String, "@payable_to", mySupplier.mPayableTo);
                // The values sent as @payment_type and @payment_terms are read back by
                // FillDataRecord from the columns payment_type_id and terms.
                Helpers.CreateParameter(myCommand, DbType.Int32, "@payment_type", mySupplier.mPaymentType);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@payment_terms", mySupplier.mPaymentTerms);
                Helpers.CreateParameter(myCommand, DbType.Boolean, "@check_if_individual", mySupplier.mCheckIfIndividual);
                // The individual's name parts come from the mIndi fields and are read back from
                // the lastname, firstname and middlename columns.
                Helpers.CreateParameter(myCommand, DbType.String, "@lastname", mySupplier.mIndiLastname);
                Helpers.CreateParameter(myCommand, DbType.String, "@firstname", mySupplier.mIndiFirstname);
                Helpers.CreateParameter(myCommand, DbType.String, "@middlename", mySupplier.mIndiMiddlename);
    			// The whole entity is passed, so Helpers.SetSaveParameters adds whatever further
    			// parameters it derives from it. The id read later by GetBusinessBaseId comes from
    			// this same command.
    			Helpers.SetSaveParameters(myCommand, mySupplier);
               
                myCommand.Connection.Open();
                
                 // Zero affected rows is treated as the record having been changed by someone
                 // else, not as a silent no-op.
                 int rowAffected = myCommand.ExecuteNonQuery();
                
                /// if concurrency error occur
                if(rowAffected == 0)
                {
                    // The connection is closed before throwing, because execution leaves this
                    // method through the exception.
                    myCommand.Connection.Close();
                    throw new DBConcurrencyException("Can't update supplier as it has been updated by someone else");
                }                
                // The id is only read after at least one row was affected, and it is what Save
                // returns to the caller.
                id = Helpers.GetBusinessBaseId(myCommand);
                
                myCommand.Connection.Close();

            }

            return id;
        }

        ///<summary>
        /// Deletes a record from the data store. In this case Id.
        ///</summary>
        ///<param name="id">The id of the data record</param>
        public static Boolean Delete(Int32 id)
        {
            Int32 rowAffected = 0;

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spSupplierDeleteSingleItem";

                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", id);

                myCommand.Connection.Open();

                // Holds the number of rows the delete procedure reports as affected.
                rowAffected = myCommand.ExecuteNonQuery();
                
                myCommand.Connection.Close();
            }

            // True when at least one row was removed; false when no row matched the id.
            return (rowAffected > 0);
        }

        #region private methods

        /// <summary>
        /// Maps all the record from the database to the Supplier Object
        /// </summary>
        private static Supplier FillDataRecord(IDataRecord myDataRecord)
        {
            // Columns are looked up by name through GetOrdinal, so their order in the result set
            // does not matter, but every named column must be present. The typed Get methods throw
            // on DBNull, so each column read here must be non-null.
            Supplier mySupplier = new Supplier();

            mySupplier.mId  = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            mySupplier.mName  = myDataRecord.GetString(myDataRecord.GetOrdinal("name"));
            mySupplier.mAddress  = myDataRecord.GetString(myDataRecord.GetOrdinal("address"));
            // Mirrors Save: an empty stored TIN comes back as "000-000-000-000", so callers never
            // see an empty TIN from this method.
            mySupplier.mTin  = myDataRecord.GetString(myDataRecord.GetOrdinal("tin")) == "" ? "000-000-000-000" : myDataRecord.GetString(myDataRecord.GetOrdinal("tin"));
            mySupplier.mContactNo  = myDataRecord.GetString(myDataRecord.GetOrdinal("contact_no"));
            mySupplier.mSalesPerson = myDataRecord.GetString(myDataRecord.GetOrdinal("sales_person"));
            mySupplier.mVatRegistered  = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("vat_registered"));
            mySupplier.mVatRate  = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("vat_rate"));
            mySupplier.mWithholdingTax  = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("withholding_tax"));
            mySupplier.mBusinessStyle  = myDataRecord.GetString(myDataRecord.GetOrdinal("business_style"));            
            mySupplier.mPost  = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("post"));
            // mDisable is only read here; Save sends no parameter for it.
            mySupplier.mDisable  = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            mySupplier.mEmail  = myDataRecord.GetString(myDataRecord.GetOrdinal("email_address"));
            mySupplier.mTermsAndConditions  = myDataRecord.GetString(myDataRecord.GetOrdinal("terms_and_conditions"));
            mySupplier.mCode  = myDataRecord.GetString(myDataRecord.GetOrdinal("code"));
            mySupplier.mFaxNo  = myDataRecord.GetString(myDataRecord.GetOrdinal("fax_no"));
            mySupplier.mAtcCodeId  = myDataRecord.GetInt32(myDataRecord.GetOrdinal("atc_code_id"));
            mySupplier.mTypeOfIndustryId  = myDataRecord.GetInt32(myDataRecord.GetOrdinal("type_of_industry_id"));
            mySupplier.mBankId  = myDataRecord.GetInt32(myDataRecord.GetOrdinal("bank_id"));
            mySupplier.mAccountNo  = myDataRecord.GetString(myDataRecord.GetOrdinal("account_no"));
            // mSupplierAccreditationId is likewise read-only in this class, since no save
            // parameter carries it.
            mySupplier.mSupplierAccreditationId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("supplier_accreditation_id"));
		    mySupplier.mPayableTo  = myDataRecord.GetString(myDataRecord.GetOrdinal("payable_to"));
		    // Column names differ from the save parameter names: terms feeds mPaymentTerms and
		    // payment_type_id feeds mPaymentType.
		    mySupplier.mPaymentTerms  = myDataRecord.GetInt32(myDataRecord.GetOrdinal("terms"));
		    mySupplier.mPaymentType  = myDataRecord.GetInt32(myDataRecord.GetOrdinal("payment_type_id"));
		    mySupplier.mCheckIfIndividual  = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("is_individual"));
            mySupplier.mIndiFirstname  = myDataRecord.GetString(myDataRecord.GetOrdinal("firstname"));
            mySupplier.mIndiLastname  = myDataRecord.GetString(myDataRecord.GetOrdinal("lastname"));
            mySupplier.mIndiMiddlename  = myDataRecord.GetString(myDataRecord.GetOrdinal("middlename"));

            return mySupplier;
        }

        ///<summary>
        /// Counts if supplier has existing transaction 
        ///</summary>
        ///<param name="id">The id of the data record</param>
        public static Int32 CountChecker(Int32 id)
        {
            // Returns 0 when the procedure produces no row.
            int count = 0;

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "usp_GetSupplierCountChecker";
                // The supplier id is the procedure's only input.
                Helpers.CreateParameter(myCommand, DbType.Int32, "@supplier_id", id);
            
                myCommand.Connection.Open();
                using(DbDataReader myReader = myCommand.ExecuteReader())
                {
                    if(myReader.Read())
                    {
                        // Takes the first column of the first row; GetInt32 requires that column
                        // to be a non-null integer.
                        count = myReader.GetInt32(0);
                    }
                }
                myCommand.Connection.Close();
            }
            return count;
        }

        #endregion
    }
}
