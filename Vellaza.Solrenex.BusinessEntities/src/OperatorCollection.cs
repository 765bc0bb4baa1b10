/*
 * Typed BusinessCollectionBase of Operator; the list constructor passes the given IList straight
 * to the base constructor.
 */
using Vellaza.Solrenex.BusinessEntities;
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class OperatorCollection : BusinessCollectionBase<Operator>
    {
        public OperatorCollection() { }

        public OperatorCollection(IList<Operator> initialList)
            : base(initialList) { }
    }
}
