/*
 * Adds nothing to IssuanceReservation; the constructor only chains to the base one.
 */
using System.ComponentModel.DataAnnotations;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class IssuanceReservationCriteria : IssuanceReservation
    {
        public IssuanceReservationCriteria() : base() { }
    }
}
