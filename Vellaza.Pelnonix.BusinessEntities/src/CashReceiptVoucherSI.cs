using System;
using Vellaza.Pelnonix.Validation;
using System.Resources;

namespace Vellaza.Pelnonix.BusinessEntities
{
    /// <summary>
    /// Data Transfer Object (DTO) object that maps to the CashReceiptVoucherSI table.
    /// </summary>
    public class CashReceiptVoucherSI : BusinessBase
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
        /// ReceivingId
        /// </summary>
        public int mReceivingId { get; set; }

        /// <summary>
        /// ReceivingDetailId
        /// </summary>
        public int mReceivingDetailId { get; set; }

        /// <summary>
        /// SalesType
        /// </summary>
        public string mSalesType { get; set; }

        /// <summary>
        /// SawtTransaction
        /// </summary>
        public bool mSawtTransaction { get; set; }

    }
}
