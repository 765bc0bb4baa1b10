/*
 * Typed BusinessCollectionBase of ProjectPhase; the list constructor passes the given IList
 * straight to the base constructor.
 */
using Vellaza.Solrenex.BusinessEntities;
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class ProjectPhaseCollection : BusinessCollectionBase<ProjectPhase>
    {
        public ProjectPhaseCollection() { }

        public ProjectPhaseCollection(IList<ProjectPhase> initialList)
            : base(initialList) { }
    }
}
