using System;
using Vellaza.Pelnonix.Validation;
using System.Resources;

namespace Vellaza.Pelnonix.BusinessEntities
{
    /// <summary>
    /// Data Transfer Object (DTO) object that maps to the AccountsReceivableSales table.
    /// </summary>
    public class AccountsReceivableSales : BusinessBase
    {
        /// <summary>
        /// Id
        /// </summary>
        public override int mId { get; set; }

        /// <summary>
        /// AccountsReceivableId
        /// </summary>
        public int mAccountsReceivableId { get; set; }

        /// <summary>
        /// ReceivingId
        /// </summary>
        public int mReceivingId { get; set; }

        /// <summary>
        /// ReceivingDetailId
        /// </summary>
        public int mReceivingDetailId { get; set; }

        /// <summary>
        /// Quantity
        /// </summary>
        public double mQuantity { get; set; }

        /// <summary>
        /// UnitName
        /// </summary>
        public string mUnitName { get; set; }

        /// <summary>
        /// ProductName
        /// </summary>
        public string mProductName { get; set; }

        /// <summary>
        /// Price
        /// </summary>
        public double mPrice { get; set; }

        /// <summary>
        /// SiNo
        /// </summary>
        public string mSiNo { get; set; }

        /// <summary>
        /// DrNo
        /// </summary>
        public string mDrNo { get; set; }

        /// <summary>
        /// DrDate
        /// </summary>
        public DateTime mDrDate { get; set; }

        /// <summary>
        /// PoNo
        /// </summary>
        public string mPoNo { get; set; }

        /// <summary>
        /// RrNo
        /// </summary>
        public string mRrNo { get; set; }

        /// <summary>
        /// PrNo
        /// </summary>
        public string mPrNo { get; set; }

        /// <summary>
        /// SalesId
        /// </summary>
        public int mSalesId { get; set; }

        /// <summary>
        /// ProductId
        /// </summary>
        public int mProductId { get; set; }

        /// <summary>
        /// CustomerId
        /// </summary>
        public int mCustomerId { get; set; }

        /// <summary>
        /// CustomerIdName
        /// </summary>
        public string mCustomerIdName { get; set; }

        /// <summary>
        /// SiDate
        /// </summary>
        public DateTime mSiDate { get; set; }

    }
}
