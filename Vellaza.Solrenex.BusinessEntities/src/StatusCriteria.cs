/*
 * Adds nothing to Status; the constructor only chains to the base one.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
    public class StatusCriteria : Status
    {
        public StatusCriteria() : base() { }
    }
}
