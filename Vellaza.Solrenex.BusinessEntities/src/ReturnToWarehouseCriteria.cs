/*
 * Adds nothing to ReturnToWarehouse; the constructor only chains to the base constructor.
 */
using System.ComponentModel.DataAnnotations;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class ReturnToWarehouseCriteria : ReturnToWarehouse
    {
        public ReturnToWarehouseCriteria()
            : base() { }
    }
}
