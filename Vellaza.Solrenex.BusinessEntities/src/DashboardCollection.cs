/*
 * Typed BusinessCollectionBase of Dashboard; the list constructor passes the given IList straight
 * to the base constructor.
 */
using Vellaza.Solrenex.BusinessEntities;
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class DashboardCollection : BusinessCollectionBase<Dashboard>
    {
        public DashboardCollection() { }

        public DashboardCollection(IList<Dashboard> initialList)
            : base(initialList) { }
    }
}
