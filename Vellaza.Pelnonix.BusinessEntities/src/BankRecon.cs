using System.Data.SqlClient;
using Vellaza.Pelnonix.Validation;
using System.Resources;

namespace Vellaza.Pelnonix.BusinessEntities
{
    /// <summary>
    /// Balances, outstanding and deposits are double, so a reconciled difference may come out as a
    /// tiny nonzero value; compare with a tolerance rather than ==.
    /// </summary>
    public class BankRecon : BusinessBase
    {
        /// <summary>
        /// Id
        /// </summary>
        public override int mId { get; set; }
        /// <summary>
        /// StatementBalance
        /// </summary>
        public double mStatementBalance { get; set; }
        /// <summary>
        /// AccountBalance
        /// </summary>
        public double mAccountBalance { get; set; }
        /// <summary>
        /// Outstanding
        /// </summary>
        public double mOutstanding { get; set; }
        /// <summary>
        /// Deposits
        /// </summary>
        public double mDeposits { get; set; }
        /// <summary>
        /// BankReconDetailsCollection
        /// </summary>
        public BankReconDetailsCollection mBankReconDetailsCollection { get; set; }
        /// <summary>
        /// BankReconDetailsCollectionDeleted
        /// </summary>
        public BankReconDetailsCollection mBankReconDetailsCollectionDeleted { get; set; }

        /// <summary>
        /// Both collections start null and must be assigned before rows are added.
        /// </summary>
        public BankRecon() { }
    }
}
