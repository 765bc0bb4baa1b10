/*
 * Carries an AtcCode row's id, name and mPercentage value on top of the shared BusinessBase
 * fields.
 */
using System.Data.SqlClient;
using Vellaza.Pelnonix.Validation;
using Localization = Vellaza.Pelnonix.BusinessEntities.Localization.General;
using System.Resources;

namespace Vellaza.Pelnonix.BusinessEntities
{
    /// <summary>
    /// mPercentage is a double that starts at 0.0, and this class applies no range check to it.
    /// </summary>
    public class AtcCode : BusinessBase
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
        /// Percentage
        /// </summary>
        public double mPercentage { get; set; }

        public AtcCode() { }
    }
}
