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
    /// Data Access Layer of 'Quotation'
    ///</summary>
    public class QuotationDB
    {
        ///<summary>
        /// Returns a Quotation object filled with the data taken from the DB based on the PK
        ///</summary>
        ///<param name="quotationId"></param>
        ///<returns>
        ///A Quotation object fille with data.!--
        /// If no PK was found, the return value is null.
        ///--!>
        ///</returns>
        public static Quotation GetItem(Int32 quotationId)
        {
            // Stays null unless the procedure returns a row, so callers must check for null on an
            // id that does not exist.
            Quotation myQuotation = null;

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spQuotationSelectSingleItem";

				Helpers.CreateParameter(myCommand, DbType.Int32, "@id",			quotationId);

                // The command must have an open connection before ExecuteReader, and the
                // connection is closed again further down.
                myCommand.Connection.Open();

                using (DbDataReader myReader = myCommand.ExecuteReader())
                {
                    // Only the first row is read; any further rows returned by the procedure are
                    // ignored.
                    if (myReader.Read())
                    {
                        myQuotation = FillDataRecord(myReader);
                    }

                    myReader.Close();
                }

                myCommand.Connection.Close();
            }

            return myQuotation;
        }

        ///<summary>
        /// Gets a filtered list of all Quotation.
        ///</summary>
        ///<param name="quotationCriteria">A QuotationCriteria object contains the criteria for the search operation. If a search criteria is null, then the search operation will include all records.</param>
        ///<returns>
        /// A collection of Quotation.
        ///</returns>
        public static QuotationCollection GetList(QuotationCriteria quotationCriteria)
        {
            QuotationCollection myQuotationCollection = new QuotationCollection();

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spQuotationSearchList";

                // A start date left at DateTime.MinValue means no start bound, so the parameter is
                // left out and the procedure falls back to its own default.
                if (quotationCriteria.mStartDate != System.DateTime.MinValue)
                    Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_date", quotationCriteria.mStartDate);
                // The end date follows the same rule: DateTime.MinValue leaves the upper bound
                // open.
                if (quotationCriteria.mEndDate != System.DateTime.MinValue)
                    Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_date", quotationCriteria.mEndDate);


                // The for_pr flag is always sent, so unlike the dates it always narrows the search
                // and has no unfiltered case.
                Helpers.CreateParameter(myCommand, DbType.Boolean, "@for_pr", quotationCriteria.mForPr);


                myCommand.Connection.Open();

                using (DbDataReader myReader = myCommand.ExecuteReader())
                {
                    // With no rows the collection created above is returned as it is, so callers
                    // get an empty collection rather than null.
                    if (myReader.HasRows)
                    {
                        myQuotationCollection = new QuotationCollection();

                        while (myReader.Read())
                        {
                            myQuotationCollection.Add(FillDataRecord(myReader));
                        }

                        myReader.Close();
                    }
                }

                myCommand.Connection.Close();
            }

            return myQuotationCollection;
        }

        ///<summary>
        /// Returns the number of records for the filtered list of all Quotation.
        ///</summary>
        ///<param name="quotationCriteria">A QuotationCriteria object contains the criteria for the search operation. If a search criteria is null, then the search operation will include all records.</param>
        ///<returns>        
        /// Returns an Int32 which specifies the total records of the search criteria. 
        ///</returns>
        public static Int32 SelectCountForGetList(QuotationCriteria quotationCriteria)
        {
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                // This calls the same procedure as GetList and reads the total from the output
                // parameter instead of the rows.
                myCommand.CommandText = "syBa_spQuotationSearchList";

                //setup RecordCount parameter
                DbParameter RecordCount = myCommand.CreateParameter();
                RecordCount.DbType = DbType.Int32;
                // The parameter is InputOutput with a starting value of 0, so the procedure both
                // receives it and writes the count back into it.
                RecordCount.Direction = ParameterDirection.InputOutput;
                RecordCount.ParameterName = "@record_count";
                RecordCount.Value = 0;
                myCommand.Parameters.Add(RecordCount);
            
            
            //get criteria
            
                if (quotationCriteria.mStartDate != System.DateTime.MinValue)
                    Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_date", quotationCriteria.mStartDate);
                if (quotationCriteria.mEndDate != System.DateTime.MinValue)
                    Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_date", quotationCriteria.mEndDate);
            
                Helpers.CreateParameter(myCommand, DbType.Boolean, "@for_pr", quotationCriteria.mForPr);
            
                myCommand.Connection.Open();
            
                myCommand.ExecuteNonQuery();

                myCommand.Connection.Close();
                
                // The output value can only be read after ExecuteNonQuery; a DBNull value here
                // makes the cast throw.
                return (Int32)myCommand.Parameters["@record_count"].Value;
            }
        }

        ///<Summary>
        ///Saves a Quotation into the data store.
        ///</Summary>
        ///<param name="myQuotation">The Quotation</param>
        ///<returns>A unique id</returns>
        ///<exception cref="InvalidSaveOperationException">No operation was performed in the data store since the Valid property is false.</exception>
        ///<exception cref="DBConcurrencyException">The record was modified by another user.</exception>
        public static Int32 Save(Quotation myQuotation)
        {
            // Validation runs before any database work, so an invalid quotation never opens a
            // connection.
            if(!myQuotation.Validate())
            {
                throw new InvalidSaveOperationException("Can't save a quotation in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }            

            Int32 id = 0;

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spQuotationInsertUpdateSingleItem";
    			// Only these fields are sent; id, date, number and the name columns are not sent
    			// from here.
    			Helpers.CreateParameter(myCommand, DbType.Int32, "@product_id", myQuotation.mProductId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@prepared_by_id", myQuotation.mPreparedById);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@checked_by_id", myQuotation.mCheckedById);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@approved_by_id", myQuotation.mApprovedById);
                Helpers.CreateParameter(myCommand, DbType.Boolean, "@post", myQuotation.mPost);

    			// The shared save parameters are added after the field parameters; the id returned
    			// below is read back from them.
    			Helpers.SetSaveParameters(myCommand, myQuotation);
               
                myCommand.Connection.Open();
                
                 // A single procedure does both insert and update, so the affected row count is
                 // the only sign of whether the write happened.
                 int rowAffected = myCommand.ExecuteNonQuery();
                
                /// if concurrency error occur
                if(rowAffected == 0)
                {
                    myCommand.Connection.Close();
                    throw new DBConcurrencyException("Can't update quotation as it has been updated by someone else");
                }                
                // The id is read only after the row count check, so a failed save never reports an
                // id.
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
                myCommand.CommandText = "syBa_spQuotationDeleteSingleItem";

                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", id);
                



                myCommand.Connection.Open();

                rowAffected = myCommand.ExecuteNonQuery();
                
                myCommand.Connection.Close();
            }

            // False means no row matched the id, for example one that was already deleted; it is
            // not an error.
            return (rowAffected > 0);
        }

        #region private methods

        /// <summary>
        /// Maps all the record from the database to the Quotation Object
        /// </summary>
        private static Quotation FillDataRecord(IDataRecord myDataRecord)
        {
            Quotation myQuotation = new Quotation();

            myQuotation.mId  = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            // The date is the only nullable column handled here; on DBNull it keeps the default of
            // a new Quotation. Every other column must be non-null or its Get call throws.
            if(myDataRecord["date"] != DBNull.Value)
                myQuotation.mDate  = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date"));
            myQuotation.mNumber  = myDataRecord.GetInt32(myDataRecord.GetOrdinal("number"));
            // GetString throws on DBNull, so the procedure must return non-null names for
            // prepared, checked and approved by.
            myQuotation.mProductName  = myDataRecord.GetString(myDataRecord.GetOrdinal("product_name"));
            myQuotation.mProductId  = myDataRecord.GetInt32(myDataRecord.GetOrdinal("product_id"));
            myQuotation.mPreparedByName  = myDataRecord.GetString(myDataRecord.GetOrdinal("prepared_by_name"));
            myQuotation.mPreparedById  = myDataRecord.GetInt32(myDataRecord.GetOrdinal("prepared_by_id"));
            myQuotation.mCheckedByName  = myDataRecord.GetString(myDataRecord.GetOrdinal("checked_by_name"));
            myQuotation.mCheckedById  = myDataRecord.GetInt32(myDataRecord.GetOrdinal("checked_by_id"));
            myQuotation.mApprovedByName  = myDataRecord.GetString(myDataRecord.GetOrdinal("approved_by_name"));
            myQuotation.mApprovedById  = myDataRecord.GetInt32(myDataRecord.GetOrdinal("approved_by_id"));
            myQuotation.mPost  = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("post"));
		    myQuotation.mTransactionNo  = myDataRecord.GetString(myDataRecord.GetOrdinal("transaction_no"));

            return myQuotation;
        }



        #endregion
    }
}
