/*
 * Adds nothing to ReplacementFromSupplier; the constructor only chains to the base constructor.
 */
using System.ComponentModel.DataAnnotations;
 
namespace Vellaza.Solrenex.BusinessEntities
{
    public class ReplacementFromSupplierCriteria : ReplacementFromSupplier
    {
        public ReplacementFromSupplierCriteria() : base() { }
    }
}
