using System;
using Vellaza.Pelnonix.Validation;
using System.Resources;

namespace Vellaza.Pelnonix.BusinessEntities
{
    /// <summary>
    /// Data Transfer Object (DTO) object that maps to the CashReceiptVoucherAR table.
    /// </summary>
    public class CashReceiptVoucherAR : BusinessBase
    {
        /// <summary>
        /// Id
        /// </summary>
        public override int mId { get; set; }

        /// <summary>
        /// CashReceiptVoucherId
        /// </summary>
        public int mCashReceiptVoucherId { get; set; }

        /// <summary>
        /// AccountsReceivableId
        /// </summary>
        public int mAccountsReceivableId { get; set; }

        /// <summary>
        /// AccountsReceivableDetailsId
        /// </summary>
        public int mAccountsReceivableDetailsId { get; set; }

    }
}
