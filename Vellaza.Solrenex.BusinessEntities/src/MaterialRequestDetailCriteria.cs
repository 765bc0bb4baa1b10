/*
 * Adds nothing to MaterialRequestDetail; the constructor only chains to the base one.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
    public class MaterialRequestDetailCriteria : MaterialRequestDetail
    {
        public MaterialRequestDetailCriteria() : base() { }
    }
}
