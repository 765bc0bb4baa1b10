/*
 * Runs five sales report procedures that differ only in name, each public method passing its
 * procedure name to one shared GetList. GetList sends the start and end dates from the criteria
 * only when they are set, reads every row and returns one SalesReports item per row. Each call
 * creates its own command and opens and closes the connection around the read.
 */
using System;
using System.Data;
using System.Data.Common;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.BusinessEntities.Collection;

namespace Vellaza.Solrenex.Dal
{
    /// <summary>
    /// Sales report lists. Each runs the procedure named after it over the criteria's date range;
    /// the report logic lives in the database.
    /// </summary>
    public class SalesReportsDB
    {
        public static SalesReportsCollection GetListCustomerMasterList(SalesReportsCriteria criteria)
        {
            return GetList("syBa_GetListCustomerMasterList", criteria);
        }

        public static SalesReportsCollection GetListTopCustomerList(SalesReportsCriteria criteria)
        {
            return GetList("syBa_GetListTopCustomerList", criteria);
        }

        public static SalesReportsCollection GetListWacList(SalesReportsCriteria criteria)
        {
            return GetList("syBa_GetListWacList", criteria);
        }

        public static SalesReportsCollection GetListServiceInvoiceList(SalesReportsCriteria criteria)
        {
            return GetList("syBa_GetListServiceInvoiceList", criteria);
        }

        public static SalesReportsCollection GetListCustomerTransactionHistory(SalesReportsCriteria criteria)
        {
            return GetList("syBa_GetListCustomerTransactionHistory", criteria);
        }

        /// <summary>
        /// An unset date (DateTime.MinValue) is not sent.
        /// </summary>
        private static SalesReportsCollection GetList(string procedureName, SalesReportsCriteria criteria)
        {
            SalesReportsCollection collection = new SalesReportsCollection();

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = procedureName;
                // Worked case: start date set and end date left at DateTime.MinValue sends only
                // @start_date; the end date parameter is left off the call entirely.
                if (criteria.mStartDate != DateTime.MinValue)
                    Helpers.CreateParameter(dbCommand, DbType.DateTime, "@start_date", criteria.mStartDate);
                if (criteria.mEndDate != DateTime.MinValue)
                    Helpers.CreateParameter(dbCommand, DbType.DateTime, "@end_date", criteria.mEndDate);

                dbCommand.Connection.Open();
                using (DbDataReader dataReader = dbCommand.ExecuteReader())
                {
                    // No HasRows check is needed: Read returns false at once on an empty result,
                    // leaving the collection empty.
                    while (dataReader.Read())
                    {
                        SalesReports item = new SalesReports();
                        // Only the id column is read from each row, by name; a row missing it, or
                        // holding NULL there, makes this line throw.
                        item.mId = dataReader.GetInt32(dataReader.GetOrdinal("id"));
                        collection.Add(item);
                    }
                    dataReader.Close();
                }
                dbCommand.Connection.Close();
            }

            return collection;
        }
    }
}
