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
    /// Data Access Layer of 'QuotationDetail'
    ///</summary>
    public class QuotationDetailDB
    {
        ///<summary>
        /// Returns a QuotationDetail object filled with the data taken from the DB based on the PK
        ///</summary>
        ///<param name="quotationdetailId"></param>
        ///<returns>
        ///A QuotationDetail object fille with data.!--
        /// If no PK was found, the return value is null.
        ///--!>
        ///</returns>
        public static QuotationDetail GetItem(Int32 quotationdetailId)
        {
            // Stays null when no detail row exists for the id.
            QuotationDetail myQuotationDetail = null;

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spQuotationDetailSelectSingleItem";

				Helpers.CreateParameter(myCommand, DbType.Int32, "@id",			quotationdetailId);

                myCommand.Connection.Open();

                using (DbDataReader myReader = myCommand.ExecuteReader())
                {
                    // Only the first row is mapped.
                    if (myReader.Read())
                    {
                        myQuotationDetail = FillDataRecord(myReader);
                    }

                    myReader.Close();
                }

                myCommand.Connection.Close();
            }

            return myQuotationDetail;
        }

        ///<summary>
        /// Gets a filtered list of all QuotationDetail.
        ///</summary>
        ///<param name="quotationdetailCriteria">A QuotationDetailCriteria object contains the criteria for the search operation. If a search criteria is null, then the search operation will include all records.</param>
        ///<returns>
        /// A collection of QuotationDetail.
        ///</returns>
        public static QuotationDetailCollection GetList(QuotationDetailCriteria quotationdetailCriteria)
        {
            QuotationDetailCollection myQuotationDetailCollection = new QuotationDetailCollection();

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                // The quotation id is always sent, so a list is always scoped to one quotation's
                // supplier offers.
                myCommand.CommandText = "syBa_spQuotationDetailSearchList";
                //setup parameters

                Helpers.CreateParameter(myCommand, DbType.Int32, "@quotation_id", quotationdetailCriteria.mQuotationId);

                myCommand.Connection.Open();

                using (DbDataReader myReader = myCommand.ExecuteReader())
                {
                    // With no rows the empty collection from the start of the method is returned,
                    // never null.
                    if (myReader.HasRows)
                    {
                        myQuotationDetailCollection = new QuotationDetailCollection();

                        while (myReader.Read())
                        {
                            myQuotationDetailCollection.Add(FillDataRecord(myReader));
                        }

                        myReader.Close();
                    }
                }

                myCommand.Connection.Close();
            }

            return myQuotationDetailCollection;
        }

        ///<summary>
        /// Returns the number of records for the filtered list of all QuotationDetail.
        ///</summary>
        ///<param name="quotationdetailCriteria">A QuotationDetailCriteria object contains the criteria for the search operation. If a search criteria is null, then the search operation will include all records.</param>
        ///<returns>        
        /// Returns an Int32 which specifies the total records of the search criteria. 
        ///</returns>
        public static Int32 SelectCountForGetList(QuotationDetailCriteria quotationdetailCriteria)
        {
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                // This uses the same procedure as GetList and reads the total from an output
                // parameter instead of the rows.
                myCommand.CommandText = "syBa_spQuotationDetailSearchList";

                //setup RecordCount parameter
                DbParameter RecordCount = myCommand.CreateParameter();
                RecordCount.DbType = DbType.Int32;
                // InputOutput with a starting value of 0; the procedure overwrites it with the
                // total.
                RecordCount.Direction = ParameterDirection.InputOutput;
                RecordCount.ParameterName = "@record_count";
                RecordCount.Value = 0;
                myCommand.Parameters.Add(RecordCount);
            
            
            //get criteria
            
                Helpers.CreateParameter(myCommand, DbType.Int32, "@quotation_id", quotationdetailCriteria.mQuotationId);
            
                myCommand.Connection.Open();
            
                myCommand.ExecuteNonQuery();

                myCommand.Connection.Close();
                
                // Read after execution; the cast fails if the procedure leaves the value as
                // DBNull.
                return (Int32)myCommand.Parameters["@record_count"].Value;
            }
        }

        ///<Summary>
        ///Saves a QuotationDetail into the data store.
        ///</Summary>
        ///<param name="myQuotationDetail">The QuotationDetail</param>
        ///<returns>A unique id</returns>
        ///<exception cref="InvalidSaveOperationException">No operation was performed in the data store since the Valid property is false.</exception>
        ///<exception cref="DBConcurrencyException">The record was modified by another user.</exception>
        public static Int32 Save(QuotationDetail myQuotationDetail)
        {
            // Validation runs first, so nothing is written for an invalid detail.
            if(!myQuotationDetail.Validate())
            {
                throw new InvalidSaveOperationException("Can't save a quotationdetail in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }            

            Int32 id = 0;

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spQuotationDetailInsertUpdateSingleItem";
    			Helpers.CreateParameter(myCommand, DbType.Int32, "@quotation_id", myQuotationDetail.mQuotationId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@supplier_id", myQuotationDetail.mSupplierId);
                // Price and percentage go in as Decimal, matching GetDecimal when they are read
                // back, so no rounding through a floating point type takes place.
                Helpers.CreateParameter(myCommand, DbType.Decimal, "@price", myQuotationDetail.mPrice);
                Helpers.CreateParameter(myCommand, DbType.Decimal, "@percentage", myQuotationDetail.mPercentage);
                Helpers.CreateParameter(myCommand, DbType.Boolean, "@award", myQuotationDetail.mAward);

    			// The shared save parameters carry the id and the values used to decide between
    			// insert and update.
    			Helpers.SetSaveParameters(myCommand, myQuotationDetail);
               
                myCommand.Connection.Open();
                
                 int rowAffected = myCommand.ExecuteNonQuery();
                
                /// if concurrency error occur
                if(rowAffected == 0)
                {
                    myCommand.Connection.Close();
                    throw new DBConcurrencyException("Can't update quotationdetail as it has been updated by someone else");
                }                
                // The id is read back only after a successful write.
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
                myCommand.CommandText = "syBa_spQuotationDetailDeleteSingleItem";

                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", id);
                



                myCommand.Connection.Open();

                rowAffected = myCommand.ExecuteNonQuery();
                
                myCommand.Connection.Close();
            }

            // True only when the procedure reports at least one affected row.
            return (rowAffected > 0);
        }

        #region private methods

        /// <summary>
        /// Maps all the record from the database to the QuotationDetail Object
        /// </summary>
        private static QuotationDetail FillDataRecord(IDataRecord myDataRecord)
        {
            QuotationDetail myQuotationDetail = new QuotationDetail();

            // Every column is read with a non-null getter, so a NULL in any of them makes the
            // mapping throw.
            myQuotationDetail.mId  = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            myQuotationDetail.mQuotationId  = myDataRecord.GetInt32(myDataRecord.GetOrdinal("quotation_id"));
            // The supplier name comes from the query result and is never sent by Save.
            myQuotationDetail.mSupplierName  = myDataRecord.GetString(myDataRecord.GetOrdinal("supplier_name"));
            myQuotationDetail.mSupplierId  = myDataRecord.GetInt32(myDataRecord.GetOrdinal("supplier_id"));
            myQuotationDetail.mPrice  = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("price"));
            myQuotationDetail.mPercentage  = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("percentage"));
            myQuotationDetail.mAward  = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("award"));
 


            return myQuotationDetail;
        }



        #endregion
    }
}
