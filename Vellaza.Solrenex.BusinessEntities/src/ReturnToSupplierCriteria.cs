/*
 * Extends ReturnToSupplier with non-nullable start and end dates, which default to
 * DateTime.MinValue, and an mForRfs flag.
 */
using System;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class ReturnToSupplierCriteria : ReturnToSupplier
    {

        public DateTime mStartDate { get; set; }
        public DateTime mEndDate { get; set; }

        public bool mForRfs { get; set; }

        public ReturnToSupplierCriteria()
            : base() { }
    }
}
