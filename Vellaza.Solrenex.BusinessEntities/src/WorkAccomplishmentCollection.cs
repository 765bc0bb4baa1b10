/*
 * Typed BusinessCollectionBase of WorkAccomplishment; the list constructor passes the given IList
 * straight on to the base constructor.
 */
using Vellaza.Solrenex.BusinessEntities;
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class WorkAccomplishmentCollection : BusinessCollectionBase<WorkAccomplishment>
    {
        public WorkAccomplishmentCollection() { }

        public WorkAccomplishmentCollection(IList<WorkAccomplishment> initialList)
            : base(initialList) { }
    }
}
