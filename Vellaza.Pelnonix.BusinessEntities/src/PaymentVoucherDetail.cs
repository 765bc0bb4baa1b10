/*
 * Data holder tying a line to its payment voucher id, with a Boolean mCheckAmount flag that is
 * false when unset.
 */
using System;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class PaymentVoucherDetail : BusinessBase
    {
        #region MemberVariables

        public override Int32 mId { get; set; }

        public Int32 mPaymentVoucherId { get; set; }

        public Boolean mCheckAmount { get; set; }
        #endregion
    }
}
