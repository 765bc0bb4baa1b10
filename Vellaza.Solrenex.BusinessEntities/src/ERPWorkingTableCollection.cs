/*
 * Typed BusinessCollectionBase of ERPWorkingTable; the list constructor passes the given IList
 * straight to the base constructor.
 */
using System.Collections.Generic;
using Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class ERPWorkingTableCollection : BusinessCollectionBase<ERPWorkingTable>
    {
        public ERPWorkingTableCollection() { }

        public ERPWorkingTableCollection(IList<ERPWorkingTable> initialList)
            : base(initialList) { }
    }

}
