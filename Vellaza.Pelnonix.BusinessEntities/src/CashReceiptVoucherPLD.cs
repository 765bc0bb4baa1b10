using System;
using Vellaza.Pelnonix.Validation;
using System.Resources;

namespace Vellaza.Pelnonix.BusinessEntities
{
    /// <summary>
    /// Data Transfer Object (DTO) object that maps to the CashReceiptVoucherPLD table.
    /// </summary>
    public class CashReceiptVoucherPLD : BusinessBase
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
        /// PayeeInformationLedgerDetailsId
        /// </summary>
        public int mPayeeInformationLedgerDetailsId { get; set; }

    }
}
