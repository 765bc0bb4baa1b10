/*
 * Holds one line of a collection receipt, joined to its header through mCollectionReceiptsId and
 * to a receivable by id. Its money fields are decimal, and nothing here recalculates mBalance or
 * mTotalAmount from the other amounts.
 */
using System;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class CollectionReceiptsDetail
         : BusinessBase

    {
        #region Constructors

        public CollectionReceiptsDetail()
            : base()
        {
        }
        #endregion

        public override int mId { get; set; }

        /// <summary>
        /// Must equal the owning CollectionReceipts.mId; it stays 0 until set.
        /// </summary>
        public int mCollectionReceiptsId { get; set; }
        public int mAccountsReceivableId { get; set; }
        public decimal mAmountPaid { get; set; }
        public decimal mBalance { get; set; }
        public decimal mAmount { get; set; }
        public decimal mWithholdingTax { get; set; }
        public bool mIsSelect { get; set; }
        public DateTime mDate { get; set; }
        public string mCustomerName { get; set; }
        public string mAddress { get; set; }
        public string mTinNo { get; set; }
        public DateTime mDeliveryDate { get; set; }
        public DateTime mDueDate { get; set; }
        public string mTrxNo { get; set; }
        public string mSiOrNo { get; set; }
        public string mDrNo { get; set; }
        public string mUnit { get; set; }
        public string mItemDescription { get; set; }
        public int mQuantity { get; set; }
        public decimal mTotalAmount { get; set; }
        public decimal mSiAmount { get; set; }
        /// <summary>
        /// The Transaction-suffixed fields hold a second date, number, paid amount and balance
        /// beside mDate, mAmountPaid and mBalance. Nothing relates the two sets.
        /// </summary>
        public DateTime mDateTransaction { get; set; }
        public string mNumberTransaction { get; set; }
        public decimal mAmountPaidTransaction { get; set; }
        public decimal mBalanceTransaction { get; set; }
    }

  
}
