/*
 * Extends CanvassDetailSupplier with an integer mCanvassId, which is zero until a caller assigns
 * it.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
    public class CanvassDetailSupplierCriteria : CanvassDetailSupplier
    {
        public int mCanvassId { get; set; }

        public CanvassDetailSupplierCriteria()
            : base()
        {

        }
    }
}
