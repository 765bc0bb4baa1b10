using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Dal;
using Vellaza.Pelnonix.PluginInterface;



namespace Vellaza.Solrenex.Audit.AuditTrail
{
    /// <summary>
    /// Manages the functions required for the Audit Trail projec
    /// </summary>
    public static class AuditTrailManager
    {
        /// <summary>
        /// Retrieves log item by id
        /// </summary>
        /// <returns></returns>
        public static BusinessEntities.Audit GetItem(int id)
        {
            // Passes the id straight to the data layer without checking its range, and returns
            // whatever entry it yields unchanged.
            return Dal.AuditDB.GetItem(id);

        }

        /// <summary>
        /// Retrieves the log items written in the criteria's date range
        /// </summary>
        public static AuditCollection GetList(AuditCriteria criteria)
        {
            return Dal.AuditDB.GetList(criteria);
        }
    }
}
