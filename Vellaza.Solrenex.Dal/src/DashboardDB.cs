/*
 * Reads dashboard data and marks a user's notifications as read. Each public method builds its own
 * command from AppConfiguration.CreateCommand, binds parameters through Helpers, and closes the
 * connection before it returns. The list readers share one shape: run the query, walk the reader,
 * and pass each row to a private mapper. Each mapper copies named columns into a new Dashboard
 * object. Notification rows, payables-aging rows and receivables-aging rows all travel in the same
 * Dashboard type, and each row fills only the fields its columns supply. No state is kept between
 * calls, so the methods can be called in any order.
 */
using System;
using System.Data;
using System.Data.Common;

using Vellaza.Solrenex.BusinessEntities;
using Solrenex = Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Solrenex.Dal
{
    public class DashboardDB
    {
        /// <summary>
        /// Calls a stored procedure by a three-part name in another database, so the command's
        /// connection must be able to reach that database. The user id is the only filter. When the
        /// result has no rows, the empty collection built at the top is returned, so callers get an
        /// empty collection and never null.
        /// </summary>
        public static Solrenex::DashboardCollection GetListNotification(Solrenex::Dashboard criteriaDashboard)
        {
            Solrenex::DashboardCollection Collection = new Solrenex::DashboardCollection();

            using (DbCommand Command = AppConfiguration.CreateCommand())
            {
                Command.CommandType = CommandType.StoredProcedure;
                Command.CommandText = "solrenexVellazaLog_db.dbo.syBa_spNotificationLogsSearchList";
                Helpers.CreateParameter(Command, DbType.Int32, "@user_id", criteriaDashboard.mUserId);
                Command.Connection.Open();

                using (DbDataReader Reader = Command.ExecuteReader())
                {
                    if (Reader.HasRows)
                    {
                        Collection = new Solrenex::DashboardCollection();

                        while (Reader.Read())
                        {
                            Collection.Add(FillDataRecordNotification(Reader));
                        }

                        Reader.Close();
                    }
                }

                Command.Connection.Close();
            }

            return Collection;
        }

        /// <summary>
        /// Reads payables aging for a date range from a table-valued function. Each row becomes a
        /// Dashboard holding only an id, a date and an amount.
        /// </summary>
        public static Solrenex::DashboardCollection GetListAccountsPayableAging(Solrenex::Dashboard criteriaDashboard)
        {
            Solrenex::DashboardCollection Collection = new Solrenex::DashboardCollection();

            using (DbCommand Command = AppConfiguration.CreateCommand())
            {
                Command.CommandType = CommandType.Text;
                Command.CommandText = "SELECT * FROM syBa_fnGetListDashboardApAging(@start_date, @end_date)";
                // Casting to object before ?? lets a null date become DBNull.Value, which the
                // function receives as SQL NULL. A table-valued function call needs every
                // argument, so both date parameters are bound on every call.
                Helpers.CreateParameter(Command, DbType.DateTime, "@start_date", (object)criteriaDashboard.mStartDate ?? DBNull.Value);
                Helpers.CreateParameter(Command, DbType.DateTime, "@end_date", (object)criteriaDashboard.mEndDate ?? DBNull.Value);
                Command.Connection.Open();

                using (DbDataReader Reader = Command.ExecuteReader())
                {
                    if (Reader.HasRows)
                    {
                        Collection = new Solrenex::DashboardCollection();

                        while (Reader.Read())
                        {
                            Collection.Add(FillDataRecordAccountsPayableAging(Reader));
                        }

                        Reader.Close();
                    }
                }

                Command.Connection.Close();
            }

            return Collection;
        }

        /// <summary>
        /// Follows the same flow as the payables query, against the receivables aging function.
        /// Rows are mapped by FillDataRecordAccountsReceivableAging, which reads the same three
        /// columns as the payables mapper.
        /// </summary>
        public static Solrenex::DashboardCollection GetListAccountsReceivableAging(Solrenex::Dashboard criteriaDashboard)
        {
            Solrenex::DashboardCollection Collection = new Solrenex::DashboardCollection();

            using (DbCommand Command = AppConfiguration.CreateCommand())
            {
                Command.CommandType = CommandType.Text;
                Command.CommandText = "SELECT * FROM syBa_fnGetListDashboardArAging(@start_date, @end_date)";
                Helpers.CreateParameter(Command, DbType.DateTime, "@start_date", (object)criteriaDashboard.mStartDate ?? DBNull.Value);
                Helpers.CreateParameter(Command, DbType.DateTime, "@end_date", (object)criteriaDashboard.mEndDate ?? DBNull.Value);
                Command.Connection.Open();

                using (DbDataReader Reader = Command.ExecuteReader())
                {
                    if (Reader.HasRows)
                    {
                        Collection = new Solrenex::DashboardCollection();

                        while (Reader.Read())
                        {
                            Collection.Add(FillDataRecordAccountsReceivableAging(Reader));
                        }

                        Reader.Close();
                    }
                }

                Command.Connection.Close();
            }

            return Collection;
        }

        public static int Update(Solrenex::Dashboard myDashboard)
        {
            int RowsAffected = 0;

            using (DbCommand Command = AppConfiguration.CreateCommand())
            {
                Command.CommandType = CommandType.Text;
                // Sets every unread notification row for the user to read in one statement. Rows
                // already read are not matched, so a second run right after the first changes
                // nothing.
                Command.CommandText = "UPDATE solrenexVellazaLog_db.dbo.syBa_NotificationLogs SET is_read = 1 WHERE is_read = 0 AND current_user_id = @user_id";
                Helpers.CreateParameter(Command, DbType.Int32, "@user_id", myDashboard.mUserId);

                // The entity is also passed to Helpers.SetSaveParameters, although the statement
                // text uses only @user_id.
                Helpers.SetSaveParameters(Command, myDashboard);

                Command.Connection.Open();
                int Result = Command.ExecuteNonQuery();
                Command.Connection.Close();
            }

            return RowsAffected;
        }

        public static string GetActiveUsers()
        {
            string Value = string.Empty;

            using (DbCommand Command = AppConfiguration.CreateCommand())
            {
                Command.CommandType = CommandType.Text;
                // Counts every row of the user table in another database, with no filter.
                // ExecuteScalar returns that single value, and Convert.ToString turns it into
                // text, for example 42 becomes "42".
                Command.CommandText = "SELECT COUNT(*) FROM pelnonixVellaza_db.dbo.qaQt_User";

                Command.Connection.Open();
                Value = Convert.ToString(Command.ExecuteScalar());

                Command.Connection.Close();
            }

            return Value;
        }

        #region [ Private Methods ]
        /// <summary>
        /// Maps one notification row. Columns are looked up by name, so their order in the result
        /// set does not matter, but a missing column makes GetOrdinal throw.
        /// </summary>
        private static Solrenex::Dashboard FillDataRecordNotification(IDataRecord myDataRecord)
        {
            Solrenex::Dashboard myDashboard = new Solrenex::Dashboard();

            myDashboard.mDateTime = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("datetime"));
            myDashboard.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            // profile_photo is the only column here checked for DBNull, because casting DBNull to
            // byte[] fails. When it is null, mProfileImage keeps its default. Every other column
            // in this row must be non-null.
            if(!(myDataRecord["profile_photo"] == DBNull.Value)) myDashboard.mProfileImage = (Byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("profile_photo"));
            myDashboard.mNotifMessage = myDataRecord.GetString(myDataRecord.GetOrdinal("notif_msg"));
            myDashboard.mIsRead = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("is_read"));

            return myDashboard;
        }

        /// <summary>
        /// Aging rows carry only an id, a creation date and an amount. The payables and receivables
        /// mappers fill these same three fields.
        /// </summary>
        private static Solrenex::Dashboard FillDataRecordAccountsPayableAging(IDataRecord myDataRecord)
        {
            Solrenex::Dashboard myDashboard = new Solrenex::Dashboard();

            myDashboard.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            myDashboard.mDateTime = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date_created"));
            myDashboard.mAmount = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("amount"));

            return myDashboard;
        }

        private static Solrenex::Dashboard FillDataRecordAccountsReceivableAging(IDataRecord myDataRecord)
        {
            Solrenex::Dashboard myDashboard = new Solrenex::Dashboard();

            myDashboard.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            myDashboard.mDateTime = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date_created"));
            myDashboard.mAmount = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("amount"));

            return myDashboard;
        }

        #endregion

    }
}
