/*
 * Reads and writes sales quotations through stored procedures, plus one table-valued function that
 * returns status counts. Each public method gets a command from AppConfiguration.CreateCommand,
 * opens its connection, executes and closes it. GetItem and GetList map rows through
 * FillDataRecord, while GetTransactionCount maps rows through FillDataRecordOfTransactionCount
 * into quotation objects that carry only counts. A date criterion equal to DateTime.MinValue means
 * no bound: the search methods leave that parameter out, and the function call sends NULL.
 */
using System;
using System.Data.Common;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Validation;

namespace Vellaza.Solrenex.Dal
{	
	/// <summary>
	/// All members are static and keep no state between calls.
	/// </summary>
	public class SalesQuotationDB
	{	
		/// <summary>
		/// Stored procedures
		/// syBa_spSalesQuotationSelectSingleItem 
		/// syBa_spSalesQuotationSearchList
		/// syBa_spSalesQuotationInsertUpdateSingleItem
		/// syBa_spSalesQuotationDeleteSingleItem
		/// </summary>
		
				
		/// <summary>
		/// Returns a SalesQuotation
		/// </summary>
		/// <param name="salesquotationId">SalesQuotation.Id</param>
        /// <returns>SalesQuotation</returns>	
		public static SalesQuotation GetItem(int salesquotationId)
		{
			// Stays null if no row comes back for the id.
			SalesQuotation salesquotation = null;
			const string spName = "syBa_spSalesQuotationSelectSingleItem";

			using (DbCommand cmd = AppConfiguration.CreateCommand())
			{
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.CommandText = spName;		
				Helpers.CreateParameter(cmd, DbType.Int32, "@id", salesquotationId);
				cmd.Connection.Open();
				using (DbDataReader dataReader = cmd.ExecuteReader())
				{																										
					// Only the first returned row is mapped.
					if (dataReader.Read())
					{ 
						salesquotation = FillDataRecord(dataReader);
					}
					
					dataReader.Close();
				}				
				cmd.Connection.Close();
			}
			return salesquotation;
		}
	
        /// <summary>
		/// Returns a collection of SalesQuotation
		/// </summary>
		/// <returns>SalesQuotationCollection</returns>
		public static SalesQuotationCollection GetList(SalesQuotationCriteria salesquotationCriteria)
		{
		    // Returned as is, empty, when the search finds no rows.
		    SalesQuotationCollection salesquotationCollection = new SalesQuotationCollection();	
			const string spName = "syBa_spSalesQuotationSearchList";

			using (DbCommand cmd = AppConfiguration.CreateCommand())
			{
			    cmd.CommandType = CommandType.StoredProcedure;
				cmd.CommandText = spName;

                // A DateTime.MinValue bound means the caller set no date, so the parameter is
                // omitted and the procedure must supply its own default for it; with both dates
                // unset the procedure receives no parameters at all.
                if (salesquotationCriteria.mStartDate != DateTime.MinValue)
                    Helpers.CreateParameter(cmd, DbType.DateTime, "@start_date", salesquotationCriteria.mStartDate);

                if (salesquotationCriteria.mEndDate != DateTime.MinValue)
                    Helpers.CreateParameter(cmd, DbType.DateTime, "@end_date", salesquotationCriteria.mEndDate);
				cmd.Connection.Open();
			
				using (DbDataReader dataReader = cmd.ExecuteReader())
				{
					if (dataReader.HasRows)
					{
						salesquotationCollection = new SalesQuotationCollection();
						while (dataReader.Read())
						{
							salesquotationCollection.Add(FillDataRecord(dataReader));
						}
						dataReader.Close();
				  }
				}
			
        		cmd.Connection.Close();
			}
			return salesquotationCollection;
		}
		
		public static int SelectCountForGetList(SalesQuotationCriteria salesquotationCriteria)
        {			
			const string spName = "syBa_spSalesQuotationSearchList";
		
			using (DbCommand cmd = AppConfiguration.CreateCommand())
			{
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.CommandText = spName;
				
				DbParameter param  = cmd.CreateParameter();
				param.DbType = DbType.Int32;
				// InputOutput starting at 0, so the value the procedure assigns can be read from
				// the parameter after ExecuteNonQuery.
				param.Direction = ParameterDirection.InputOutput;
				param.ParameterName = "@record_count";
				param.Value = 0;
				cmd.Parameters.Add(param);

                if (salesquotationCriteria.mStartDate != DateTime.MinValue)
                    Helpers.CreateParameter(cmd, DbType.DateTime, "@start_date", salesquotationCriteria.mStartDate);

                if (salesquotationCriteria.mEndDate != DateTime.MinValue)
                    Helpers.CreateParameter(cmd, DbType.DateTime, "@end_date", salesquotationCriteria.mEndDate);

				cmd.Connection.Open();
				cmd.ExecuteNonQuery();
				cmd.Connection.Close();	
			
				// The cast needs an integer in the parameter; DBNull there would throw
				// InvalidCastException.
				return (int)cmd.Parameters["@record_count"].Value;
			}
		}

		/// <summary>
		/// Persists a single instance of SalesQuotation
		/// </summary>
		/// <param name="mySalesQuotation">SalesQuotation instance to save</param>
		/// <returns>Id of inserted record.</returns>
		/// <exception>Will throw a exception if the SalesQuotation is not valid. Check the Validate().</exception>
		/// <exception>Will throw exception DBConcurrencyException if data being saved has already been edited or deleted.</exception>
		public static int Save(SalesQuotation mySalesQuotation)
		{
        	// Checked before any command exists, so an invalid quotation never reaches the
        	// database.
        	if (!mySalesQuotation.Validate())
			{
				throw new InvalidSaveOperationException("Can't save a salesquotation in an Invalid state. Make sure that IsValid() returns true before you call Save().");
			}
			
			int id = 0;
			
			const string spName = "syBa_spSalesQuotationInsertUpdateSingleItem";
			
			using (DbCommand cmd = AppConfiguration.CreateCommand())
			{
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.CommandText = spName;

                // This method adds no id parameter; only Helpers.SetSaveParameters, called below,
                // can add one.
                Helpers.CreateParameter(cmd, DbType.DateTime, "@expiry_date", mySalesQuotation.mExpiryDate);
                Helpers.CreateParameter(cmd, DbType.Boolean, "@is_expiry_date", mySalesQuotation.mIsExpiryDate);
                Helpers.CreateParameter(cmd, DbType.Int32, "@customer_id", mySalesQuotation.mCustomerId);
                Helpers.CreateParameter(cmd, DbType.String, "@scope", mySalesQuotation.mScope);
                Helpers.CreateParameter(cmd, DbType.String, "@technologies", mySalesQuotation.mTechnologies);
                Helpers.CreateParameter(cmd, DbType.Int32, "@currency_by_id", mySalesQuotation.mCurrencyById);
                Helpers.CreateParameter(cmd, DbType.String, "@amounts_are", mySalesQuotation.mAmountsAre);
                Helpers.CreateParameter(cmd, DbType.Int32, "@prepared_by_id", mySalesQuotation.mPreparedById);
                Helpers.CreateParameter(cmd, DbType.Boolean, "@with_quote", mySalesQuotation.mWithQuote);
                Helpers.CreateParameter(cmd, DbType.Int32, "@status_by_id", mySalesQuotation.mStatusById);
                Helpers.CreateParameter(cmd, DbType.String, "@subject_for_email", mySalesQuotation.mSubjectForEmail);
                Helpers.CreateParameter(cmd, DbType.String, "@notes", mySalesQuotation.mNotes);
                Helpers.CreateParameter(cmd, DbType.Boolean, "@post", mySalesQuotation.mPost);
                // DBNull.Value.ToString() is an empty string, so a null cancelled_by or
                // cancelled_remarks is sent as an empty string, not SQL NULL, and FillDataRecord
                // later reads it back as an empty string.
                Helpers.CreateParameter(cmd, DbType.String, "@cancelled_by", mySalesQuotation.mCancelledBy ?? DBNull.Value.ToString());
                // The cancelled date is the one field sent as real NULL: DateTime.MinValue,
                // meaning not cancelled, becomes DBNull, and any other date passes through
                // unchanged.
                if (mySalesQuotation.mCancelledDate != DateTime.MinValue)
                    Helpers.CreateParameter(cmd, DbType.DateTime, "@cancelled_date", mySalesQuotation.mCancelledDate);
                else
                    Helpers.CreateParameter(cmd, DbType.DateTime, "@cancelled_date", DBNull.Value);
                Helpers.CreateParameter(cmd, DbType.String, "@cancelled_remarks", mySalesQuotation.mCancelledRemarks ?? DBNull.Value.ToString());
                Helpers.SetSaveParameters(cmd, mySalesQuotation);
				cmd.Connection.Open();
								
				// Zero affected rows is taken as a concurrency conflict and thrown as
				// DBConcurrencyException; any other count, including a negative one, is accepted
				// and the id is then read from the command.
				int rowAffected = cmd.ExecuteNonQuery();
				
				if (rowAffected == 0)
				{
					cmd.Connection.Close();
					throw new DBConcurrencyException("Can't update salesquotation as it has been updated by someone else");	
				}

				id = Helpers.GetBusinessBaseId(cmd);
				
        		cmd.Connection.Close();
			}
			
			return id;
        	  
		}
		/// <summary>
		/// Queries a table-valued function through command text instead of a stored procedure, so
		/// both arguments are always bound. An unset date, DateTime.MinValue, becomes DBNull; for
		/// example, with only an end date set, the function is called with NULL and that end date.
		/// What NULL means is decided inside the function.
		/// </summary>
		public static SalesQuotationCollection GetTransactionCount(SalesQuotationCriteria salesquotationCriteria)
        {
            SalesQuotationCollection salesquotationCollection = new SalesQuotationCollection();
            const string spName = "SELECT * FROM syBa_fnGetListSalesQuotationTransactionCount(@start_date, @end_date)";
        
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = spName;

                Helpers.CreateParameter(cmd, DbType.DateTime, "@start_date", salesquotationCriteria.mStartDate != DateTime.MinValue ? (object)salesquotationCriteria.mStartDate : DBNull.Value);
                Helpers.CreateParameter(cmd, DbType.DateTime, "@end_date",  salesquotationCriteria.mEndDate != DateTime.MinValue ? (object)salesquotationCriteria.mEndDate : DBNull.Value);
                
                cmd.Connection.Open();
                using (DbDataReader dataReader = cmd.ExecuteReader())
                {
                    if (dataReader.HasRows)
                    {
                        salesquotationCollection = new SalesQuotationCollection();
                        while (dataReader.Read())
                        {
                            // Each row becomes a SalesQuotation that carries only the count
                            // fields; all other fields keep the values of a new instance.
                            salesquotationCollection.Add(FillDataRecordOfTransactionCount(dataReader));
                        }
                        dataReader.Close();
                    }
                }
                cmd.Connection.Close();
            }
            return salesquotationCollection;
        }
		/// <summary>
		/// Deletes a single instance of a SalesQuotation
		/// </summary>
		/// <param name="id">id</param>
		public static bool Delete(int id)
		{
			int rowsAffected = 0;

			const string spName = "syBa_spSalesQuotationDeleteSingleItem";
			
			using (DbCommand cmd = AppConfiguration.CreateCommand())
			{
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.CommandText = spName;
			
				Helpers.CreateParameter(cmd, DbType.Int32, "@id", id);
				cmd.Connection.Open();				
				rowsAffected = cmd.ExecuteNonQuery();	
				cmd.Connection.Close();
			}
			
			// True when at least one row was affected; an unknown id returns false rather than
			// throwing.
			return rowsAffected > 0;
		}
		
		/// <summary>
		/// Maps a row by column name. The three cancelled columns are the only ones checked for
		/// NULL, so a NULL in any other column makes its getter throw.
		/// </summary>
		private static SalesQuotation FillDataRecord(IDataRecord myDataRecord)
		{
			SalesQuotation salesquotation = new SalesQuotation();
			
			salesquotation.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
			salesquotation.mNumber = myDataRecord.GetString(myDataRecord.GetOrdinal("number"));
			salesquotation.mDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date"));
			salesquotation.mExpiryDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("expiry_date"));
			salesquotation.mIsExpiryDate = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("is_expiry_date"));
			salesquotation.mCustomerId=myDataRecord.GetInt32(myDataRecord.GetOrdinal("customer_id"));
			salesquotation.mScope = myDataRecord.GetString(myDataRecord.GetOrdinal("scope"));
			salesquotation.mTechnologies = myDataRecord.GetString(myDataRecord.GetOrdinal("technologies"));
			salesquotation.mCurrencyById=myDataRecord.GetInt32(myDataRecord.GetOrdinal("currency_by_id"));
			salesquotation.mAmountsAre = myDataRecord.GetString(myDataRecord.GetOrdinal("amounts_are"));
			salesquotation.mPreparedById=myDataRecord.GetInt32(myDataRecord.GetOrdinal("prepared_by_id"));
			salesquotation.mWithQuote = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("with_quote"));
			salesquotation.mStatusById=myDataRecord.GetInt32(myDataRecord.GetOrdinal("status_by_id"));
			salesquotation.mSubjectForEmail = myDataRecord.GetString(myDataRecord.GetOrdinal("subject_for_email"));
			salesquotation.mNotes = myDataRecord.GetString(myDataRecord.GetOrdinal("notes"));
			salesquotation.mPost = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("post"));
			salesquotation.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));			
			// prepared_by_name, customer_name and status_by_name are read here but never sent by
			// Save, so they come only from the procedure's result.
			salesquotation.mPreparedByName = myDataRecord.GetString(myDataRecord.GetOrdinal("prepared_by_name"));
			salesquotation.mCustomerName = myDataRecord.GetString(myDataRecord.GetOrdinal("customer_name"));
			salesquotation.mStatusByName = myDataRecord.GetString(myDataRecord.GetOrdinal("status_by_name"));

            if (myDataRecord["cancelled_by"] != DBNull.Value)
                salesquotation.mCancelledBy = myDataRecord.GetString(myDataRecord.GetOrdinal("cancelled_by"));
            // When cancelled_date is NULL the field keeps the new object's value; Save turns
            // DateTime.MinValue back into NULL, so if that value is MinValue an uncancelled
            // quotation round-trips unchanged.
            if (myDataRecord["cancelled_date"] != DBNull.Value)
                salesquotation.mCancelledDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("cancelled_date"));
            if (myDataRecord["cancelled_remarks"] != DBNull.Value)
                salesquotation.mCancelledRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("cancelled_remarks"));
			return salesquotation;
		}
		/// <summary>
		/// Copies the five integer columns from syBa_fnGetListSalesQuotationTransactionCount into a
		/// new SalesQuotation, column to field exactly as listed; a NULL in any of them makes
		/// GetInt32 throw.
		/// </summary>
		private static SalesQuotation FillDataRecordOfTransactionCount(IDataRecord myDataRecord)
        {
            SalesQuotation salesquotation = new SalesQuotation();
            salesquotation.mForChecking = myDataRecord.GetInt32(myDataRecord.GetOrdinal("ForSent"));
            salesquotation.mForApproval = myDataRecord.GetInt32(myDataRecord.GetOrdinal("ForAccepted"));
            salesquotation.mApproved = myDataRecord.GetInt32(myDataRecord.GetOrdinal("Invoiced"));
            salesquotation.mCancelled = myDataRecord.GetInt32(myDataRecord.GetOrdinal("Declined"));
            salesquotation.mTotal = myDataRecord.GetInt32(myDataRecord.GetOrdinal("Total"));
            return salesquotation;
        }
	
	}
}
