/*
 * Carries only an id and a name on top of the shared BusinessBase fields and their validation
 * message lookup.
 */
using System.Data.SqlClient;
using Vellaza.Pelnonix.Validation;
using Localization = Vellaza.Pelnonix.BusinessEntities.Localization.General;
using System.Resources;

namespace Vellaza.Pelnonix.BusinessEntities
{
    /// <summary>
    /// mName hides BusinessBase.mName, so its value is visible only through a
    /// CashDisbursementAndReceipt-typed reference.
    /// </summary>
    public class CashDisbursementAndReceipt : BusinessBase
    {
        /// <summary>
        /// Id
        /// </summary>
        public override int mId { get; set; }
        /// <summary>
        /// Name
        /// </summary>
        public string mName { get; set; }

        public CashDisbursementAndReceipt() { }
    }
}
