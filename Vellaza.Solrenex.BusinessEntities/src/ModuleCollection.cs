/*
 * Typed BusinessCollectionBase of Module; the list constructor passes the given IList to the base
 * constructor.
 */
using Vellaza.Solrenex.BusinessEntities;
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class ModuleCollection : BusinessCollectionBase<Module>
    {
        public ModuleCollection() { }

        public ModuleCollection(IList<Module> initialList)
            : base(initialList) { }
    }
}
