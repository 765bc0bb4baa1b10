/*
 * Notification log row with a timestamp, user id, transaction reference id and table name, message
 * text, a read flag and a grouping string. All are plain properties with no behavior.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
	#region NotificationLogs

	public class NotificationLogs : BusinessBase
	{
		#region Properties

		public override int mId { get; set; }
		public System.DateTime mDatetime { get; set; }
		public int mCurrentUserId { get; set; }
		public int mTransactionRefId { get; set; }
		public string mNotifMsg { get; set; }
		public string mRefTable { get; set; }
		public bool mIsRead { get; set; }
		public string mGrouping { get; set; }

		#endregion Properties
	}

	#endregion NotificationLogs
}
