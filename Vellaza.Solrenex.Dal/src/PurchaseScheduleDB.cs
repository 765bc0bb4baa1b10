/*
 * Runs three reporting stored procedures, each taking a start and end date and returning its
 * result as a DataTable. Each method opens its own SqlConnection rather than using the shared
 * command factory, builds a stored-procedure command with two DateTime parameters, and lets a
 * SqlDataAdapter fill a new table. The methods share no state and can be called in any order.
 */
#region StyleCop generated using statements
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using Vellaza.Solrenex.BusinessEntities;
#endregion

namespace Vellaza.Solrenex.Dal
{
    public class PurchaseScheduleDB
    {
        #region Search Methods

        /// <summary>
        /// The table's columns come from the procedure's result set, so callers must read them by
        /// name; a range with no data gives a table with no rows.
        /// </summary>
        public static DataTable GetPurchaseScheduleInventory(DateTime startDate, DateTime endDate)
        {
            var dataTable = new DataTable();

            using (var sqlconn = new SqlConnection(AppConfiguration.ConnectionString))
            {
                using (var sqlcmd = sqlconn.CreateCommand())
                {

                    // Set the Command Type
                    sqlcmd.CommandType = CommandType.StoredProcedure;
                    sqlcmd.CommandText = "syBa_spPIVOTPurchasingScheduleInventory";
                    // Both dates are sent as SQL datetime, which cannot hold values before the
                    // year 1753, so such a DateTime makes the call fail.
                    sqlcmd.Parameters.Add("@startDate", SqlDbType.DateTime).Value = startDate;
                    sqlcmd.Parameters.Add("@endDate", SqlDbType.DateTime).Value = endDate;

                    using (var sqlda = new SqlDataAdapter(sqlcmd))
                    {
                        // Fill opens the closed connection itself and closes it afterwards, so no
                        // explicit Open call is needed.
                        sqlda.Fill(dataTable);
                    }
                }
            }

            return dataTable;
        }


        /// <summary>
        /// Same flow as the inventory query, differing only in the procedure called.
        /// </summary>
        public static DataTable GetPurchaseScheduleSupplier(DateTime startDate, DateTime endDate)
        {
            var dataTable = new DataTable();

            using (var sqlconn = new SqlConnection(AppConfiguration.ConnectionString))
            {
                using (var sqlcmd = sqlconn.CreateCommand())
                {

                    // Set the Command Type
                    sqlcmd.CommandType = CommandType.StoredProcedure;
                    sqlcmd.CommandText = "syBa_spPIVOTPurchasingScheduleSupplier";
                    sqlcmd.Parameters.Add("@startDate", SqlDbType.DateTime).Value = startDate;
                    sqlcmd.Parameters.Add("@endDate", SqlDbType.DateTime).Value = endDate;

                    using (var sqlda = new SqlDataAdapter(sqlcmd))
                    {
                        sqlda.Fill(dataTable);
                    }
                }
            }

            return dataTable;
        }

        /// <summary>
        /// Same flow again, for the purchase-order procedure.
        /// </summary>
        public static DataTable GetPurchaseSchedulePurchaseOrder(DateTime startDate, DateTime endDate)
        {
            var dataTable = new DataTable();

            using (var sqlconn = new SqlConnection(AppConfiguration.ConnectionString))
            {
                using (var sqlcmd = sqlconn.CreateCommand())
                {

                    // Set the Command Type
                    sqlcmd.CommandType = CommandType.StoredProcedure;
                    sqlcmd.CommandText = "syBa_spPIVOTPurchasingSchedulePurchaseOrder";
                    sqlcmd.Parameters.Add("@startDate", SqlDbType.DateTime).Value = startDate;
                    sqlcmd.Parameters.Add("@endDate", SqlDbType.DateTime).Value = endDate;

                    using (var sqlda = new SqlDataAdapter(sqlcmd))
                    {
                        sqlda.Fill(dataTable);
                    }
                }
            }

            return dataTable;
        }


        #endregion
    }
}
