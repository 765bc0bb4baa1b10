/*
 * Stores and reads notification log entries, which live in another database than the one the
 * connection opens, so every procedure and the table are addressed by database.schema.object
 * names. Reads go through FillDataRecord. Searches and counts are filtered by the criteria's user
 * id. Save writes a full entity and checks the affected-row count. SaveNotif writes a notification
 * from loose values through the same insert/update procedure. UpdateRead marks a single entry as
 * read with a plain SQL statement instead of a procedure. Every method opens and closes its own
 * connection.
 */
using System;
using System.Data;
using System.Data.Common;
using Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Solrenex.Dal
{
	public class NotificationLogsDB
    	{
		public static NotificationLogs GetItem(int notificationlogsId)
		{
			// Stays null when no row matches the id.
			NotificationLogs notificationlogs = null;
            		using (DbCommand dbCommand = AppConfiguration.CreateCommand())
			{
				dbCommand.CommandType = CommandType.StoredProcedure;
				dbCommand.CommandText = "solrenexVellazaLog_db.dbo.syBa_spNotificationLogsSelectSingleItem";
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", notificationlogsId);

				dbCommand.Connection.Open();
				using (DbDataReader dataDataReader = dbCommand.ExecuteReader())
				{
					if (dataDataReader.Read()) notificationlogs = FillDataRecord(dataDataReader);
					dataDataReader.Close();
				}
				dbCommand.Connection.Close();
			}
			return notificationlogs;
		}
		
		public static NotificationLogsCollection GetList(NotificationLogsCriteria notificationlogsCriteria)
		{
			// The collection is replaced only when rows exist, so an unknown user gives an empty,
			// non-null collection.
			NotificationLogsCollection notificationlogss = new NotificationLogsCollection();
            		using (DbCommand dbCommand = AppConfiguration.CreateCommand())
			{
				dbCommand.CommandType = CommandType.StoredProcedure;
				dbCommand.CommandText = "solrenexVellazaLog_db.dbo.syBa_spNotificationLogsSearchList";
				// Criteria must not be null, since its user id is read unconditionally.
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@user_id", notificationlogsCriteria.mUserId);
				dbCommand.Connection.Open();
				using (DbDataReader dataDataReader = dbCommand.ExecuteReader())
				{
					if (dataDataReader.HasRows)
					{
						notificationlogss = new NotificationLogsCollection();
						while (dataDataReader.Read()) notificationlogss.Add(FillDataRecord(dataDataReader));
						dataDataReader.Close();
					}
				}
				dbCommand.Connection.Close();
			}
			return notificationlogss;
		}
		
		public static int SelectCountForGetList(NotificationLogs notificationlogsCriteria)
		{
			using (DbCommand dbCommand = AppConfiguration.CreateCommand())
			{
				dbCommand.CommandType = CommandType.StoredProcedure;
				dbCommand.CommandText = "solrenexVellazaLog_db.dbo.syBa_spNotificationLogsSearchList";
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@user_id", notificationlogsCriteria.mUserId);
				DbParameter countParameter = dbCommand.CreateParameter();
				countParameter.DbType = DbType.Int32;
				countParameter.Direction = ParameterDirection.InputOutput;
				countParameter.ParameterName = "@record_count";
				countParameter.Value = 0;
				dbCommand.Parameters.Add(countParameter);
				
				dbCommand.Connection.Open();
				dbCommand.ExecuteNonQuery();
				dbCommand.Connection.Close();
				return (int) dbCommand.Parameters["@record_count"].Value;
			}
		}
		
		/// <summary>
		/// Only rows still unread are changed, so a second call for the same id affects no row.
		/// </summary>
		public static int UpdateRead(NotificationLogs myNotificationLogs)
		{
			int rv = 0;
			using (DbCommand dbCommand = AppConfiguration.CreateCommand())
			{
				dbCommand.CommandType = CommandType.Text;
				dbCommand.CommandText = "UPDATE solrenexVellazaLog_db.dbo.syBa_NotificationLogs SET is_read = 1 WHERE is_read = 0 AND id = @id";
				Helpers.CreateParameter(dbCommand, DbType.String, "@id", myNotificationLogs.mId);
				
				dbCommand.Connection.Open();
				int rowsAffected = dbCommand.ExecuteNonQuery();
				dbCommand.Connection.Close();
			}
			return rv;
		}
		
		/// <summary>
		/// The entity's fields map one-to-one to procedure parameters, followed by those
		/// Helpers.SetSaveParameters adds.
		/// </summary>
		public static int Save(NotificationLogs myNotificationLogs)
		{
			int rv = 0;
			using (DbCommand dbCommand = AppConfiguration.CreateCommand())
			{
				dbCommand.CommandType = CommandType.StoredProcedure;
				dbCommand.CommandText = "solrenexVellazaLog_db.dbo.syBa_spNotificationLogsInsertUpdateSingleItem";
				Helpers.CreateParameter(dbCommand, DbType.DateTime, "@datetime", myNotificationLogs.mDatetime);
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@current_user_id", myNotificationLogs.mCurrentUserId);
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@transaction_ref_id", myNotificationLogs.mTransactionRefId);
				Helpers.CreateParameter(dbCommand, DbType.String, "@notif_msg", myNotificationLogs.mNotifMsg);
				Helpers.CreateParameter(dbCommand, DbType.String, "@ref_table", myNotificationLogs.mRefTable);
				Helpers.CreateParameter(dbCommand, DbType.Boolean, "@is_read", myNotificationLogs.mIsRead);
				Helpers.CreateParameter(dbCommand, DbType.String, "@grouping", myNotificationLogs.mGrouping);
				Helpers.SetSaveParameters(dbCommand, myNotificationLogs);
				dbCommand.Connection.Open();
				int rowsAffected = dbCommand.ExecuteNonQuery();
				if (rowsAffected == 0)
				{
					// The connection is closed before throwing, because this method has no finally
					// block to do it.
					dbCommand.Connection.Close();
					throw new DBConcurrencyException("Can't update notificationlogs as it has been updated by someone else");
				}
				// The returned id is read from the command by Helpers.GetBusinessBaseId only after
				// a successful execution.
				rv = Helpers.GetBusinessBaseId(dbCommand);
				dbCommand.Connection.Close();
			}
			return rv;
		}
		
		public static int SaveNotif(int mUserId, int mTransactId, string mTransactNumber, string mFormName, string mTransactionType)
		{
			int rv = 0;
			using (DbCommand dbCommand = AppConfiguration.CreateCommand())
			{
				dbCommand.CommandType = CommandType.StoredProcedure;
				dbCommand.CommandText = "solrenexVellazaLog_db.dbo.syBa_spNotificationLogsInsertUpdateSingleItem";
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", 0);
                        	Helpers.CreateParameter(dbCommand, DbType.Int32, "@current_user_id", mUserId);
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@transaction_ref_id", mTransactId);
                        	Helpers.CreateParameter(dbCommand, DbType.String, "@notif_msg", mTransactNumber);
                        	Helpers.CreateParameter(dbCommand, DbType.String, "@ref_table", mFormName);
                        	Helpers.CreateParameter(dbCommand, DbType.String, "@grouping", mTransactionType);
				dbCommand.Connection.Open();
				// The result is the affected-row count from ExecuteNonQuery, not a record id, and
				// zero rows raise no exception here.
				rv = dbCommand.ExecuteNonQuery();
				dbCommand.Connection.Close();
			}
			return rv;
		}				
		
		public static Boolean Delete(int id)
		{
			int returnValue = 0;			
			using (DbCommand dbCommand = AppConfiguration.CreateCommand())
			{
				dbCommand.CommandType = CommandType.StoredProcedure;
				dbCommand.CommandText = "solrenexVellazaLog_db.dbo.syBa_spNotificationLogsDeleteSingleItem";
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", id);
				dbCommand.Connection.Open();
				returnValue = dbCommand.ExecuteNonQuery();
				dbCommand.Connection.Close();
			}
			// True only if at least one row was removed.
			return (returnValue > 0);
		}
		
		/// <summary>
		/// The message text comes from the column notif_msg_concat, not notif_msg, so any procedure
		/// whose rows reach this method must return that column. The remaining columns map by the
		/// same names Save uses as parameters.
		/// </summary>
		private static NotificationLogs FillDataRecord(IDataRecord myDataRecord)
		{
			NotificationLogs notificationlogs = new NotificationLogs();
			notificationlogs.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
			notificationlogs.mDatetime = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("datetime"));
			notificationlogs.mCurrentUserId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("current_user_id"));
			notificationlogs.mTransactionRefId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("transaction_ref_id"));
			notificationlogs.mNotifMsg = myDataRecord.GetString(myDataRecord.GetOrdinal("notif_msg_concat"));
			notificationlogs.mRefTable = myDataRecord.GetString(myDataRecord.GetOrdinal("ref_table"));
			notificationlogs.mIsRead = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("is_read"));
			notificationlogs.mGrouping = myDataRecord.GetString(myDataRecord.GetOrdinal("grouping"));
			return notificationlogs;
		}		
		
    	}
}
