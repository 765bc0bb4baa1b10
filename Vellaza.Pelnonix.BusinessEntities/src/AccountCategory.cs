using System.Data.SqlClient;
using Vellaza.Pelnonix.Validation;
using System.Resources;

namespace Vellaza.Pelnonix.BusinessEntities
{
    /// <summary>
    /// mCode, mName and mGroupName hide the BusinessBase members of the same name. Through a
    /// BusinessBase reference, the base copies are read.
    /// </summary>
    public class AccountCategory : BusinessBase
    {
        /// <summary>
        /// Id
        /// </summary>
        public override int mId { get; set; }
        /// <summary>
        /// Code
        /// </summary>
        public string mCode { get; set; }
        /// <summary>
        /// Name
        /// </summary>
        public string mName { get; set; }
        /// <summary>
        /// GroupName
        /// </summary>
        public string mGroupName { get; set; }

        public AccountCategory() { }
    }
}
