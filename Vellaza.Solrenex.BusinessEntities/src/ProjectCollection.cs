/*
 * Typed BusinessCollectionBase of Project; the list constructor passes the given IList to the base
 * constructor.
 */
using Vellaza.Solrenex.BusinessEntities;
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class ProjectCollection : BusinessCollectionBase<Project>
    {
        public ProjectCollection() { }

        public ProjectCollection(IList<Project> initialList)
            : base(initialList) { }
    }
}
