/*
 * Data holder linking a payment voucher id to an accounts payable id and one of its detail ids,
 * with mId overriding BusinessBase.
 */
using System;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class PaymentVoucherAP : BusinessBase
    {
        #region MemberVariables

        public override Int32 mId { get; set; }

        public Int32 mPaymentVoucherId { get; set; }

        public Int32 mAccountsPayableId { get; set; }

        public Int32 mAccountPayableDetailsId { get; set; }
        #endregion
    }
}
