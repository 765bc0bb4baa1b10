/*
 * Describes one barcode record for material received on a receiving line. It holds generation
 * details, serial number, pack number, quantity, reserved quantity and packaging, optional expiry
 * and manufacture dates, and receipt, order, supplier, product and batch text.
 */
using System;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class ReceiptsMaterialBarcode : BusinessBase
    {
        public override int mId { get; set; }
        public DateTime mDate { get; set; }
        public int mReceivingDetailId { get; set; }
        public string mNumber { get; set; }
        public string mGenerateCode { get; set; }

        public string mSerialNo { get; set; }
        public string mGeneratedBy { get; set; }
        public DateTime mGeneratedDate { get; set; }
        public string mGeneratedRemarks { get; set; }

        /// <summary>
        /// Expiry and manufacture dates are nullable, so null means no date. mDate and
        /// mGeneratedDate are not nullable and read as DateTime.MinValue when unset.
        /// </summary>
        public DateTime? mExpiryDate { get; set; }
        public DateTime? mDateManufactured { get; set; }
        public int mPackNo { get; set; }
        /// <summary>
        /// Quantities here are int, unlike the decimal quantities on receipt rows, so only whole
        /// counts fit.
        /// </summary>
        public int mQuantity { get; set; }
        public int mReservedQty { get; set; }
        public int mPackaging { get; set; }
        public bool mIsBarcoded { get; set; }

        public string mGenerate { get; set; }
        public string mRrNumber { get; set; }
        public string mPoNumber { get; set; }
        public string mSupplier { get; set; }
        public string mCode { get; set; }
        public string mName { get; set; }
        public string mUnit { get; set; }
        public string mIedNumber { get; set; }

        public int mProductId { get; set; }
        public string mPoBatchNo { get; set; }

    }

}
