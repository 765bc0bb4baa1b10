/*
 * Typed BusinessCollectionBase of WorkCenter; the list constructor passes the given IList straight
 * to the base constructor.
 */
using Vellaza.Solrenex.BusinessEntities;
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class WorkCenterCollection : BusinessCollectionBase<WorkCenter>
    {
        public WorkCenterCollection() { }

        public WorkCenterCollection(IList<WorkCenter> initialList)
            : base(initialList) { }
    }
}
