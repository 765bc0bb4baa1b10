/*
 * Holds one accreditation line on BusinessBase. It pairs a supplier category detail id and a
 * supplier id with an integer rate, a date, category and status text, and a criterion name and
 * percent.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Vellaza.Solrenex.Validation;
using Vellaza.Pelnonix.BusinessEntities;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class SupplierAccreditationDetail : BusinessBase
    {
        public override int mId { get; set; }
        public int mSupplierCategoryDetailId { get; set; }        
        public int mRate { get; set; }        
        public int mSupplierId { get; set; }        
        public DateTime mDate { get; set; }        
        public string mCategory { get; set; }        
        public string mStatus { get; set; }        
        public string mCriteriaName { get; set; }        
        /// <summary>
        /// The criterion percent is an int here, while SupplierCategoryDetail stores its
        /// mCriteriaPercent as a decimal. Fractional percents are lost when one is copied into the
        /// other.
        /// </summary>
        public int mCriteriaPercent { get; set; }
        public int mMyId { get; set; }
    }
}
