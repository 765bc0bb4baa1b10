/*
 * Adds nothing to TypeOfIndustry; the constructor only chains to the base one.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
    public class TypeOfIndustryCriteria : TypeOfIndustry
    {
        public TypeOfIndustryCriteria() : base() { }
    }
}
