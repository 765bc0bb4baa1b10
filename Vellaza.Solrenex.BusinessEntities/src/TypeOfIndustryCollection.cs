/*
 * Typed BusinessCollectionBase of TypeOfIndustry; the list constructor passes the given IList
 * straight to the base constructor.
 */
using System.Collections.Generic;
using Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class TypeOfIndustryCollection : BusinessCollectionBase<TypeOfIndustry>
    {
        public TypeOfIndustryCollection() { }

        public TypeOfIndustryCollection(IList<TypeOfIndustry> initialList)
            : base(initialList) { }
    }
}
