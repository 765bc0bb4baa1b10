/*
 * Carries an approval code's id and name on top of the shared BusinessBase fields.
 */
using System.Data.SqlClient;
using Vellaza.Pelnonix.Validation;
using System.Resources;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class ApprovalCode : BusinessBase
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
        /// Leaves mId at zero and mName null until the caller fills them in.
        /// </summary>
        public ApprovalCode() { }
    }
}
