/*
 * Carries an id, an mFsSettings string and an mMultiplier number on top of the shared BusinessBase
 * fields.
 */
using System.Data.SqlClient;
using Vellaza.Pelnonix.Validation;
using Localization = Vellaza.Pelnonix.BusinessEntities.Localization.General;
using System.Resources;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class ChartOfAccountFS : BusinessBase
    {
        /// <summary>
        /// Id
        /// </summary>
        public override int mId { get; set; }
        /// <summary>
        /// FsSettings
        /// </summary>
        public string mFsSettings { get; set; }
        /// <summary>
        /// Multiplier
        /// </summary>
        public double mMultiplier { get; set; }

        /// <summary>
        /// Leaves mFsSettings null and mMultiplier at 0.0 until they are assigned.
        /// </summary>
        public ChartOfAccountFS() { }
    }
}
