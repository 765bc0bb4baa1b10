/*
 * Adds nothing to Operator; the constructor only chains to the base one.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
    public class OperatorCriteria : Operator
    {
        public OperatorCriteria() : base() { }
    }
}
