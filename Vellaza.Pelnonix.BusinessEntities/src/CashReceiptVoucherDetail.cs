using System;
using Vellaza.Pelnonix.Validation;
using System.Resources;

namespace Vellaza.Pelnonix.BusinessEntities
{
    /// <summary>
    /// Data Transfer Object (DTO) object that maps to the CashReceiptVoucherDetail table.
    /// </summary>
    public class CashReceiptVoucherDetail : BusinessBase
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
        /// CheckAmount
        /// </summary>
        public bool mCheckAmount { get; set; }

    }
}
