using System.Data.SqlClient;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.BusinessEntities
{
    /// <summary>
    /// mName hides BusinessBase.mName. mSetupName and mColumnName are separate strings that start
    /// null.
    /// </summary>
    public class ChartOfAccountSetup : BusinessBase
    {
        /// <summary>
        /// Id
        /// </summary>
        public override int mId { get; set; }
        /// <summary>
        /// SetupName
        /// </summary>
        public string mSetupName { get; set; }
        /// <summary>
        /// ColumnName
        /// </summary>
        public string mColumnName { get; set; }
        /// <summary>
        /// Name
        /// </summary>
        public string mName { get; set; }

        public ChartOfAccountSetup() { }
    }
}
