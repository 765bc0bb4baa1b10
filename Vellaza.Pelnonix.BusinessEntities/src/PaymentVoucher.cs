/*
 * Header data for a payment voucher: date, payment type, reference numbers, check details and pay
 * source. It also holds four child collections (detail, AP, PLD and PO), each paired with a
 * Deleted collection of the same type, so kept and removed child rows are held apart. It has no
 * logic of its own.
 */
using System;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class PaymentVoucher : BusinessBase
    {
        #region MemberVariables

        public override Int32 mId { get; set; }

        public System.DateTime mTransactionDate { get; set; }

        public Int32 mPaymentTypeId { get; set; }

        public String mOrNumber { get; set; }

        public String mApNo { get; set; }

        public String mInvoiceNo { get; set; }

        public String mCheckNo { get; set; }

        /// <summary>
        /// mCheckBank is an Int32 id, while mCheckBankName and mCheckDateName are separate strings
        /// that are not derived from mCheckBank or mCheckDate.
        /// </summary>
        public Int32 mCheckBank { get; set; }

        public System.DateTime mCheckDate { get; set; }

        public String mCheckDateName { get; set; }

        public String mCheckBankName { get; set; }

        public String mPaymentTypeIdName { get; set; }

        public String mPaySource { get; set; }

        /// <summary>
        /// None of the eight collections has an initializer, so each is null until a caller assigns
        /// it.
        /// </summary>
        public PaymentVoucherDetailCollection mPaymentVoucherDetailCollection { get; set; }
        public PaymentVoucherDetailCollection mPaymentVoucherDetailCollectionDeleted { get; set; }

        public PaymentVoucherAPCollection mPaymentVoucherAPCollection { get; set; }
        public PaymentVoucherAPCollection mPaymentVoucherAPCollectionDeleted { get; set; }

        public PaymentVoucherPLDCollection mPaymentVoucherPLDCollection { get; set; }
        public PaymentVoucherPLDCollection mPaymentVoucherPLDCollectionDeleted { get; set; }

        public PaymentVoucherPOCollection mPaymentVoucherPOCollection { get; set; }
        public PaymentVoucherPOCollection mPaymentVoucherPOCollectionDeleted { get; set; }
        #endregion
    }
}
