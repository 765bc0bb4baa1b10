/*
 * Carries an account group's id, name and mPayableSales flag on top of the shared BusinessBase
 * fields.
 */
using System.Data.SqlClient;
using Vellaza.Pelnonix.Validation;
using System.Resources;

namespace Vellaza.Pelnonix.BusinessEntities
{
    /// <summary>
    /// No constructor is declared, so the default one leaves mName null and mPayableSales false
    /// until they are set.
    /// </summary>
    public class AccountGroup : BusinessBase
    {
        /// <summary>
        /// Id
        /// </summary>
        public override int mId { get; set; }
        /// <summary>
        /// Name
        /// </summary>
        public string mName { get; set; }
        /// <summary>
        /// PayableSales
        /// </summary>
        public bool mPayableSales { get; set; }

    }
}
