using System;
using System.Data.SqlClient;
using Vellaza.Pelnonix.Validation;
using System.Resources;

namespace Vellaza.Pelnonix.BusinessEntities
{
    /// <summary>
    /// mClearedDate is non-nullable, so a row not yet cleared still carries a date,
    /// DateTime.MinValue unless set. Only mCleared and the separate mClearedDateName string
    /// distinguish it.
    /// </summary>
    public class BankReconDetails : BusinessBase
    {
        /// <summary>
        /// Id
        /// </summary>
        public override int mId { get; set; }
        /// <summary>
        /// BankReconId
        /// </summary>
        public int mBankReconId { get; set; }
        /// <summary>
        /// RefTable
        /// </summary>
        public string mRefTable { get; set; }
        /// <summary>
        /// CheckNo
        /// </summary>
        public string mCheckNo { get; set; }
        /// <summary>
        /// Cleared
        /// </summary>
        public bool mCleared { get; set; }
        /// <summary>
        /// ClearedDate
        /// </summary>
        public DateTime mClearedDate { get; set; }
        /// <summary>
        /// ClearedDateName
        /// </summary>
        public string mClearedDateName { get; set; }
        /// <summary>
        /// TransactionDate
        /// </summary>
        public DateTime mTransactionDate { get; set; }
        /// <summary>
        /// StatementBalance
        /// </summary>
        public double mStatementBalance { get; set; }
        /// <summary>
        /// AccountBalance
        /// </summary>
        public double mAccountBalance { get; set; }

        /// <summary>
        /// Leaves mCleared false and both dates at DateTime.MinValue.
        /// </summary>
        public BankReconDetails() { }
    }
}
