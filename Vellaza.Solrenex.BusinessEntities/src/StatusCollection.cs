/*
 * Typed BusinessCollectionBase of Status; the list constructor passes the given IList to the base
 * constructor.
 */
using Vellaza.Solrenex.BusinessEntities;
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class StatusCollection : BusinessCollectionBase<Status>
    {
        public StatusCollection() { }

        public StatusCollection(IList<Status> initialList)
            : base(initialList) { }
    }
}
