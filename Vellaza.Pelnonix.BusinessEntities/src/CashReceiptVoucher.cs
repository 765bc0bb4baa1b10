using System;
using Vellaza.Pelnonix.Validation;
using System.Resources;

namespace Vellaza.Pelnonix.BusinessEntities
{
    /// <summary>
    /// Data Transfer Object (DTO) object that maps to the CashReceiptVoucher table.
    /// </summary>
    public class CashReceiptVoucher : BusinessBase
    {
        /// <summary>
        /// Id
        /// </summary>
        public override int mId { get; set; }

        /// <summary>
        /// TransactionDate
        /// </summary>
        public DateTime mTransactionDate { get; set; }

        /// <summary>
        /// PaymentTypeId
        /// </summary>
        public int mPaymentTypeId { get; set; }

        /// <summary>
        /// OrNumber
        /// </summary>
        public string mOrNumber { get; set; }

        /// <summary>
        /// ApNo
        /// </summary>
        public string mApNo { get; set; }

        /// <summary>
        /// InvoiceNo
        /// </summary>
        public string mInvoiceNo { get; set; }

        /// <summary>
        /// CheckNo
        /// </summary>
        public string mCheckNo { get; set; }

        /// <summary>
        /// CheckBank
        /// </summary>
        public int mCheckBank { get; set; }

        /// <summary>
        /// CheckDate
        /// </summary>
        public DateTime mCheckDate { get; set; }

        /// <summary>
        /// CheckDateName
        /// </summary>
        public string mCheckDateName { get; set; }

        /// <summary>
        /// CheckBankName
        /// </summary>
        public string mCheckBankName { get; set; }

        /// <summary>
        /// PaySource
        /// </summary>
        public string mPaySource { get; set; }

        /// <summary>
        /// PaymentTypeIdName
        /// </summary>
        public string mPaymentTypeIdName { get; set; }

        /// <summary>
        /// CashReceiptVoucherDetailCollection
        /// </summary>
        public CashReceiptVoucherDetailCollection mCashReceiptVoucherDetailCollection { get; set; }
        /// <summary>
        /// CashReceiptVoucherDetailCollectionDeleted
        /// </summary>
        public CashReceiptVoucherDetailCollection mCashReceiptVoucherDetailCollectionDeleted { get; set; }
        /// <summary>
        /// CashReceiptVoucherARCollection
        /// </summary>
        public CashReceiptVoucherARCollection mCashReceiptVoucherARCollection { get; set; }
        /// <summary>
        /// CashReceiptVoucherARCollectionDeleted
        /// </summary>
        public CashReceiptVoucherARCollection mCashReceiptVoucherARCollectionDeleted { get; set; }

        /// <summary>
        /// CashReceiptVoucherPLDCollection
        /// </summary>
        public CashReceiptVoucherPLDCollection mCashReceiptVoucherPLDCollection { get; set; }
        /// <summary>
        /// CashReceiptVoucherPLDCollectionDeleted
        /// </summary>
        public CashReceiptVoucherPLDCollection mCashReceiptVoucherPLDCollectionDeleted { get; set; }

        /// <summary>
        /// CrType
        /// </summary>
        public string mCrType { get; set; }

        /// <summary>
        /// CashReceiptVoucherSICollection
        /// </summary>
        public CashReceiptVoucherSICollection mCashReceiptVoucherSICollection { get; set; }
        /// <summary>
        /// CashReceiptVoucherSICollectionDeleted
        /// </summary>
        public CashReceiptVoucherSICollection mCashReceiptVoucherSICollectionDeleted { get; set; }

    }
}
