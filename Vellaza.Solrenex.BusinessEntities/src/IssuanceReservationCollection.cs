/*
 * Typed BusinessCollectionBase of IssuanceReservation; the list constructor passes the given IList
 * straight on to the base constructor.
 */
using Vellaza.Solrenex.BusinessEntities;
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class IssuanceReservationCollection : BusinessCollectionBase<IssuanceReservation>
    {
        public IssuanceReservationCollection() { }

        public IssuanceReservationCollection(IList<IssuanceReservation> initialList)
            : base(initialList) { }
    }
}
