using System.Data.SqlClient;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.BusinessEntities
{
    /// <summary>
    /// Check numbers and quantity are int. Leading zeros of a printed check number are not kept,
    /// and values above 2,147,483,647 cannot be held.
    /// </summary>
    public class BankBranchCheckDetails : BusinessBase
    {
        /// <summary>
        /// Id
        /// </summary>
        public override int mId { get; set; }
        /// <summary>
        /// BankBranchId
        /// </summary>
        public int mBankBranchId { get; set; }
        /// <summary>
        /// CheckFrom
        /// </summary>
        public int mCheckFrom { get; set; }
        /// <summary>
        /// CheckTo
        /// </summary>
        public int mCheckTo { get; set; }
        /// <summary>
        /// CheckInstance
        /// </summary>
        public int mCheckInstance { get; set; }
        /// <summary>
        /// IsConsumed
        /// </summary>
        public bool mIsConsumed { get; set; }

        /// <summary>
        /// Quantity
        /// </summary>
        public int mQuantity { get; set; }
        /// <summary>
        /// IsConsumedName
        /// </summary>
        public string mIsConsumedName { get; set; }

    }
}
