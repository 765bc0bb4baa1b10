using System.Data.SqlClient;
using Vellaza.Pelnonix.Validation;
using System.Resources;

namespace Vellaza.Pelnonix.BusinessEntities
{
    /// <summary>
    /// mCode, mName and mAddress hide the BusinessBase members. Reads through a BusinessBase
    /// reference return the base copies, which these properties never set.
    /// </summary>
    public class BankBranch : BusinessBase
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
        /// Address
        /// </summary>
        public string mAddress { get; set; }
        /// <summary>
        /// DebitAccountId
        /// </summary>
        public int mDebitAccountId { get; set; }
        /// <summary>
        /// CreditAccountId
        /// </summary>
        public int mCreditAccountId { get; set; }
        /// <summary>
        /// DebitAccountIdName
        /// </summary>
        public string mDebitAccountIdName { get; set; }

    }
}
