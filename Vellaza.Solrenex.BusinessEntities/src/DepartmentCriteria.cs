 
/*
 * Adds nothing to Department; the constructor only chains to the base one.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
    public class DepartmentCriteria : Department
    {
        public DepartmentCriteria() : base() { }
    }
}
