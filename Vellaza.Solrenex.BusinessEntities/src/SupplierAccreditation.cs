/*
 * Holds a supplier accreditation record on BusinessBase. It has a date, material text, supplier
 * and supplier category ids, and a status string. It also holds prepared, checked and approved
 * person ids beside their display names, with no validation attributes on any member.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Vellaza.Solrenex.Validation;
using Vellaza.Pelnonix.BusinessEntities;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class SupplierAccreditation : BusinessBase
    {

        public override int mId { get; set; }
        public DateTime mDate { get; set; }
        public string mMaterial { get; set; }
        public int mSupplierId { get; set; }        
        public int mSupplierCategoryId { get; set; }        
        /// <summary>
        /// The status is a free-form string here, not an id, so nothing in this class limits its
        /// values.
        /// </summary>
        public string mStatus { get; set; }        
        public int mPreparedById { get; set; }        
        public int mCheckedById { get; set; }        
        public int mApprovedById { get; set; }

        public string mPreparedByName { get; set; }
        public string mCheckedByName { get; set; }
        public string mApprovedByName { get; set; }

        public SupplierAccreditation()
            : base()
        {


        }
    }
}
