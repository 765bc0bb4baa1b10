/*
 * Reads sales journal data for a date range in two shapes. GetList runs one stored procedure and
 * maps each row through FillDataRecord into a typed list, while GetSalesJournalData runs a pivot
 * procedure and returns its rows as an untyped DataTable. Both open their own SqlConnection from
 * AppConfiguration.ConnectionString and dispose it on exit.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Solrenex.Dal
{	
	public static class SalesJournalDB
	{
        public static List<SalesJournal> GetList(DateTime startDate, DateTime endDate)
        {
            List<SalesJournal> salesJournalCollection = new List<SalesJournal>();

            using (SqlConnection connection = new SqlConnection(AppConfiguration.ConnectionString))
            {
                connection.Open();
                using (SqlCommand cmd = connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.CommandText = "dbo.usp_GetSalesJournal";
                    // AddWithValue infers the SQL type from the DateTime argument, so both bounds
                    // go in as datetime values; whether they are inclusive is up to the procedure.
                    cmd.Parameters.AddWithValue("@start_date", startDate);
                    cmd.Parameters.AddWithValue("@end_date", endDate);

                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        // An empty result gives an empty list, never null.
                        while (dr.Read())
                        {
                            SalesJournal salesJournal = FillDataRecord(dr);
                            salesJournalCollection.Add(salesJournal);
                        }
                    }
                }
            }

            return salesJournalCollection;
        }

	    public static DataTable GetSalesJournalData(DateTime startDate, DateTime endDate)
	    {
	        DataTable dataTable = new DataTable();

	        using (SqlConnection connection = new SqlConnection(AppConfiguration.ConnectionString))
	        {
	            connection.Open();
	            using (SqlCommand cmd = connection.CreateCommand())
	            {
	                cmd.CommandType = CommandType.StoredProcedure;
	                cmd.CommandText = "syBa_spPIVOTSalesJournal";
	                cmd.Parameters.AddWithValue("@start_date", startDate);
	                cmd.Parameters.AddWithValue("@end_date", endDate);
	                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
	                {
	                    // The table's columns are whatever the pivot procedure returns, so no
	                    // column names are assumed here; Fill uses the already open connection and
	                    // leaves closing to the enclosing using.
	                    adapter.Fill(dataTable);
	                }
	            }
	        }

	        return dataTable;
	    }

	    /// <summary>
	    /// Reads by column name with no NULL checks, so a NULL in any of these ten columns makes
	    /// its typed getter throw and aborts the whole GetList call.
	    /// </summary>
	    private static SalesJournal FillDataRecord(SqlDataReader myDataRecord)
		{
            SalesJournal salesInvoice = new SalesJournal();			
			salesInvoice.mDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date"));
			salesInvoice.mCustomerTin = myDataRecord.GetString(myDataRecord.GetOrdinal("tin_no"));			
			salesInvoice.mCustomerName = myDataRecord.GetString(myDataRecord.GetOrdinal("customer_name"));
			salesInvoice.mAddress = myDataRecord.GetString(myDataRecord.GetOrdinal("address"));
			salesInvoice.mDescription = myDataRecord.GetString(myDataRecord.GetOrdinal("description"));
			salesInvoice.mRefNo = myDataRecord.GetString(myDataRecord.GetOrdinal("ref_no"));
			salesInvoice.mAmount = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("amount"));
			salesInvoice.mDiscount = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("discount"));
			salesInvoice.mVat = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("vat"));
			salesInvoice.mNetSales = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("net_sales"));
			return salesInvoice;
		}
	}
}
