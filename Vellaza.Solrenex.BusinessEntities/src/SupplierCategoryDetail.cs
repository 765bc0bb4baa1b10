/*
 * Holds one supplier category criterion on BusinessBase: a criterion name and a decimal percent,
 * linked to its category by mSupplierCategoryId. It also holds a separate
 * mSupplierCategoryDetailId alongside mId.
 */
using System.ComponentModel.DataAnnotations;
using Vellaza.Solrenex.Validation;
using Vellaza.Pelnonix.BusinessEntities;
   
namespace Vellaza.Solrenex.BusinessEntities
{
    public class SupplierCategoryDetail : BusinessBase
    {
        public override int mId { get; set; }
        public int mSupplierCategoryId { get; set; }
        public string mCriteriaName { get; set; }
        public decimal mCriteriaPercent { get; set; }
        public int mSupplierCategoryDetailId { get; set; }
    }
}
