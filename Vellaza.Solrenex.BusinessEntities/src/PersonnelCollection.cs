/*
 * Typed BusinessCollectionBase of Personnel; the list constructor passes the given IList straight
 * to the base constructor.
 */
using Vellaza.Solrenex.BusinessEntities;
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class PersonnelCollection : BusinessCollectionBase<Personnel>
    {
        public PersonnelCollection() { }

        public PersonnelCollection(IList<Personnel> initialList)
            : base(initialList) { }
    }
}
