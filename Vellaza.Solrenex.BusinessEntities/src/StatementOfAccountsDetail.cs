/*
 * Holds one statement of accounts line on BusinessBase. It links by id to the parent statement, an
 * outstanding balance entry and a product. It stores quantity, unit price, amount, VAT and net of
 * VAT as independent decimals, plus billing, reference and document numbers.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Vellaza.Solrenex.Validation;
using Vellaza.Pelnonix.BusinessEntities;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class StatementOfAccountsDetail : BusinessBase
    {
        public override int mId { get; set; }
        public int mSoaId { get; set; }
        public int mArOutstandingBalId { get; set; }
        public int mProductId { get; set; }
        public decimal mQuantity { get; set; }
        public decimal mUnitPrice { get; set; }
        public decimal mAmount { get; set; }
        public decimal mVat { get; set; }
        public decimal mNetOfVat { get; set; }
        public DateTime mDate { get; set; }
        public string mBillingNo { get; set; }
        public string mRefNo { get; set; }
        public string mDocNo { get; set; }
        public string mProductName { get; set; }
        public string mProductCode { get; set; }
        /// <summary>
        /// Each line carries its own customer id, separate from the header's mCustomerId. Nothing
        /// here checks that the two match.
        /// </summary>
        public int mCustomerId { get; set; }
    }
}
