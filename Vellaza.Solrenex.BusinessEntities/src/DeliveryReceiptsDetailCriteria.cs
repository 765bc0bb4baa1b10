/*
 * Adds nothing to DeliveryReceiptsDetail; the constructor only chains to the base constructor.
 */
using System.ComponentModel.DataAnnotations;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class DeliveryReceiptsDetailCriteria : DeliveryReceiptsDetail
    {
        public DeliveryReceiptsDetailCriteria() : base() { }
    }
}
