/*
 * Carries an account type's id, name, normal-balance text and mGetPreviousMonth flag on top of the
 * shared BusinessBase fields.
 */
using System.Data.SqlClient;
using Vellaza.Pelnonix.Validation;
using Localization = Vellaza.Pelnonix.BusinessEntities.Localization.General;
using System.Resources;

namespace Vellaza.Pelnonix.BusinessEntities
{
    /// <summary>
    /// mName and mNormalBalanceName hide the BusinessBase properties of the same names, so values
    /// set through a BusinessBase reference go to the inherited properties instead.
    /// </summary>
    public class AccountType : BusinessBase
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
        /// NormalBalanceName
        /// </summary>
        public string mNormalBalanceName { get; set; }
        /// <summary>
        /// GetPreviousMonth
        /// </summary>
        public bool mGetPreviousMonth { get; set; }

        /// <summary>
        /// Leaves mId at zero, both strings null and mGetPreviousMonth false.
        /// </summary>
        public AccountType() { }
    }
}
