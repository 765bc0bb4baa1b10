/*
 * Carries a request tied to an approval code through mApprovalCodeId, with the code and its
 * confirmation kept as two separate strings.
 */
using System.Data.SqlClient;
using Vellaza.Pelnonix.Validation;
using Localization = Vellaza.Pelnonix.BusinessEntities.Localization.General;
using System.Resources;

namespace Vellaza.Pelnonix.BusinessEntities
{
    /// <summary>
    /// mCode hides BusinessBase.mCode, so reading through a BusinessBase reference returns the
    /// inherited property rather than this one.
    /// </summary>
    public class ApprovalCodeRequest : BusinessBase
    {
        /// <summary>
        /// Id
        /// </summary>
        public override int mId { get; set; }
        /// <summary>
        /// ApprovalCodeId
        /// </summary>
        public int mApprovalCodeId { get; set; }
        /// <summary>
        /// Code
        /// </summary>
        public string mCode { get; set; }
        /// <summary>
        /// CodeConfirm
        /// </summary>
        public string mCodeConfirm { get; set; }

        public ApprovalCodeRequest() { }
    }
}
