/*
 * Adds nothing to Project; the constructor only chains to the base one.
 */
using System.ComponentModel.DataAnnotations;
 
namespace Vellaza.Solrenex.BusinessEntities
{
    public class ProjectCriteria : Project
    {
        public ProjectCriteria() : base() { }
    }
}
