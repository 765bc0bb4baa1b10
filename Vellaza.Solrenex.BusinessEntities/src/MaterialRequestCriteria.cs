/*
 * Adds nothing to MaterialRequest; the constructor still runs the base constructor implicitly.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
    public class MaterialRequestCriteria : MaterialRequest
    {
        public MaterialRequestCriteria() { }
    }
}
