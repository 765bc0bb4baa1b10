/*
 * Carries an account classification's id and name on top of the shared BusinessBase fields and
 * their validation message lookup.
 */
using System.Data.SqlClient;
using Vellaza.Pelnonix.Validation;
using Localization = Vellaza.Pelnonix.BusinessEntities.Localization.General;
using System.Resources;

namespace Vellaza.Pelnonix.BusinessEntities
{
    /// <summary>
    /// mName here hides BusinessBase.mName, so a value set through a BusinessBase reference is not
    /// seen through an AccountClassification reference.
    /// </summary>
    public class AccountClassification : BusinessBase
    {
        /// <summary>
        /// Id
        /// </summary>
        public override int mId { get; set; }
        /// <summary>
        /// Name
        /// </summary>
        public string mName { get; set; }

        public AccountClassification() { }
    }
}
