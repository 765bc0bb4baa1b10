/*
 * Typed BusinessCollectionBase of Department; the list constructor passes the given IList straight
 * to the base constructor.
 */
using System.Collections.Generic;
using Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class DepartmentCollection : BusinessCollectionBase<Department>
    {
        public DepartmentCollection() { }

        public DepartmentCollection(IList<Department> initialList)
            : base(initialList) { }
    }
}
