/*
 * Typed BusinessCollectionBase of MachineAndPreventive; the list constructor passes the given
 * IList straight on to the base constructor.
 */
using Vellaza.Solrenex.BusinessEntities;
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class MachineAndPreventiveCollection : BusinessCollectionBase<MachineAndPreventive>
    {
        public MachineAndPreventiveCollection() { }

        public MachineAndPreventiveCollection(IList<MachineAndPreventive> initialList)
            : base(initialList) { }
    }
}
