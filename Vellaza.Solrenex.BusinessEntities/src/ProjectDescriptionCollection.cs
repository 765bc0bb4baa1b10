/*
 * Typed BusinessCollectionBase of ProjectDescription; the list constructor passes the given IList
 * straight on to the base constructor.
 */
using Vellaza.Solrenex.BusinessEntities;
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class ProjectDescriptionCollection : BusinessCollectionBase<ProjectDescription>
    {
        public ProjectDescriptionCollection() { }

        public ProjectDescriptionCollection(IList<ProjectDescription> initialList)
            : base(initialList) { }
    }
}
