/*
 * Data holder linking a payment voucher to a receiving id and a receiving detail id, plus
 * purchases type and posting type strings.
 */
using System;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class PaymentVoucherPO : BusinessBase
    {
        #region MemberVariables

        public override Int32 mId { get; set; }

        public Int32 mPaymentVoucherId { get; set; }

        public Int32 mReceivingId { get; set; }

        public Int32 mReceivingDetailId { get; set; }

        /// <summary>
        /// Both type fields are free-form strings; nothing here limits them to a fixed set of
        /// values.
        /// </summary>
        public String mPurchasesType { get; set; }

        public String mPostingType { get; set; }
        #endregion
    }
}
