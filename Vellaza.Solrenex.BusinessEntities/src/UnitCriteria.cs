/*
 * Adds nothing to Unit; the constructor only chains to the base one.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
    public class UnitCriteria : Unit
    {
        public UnitCriteria() : base() { }
    }
}
