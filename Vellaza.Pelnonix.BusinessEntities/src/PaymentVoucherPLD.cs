/*
 * Data holder linking a payment voucher id to a payee information ledger detail id, with mId
 * overriding BusinessBase.
 */
using System;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class PaymentVoucherPLD : BusinessBase
    {
        #region MemberVariables

        public override Int32 mId { get; set; }

        public Int32 mPaymentVoucherId { get; set; }

        public Int32 mPayeeInformationLedgerDetailsId { get; set; }
        #endregion
    }
}
