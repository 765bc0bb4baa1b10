 
 /*
  * Adds nothing to NotificationLogs; the constructor only chains to the base one.
  */
 namespace Vellaza.Solrenex.BusinessEntities
 {
     public class NotificationLogsCriteria : NotificationLogs
     {
         public NotificationLogsCriteria()
             : base() { }
     }
 }
