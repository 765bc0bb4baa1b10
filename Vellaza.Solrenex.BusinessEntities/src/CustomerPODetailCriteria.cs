/*
 * Adds nothing to CustomerPODetail; the constructor only chains to the base one.
 */
using System.ComponentModel.DataAnnotations;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class CustomerPODetailCriteria : CustomerPODetail
    {
        public CustomerPODetailCriteria() : base() { }
    }
}
