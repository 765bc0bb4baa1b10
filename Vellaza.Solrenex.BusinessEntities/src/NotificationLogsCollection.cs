/*
 * Typed BusinessCollectionBase of NotificationLogs; the list constructor passes the given IList
 * straight to the base constructor.
 */
using Vellaza.Solrenex.BusinessEntities;
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class NotificationLogsCollection : BusinessCollectionBase<NotificationLogs>
    {
        public NotificationLogsCollection() { }

        public NotificationLogsCollection(IList<NotificationLogs> initialList)
            : base(initialList) { }
    }
}
