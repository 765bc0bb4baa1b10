/*
 * Adds nothing to Incoterms; the constructor only chains to the base one.
 */
namespace Vellaza.Solrenex.BusinessEntities
{ 
    public class IncotermsCriteria : Incoterms
    {
        public IncotermsCriteria() : base() 
        {
        }
    }
}
