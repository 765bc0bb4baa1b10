/*
 * Typed BusinessCollectionBase of SystemConfiguration; the list constructor passes the given IList
 * straight on to the base constructor.
 */
using Vellaza.Solrenex.BusinessEntities;
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class SystemConfigurationCollection : BusinessCollectionBase<SystemConfiguration>
    {
        public SystemConfigurationCollection() { }

        public SystemConfigurationCollection(IList<SystemConfiguration> initialList)
            : base(initialList) { }
    }
}
