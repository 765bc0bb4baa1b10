/*
 * Declares the DefaultApproverSignatories entity with only its mId, a collection that starts empty
 * or from a given list, and a criteria type that inherits every property of the entity.
 */
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class DefaultApproverSignatories : BusinessBase
    {
        public override int mId { get; set; }
    }

    public class DefaultApproverSignatoriesCollection : BusinessCollectionBase<DefaultApproverSignatories>
    {
        public DefaultApproverSignatoriesCollection()
        {
        }

        public DefaultApproverSignatoriesCollection(IList<DefaultApproverSignatories> initialList)
            : base(initialList)
        {
        }
    }

    public class DefaultApproverSignatoriesCriteria : DefaultApproverSignatories
    {
    }
}
