 
/*
 * Adds nothing to ProductLocation; the constructor only chains to the base one.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
    public class ProductLocationCriteria : ProductLocation
    {
        public ProductLocationCriteria() : base() { }
    }
}
