/*
 * Typed BusinessCollectionBase of Section; the list constructor passes the given IList to the base
 * constructor.
 */
using System.Collections.Generic;
using Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class SectionCollection : BusinessCollectionBase<Section>
    {
        public SectionCollection() { }

        public SectionCollection(IList<Section> initialList)
            : base(initialList) { }
    }
}
